/*
 * Wires a top-menu Toggle. On each change, its label is recolored and the menu type and state are
 * passed to TheMenuEvent.ins, which runs the handlers for that type.
 */
using UnityEngine;
using UnityEngine.UI;

namespace King.WorldSeaLevelPressureMonsoon
{
    public class TheMenuControl : MonoBehaviour
    {
        [Header("字体")]
        [SerializeField]
        private Text m_typeface;
        [Header("当前类型")]
        public EnumManage.TheMenuEnum type;
        // Start is called before the first frame update
        void Start()
        {
            GetComponent<Toggle>().onValueChanged.AddListener((bool isup) =>
            {
                OnfaceChangeColor(isup);
                TheMenuEvent.ins.TheMenuManange(type, isup);
            });
        }
        void OnfaceChangeColor(bool isup)
        {
            // Gives the label one color when the toggle is on and black when it is off, both at
            // full alpha.
            m_typeface.color = new Color(isup ? 255 : 0, isup ? 255 : 0, isup ? 255 : 0, 255);
        }
    }
}
