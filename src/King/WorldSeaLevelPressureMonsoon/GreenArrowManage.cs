/*
 * Fades material 0 of this renderer in or out over one second. It reacts only to the 百分之二十五
 * bottom-menu toggle and ignores other types.
 */
using UnityEngine;
using DG.Tweening;

namespace King.WorldSeaLevelPressureMonsoon
{
    public class GreenArrowManage : MonoBehaviour
    {
        void Start() {
            BottomMenuControl.ins.BottomMenuEvent += BottomMenuManage;
        }

        void BottomMenuManage(EnumManage.BottomMenu type, bool isup) {
            if (type == EnumManage.BottomMenu.百分之二十五)
            {
                GetComponent<MeshRenderer>().materials[0].DOFade(isup? 1:0,1);
            }
        }
    }
}
