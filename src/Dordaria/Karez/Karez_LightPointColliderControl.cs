/*
 * Relays a point's selection to every subscribed Karez_LightPointCollider through SelectEvent, and
 * holds the shared two-sprite array they read. With no subscribers, SelectPoint does nothing.
 */
using UnityEngine;
namespace Dordaria.Karez {
    public class Karez_LightPointColliderControl : MonoBehaviour
    {
        //当前状态类别
        public Karez_ToggleType CurrentType;
        //被点击传递的点位
        public System.Action<Karez_ToggleType, bool> SelectEvent;
        public Sprite[] Sprites;

        public void SelectPoint(Karez_ToggleType type, bool isShow)
        {
            if(SelectEvent != null)
            {
                SelectEvent(type, isShow);
            }
        }

        private void OnDisable()
        {
            TMPMaskControl.Ins.ShowMask(false,null);
        }

    }

}
