/*
 * Turns a collider-bearing object into a clickable hotspot. A completed press and release over it
 * is ignored when a UI element is under the pointer. Otherwise it logs, plays audio keyed by the
 * enum name and passes the focus position, label and m_HotBool to HotManageUI.OnHotManage. The
 * enum value picked in the Inspector is the only thing that ties the hotspot to its handling.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

namespace King.WorldAverageTemperatureForJanuary
{
    public class HotControl : MonoBehaviour
    {
        [Header("相机聚焦位置")] [SerializeField] Vector3 vec3;
        [Header("当前热点文字")][SerializeField] TextMeshPro m_textMeshPro;
        public bool m_HotBool;
        public MyEnum m_Hot;
        public enum MyEnum
        {
            极端最低气温,
            气温与海陆分布的关系,
            气温与经纬度的关系,
            极端最高气温,
            气温与洋流的关系
        }

        // Start is called before the first frame update
        void Start()
        {
        }
        
        private void OnMouseUpAsButton()
        {
            // Clicks that land on UI are dropped, so a panel drawn over the hotspot does not also
            // trigger it.
            if (!IsPointerOverGameObject(Input.mousePosition))
            {
                Debug.Log("当前标题：" + m_Hot.ToString());
                // The enum member's name is both the audio key and the type string HotManageUI
                // switches on, so renaming a member changes both lookups.
                AudioTextControl.Ins.Play(m_Hot.ToString(), "");
                HotManageUI.ins.OnHotManage(m_Hot.ToString(), vec3, m_textMeshPro, m_HotBool);
            }
        }
        /// <summary>
        /// 判断是否点击UI
        /// </summary>
        /// <param name="screenPosition"></param>
        /// <returns></returns>
        public bool IsPointerOverGameObject(Vector2 screenPosition)
        {
            //创建一个点击事件
            PointerEventData eventDataCurrentPosition = new PointerEventData(UnityEngine.EventSystems.EventSystem.current);
            // Only the pointer position is set on the synthetic event; that is all the raycast
            // needs.
            eventDataCurrentPosition.position = new Vector2(screenPosition.x, screenPosition.y);

            List<RaycastResult> results = new List<RaycastResult>();
            // Needs an EventSystem in the scene, because EventSystem.current is used without a
            // check.
            EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
            // Any hit from any raycaster counts as over UI.
            return results.Count > 0;
        }
        
    }
}
