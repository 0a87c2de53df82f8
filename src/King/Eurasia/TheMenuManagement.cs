/*
 * Acts as the hub for the Eurasia menu. Toggles call MyTheMenuManage, which forwards the topic and
 * state to every subscriber of MyTheMenuEvent. Listeners call OpenMap to fade out all material
 * layers of the two map renderers and fade in the chosen one.
 */
using System;
using DG.Tweening;
using UnityEngine;

namespace King.Eurasia
{
    public class TheMenuManagement : MonoBehaviour
    {
        public static TheMenuManagement ins;
        public Action<EnumManage.TheMenuEnum,bool> MyTheMenuEvent;
        [Header("地图")]
        public MeshRenderer[] Map;

        private void Awake()
        {
            // The instance is set in Awake so that listeners subscribing in their own Start find
            // it ready.
            ins = this;
        }

        public void MyTheMenuManage(EnumManage.TheMenuEnum type,bool isup)
        {
            if (MyTheMenuEvent!=null)
            {
                MyTheMenuEvent(type, isup);
            }
        }

        public void OpenMap(int num)
        {
            CloseMap();
            Map[0].materials[num].DOFade(1, 0.5f);
            Map[1].materials[num].DOFade(1, 0.5f);
        }

        private void CloseMap()
        {
            for (int i = 0; i < Map[0].materials.Length; i++)
            {
                Map[0].materials[i].DOFade(0, 0.5f);
                Map[1].materials[i].DOFade(0, 0.5f);
            }
        }
    }
}
