/*
 * Holds scene UI references for others through the static ins set in Awake. OnHot sets isup on one
 * HotControl entry; OnHotClose clears isup on all entries and unchecks the matching MenuBar
 * Toggle.
 */
using UnityEngine;

namespace King.SolarRadiation
{
    public class SolarRadiationManage : MonoBehaviour
    {
        public static SolarRadiationManage ins;
        [Header("控制热点击")]
        public GameObject[] HotControl;
        [Header("初始化界面")]
        public GameObject InitializeUI;
        [Header("菜单栏")]
        public GameObject[] MenuBar;
        [Header("辐射菜单")]
        public GameObject RadiationMenu;
        [Header("辐射图例")]
        [SerializeField]
        public GameObject[] RadiationLegend;
        [Header("热点总控制")]
        public GameObject HotSumControl;
        [Header("要切换的地球")]
        public GameObject[] Eath;
        [Header("地球外圈")]
        public GameObject EathCircle;

        private void Awake()
        {
            ins = this;
        }

        private void Update()
        {

        }

        public void OnHot(int HotInt)
        {

            // HotInt must index HotControl, and that object needs a HotControl component.
            HotControl[HotInt].GetComponent<HotControl>().isup = true;
        }

        public void OnHotClose()
        {
            // Indexes MenuBar with HotControl's count, so MenuBar needs at least as many entries,
            // each with a Toggle.
            for (int i = 0; i < HotControl.Length; i++)
            {
                HotControl[i].GetComponent<HotControl>().isup = false;
                MenuBar[i].GetComponent<UnityEngine.UI.Toggle>().isOn = false;

            }
        }
    }
}
