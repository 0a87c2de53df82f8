/*
 * Toggles one latitude hotspot on click, using HotSpotInt as its index into HotSpot.ins. Selecting
 * clears every hotspot and line color, re-selects its own index, shows its text mask and plays
 * narration named after the GameObject. Deselecting stops narration and hides the mask.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
namespace King.TellurionUpOfGraticules
{
    public class HotSpotManage : MonoBehaviour
    {
        [Header("热点")]
        [SerializeField]
        TextMeshPro m_TextPro;

        [Header("热点状态控制")]
        public bool HotSpotBool;

        [Header("热点计数")]
        [SerializeField]
        int HotSpotInt;
        void Start()
        {
           
        }

        public void OnMouseUpAsButton()
        {
            HotSpotBool = !HotSpotBool;
            // Runs before the branch so a deselect also whitens this index's lines; on selection
            // CloseParallelLatitude undoes it and the call is repeated below.
            HotSpot.ins.OnParallelLatitude(HotSpotInt,HotSpotBool);
            if (HotSpotBool)
            {
                HotSpot.ins.OnCancelHotSpot();
                HotSpot.ins.CloseParallelLatitude();
                HotSpot.ins.OnHotSpot(HotSpotInt);
                HotSpot.ins.OnParallelLatitude(HotSpotInt, HotSpotBool);
                TMPMaskControl.Ins.ShowMask(HotSpotBool,m_TextPro);
                AudioTextControl.Ins.Play(this.gameObject.name, "");
            }
            else
            {
                AudioTextControl.Ins.Stop();
                TMPMaskControl.Ins.ShowMask(HotSpotBool, m_TextPro);
            }
        }
    }
}
