/*
 * Drives one mode toggle, either 板块模式 or 卫星模式. When the Toggle changes, its label turns white or
 * black, and its hotspot group and earth model are shown or hidden. While 卫星模式 is on, it hides the
 * manager's default Earth. The other mode hides the atmosphere model and keeps the default Earth
 * shown. When neither the Board nor the Satellite toggle is on, the scene is reset: the camera
 * returns to the start position, an off broadcast is sent, and the mask and grid-line emission are
 * reset.
 */
using UnityEngine.UI;
using UnityEngine;
using TMPro;

namespace King.WorldLandAndSea
{

    public class TheMenuControl : MonoBehaviour
    {
        public enum TheMenuEnum { 板块模式, 卫星模式 }
        [Header("字体")]
        [SerializeField]
        Text m_typeface;
        [Header("热点")]
        [SerializeField]
        GameObject HotSpot;
        [Header("当前类型")]
        public TheMenuEnum type;
        [Header("地球")]
        public GameObject Earth;
        // Use this for initialization
        void Start()
        {
            GetComponent<Toggle>().onValueChanged.AddListener(isup => {
                OnfaceChangeColor(isup);
                OnHotSpot(isup);
            });
        }

        void OnfaceChangeColor(bool isup)
        {
            // On gives white and off gives black, both at full alpha.
            m_typeface.color= new Color(isup?255:0, isup ? 255 : 0, isup ? 255 : 0, 255);
        }
        public void OnHotSpot(bool isup)
        {
            HotSpot.SetActive(isup);
            Earth.SetActive(isup);
            if (type == TheMenuEnum.卫星模式) {
                TheMenuManage.ins.Earth.SetActive(!isup);
            }
            else
            {
                TheMenuManage.ins.OnAtmosphere(false);
                 TheMenuManage.ins.Earth.SetActive(true);
            }
            if (!isup)
            {
                // Turning a mode off also unchecks the atmosphere toggle.
                TheMenuManage.ins.AtmosphereToggle.isOn= false;
            }
            // This reset runs only once both mode toggles are off, for example after the last
            // active mode is unchecked.
            if (!TheMenuManage.ins.Board.isOn && !TheMenuManage.ins.Satellite.isOn)
            {
                CameraInteractionControl.Ins.SetCameraPos(new Vector3(-267.8477f, -1.234309f, 40.0000f));
                TheMenuManage.ins.HotSpotConfirm(false, type.ToString());
                TMPMaskControl.Ins.ShowMask(isup, TheMenuManage.ins.m_TextMeshPro);
                TheMenuManage.ins.Lines.materials[0].SetColor("_EmissionColor", new Color(1f, 1f, 1f));
            }
        }
    } 
}
