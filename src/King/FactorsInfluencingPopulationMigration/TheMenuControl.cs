/*
 * Binds a menu Toggle: each change recolours the label and, if a TheMenuObjControl sits on the
 * same object, passes it the new state and type.
 */
using UnityEngine;
using UnityEngine.UI;

namespace King.FactorsInfluencingPopulationMigration
{
    public class TheMenuControl : MonoBehaviour
    {
        public enum TheMenuEnum
        {
            气候条件,
            自然灾害,
            经济,
            战争,
            其他因素
        }
        [Header("字体"), SerializeField]
        private Text m_typeface;
        [Header("当前类型")]
        public TheMenuEnum type;

        void Start()
        {
            GetComponent<Toggle>().onValueChanged.AddListener((isup) =>
            {
                OnfaceChangeColor(isup);
                // A toggle without a TheMenuObjControl only changes its label colour.
                if (GetComponent<TheMenuObjControl>() != null)
                {
                    GetComponent<TheMenuObjControl>().OnTheMenuObj(isup,type);
                }
            });
        }

        private void OnfaceChangeColor(bool isup)
        {
            m_typeface.color = new Color(isup ? 255 : 0, isup ? 255 : 0, isup ? 255 : 0, 255);
        }
    }
}
