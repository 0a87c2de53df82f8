/*
 * Drives a menu toggle for one hotspot in the solar radiation scene. Switching it on plays this
 * object's audio, hides the shared HotSumControl and, by HotInt, recolors the label and fades in
 * an Earth overlay with its legend. Switching it off reverses each step. All shared objects come
 * from SolarRadiationManage.ins, so that instance must exist before the first toggle change.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace King.SolarRadiation
{
    public class MenuBarControl : MonoBehaviour
    {
        /// <summary>
        /// 0 only recolors the label. 1 drives Eath[0] with RadiationLegend[0]; 2 drives Eath[1]
        /// with RadiationLegend[1].
        /// </summary>
        [Header("热点记录")]
        [SerializeField] int HotInt;
        [Header("热点字体")]
        [SerializeField] Text HotText;

        void Start()
        {
            // The listener runs on every value change, both on and off.
            GetComponent<Toggle>().onValueChanged.AddListener(isup =>
            {
                OnHotControl(isup);
            });
        }


        void Update()
        {

        }

        private void OnHotControl(bool isup)
        {
            if (isup)
            {
                AudioTextControl.Ins.Play(gameObject.name);
                SolarRadiationManage.ins.HotSumControl.SetActive(false);
                if (HotInt == 0)
                {
                    
                    HotText.color = new Color(1f, 1f, 1f, 1f);
                }
                else if (HotInt == 2)
                {
                    SolarRadiationManage.ins.RadiationLegend[1].SetActive(true);
                    // DOFade tweens the material color's alpha to 1 over 2 seconds; the off branch
                    // fades it back to 0.
                    SolarRadiationManage.ins.Eath[1].GetComponent<MeshRenderer>().materials[0].DOFade(1f,  2f);
                    // Highlight color (28, 230, 233) on the 0–255 scale. Hotspot 0 uses white when
                    // on and black when off; the others fall back to white when off.
                    HotText.color = new Color(28 / 255f, 230 / 255f, 233 / 255f, 1f);
                   
                }
                else if (HotInt == 1)
                {
                    SolarRadiationManage.ins.RadiationLegend[0].SetActive(true);
                    SolarRadiationManage.ins.EathCircle.SetActive(false);
                    // Tweens the shader float named alpha to 2 over 2 seconds and enables the
                    // outline; the off branch returns alpha to 0 and disables the outline.
                    SolarRadiationManage.ins.Eath[0].GetComponent<MeshRenderer>().materials[0].DOFloat(2f, "alpha", 2f);
                    SolarRadiationManage.ins.Eath[0].GetComponent<EPOOutline.Outlinable>().OutlineParameters.Enabled = true;
                    HotText.color = new Color(28/255f, 230/255f, 233/255f, 1f);
                }

            }
            else
            {
                AudioTextControl.Ins.Stop();
                SolarRadiationManage.ins.HotSumControl.SetActive(true);
                if (HotInt == 0)
                {
                    
                    HotText.color = new Color(0f, 0f, 0f, 1f);
                }
                else if (HotInt == 2)
                {
                    HotText.color = new Color(1f, 1f, 1f, 1f);
                    SolarRadiationManage.ins.Eath[1].GetComponent<MeshRenderer>().materials[0].DOFade(0f, 2f);
                    SolarRadiationManage.ins.RadiationLegend[1].SetActive(false);
                }
                else if (HotInt == 1)
                {
                    HotText.color = new Color(1f, 1f, 1f, 1f);
                    SolarRadiationManage.ins.EathCircle.SetActive(true);
                    SolarRadiationManage.ins.RadiationLegend[0].SetActive(false);
                    SolarRadiationManage.ins.Eath[0].GetComponent<MeshRenderer>().materials[0].DOFloat(0f, "alpha", 2f);
                    SolarRadiationManage.ins.Eath[0].GetComponent<EPOOutline.Outlinable>().OutlineParameters.Enabled = false;
                }
            }
        }
    }
}
