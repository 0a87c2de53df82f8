/*
 * Scene-wide hub for the land-and-sea view. Awake stores this instance in the static ins, so other
 * components can reach its shared objects, toggles and HotSpotEvent broadcast from their Start
 * methods. HotSpotConfirm forwards (isup, type) to every subscriber, and OnAtmosphere only shows
 * or hides the atmosphere model.
 */
using UnityEngine;
using TMPro;
using System;
using UnityEngine.UI;

namespace King.WorldLandAndSea
{

    public class TheMenuManage : MonoBehaviour
    {
        public static TheMenuManage ins;

        [Header("大洲")]
        public GameObject[] Land;
        [Header("大洋")]
        public GameObject[] Ocean;
        [Header("初始地球")]
        public GameObject Earth;
        public TextMeshPro m_TextMeshPro;
        [Header("大气层")]
        public GameObject Atmosphere;
        [Header("大气层模型")]
        public GameObject AtmosphereObj;
        [Header("大气按钮")]
        public Toggle AtmosphereToggle;


        public MeshRenderer Lines;
        [Header("板块")]
        public Toggle Board;
        [Header("卫星")]
        public Toggle Satellite;
       /// <summary>
       /// Subscribers receive the state first and the hotspot type name second.
       /// </summary>
       public Action<bool,string> HotSpotEvent;
        private void Awake()
        {
            ins = this;
        }
        // Use this for initialization
        void Start()
        {

        }
        public void HotSpotConfirm(bool isup,string type)
        {
            // The check lets a broadcast go out safely when nothing has subscribed yet.
            if (HotSpotEvent!=null) {
                HotSpotEvent(isup, type);
            }
        }
        public void OnAtmosphere(bool isup)
        {
            AtmosphereObj.SetActive(isup);
        }
    } 
}
