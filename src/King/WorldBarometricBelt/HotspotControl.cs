/*
 * Lets one barometric-belt hotspot be switched on or off by a click. The click plays or stops its
 * narration and broadcasts the new state through HotspotManage.ins.HotspotEvent. Every subscribed
 * hotspot, including the sender, receives the broadcast in OnHotspot. Hotspots of the broadcast
 * type take the sent state, and all others reset to off.
 */
using UnityEngine;
namespace King.WorldBarometricBelt
{
    public class HotspotControl : MonoBehaviour
    {
        public enum HotSpotEnum { 极地东风, 西风带, 东北信风和东南信风, 赤道低气压带 }
        [Header("当前热点类型")]
        [SerializeField]
        HotSpotEnum m_Type;
        [Header("当前状态")]
        public bool HotSpotIsup;
        [Header("自身")]
        public TMPro.TextMeshPro TMPPro;
        public GameObject m_tmppro;
        // Use this for initialization
        void Start()
        {
            HotspotManage.ins.HotspotEvent += OnHotspot;
        }
        void OnHotspot(string type, bool isup)
        {

            // Types are compared by enum name, so the broadcast string must exactly match a
            // HotSpotEnum name.
            if (type == m_Type.ToString())
            {
                HotSpotIsup = isup;
                if (!isup)
                    m_tmppro = null;
            }
            else
            {
                if (m_tmppro != null)
                {
                    m_tmppro = null;
                }
                HotSpotIsup = false;
            }
        }
        public void OnMouseUpAsButton()
        {
            // The flipped value is echoed back through OnHotspot, which sets it to the same state
            // again.
            HotSpotIsup = !HotSpotIsup;

            if (HotSpotIsup)
            {
                AudioTextControl.Ins.Play(m_Type.ToString(),"");
            }
            else
            {
                AudioTextControl.Ins.Stop();
            }
            HotspotManage.ins.HotspotEvent(m_Type.ToString(), HotSpotIsup);
        }
    } 
}
