/*
 * Coordinates the sun-structure hotspots, which call it through the static ins to reset and select
 * one another. Awake assigns ins, so callers must not use it before this object has awoken.
 * HotSpotDic maps each hotspot type to a list whose first object carries a HotSpotControl and
 * whose second object is hidden on reset. CloseBlinkingMater and CloseHotSpotSprite put the
 * blinking materials and the hotspot sprites back to their defaults.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Sirenix.OdinInspector;
using TMPro;
using System;

namespace King.StructureOfTheSun
{
   public class HotSpotEvent : SerializedMonoBehaviour
    {
        public static HotSpotEvent ins;

        [Header("热点类型")]
        public Dictionary<TheMenuEnum.HotSpot, List<GameObject>> HotSpotDic = new Dictionary<TheMenuEnum.HotSpot, List<GameObject>>();

        [Header("闪烁模型")]
        public GameObject [] BlinkingMater;

        [Header("热点图片")]
        [SerializeField]
        SpriteRenderer[] HotSpotSprite;

        [Header("要换的图片")]
        [SerializeField]
        public Sprite SelectedSprite;

        [Header("当前的图片")]
        [SerializeField]
        Sprite CurrentSprite;

        public Action<TheMenuEnum.HotSpot,bool> MyHotSpotEvent;
        private void Awake()
        {
            ins = this;
        }

        public void OnHotSpot(TheMenuEnum.HotSpot type)
        {
            // A type with no entry in HotSpotDic throws KeyNotFoundException, and the first object
            // in its list must carry a HotSpotControl.
            HotSpotDic[type][0].GetComponent<HotSpotControl>().IsHotSpot = true;
        }

        public void CloseHotSpot()
        {
            foreach (TheMenuEnum.HotSpot key in HotSpotDic.Keys)
            {
                HotSpotDic[key][0].GetComponent<HotSpotControl>().IsHotSpot = false;
               // Every list must hold at least two objects, or indexing [1] throws.
               HotSpotDic[key][1].SetActive(false);
            }
        }

       public void CloseBlinkingMater()
        {
            for (int i = 0; i < BlinkingMater.Length; i++)
            {
                // Kills the looping emission tween, then snaps to white with a zero-length tween.
                BlinkingMater[i].GetComponent<MeshRenderer>().materials[0].DOKill();
                BlinkingMater[i].GetComponent<MeshRenderer>().materials[0].DOColor(Color.white, "_EmissionColor",0);
            }
        }

        public void CloseHotSpotSprite()
        {
            for (int i = 0; i < HotSpotSprite.Length; i++)
            {
                // Puts CurrentSprite back on every renderer, undoing the SelectedSprite swap that
                // HotSpotControl applies on selection.
                HotSpotSprite[i].sprite = CurrentSprite;
            }
        }
    }
}
