/*
 * Applies one menu topic's scene changes when its toggle changes. It can move the camera between
 * the initial and target poses, open and play a video from StreamingAssets when switched on, show
 * the shared legend, and swap ModernObj with InitialObj. When on, it plays the topic's narration
 * and sets IsDefaultDubbing so the delayed default narration is skipped. When off, it stops the
 * audio, hides the bronze statue, clears every hotspot flag, hides the current hotspot's mask and
 * the legend, and plays the default narration again.
 */
using RenderHeads.Media.AVProVideo;
using UnityEngine;

namespace King.FactorsInfluencingPopulationMigration
{
    public class TheMenuObjControl : MonoBehaviour
    {
        [Header("是否使用聚焦"),SerializeField]
        private bool IsPos;
        [Header("初始位置"),SerializeField]
        private Vector3 InitialPos;
        [SerializeField]
        private Vector3 InitialRota;
        [Header("目标位置"),SerializeField]
        private Vector3 TargetPos;
        [SerializeField]
        private Vector3 TargetRota;
        [Header("视频控制"),SerializeField]
        private bool IsMedia;
        [Header("视频地址"),SerializeField]
        private string MediaURL;
        [Header("当前物体"),SerializeField]
        private GameObject ModernObj;
        [Header("初始物体"),SerializeField]
        private GameObject InitialObj;
        [Header("图例控制"),SerializeField]
        private bool isFigureLegend;

        void Start()
        {
            
        }

        void Update()
        {
            
        }

        public void OnTheMenuObj(bool isup, TheMenuControl.TheMenuEnum type)
        {
            if (IsPos)
            {
                // Each vector pair is chosen by isup, so switching off returns the camera to
                // InitialRota and InitialPos.
                CameraInteractionControl.Ins.SetCameraPos(isup ? TargetRota : InitialRota, isup ? TargetPos : InitialPos, false);
            }

            if (IsMedia && isup)
            {
                TheMenuManagement.ins.MyMediaPlayer.OpenMedia(MediaPathType.RelativeToStreamingAssetsFolder, MediaURL);
                TheMenuManagement.ins.MyMediaPlayer.Control.Play();
            }

            if (isFigureLegend)
            {
                // The legend is shown only here, while the off branch below hides it for every
                // topic, whatever isFigureLegend is set to.
                TheMenuManagement.ins.FigureLegend.SetActive(true);
            }
            ModernObj.SetActive(isup);
            InitialObj.SetActive(!isup);
            if (isup)
            {
                AudioTextControl.Ins.Play(type.ToString(),"");
                TheMenuManagement.ins.IsDefaultDubbing = true;
            }
            else
            {
                AudioTextControl.Ins.Stop();
                TheMenuManagement.ins.BronzeStatue.SetActive(false);
                TheMenuManagement.ins.CloseHotSpot();
                TMPMaskControl.Ins.ShowMask(false, TheMenuManagement.ins.HotSpotTestPor, Vector3.zero);
                AudioTextControl.Ins.Play("影响人口迁移的因素", "");
                TheMenuManagement.ins.FigureLegend.SetActive(false);
            }
        }
    }
}
