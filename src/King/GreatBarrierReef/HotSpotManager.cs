/*
 * Toggles the coral hotspot on click. Opening shows its text mask and HotspotImage and plays
 * narration named after the GameObject; closing stops that narration, hides both and falls back to
 * the 珊瑚 narration.
 */
using DG.Tweening;
using RenderHeads.Media.AVProVideo;
using TMPro;
using UnityEngine;
using zCommon.zCore;
using zCommon.zFramework;
using zCommon.zGame;
using zCommon.zUI;
using zCommon.zUtil;

namespace King.GreatBarrierReef
{
    public class HotspotManager : MonoBehaviour
    {
        // Start is called before the first frame update
        [Header("热点显示控制")]
        [SerializeField]
        public bool HotspotBool;
        [Header("热点")]
        [SerializeField]
        public TextMeshPro m_TextMeshPro;

        void Start()
        {

        }
        private void OnMouseUpAsButton()
        {
            HotspotBool = !HotspotBool;
            if (HotspotBool)
            {
                TMPMaskControl.Ins.ShowMask(HotspotBool, m_TextMeshPro, default, default);
                GreatBarrierReefManager.ins.HotspotImage.SetActive(true);
                AudioTextControl.Ins.Play(gameObject.name, "");
            }
            else
            {
                AudioTextControl.Ins.Stop();
                // 珊瑚 is the same key MenuManager plays when the coral menu toggles, so closing the
                // hotspot returns to the menu's narration.
                AudioTextControl.Ins.Play("珊瑚", "");
                TMPMaskControl.Ins.ShowMask(HotspotBool, m_TextMeshPro, default, default);
                GreatBarrierReefManager.ins.HotspotImage.SetActive(false);
            }
        }
    }
}
