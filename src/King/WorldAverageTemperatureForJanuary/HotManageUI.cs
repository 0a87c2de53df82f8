/*
 * Coordinates the hotspots of the January world-temperature scene: each caller passes its type
 * name, a camera target, its label and the new state to OnHotManage. Each call stops narration on
 * deselection, clears outlines, hides the info panel, sets the label mask and marks every
 * HotControl's m_HotBool true. On selection the camera moves to the target, and when the move
 * completes the type name picks the panel image, outline or texture animation and writes the
 * matching HotControl's flag. Awake assigns ins, so it is set before any Start runs.
 */
using UnityEngine;
using DG.Tweening;
using TMPro;
using UnityEngine.UI;
namespace King.WorldAverageTemperatureForJanuary
{
    public class HotManageUI : MonoBehaviour
    {
        public static HotManageUI ins;

        [Header("热点UI")]
        public GameObject m_HotUI;

        [Header("热点图片")]
        public Image m_HotImage;

        [Header("热点名字")]
        public Text m_HotText;

        [Header("热点替换图")]
        public Sprite[] m_HotImageReplace;

        [Header("默认相机视角")]
        public Vector3 m_vec3;

        [Header("所有热点")]
        public GameObject[] HotControl;

        [Header("海陆分布地图")]
        public GameObject HotHaiLu;

        [Header("渐变贴图")]
        public MeshRenderer TextureGradualChan;

        [Header("原始地球")]
        public MeshRenderer TheOriginalEarth;
        private void Awake()
        {
            ins = this;
        }



        /// <summary>
        /// 所有子项目热点相关
        /// </summary>
        /// <param name="Mytype">类型</param>
        /// <param name="vec3">相机位置</param>
        /// <param name="m_textMeshPro">文字</param>
        /// <param name="HotBool">热点控制</param>
        public void OnHotManage(string Mytype, Vector3 vec3, TextMeshPro m_textMeshPro, bool HotBool)
        {

            if (!HotBool)
            {
                AudioTextControl.Ins.Stop();
            }
            BorderColorControl.ins.CancelOutlinable();
            m_HotUI.SetActive(false);
            TMPMaskControl.Ins.ShowMask(HotBool, m_textMeshPro);
            OnHotControl();
            if (HotBool)
            {
                // Only a selection moves the camera; the per-type work waits for the move's
                // completion callback.
                CameraInteractionControl.Ins.SetCameraPos(vec3).OnCompleted(() =>
                {
                    switch (Mytype)
                    {
                        // The two extreme-temperature types show the panel with sprite 0 or 1, and
                        // that sprite's asset name becomes the caption.
                        case "极端最低气温":
                            m_HotUI.SetActive(HotBool);
                            m_HotImage.sprite = m_HotImageReplace[0];
                            m_HotText.text = m_HotImageReplace[0].name;
                            // HotBool is always true inside this callback, so this stores false.
                            // That is the opposite of the true set by OnHotControl.
                            HotControl[0].GetComponent<HotControl>().m_HotBool = HotBool?false:true;
                            break;
                        case "气温与海陆分布的关系":
                            Debug.Log(HotBool);
                            // Outline 0 belongs to the land-sea type and outline 1 to the
                            // ocean-current type; CancelOutlinable clears them on the next call.
                            BorderColorControl.ins.OnOutlinable(0, HotBool);
                            HotControl[1].GetComponent<HotControl>().m_HotBool = HotBool ? false : true;
                            break;
                        case "气温与经纬度的关系":
                            HotControl[2].GetComponent<HotControl>().m_HotBool = HotBool ? false : true;
                            if (HotBool)
                            {
                                // Fades FadeParameter to 0 over two seconds, then sets
                                // GradualChange to 0 and FadeParameter to 1 at once with
                                // zero-length tweens and sweeps GradualChange from 0 to 1 linearly
                                // over ten seconds.
                                TextureGradualChan.materials[0].DOFloat(0, "FadeParameter", 2).OnComplete(() =>
                               {
                                   TextureGradualChan.materials[0].DOFloat(0, "GradualChange", 0f).SetEase(Ease.Linear);
                                   TextureGradualChan.materials[0].DOFloat(1, "FadeParameter", 0);

                                   TextureGradualChan.materials[0].DOFloat(1, "GradualChange", 10).SetEase(Ease.Linear);
                               });
                            }
                         


                            break;
                        case "极端最高气温":
                            m_HotUI.SetActive(HotBool);
                            m_HotImage.sprite = m_HotImageReplace[1];
                            m_HotText.text = m_HotImageReplace[1].name;
                            HotControl[3].GetComponent<HotControl>().m_HotBool = HotBool ? false : true;
                            break;
                        case "气温与洋流的关系":
                            HotControl[4].GetComponent<HotControl>().m_HotBool = HotBool ? false : true;
                            BorderColorControl.ins.OnOutlinable(1, HotBool);
                            break;
                    }
                });
            }
           
        }

        void OnHotControl()
        {
            // HotHaiLu is hidden inside the loop, so with an empty HotControl array it keeps its
            // current state.
            for (int i = 0; i < HotControl.Length; i++)
            {
                HotControl[i].GetComponent<HotControl>().m_HotBool = true;
                HotHaiLu.SetActive(false);
            }
        }

       /// <summary>
       /// Hides only the panel; flags and masks keep the values set by the last OnHotManage.
       /// </summary>
       public void OnHotUIExit()
        {
            m_HotUI.SetActive(false);
        }

    }
}
