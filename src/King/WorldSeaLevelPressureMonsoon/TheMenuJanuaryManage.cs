/*
 * Handles the 一月 menu entry. It subscribes in Start to TheMenuEvent and ignores other types.
 */
using UnityEngine;

namespace King.WorldSeaLevelPressureMonsoon
{
    public class TheMenuJanuaryManage : MonoBehaviour
    {
        [Header("一月控制")]
        [SerializeField]
        private GameObject januaryObj;
        [Header("闪烁")]
        [SerializeField]
        private GameObject[] Blinking;
        [Header("目标位置")]
        [SerializeField]
        private Vector3 Pos;
        // Start is called before the first frame update
        void Start()
        {
            TheMenuEvent.ins.theMenuEvent += JanuaryManage;
        }
        void JanuaryManage(EnumManage.TheMenuEnum type, bool isup) {
            if (type == EnumManage.TheMenuEnum.一月)
            {
                // Turning on shows the January object and blinking items and hides the default
                // earth; turning off reverses this. The camera move and all arrow toggles being
                // set on happen in both directions.
                januaryObj.SetActive(isup);
                OnBlinking(isup);
                TheMenuManage.ins.DefaultEarth.SetActive(!isup);
                CameraInteractionControl.Ins.SetCameraPos(Pos, false);
                TheMenuManage.ins.OnArrows(true);
                AudioTextControl.Ins.Play(type.ToString(),"");
                // Play runs even when the toggle turns off, and Stop then ends that playback
                // straight away.
                if (!isup)
                {
                    AudioTextControl.Ins.Stop();
                }
            }
        }
        void OnBlinking(bool isup)
        {
            for (int i = 0; i < Blinking.Length; i++)
            {
                Blinking[i].SetActive(isup);
            }
        }
    }
}
