/*
 * Broadcasts a menu toggle's change to every Karez_MainToggleEvent subscribed to
 * MainToggleClickEvent. Because it is an event, only this class can raise it.
 */
using UnityEngine;

namespace Dordaria.Karez {
    public class Karez_MainTogglePanel : MonoBehaviour
    {

        //一级菜单进入的时候激活事件
        public event System.Action<Karez_ToggleType, bool> MainToggleClickEvent;
        public void ToggleClick(Karez_ToggleType type, bool show)
        {
            if (MainToggleClickEvent != null)
            {
                MainToggleClickEvent(type, show);
            }
        }
    }

}
