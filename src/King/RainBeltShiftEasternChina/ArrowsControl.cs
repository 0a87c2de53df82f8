/*
 * Moves one shared arrow marker onto menu buttons while a press is active, and turns the release
 * into a select or deselect event. MenuButtonControl sets AwakeBool and calls OnSetPos on pointer
 * down, calls OnSetPos again on pointer enter, and calls SelectConfirm on pointer up. SelectEvent
 * subscribers then get the flag and the button the arrow last sat on.
 */
using UnityEngine;

namespace King.RainBeltShiftEasternChina
{
    public class ArrowsControl : MonoBehaviour
    {
        public static ArrowsControl ins;
        public bool AwakeBool;
        public Transform m_MenuButtonControl;

        /// <summary>
        /// Counts OnSetPos calls since the last release; 1 means the press stayed on the first
        /// button.
        /// </summary>
        int m_SliderCount = 0;

        // 定义事件
        public System.Action<bool, MenuButtonControl> SelectEvent;

        private void Awake()
        {
            ins = this;
        }
        void Start()
        {

        }


        public void OnSetPos(Transform tran)
        {
            if (AwakeBool)
            {
                OnShowHidden(true);
                m_MenuButtonControl = tran;
                m_SliderCount += 1;
                transform.SetParent(tran);
                transform.localPosition = Vector3.zero;
            }
        }

        public void SelectConfirm(MenuButtonControl point)
        {
            AwakeBool = false;
            // Press and release on an already selected button gives count 1 and a match, so false
            // deselects it. Press on A then entering B gives count 2, so true is sent for B.
            if (point.IsSlider && point.gameObject == m_MenuButtonControl.gameObject && m_SliderCount == 1)
            {
                Debug.Log("进入：" + m_SliderCount);
                //隐藏ui
                OnShowHidden(false);
                // 检查是否有订阅者
                if (SelectEvent != null)
                {
                    // 执行方法
                    SelectEvent(false, m_MenuButtonControl.GetComponent<MenuButtonControl>());
                }
            }
            else
            {
                if (SelectEvent != null)
                {
                    // 执行方法
                    SelectEvent(true, m_MenuButtonControl.GetComponent<MenuButtonControl>());
                }
            }
            m_SliderCount = 0;
        }

        //显示与隐藏
        public void OnShowHidden(bool isup)
        {
            GetComponent<CanvasGroup>().alpha = isup ? 1 : 0;
            GetComponent<CanvasGroup>().interactable = isup;
            GetComponent<CanvasGroup>().blocksRaycasts = isup;
        }
    }

}
