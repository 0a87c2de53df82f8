/*
 * Routes the scene's menu actions to UI panels, narration and camera moves. UI toggles call
 * OnToggleControl, which raises MenuEvent; OnMenu is subscribed to it in Start and branches on the
 * type string to show or hide the prompt and measuring panels, play or stop audio through
 * AudioTextControl, and move the camera through CameraInteractionControl. BottomMenu flips
 * BottoIsup and then raises the same event with "例如". The LoadingEvent component on Models is
 * enabled only by the "定位置" branch and is disabled again by any finger touch or by closing a menu.
 * The Positioning objects' LatitudeCotrol flags and type are set in bulk by the last methods.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Lean.Touch;
using UnityEngine.UI;
using DG.Tweening;
using King.ApplicationOfWarpAndWeftMesh;
using UnityEngine.AI;

namespace King.ApplicationOfWarpAndWeftMesh
{
    /// <summary>
    /// 菜单管理
    /// </summary>
    public class MenuManagement : MonoBehaviour
    {

        /// <summary>
        /// Set in Awake to the most recent instance; other scripts reach the menu through it.
        /// </summary>
        public static MenuManagement ins;

        [Header("提示")]
        public GameObject prompt;
        [Header("量算距离")]
        public GameObject MeasuringDistance;
        [Header("底部菜单按钮")]
        public GameObject m_BottomMenu;
        [Header("横")]
        public GameObject Horizontal;
        [Header("竖")]
        public GameObject vertical;
        [Header("底部")]
        public bool BottoIsup = false;
        [Header("例如")]
        public GameObject ForExample;
        [Header("返回")]
        public GameObject Back;

        public GameObject Models;

        [Header("定位置")]
        public GameObject[] Positioning;

        //菜单事件
        public System.Action<string, bool> MenuEvent;

        void Awake()
        {
            ins = this;
        }
        // Start is called before the first frame update
        void Start()
        {
            // Any finger touching the screen disables the LoadingEvent on Models, which stops what
            // the "定位置" branch enabled.
            LeanTouch.OnFingerDown += OnFingerDowned;
            MenuEvent += OnMenu;
        }
        private void OnFingerDowned(LeanFinger finger)
        {
            Models.GetComponent<LoadingEvent>().enabled = false;

        }
        private void OnDestroy()
        {
            LeanTouch.OnFingerDown -= OnFingerDowned;
        }


        public void OnToggleControl(string type, bool isup)
        {

            // MenuEvent stays null until Start subscribes OnMenu, so a call before then does
            // nothing.
            if (MenuEvent != null)
            {
                MenuEvent(type, isup);
            }

        }


        public void OnMenu(string type, bool isup)
        {

            // isup true means a menu was opened; every opened type hides the prompt and resets the
            // rotation of Models before the type-specific branch.
            if (isup)
            {
                prompt.SetActive(false);
                Models.transform.localRotation = Quaternion.identity;
                // "例如" comes from BottomMenu, which has already played its own narration.
                if (type != "例如")
                {
                    AudioTextControl.Ins.Play(type, "");

                }



                if (type == "定位置")
                {
                    Models.GetComponent<LoadingEvent>().enabled = true;
                    prompt.SetActive(isup);
                    // The prompt slides to y -1900 over 0.5 s; closing a menu slides it back to
                    // -978.
                    prompt.GetComponent<RectTransform>().DOAnchorPos(new Vector2(696, -1900), 0.5f);
                    CameraInteractionControl.Ins.SetCameraPos(new Vector3(156.5905f, 1.682128f, 47.73198f));
                }
                else if (type == "定方向")
                {

                    CameraInteractionControl.Ins.SetCameraPos(new Vector3(10.65605f, 54.06887f, 47.73198f));

                }

                else if (type == "量算距离")
                {
                    // Opening "量算距离" starts in the non-example state, so ForExample is shown and
                    // Back hidden.
                    BottoIsup = false;
                    ForExample.SetActive(true);
                    Back.SetActive(false);
                    CameraInteractionControl.Ins.SetCameraPos(new Vector3(64.29005f, 1.682128f, 36.60324f));
                    MeasuringDistance.SetActive(isup);
                    m_BottomMenu.SetActive(isup);
                }
            }
            else
            {
                // Closing "例如" is skipped so that BottomMenu leaving the example view keeps the
                // measuring panels up; any other closed type hides them, blanks the prompt, stops
                // audio and returns the camera to the "定位置" position.
                if (type != "例如")
                {
                  
                    MeasuringDistance.SetActive(isup);

                    m_BottomMenu.SetActive(isup);
                    prompt.SetActive(true);
                    prompt.GetComponent<Text>().text = " ";
                    prompt.GetComponent<RectTransform>().DOAnchorPos(new Vector2(696, -978), 0.5f);
                    AudioTextControl.Ins.Stop();
                    CameraInteractionControl.Ins.SetCameraPos(new Vector3(156.5905f, 1.682128f, 47.73198f));
                    Models.GetComponent<LoadingEvent>().enabled = false;

                }
            }


        }

        /// <summary>
        /// 底部菜单切换
        /// </summary>
        public void BottomMenu()
        {

            // Example: from false, the first call sets true, shows Back, hides ForExample, plays
            // "案例" and moves to the example camera position; a second call restores the measuring
            // view.
            BottoIsup = !BottoIsup;
            ForExample.SetActive(!BottoIsup);
            Back.SetActive(BottoIsup);
            if (BottoIsup)
            {
                AudioTextControl.Ins.Play("案例", "");
                
            }
            else
            {
                AudioTextControl.Ins.Play("量算距离", "");
                
            }
            CameraInteractionControl.Ins.SetCameraPos(BottoIsup == true ? new Vector3(-10.41183f, -90f, 31.69216f) : new Vector3(64.29005f, 1.682128f, 36.60324f));
            
            // OnMenu skips narration for "例如" and, when BottoIsup is false, skips the teardown as
            // well.
            OnToggleControl("例如", BottoIsup);

        }

        /// <summary>
        /// 开启定位纬度值计算
        /// </summary>
        /// <param name="index"></param>
        public void OnPositioning(int index)
        {

            // index must lie within Positioning, and that object needs a LatitudeCotrol
            // component.
            Positioning[index].GetComponent<LatitudeCotrol>().isLatitude = true;

        }
        /// <summary>
        /// 所有节点定位脚本全部关闭
        /// </summary>
        public void ClosePositioning()
        {

            for (int i = 0; i < Positioning.Length; i++)
            {

                // Each entry needs a LatitudeCotrol component, or GetComponent yields null and the
                // loop stops with an exception partway.
                Positioning[i].GetComponent<LatitudeCotrol>().isLatitude = false;

            }

        }
        void OnPositioningType(string type)
        {
            // Writes the same type string into every positioning object's LatitudeCotrol, logging
            // it before and after each write.
            for (int i = 0; i < Positioning.Length; i++)
            {
                Debug.Log("type:" + type);
                Positioning[i].GetComponent<LatitudeCotrol>().type = type;
                Debug.Log(Positioning[i].GetComponent<LatitudeCotrol>().type);
            }
        }
    }
}
