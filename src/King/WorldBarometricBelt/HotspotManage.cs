/*
 * Relays hotspot events to whatever subscribed to HotspotEvent and clears hotspot text across all
 * registered hotspots. For each HotspotControl it resets HotSpotIsup. If the hotspot holds a TMP
 * object, it also closes that object's mask through TMPMaskControl and drops the reference.
 */
using UnityEngine;

namespace King.WorldBarometricBelt
{
    public class HotspotManage : MonoBehaviour
    {
        public System.Action<string, bool> HotspotEvent;
        public static HotspotManage ins;
        [Header("所有热点")][SerializeField] GameObject[] hotspot;
        public GameObject TMPPro;

        private void Awake()
        {
            ins = this;
        }
        void Start()
        {

        }
        /// <summary>
        /// 触发热点事件
        /// </summary>
        /// <param name="type"></param>
        /// <param name="isup"></param>
        public void OnHotspotEvent(string type, bool isup)
        {
            // With no subscribers the event is silently discarded.
            if (HotspotEvent != null)
            {
                HotspotEvent(type, isup);
            }
        }
        /// <summary>
        /// 关闭文字
        /// </summary>
        public void OnHotspotTMP()
        {
            for (int i = 0; i < hotspot.Length; i++)
            {
                // TMPPro serves as scratch storage and ends up holding the last hotspot's text or
                // null.
                TMPPro = hotspot[i].GetComponent<HotspotControl>().m_tmppro;
                hotspot[i].GetComponent<HotspotControl>().HotSpotIsup = false;
                if (TMPPro != null)
                {
                    TMPMaskControl.Ins.CloseMaskWithTMP(TMPPro);
                    // Clearing the reference keeps a repeated call from closing the same mask
                    // again.
                    hotspot[i].GetComponent<HotspotControl>().m_tmppro = null;
                }
            }

        }
    }
}
