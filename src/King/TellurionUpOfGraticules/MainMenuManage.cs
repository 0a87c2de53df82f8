/*
 * Owns the graticule scene's menu models, hotspot groups, bottom-menu toggles and highlight
 * groups, and turns them on or off by index or all at once. Start assigns ins and places the
 * camera at a fixed default position 0.2 seconds later. OnInitialize resets the whole scene: it
 * clears hotspot selection and line colors in HotSpot.ins, hides every hotspot's text mask and
 * turns every bottom-menu toggle off.
 */
using UnityEngine;
using DG.Tweening;
using TMPro;
using UnityEngine.UI;

namespace King.TellurionUpOfGraticules
{
    public class MainMenuManage : MonoBehaviour
    {
        public static MainMenuManage ins;

        [Header("菜单模型管理")]
        public GameObject[] MenuModel;

        [Header("热点管理")]
        public GameObject[] HotSpot;

        [Header("底部菜单")]
        public GameObject[] BottomMenu;

        [Header("上下经纬度高亮")]
        public GameObject[] UpAndDown;

        [Header("左右经纬高亮")]
        public GameObject[] Around;
        void Start()
        {
            ins = this;
            // Invoke finds the method by its name string, so renaming OnInitializeCamera stops
            // this call from reaching it.
            Invoke("OnInitializeCamera", 0.2f);
        }

        public void OnInitializeCamera()
        {
            CameraInteractionControl.Ins.SetCameraPos(new Vector3(-242.7086f, 2.083309f, 35), new Vector3(0, 0.03f, 0));
        }

        public void OnMenuModel(int menu)
        {
            MenuModel[menu].SetActive(true);
        }

        public void CloseMenuModel(bool isup)
        {
            for (int i = 0; i < MenuModel.Length; i++)
            {
                MenuModel[i].SetActive(isup);

            }
        }

        public void OnHotSpot(int menu)
        {
            // Menu 0 has no hotspot group, so group i belongs to menu i+1.
            if (menu!=0)
            HotSpot[menu-1].SetActive(true);
        }

        public void CloseHotSpot()
        {
            for (int i = 0; i < HotSpot.Length; i++)
            {
                HotSpot[i].SetActive(false);
            }
        }

        public void OnUpAndDown(bool isup)
        {
            for (int i = 0; i < UpAndDown.Length; i++)
            {
                UpAndDown[i].SetActive(isup);
            }
        }

        public void OnAround(bool isup)
        {
            for (int i = 0; i < Around.Length; i++)
            {
                Around[i].SetActive(isup);
            }
        }

        public void OnInitialize()
        {
            King.TellurionUpOfGraticules.HotSpot.ins.OnCancelHotSpot();
            King.TellurionUpOfGraticules.HotSpot.ins.CloseParallelLatitude();
            for (int i = 0; i < King.TellurionUpOfGraticules.HotSpot.ins.m_HotSpotManage.Length; i++)
            {
                TMPMaskControl.Ins.ShowMask(false, King.TellurionUpOfGraticules.HotSpot.ins.m_HotSpotManage[i].GetComponent<TextMeshPro>());
            }

            for (int i = 0; i < BottomMenu.Length; i++)
            {
                // Setting isOn to false fires onValueChanged on each toggle that was on, so
                // BottomMenu's listener runs and BottomMenuManage receives the off event.
                BottomMenu[i].GetComponent<Toggle>().isOn = false;
            }
        }
    }
}
