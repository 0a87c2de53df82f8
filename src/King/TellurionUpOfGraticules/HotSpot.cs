/*
 * Holds the graticule scene's hotspot controllers and latitude-line objects and offers operations
 * that HotSpotManage and MainMenuManage call through the static ins. Selection state lives in each
 * HotSpotManage's HotSpotBool; these methods set one flag, clear them all, and color latitude
 * lines red or white through their shared materials. ins is assigned in Start, so it is null until
 * this object's Start has run.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace King.TellurionUpOfGraticules
{
    public class HotSpot : MonoBehaviour
    {
        public static HotSpot ins;

        [Header("所有热点")]
        public HotSpotManage[] m_HotSpotManage;

        [Header("纬线纬度")]
        public GameObject[] ParallelLatitude;


        [Header("两极")]
        public GameObject Dipolar;

        [Header("经纬带")]
        public GameObject FabricWith;

        [Header("经纬线")]
        public GameObject Line;

        [Header("经纬度")]
        public GameObject Number;
        void Start()
        {
            ins = this;
        }
       

        /// <summary>
        /// index must be a valid position in m_HotSpotManage.
        /// </summary>
        public void OnHotSpot(int index)
        {
            m_HotSpotManage[index].HotSpotBool = true;
        }

        public void OnCancelHotSpot()
        {
            for (int i = 0; i < m_HotSpotManage.Length; i++)
            {
                m_HotSpotManage[i].HotSpotBool = false;
            }
        }

        public void CloseParallelLatitude()
        {
            for (int i = 0; i < ParallelLatitude.Length; i++)
            {
                // Writes to sharedMaterials, so every renderer using these materials turns white
                // as well; OnDestroy calls this so the material assets are left white.
                ParallelLatitude[i].GetComponent<MeshRenderer>().sharedMaterials[0].SetColor("_EmissionColor", new Color(1, 1, 1));
            }
        }

       public void OnParallelLatitude(int index, bool isup)
        {
            ParallelLatitude[index].GetComponent<MeshRenderer>().sharedMaterials[0].SetColor("_EmissionColor", isup ? Color.red : new Color(1, 1, 1));
            if (index ==2)
                ParallelLatitude[0].GetComponent<MeshRenderer>().sharedMaterials[0].SetColor("_EmissionColor", isup ? Color.red : new Color(1, 1, 1));
            else if (index == 4)
                ParallelLatitude[3].GetComponent<MeshRenderer>().sharedMaterials[0].SetColor("_EmissionColor", isup ? Color.red : new Color(1, 1, 1));
            
        }

        private void OnDestroy()
        {
            CloseParallelLatitude();
        }
    }
}
