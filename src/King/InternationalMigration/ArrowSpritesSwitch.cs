/*
 * Swaps legend arrow renderers between a normal sprite and a highlighted one. OnArrowRecover
 * resets every renderer and OnArrowSwitch then highlights one index, which is the order HotControl
 * uses; the last instance to wake becomes the static singleton.
 */
using UnityEngine;

namespace King.InternationalMigration
{
    public class ArrowSpritesSwitch : MonoBehaviour
    {
        public static ArrowSpritesSwitch ins;
        public SpriteRenderer[] ArrowSprites;
        /// <summary>
        /// Entry i restores renderer i, so this array must be at least as long as ArrowSprites, and
        /// ArrowSpritesPitch likewise for the highlighted sprites.
        /// </summary>
        public Sprite[] ArrowSpritesNot;
        public Sprite[] ArrowSpritesPitch;
        void Awake()
        {
            ins = this;
        }
        /// <summary>
        /// 侧边箭头开启
        /// </summary>
        public void OnArrowSwitch(int num,string name)
        {
            Debug.Log("ccccc" + num+ "name:"+ name);
            ArrowSprites[num].sprite = ArrowSpritesPitch[num];
            // For index 0 with that one name, renderer 1 is highlighted as well, so two arrows
            // light up.
            if (num == 0 && name == "政治")
            {
                ArrowSprites[1].sprite = ArrowSpritesPitch[1];
            }
        }

        /// <summary>
        /// 恢复
        /// </summary>
        public void OnArrowRecover()
        {
            for (int i = 0; i < ArrowSprites.Length; i++)
            {
                ArrowSprites[i].sprite = ArrowSpritesNot[i];
               
            }
                 
        }
    }
}
