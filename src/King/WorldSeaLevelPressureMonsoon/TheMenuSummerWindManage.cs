/*
 * Handles the 夏季风 menu entry. Most objects are set to the opposite of the toggle state, so turning
 * it on hides the default scene parts and turning it off restores them. Any other top-menu type
 * only hides both partial arrow objects.
 */
using UnityEngine;

namespace King.WorldSeaLevelPressureMonsoon
{
    public class TheMenuSummerWindManage : MonoBehaviour
    {
        [Header("七月控制")]
        [SerializeField]
        private GameObject JulyObj;
        [Header("闪烁")]
        [SerializeField]
        private GameObject[] Blinking;
        [Header("目标位置")]
        [SerializeField]
        private Vector3 Pos;
        [Header("箭头局部出")]
        [SerializeField]
        private GameObject Arrows;
        [Header("箭头局部")]
        [SerializeField]
        private GameObject ArrowsPartial;
        [Header("箭头局部出")]
        [SerializeField]
        private GameObject ArrowsPartialOut;
        [Header("箭头")]
        [SerializeField]
        private GameObject ArrowsAnimator;
        // Start is called before the first frame update
        void Start()
        {
            TheMenuEvent.ins.theMenuEvent += SummerWindManage;
        }
        void SummerWindManage(EnumManage.TheMenuEnum type, bool isup)
        {
            if (type == EnumManage.TheMenuEnum.夏季风)
            {
                // Only Arrows and JulyObj follow the toggle state directly.
                Arrows.SetActive(isup);
                JulyObj.SetActive(isup);
                // All blinking items are first set to the opposite of the state, and then entries
                // 2 and 3 are forced on. When turning on, 0 and 1 are hidden while 2 and 3 show;
                // when turning off, all four show. This needs at least four entries.
                OnBlinking(!isup);
                DesignationBlinking(2);
                DesignationBlinking(3);
                TheMenuManage.ins.OnJulyMonsoon(!isup);
                TheMenuManage.ins.DefaultEarth.SetActive(!isup);
                CameraInteractionControl.Ins.SetCameraPos(Pos, false);
                ArrowsAnimator.SetActive(!isup);
                TheMenuManage.ins.OnArrowsIs(!isup);
                AudioTextControl.Ins.Play(type.ToString(), "");
                // The partial arrows are cleared only when switching off; switching on leaves them
                // as they were.
                if (!isup)
                {
                    AudioTextControl.Ins.Stop();
                    ArrowsPartialOut.SetActive(false);
                    ArrowsPartial.SetActive(false);
                }
            }
            else
            {
                // Switching to another menu entry clears the partial arrows this entry may have
                // left on.
                ArrowsPartialOut.SetActive(false);
                ArrowsPartial.SetActive(false);
            }
        }
        void OnBlinking(bool isup)
        {
            for (int i = 0; i < Blinking.Length; i++)
            {
                Blinking[i].SetActive(isup);
            }
        }
        void DesignationBlinking(int num)
        {
            Blinking[num].SetActive(true);
        }
    }
}
