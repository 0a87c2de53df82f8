/*
 * Central dispatcher for sun menu toggles. A single static instance resets the shared scene
 * effects and hotspots, then forwards the menu type and state to every subscriber.
 */
using UnityEngine;
using DG.Tweening;

namespace King.StructureOfTheSun
{
    public class TheMenuEvent : MonoBehaviour
    {
        public static TheMenuEvent ins;

        public System.Action<TheMenuEnum.TheMenuenum, bool> MyTheMenuEvent;

        [Header("日冕层")]
        [SerializeField] GameObject Corona;
        [Header("光圈")]
        [SerializeField] GameObject Aperture;
        [Header("太阳特效")]
        [SerializeField] GameObject SpecialEffects;
        private void Awake()
        {
            ins = this;
        }
        public void OnTheMenuEvent(TheMenuEnum.TheMenuenum type, bool isup)
        {
            // With no subscribers nothing runs, not even the reset. With subscribers the reset
            // always runs first, so each handler starts from a faded corona, a hidden aperture and
            // closed hotspots.
            if (MyTheMenuEvent != null)
            {
                // 日冕层
                Corona.GetComponent<MeshRenderer>().materials[0].DOFade(0f, 1f);
                //光圈
                Aperture.SetActive(false);
                //太阳特效
                SpecialEffects.SetActive(true);
                //热点
                HotSpotEvent.ins.CloseHotSpot();
                HotSpotEvent.ins.CloseBlinkingMater();
                HotSpotEvent.ins.CloseHotSpotSprite();
                //关闭文本遮罩
                TMPMaskControl.Ins.ShowMask(false, new TMPro.TextMeshPro(), new Vector3(), new Vector2());
                MyTheMenuEvent(type, isup);
            }
        }
    }
}
