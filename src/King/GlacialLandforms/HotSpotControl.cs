using UnityEngine;
using zCommon.zCore;

namespace King.GlacialLandforms
{
    /// <summary>
    /// Coordinates glacier hotspots. ins is set in Start, so it is unset until this object's Start
    /// has run.
    /// </summary>
    public class HotSpotControl : MonoBehaviour
    {
        public static HotSpotControl ins;
        [Header("热点")]
        public GameObject[] HotSpot;
        [Header("U形谷")]
        public GameObject Chunk;
        // Start is called before the first frame update
        void Start()
        {
            ins = this;
        }

        /// <summary>
        /// 执行开关
        /// </summary>
        public void CloseHotSpot()
        {
            for (int i = 0; i < HotSpot.Length; i++)
            {
                HotSpot[i].GetComponent<HotspotManage>().HotspotBool = false;
            }
        }

        /// <summary>
        /// index is a HotspotManage.Hotspot value and indexes HotSpot, so array order must match the
        /// enum. Only 0 hides Chunk.
        /// </summary>
        public void OnHotSpot(int index)
        {
            if (index == (int)HotspotManage.Hotspot.U形谷)
            {
                Chunk.SetActive(false);
            }
            else
            {
                Chunk.SetActive(true);
            }
            // Re-marks the chosen hotspot as open after CloseHotSpot cleared them all.
            HotSpot[index].GetComponent<HotspotManage>().HotspotBool = true;
        }
    }
}
