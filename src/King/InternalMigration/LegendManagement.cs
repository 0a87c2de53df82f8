/*
 * Keeps one globally reachable instance that switches arrow sprites between selected and
 * unselected looks. Each arrow has a mirror renderer at the same index, and all four arrays are
 * read by that shared index. Selecting an arrow resets every pair to its unselected sprite, then
 * gives only the chosen pair its selected sprite.
 */
using System.Collections;
using System.Collections.Generic;
using RenderHeads.Media.AVProVideo;
using UnityEngine;

namespace King.InternalMigration
{
    /// <summary>
    /// 图例管理 主要针对箭头 2023-09-18
    /// </summary>
    public class LegendManagement : MonoBehaviour
    {
        public static LegendManagement Ins;

        [Header("箭头")]
        public SpriteRenderer[] TheArrow;
        public SpriteRenderer[] TheArrowMirrorImage;

        [Header("选中")]
        public Sprite[] TheArrowSelected;
        [Header("未选中")]
        public Sprite[] TheArrowUncheck;

        private void Awake()
        {
            // Whichever instance runs Awake last is the one other code reaches through Ins.
            Ins = this;
        }

        private IEnumerator Init()
        {
            yield return new WaitForEndOfFrame();
            Vector3 pos = new Vector3(-72.02338f, 15.21703f, 2.732151f);//新的坐标点

            CameraInteractionControl.Ins.SetCameraPos(pos, false);//设置相机的点
        }

        /// <summary>
        /// 箭头选中切换
        /// </summary>
        /// <param name="arrowInt"></param>
        public void OnTheArrowSelected(int arrowInt)
        {
            //先把箭头全部变成未点击的状态
            OnTheArrowUncheck();
            //再去根据传进来的值去去改变箭头的状态
            TheArrow[arrowInt].sprite = TheArrowSelected[arrowInt];
            TheArrowMirrorImage[arrowInt].sprite = TheArrowSelected[arrowInt];
        }

        /// <summary>
        /// 箭头全部改变成未选中的状态
        /// </summary>
        public void OnTheArrowUncheck()
        {
            // The loop is bounded by TheArrow alone, so the mirror array and the unselected sprite
            // array must hold at least as many entries.
            for (int i = 0; i < TheArrow.Length; i++)
            {
                TheArrow[i].sprite = TheArrowUncheck[i];
                TheArrowMirrorImage[i].sprite = TheArrowUncheck[i];
            }
        }
    }
}
