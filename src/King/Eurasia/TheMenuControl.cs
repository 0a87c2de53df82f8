/*
 * Binds a Toggle to the Eurasia menu: each change recolours the label and broadcasts type with the
 * new state through TheMenuManagement, where listeners such as AboveEvent react.
 */
using UnityEngine;
using UnityEngine.UI;

namespace King.Eurasia
{
    public class TheMenuControl : MonoBehaviour
    {
        [Header("字体"),SerializeField]
        private Text m_typeface;
        [Header("当前类型")]
        public EnumManage.TheMenuEnum type;

        void Start()
        {
            GetComponent<Toggle>().onValueChanged.AddListener((isup) =>
            {
                OnfaceChangeColor(isup);
                TheMenuManagement.ins.MyTheMenuManage(type,isup);
            });
        }

        private void OnfaceChangeColor(bool isup)
        {
            m_typeface.color = new Color(isup ? 255 : 0, isup ? 255 : 0, isup ? 255 : 0, 255);
        }
    }
}
