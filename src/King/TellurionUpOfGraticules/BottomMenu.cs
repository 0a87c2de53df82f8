/*
 * Relays a UI Toggle's changes to BottomMenuManage, using the name of this toggle's M_BottomMenu
 * value as the key, and shows or hides the selection highlight to match.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;

namespace King.TellurionUpOfGraticules
{
    public class BottomMenu : MonoBehaviour
    {
        [Header("颜色")]
        Color ToggleColor;

        [Header("菜单选中效果")]
        [SerializeField]
        GameObject ToggleImag;

        [Header("当前类型")]
        public M_BottomMenu type;
        void Start()
        {
            GetComponent<Toggle>().onValueChanged.AddListener((bool isup) => {
                BottomMenuManage.ins.ButtonClick(type.ToString(), isup);
                OnToggleImag(isup);
            });
        }

        void OnToggleImag(bool isup)
        {
            ToggleImag.SetActive(isup);
        }
        /// <summary>
        /// The member names are the strings that listeners such as EastAndWestEvent compare
        /// against.
        /// </summary>
        public enum M_BottomMenu
        {
            南北半球,
            东西半球,
            纬度带
        }
    }
}
