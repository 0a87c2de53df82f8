/*
 * Binds a menu toggle to one TheMenuenum value. Each change recolors the label first and then
 * broadcasts the type and state through TheMenuEvent.
 */
using EPOOutline;
using UnityEngine;
using UnityEngine.UI;

namespace King.StructureOfTheSun
{
    public class TheMenuControl : MonoBehaviour
    {
        [Header("字体")]
        [SerializeField] Text m_typeface;
        [Header("当前类型")]
        public TheMenuEnum.TheMenuenum type;
        void Start()
        {
            GetComponent<Toggle>().onValueChanged.AddListener(isup =>
            {
                OnfaceChangeColor(isup);
                TheMenuEvent.ins.OnTheMenuEvent(type, isup);
            });
        }
        void OnfaceChangeColor(bool isup)
        {
            //白255，255，255
            //黑0.0.0
            m_typeface.color = new Color(isup ? 255f : 0,isup ? 255f : 0, isup ? 255f : 0, 255f);
        }
    }
}
