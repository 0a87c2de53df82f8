/*
 * Handles the two top-level reef toggles. Each change recolours the label. The 珊瑚 toggle shows or
 * hides the coral scene, and the other toggle shows or hides the formation menus; both also move
 * the camera.
 */
using RenderHeads.Media.AVProVideo;
using UnityEngine;
using UnityEngine.UI;
using zCommon.zCore;
using zCommon.zFramework;
using zCommon.zGame;
using zCommon.zGUI;
using zCommon.zUI;

namespace King.GreatBarrierReef
{
    public class MenuManager : MonoBehaviour
    {
        public enum Menu
        {
            珊瑚,形成过程

        }
        [Header("菜单Label")]
        public Text MenuLabel;

        public Menu menuType;

        void Start()
        {
            GetComponent<Toggle>().onValueChanged.AddListener(
                (bool isup) => 
                {
                    OnMenu(isup);
                    if (menuType== Menu.珊瑚)
                    {
                        Debug.Log(isup);
                        AudioTextControl.Ins.Play(menuType.ToString(), "");
                        GreatBarrierReefManager.ins.OnCay(isup);
                        // The coral view uses the same camera target whether toggled on or off.
                        CameraInteractionControl.Ins.SetCameraPos(new Vector3(-91.14582f, -0.5208341f, 45.2704f), new Vector3(0, 0, 0));
                    }
                    else
                    {
                        Debug.Log(isup);
                        GreatBarrierReefManager.ins.OnMenusFormingProcess(isup);
                        // When on, the camera goes to the formation overview; when off, it goes
                        // back to the coral view point.
                        CameraInteractionControl.Ins.SetCameraPos(isup?new Vector3(-69.53302f, 24.42709f, 54.997f): new Vector3(-91.14582f, -0.5208341f, 45.2704f), isup ? new Vector3(-0.03f, -0.13f, -0.24f): new Vector3(0, 0, 0));
                    }
                }
            ) ;
        }

        public void OnMenu(bool isup)
        {
            // The label is white when selected and black otherwise.
            MenuLabel.color = isup? new Color(1, 1, 1, 1) : new Color(0, 0, 0, 1);
        }
    }
}
