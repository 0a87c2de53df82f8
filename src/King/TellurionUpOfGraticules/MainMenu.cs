/*
 * Switches the graticule scene between its four main menu views from a UI Toggle. Every change
 * recolors the label, moves the camera to CameraPos or a fixed default, and hides all models and
 * hotspots and resets state through MainMenuManage. Only turning on then shows the model and
 * hotspot group for this menu's enum index. Narration plays only for 极点, and turning off stops it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace King.TellurionUpOfGraticules
{
    public class MainMenu : MonoBehaviour
    {
        [Header("菜单Label")]
        public Text MenuLabel;

        public Menu menuType;

        [Header("相机位置")]
        public Vector3 CameraPos;

        public enum Menu
        {
            极点,
            纬线纬度,
            经线经度,
            地球划分
        }

        void Start()
        {
            GetComponent<Toggle>().onValueChanged.AddListener((bool isup) => {
               
                  OnMenu(isup);
            });

        }

        public void OnMenu(bool isup)
        {
            MenuLabel.color = isup ? new Color(1,1,1,1): new Color(0,0,0,1);
          
            CameraInteractionControl.Ins.SetCameraPos(isup ? CameraPos : new Vector3(-242.7086f, 2.083309f, 35), new Vector3(0, 0.03f, 0));
            MainMenuManage.ins.CloseMenuModel(false);
            MainMenuManage.ins.CloseHotSpot();
            MainMenuManage.ins.OnInitialize();
            if (isup)
            {
                MainMenuManage.ins.OnMenuModel((int)menuType);
                // MainMenuManage.OnHotSpot skips index 0 and shows HotSpot[menu-1], so 极点 has no
                // hotspot group and 纬线纬度 maps to group 0.
                MainMenuManage.ins.OnHotSpot((int)menuType);
                if(menuType==Menu.极点)
                AudioTextControl.Ins.Play(menuType.ToString(), "");
            }
            else
            {
                AudioTextControl.Ins.Stop();
            }

        }
    }
}
