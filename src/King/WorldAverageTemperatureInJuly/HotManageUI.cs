/*
 * Handles hotspot clicks by first resetting shared state and then, for an opening click, moving
 * the camera and revealing content. Each call stops narration when closing, clears all outlines,
 * hides the picture panel, updates the TMP mask and marks every hotspot as openable again. Once
 * CameraInteractionControl reports the move finished, the type string selects a panel sprite, an
 * outline index or a material fade. The clicked hotspot's m_HotBool is then set false, so its next
 * click closes it.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace King.WorldAverageTemperatureInJuly
{
    public class HotManageUI : MonoBehaviour
    {
        public static HotManageUI ins;
        [Header("热点UI")] public GameObject m_HotUI;
        [Header("热点图片")] public Image m_HotImage;
        [Header("特点名字")] public Text m_HotText;
        /// <summary>
        /// Index 0 is shown for the first enum type and index 1 for the fourth; each sprite's asset
        /// name becomes the caption.
        /// </summary>
        [Header("热点替换图")] public Sprite[] m_HotImageReplace;
        [Header("默认相机视角")] public Vector3 m_vec3;
        /// <summary>
        /// Must list the HotControl objects in enum order, because the switch below addresses them
        /// by fixed index 0 to 5.
        /// </summary>
        [Header("所有热点")] public GameObject[] HotControl;
        [Header("海陆分布地图")] public GameObject HotHaiLu;
        [Header("渐变贴图")] public MeshRenderer TextureGradualChan;
        private void Awake()
        {
            ins = this;
        }
        /// <summary>
        /// 热点创建
        /// </summary>
        /// <param name="Mytype"></param>
        /// <param name="vec3"></param>
        /// <param name="m_textMeshPro"></param>
        /// <param name="HotBool"></param>
        public void OnHotManage(string Mytype,Vector3 vec3, TextMeshPro m_textMeshPro,bool HotBool)
        {
            // A closing click stops the audio that HotControl just started. An opening click lets
            // it keep playing.
            if (HotBool != true)
            {
                AudioTextControl.Ins.Stop();
            }
            // These resets run on every click, so opening one hotspot always clears whatever
            // another had shown.
            BorderColorControl.ins.CancelOutlinable();
            m_HotUI.SetActive(false);
            TMPMaskControl.Ins.ShowMask(HotBool, m_textMeshPro);
            // Sets all hotspots back to openable before the clicked one is flipped, which leaves
            // at most one hotspot in the opened state.
            OnHotControl();
            if (HotBool)
            {
                // The switch waits for the camera move to complete. A closing click gets no move
                // and ends after the resets above.
                CameraInteractionControl.Ins.SetCameraPos(vec3).OnCompleted(() =>
                {
                    switch (Mytype)
                    {
                        case "极端最低气温":
                            m_HotUI.SetActive(HotBool);
                            m_HotImage.sprite = m_HotImageReplace[0];
                            m_HotText.text = m_HotImageReplace[0].name;
                            // HotBool is always true inside this callback, so this stores false.
                            // Example: first click passes true, this sets false, and the next
                            // click passes false and closes.
                            HotControl[0].GetComponent<HotControl>().m_HotBool = HotBool ? false : true;
                            break;
                        case "气温与海陆分布的关系":
                            Debug.Log(HotBool);
                            BorderColorControl.ins.OnOutlinable(2, HotBool);
                            HotControl[1].GetComponent<HotControl>().m_HotBool = HotBool ? false : true;
                            break;
                        case "气温与经纬度的关系":
                            BorderColorControl.ins.OnOutlinable(1, HotBool);
                            HotControl[2].GetComponent<HotControl>().m_HotBool = HotBool ? false : true;
                            // Pauses any tween still running on the first material, for example
                            // from an earlier click on this hotspot.
                            TextureGradualChan.materials[0].DOPause();
                            if (HotBool)
                            {
                                // Fades FadeParameter to 0 over 2 seconds. It then snaps
                                // GradualChange to 0 and FadeParameter to 1 with zero-length
                                // tweens and sweeps GradualChange linearly to 1 over 10 seconds.
                                TextureGradualChan.materials[0].DOFloat(0, "FadeParameter", 2).OnComplete(
                                 () =>
                                 {
                                     TextureGradualChan.materials[0].DOFloat(0, "GradualChange", 0).SetEase(Ease.Linear);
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
                            BorderColorControl.ins.OnOutlinable(3, HotBool);
                            break;
                        case "气温与地形的关系":
                            BorderColorControl.ins.OnOutlinable(0, HotBool);
                            HotControl[5].GetComponent<HotControl>().m_HotBool = HotBool ? false : true;
                            break;
                    }
                });
            }
        }
        /// <summary>
        /// 热点控制
        /// </summary>
        void OnHotControl()
        {
            // Every entry needs a HotControl component. The loop also hides HotHaiLu.
            for (int i = 0; i < HotControl.Length; i++)
            {
                HotControl[i].GetComponent<HotControl>().m_HotBool = true;
                HotHaiLu.SetActive(false);
            }
        }
        /// <summary>
        /// 退出关闭ui
        /// </summary>
        public void OnHotUIExit()
        {
            // Hides only the panel; outlines, mask and hotspot flags are left as they are.
            m_HotUI.SetActive(false);
        }
    }
}
