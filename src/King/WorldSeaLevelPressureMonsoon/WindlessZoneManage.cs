/*
 * Fades material 1, the renderer's second material, in on true or out on false over one second. It
 * reacts only to the 无风带 bottom-menu toggle.
 */
using UnityEngine;
using DG.Tweening;

namespace King.WorldSeaLevelPressureMonsoon
{
    public class WindlessZoneManage : MonoBehaviour
    {
        void Start()
        {
            BottomMenuControl.ins.BottomMenuEvent += BottomMenuManage;
        }

        void BottomMenuManage(EnumManage.BottomMenu type, bool isup)
        {
            if (type == EnumManage.BottomMenu.无风带)
            {
                GetComponent<MeshRenderer>().materials[1].DOFade(isup ? 1 : 0, 1);
            }
        }
    }
}
