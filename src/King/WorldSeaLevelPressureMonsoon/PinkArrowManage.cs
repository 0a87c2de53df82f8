/*
 * Fades material 0 of this renderer in on true and out on false over one second. It reacts only to
 * the 百分之六十 bottom-menu toggle and ignores every other type.
 */
using UnityEngine;
using DG.Tweening;

namespace King.WorldSeaLevelPressureMonsoon
{
    public class PinkArrowManage : MonoBehaviour
    {
        void Start()
        {
            BottomMenuControl.ins.BottomMenuEvent += BottomMenuManage;
        }

        void BottomMenuManage(EnumManage.BottomMenu type, bool isup)
        {
            if (type == EnumManage.BottomMenu.百分之六十)
            {

                GetComponent<MeshRenderer>().materials[0].DOFade(isup ? 1 : 0, 1);
            }
        }
    }
}
