/*
 * Reacts to the 冬季风 menu entry raised through TheMenuEvent.ins.theMenuEvent. Turning it on shows
 * the white arrows and the January object, hides the animated arrows, and moves the camera to Pos.
 * It also passes the inverse state to TheMenuManage's January monsoon, default earth and arrow
 * switches. Turning it off reverses these, stops narration and hides the partial arrows. Any other
 * menu entry only hides the partial arrow objects.
 */
using UnityEngine;

/// <summary>
/// 一月风
/// </summary>
namespace King.WorldSeaLevelPressureMonsoon
{

    public class TheMenuWinterWindManage : MonoBehaviour
    {
        #region 一月控制

        [Header("一月控制")]
        [SerializeField]
        GameObject JanuaryObj;

        [Header("闪烁")]
        [SerializeField]
        GameObject[] Blinking;

        [Header("目标位置")]
        [SerializeField]
        Vector3 Pos;


        [Header("箭头白")]
        [SerializeField]
        GameObject Arrows;

        [Header("箭头局部")]
        [SerializeField]
        GameObject ArrowsPartial;

        [Header("箭头局部出")]
        [SerializeField]
        GameObject ArrowsPartialOut;
        [Header("箭头")]
        [SerializeField]
        GameObject ArrowsAnimator;



        #endregion

        void Start()
        {
            TheMenuEvent.ins.theMenuEvent += WinterWindManage;
        }
        void WinterWindManage(EnumManage.TheMenuEnum type, bool isup)
        {
            if (type == EnumManage.TheMenuEnum.冬季风)
            {
                Arrows.SetActive(isup);

                JanuaryObj.SetActive(isup);
                OnBlinking(!isup);
                // Runs after OnBlinking, so Blinking[2] ends up active in both states; when the
                // entry is on, it is the only marker shown.
                DesignationBlinking(2);
                TheMenuManage.ins.OnJanuaryMonsoon(!isup);
                TheMenuManage.ins.DefaultEarth.SetActive(!isup);
                CameraInteractionControl.Ins.SetCameraPos(Pos, false);

                TheMenuManage.ins.OnArrowsIs(!isup);
                ArrowsAnimator.SetActive(!isup);

                // Narration starts for both states, and when the entry is off it is stopped
                // straight after.
                AudioTextControl.Ins.Play(type.ToString(), "");
                if (!isup)
                {
                    AudioTextControl.Ins.Stop();
                    ArrowsPartial.SetActive(false);
                    ArrowsPartialOut.SetActive(false);
                }
            }
            else
            {
                ArrowsPartial.SetActive(false);
                ArrowsPartialOut.SetActive(false);
            }
        }
        void OnBlinking(bool isup)
        {
            for (int i = 0; i < Blinking.Length; i++)
            {
                Blinking[i].SetActive(isup);
            }
        }
        /// <summary>
        /// DesignationBlinking  可以在后期扩展
        /// </summary>
        /// <param name="num">数组位置</param>
        void DesignationBlinking(int num)
        {
            // num must be a valid index into Blinking, which here means at least three entries.
            Blinking[num].SetActive(true);
        }
    }
}
