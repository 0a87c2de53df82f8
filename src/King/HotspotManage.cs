/*
 * Keeps the most recently awakened instance in a static field so other code can switch hotspot
 * picture text. The index given to OnHotspot must lie within m_Hotspot, and each element needs a
 * HotspotControl.
 */
using UnityEngine;
using DG.Tweening;
namespace King
{
    public class HotspotManage : MonoBehaviour
    {
        public static HotspotManage ins;
        public GameObject[] m_Hotspot;
        void Awake()
        {
            ins = this;
        }

        void Update()
        {

        }
        public void OnHotspot(int HotspotInt)
        {
            m_Hotspot[HotspotInt].GetComponent<DistributionOfWorldPopulation.HotspotControl>().isPictureText = true;
        }

        public void OnHotspotClose()
        {
            // Clears the flag on every hotspot, not just the one that was last set.
            for (int i = 0; i < m_Hotspot.Length; i++)
            {
                m_Hotspot[i].GetComponent<DistributionOfWorldPopulation.HotspotControl>().isPictureText = false;
            }
        }
    }
}
