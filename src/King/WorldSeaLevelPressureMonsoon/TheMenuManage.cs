/*
 * Holds shared scene references for the monsoon menu handlers. Those handlers reach the default
 * earth, legend, bottom menu and arrow toggles through the static ins set in Awake. It also offers
 * helpers that switch each group as a whole.
 */
using UnityEngine;
using UnityEngine.UI;

namespace King.WorldSeaLevelPressureMonsoon
{
    public class TheMenuManage : MonoBehaviour
    {
        public static TheMenuManage ins;

        [Header("默认地球")]
        public GameObject DefaultEarth;
        [Header("箭头控制")]
        public GameObject[] ArrowsIs;
        [Header("图例")]
        public GameObject FigureLegend;
        [Header("底部菜单")]
        public GameObject BottomTheMenu;
        [Header("一月字体")]
        [SerializeField]
        private GameObject[] JanuaryMonsoon;
        [Header("七月字体")]
        [SerializeField]
        private GameObject[] JulyMonsoon;
        void Awake() {
            ins = this;
        }

        /// <summary>
        /// Shows or hides the arrow objects themselves.
        /// </summary>
        public void OnArrowsIs(bool isup)
        {
            for (int i = 0; i < ArrowsIs.Length; i++)
            {
                ArrowsIs[i].SetActive(isup);
            }
        }

        /// <summary>
        /// Sets isOn rather than the active state. Each Toggle whose value changes raises its own
        /// onValueChanged. Every element of ArrowsIs must carry a Toggle component.
        /// </summary>
        public void OnArrows(bool isup)
        {
            for (int i = 0; i < ArrowsIs.Length; i++)
            {
                ArrowsIs[i].GetComponent<Toggle>().isOn = isup;
            }
        }
        /// <summary>
        /// Shows or hides every January label object in the group.
        /// </summary>
        public void OnJanuaryMonsoon(bool isup)
        {
            for (int i = 0; i < JanuaryMonsoon.Length; i++)
            {
                JanuaryMonsoon[i].SetActive(isup);
            }
        }
        /// <summary>
        /// Used by the summer wind handler with the inverse of its toggle state.
        /// </summary>
        public void OnJulyMonsoon(bool isup)
        {
            for (int i = 0; i < JulyMonsoon.Length; i++)
            {
                JulyMonsoon[i].SetActive(isup);
            }
        }
    }
}
