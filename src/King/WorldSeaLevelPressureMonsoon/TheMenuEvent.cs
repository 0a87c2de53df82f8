/*
 * Central relay for top-menu toggles. TheMenuManange first sets the legend and bottom menu to the
 * toggle state. It then invokes every theMenuEvent subscriber, and does nothing at all when none
 * are attached.
 */
using System;
using UnityEngine;

namespace King.WorldSeaLevelPressureMonsoon
{
    public class TheMenuEvent : MonoBehaviour
    {
        public static TheMenuEvent ins;
        public Action<EnumManage.TheMenuEnum, bool> theMenuEvent;
        void Awake()
        {
            ins = this;
        }

        public void TheMenuManange(EnumManage.TheMenuEnum type, bool isup)
        {
            if (theMenuEvent != null)
            {
                TheMenuManage.ins.FigureLegend.SetActive(isup);
                TheMenuManage.ins.BottomTheMenu.SetActive(isup);
                theMenuEvent.Invoke(type, isup);
            }
        }
    }
}
