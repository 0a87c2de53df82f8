/*
 * Binds a menu Toggle: on each change it recolours the label and passes the new state, with the
 * enum name of type, to the TheClimateDistribution component on the same object.
 */
using UnityEngine;
using UnityEngine.UI;

namespace King.DistributionOfWorldPopulation
{
    public class TheMenuControl : MonoBehaviour
    {
        public enum TheMenuEnum
        {
            气候,
            地形,
            海陆,
            尼罗河,
            灯光叠加人口
        }
        [Header("字体"), SerializeField]
        private Text m_typeface;
        [Header("当前类型")]
        public TheMenuEnum type;

        void Start()
        {
            // Both components are looked up on this GameObject each time the toggle changes, so
            // the Toggle and TheClimateDistribution must sit on the same object as this script.
            GetComponent<Toggle>().onValueChanged.AddListener((isup) =>
            {
                OnfaceChangeColor(isup);
                GetComponent<TheClimateDistribution>().OnInitalPageManagement(isup);
                GetComponent<TheClimateDistribution>().OnTheClimateDistribution(isup, type.ToString());
            });
        }

        private void OnfaceChangeColor(bool isup)
        {
            m_typeface.color = new Color(isup ? 255 : 0, isup ? 255 : 0, isup ? 255 : 0, 255);
        }
    }
}
