/*
 * Toggles one sun-structure hotspot when a click is released over its collider and drives that
 * hotspot's visuals and narration. Both branches reset the shared state held by HotSpotEvent.ins:
 * every hotspot flag, the blinking materials and the hotspot sprites. Selecting then marks its
 * type, shows its blink object, plays narration named after the type and shows SelectedSprite. The
 * corona type fades the corona in and shows the aperture, while any other type fades it out, shows
 * the sun effects and starts an emission blink.
 */
using UnityEngine;
using DG.Tweening;
using TMPro;

namespace King.StructureOfTheSun
{
    public class HotSpotControl : MonoBehaviour
    {
        /// <summary>
        /// Public because HotSpotEvent sets and clears it from outside; each click flips it before
        /// any other step runs.
        /// </summary>
        [Header("热点控制")]
        [SerializeField]
        public bool IsHotSpot;

        [Header("类型")]
        [SerializeField]
        TheMenuEnum.HotSpot type;

        [Header("闪烁")]
        [SerializeField]
        GameObject Blinking;

        [Header("日冕层")]
        [SerializeField]
        GameObject Corona;

        [Header("光圈")]
        [SerializeField]
        GameObject Aperture;


        [Header("太阳特效")]
        [SerializeField]
        GameObject SpecialEffects;

        [Header("闪烁模型")]
        [SerializeField]
        GameObject BlinkingMater;

        [Header("目标颜色")]
        [SerializeField]
        Color ObjectivesColor;

        [Header("热点图片")]
        [SerializeField]
        SpriteRenderer HotSpotSprite;

        void Start()
        {

        }

        private void OnMouseUpAsButton()
        {
            IsHotSpot = !IsHotSpot;
            if (IsHotSpot)
            {
                TMPMaskControl.Ins.ShowMask(IsHotSpot, GetComponent<TextMeshPro>());
                HotSpotEvent.ins.CloseHotSpot();
                HotSpotEvent.ins.CloseBlinkingMater();
                HotSpotEvent.ins.CloseHotSpotSprite();
                // CloseHotSpot has just set IsHotSpot false on every registered hotspot, this one
                // included if it is registered; this sets it true again on the first object listed
                // for this type, and Blinking.SetActive below reads that value.
                HotSpotEvent.ins.OnHotSpot(type);
                Blinking.SetActive(IsHotSpot);
                AudioTextControl.Ins.Play(type.ToString(), "");
                HotSpotSprite.sprite = HotSpotEvent.ins.SelectedSprite;
                // Compares the enum member's name, so only the member named 日冕层 takes the corona
                // branch.
                if (type.ToString() == "日冕层")
                {
                    Corona.GetComponent<MeshRenderer>().materials[0].DOFade(0.9098039f, 1f);
                    Aperture.SetActive(true);
                    SpecialEffects.SetActive(false);
                }
                else
                {
                    Corona.GetComponent<MeshRenderer>().materials[0].DOFade(0f, 1f);
                    Aperture.SetActive(false);
                    SpecialEffects.SetActive(true);
                    // Starts an endless yoyo emission tween. CloseBlinkingMater kills it and sets
                    // the emission back to white.
                    StartBlinkingMater();
                }

            }
            else
            {
                TMPMaskControl.Ins.ShowMask(IsHotSpot, GetComponent<TextMeshPro>());
                HotSpotEvent.ins.CloseHotSpot();
                HotSpotEvent.ins.CloseBlinkingMater();
                HotSpotEvent.ins.CloseHotSpotSprite();
                AudioTextControl.Ins.Play("太阳的结构-大气层", "");
                Corona.GetComponent<MeshRenderer>().materials[0].DOFade(0f, 1f);
                Aperture.SetActive(false);
                SpecialEffects.SetActive(true);
            }
        }

        /// <summary>
        /// Loops the first material's emission color between its current value and ObjectivesColor,
        /// taking one second each way.
        /// </summary>
        void StartBlinkingMater()
        {
            BlinkingMater.GetComponent<MeshRenderer>().materials[0].DOColor(ObjectivesColor, "_EmissionColor", 1).SetLoops(-1, LoopType.Yoyo);
        }
    }
}
