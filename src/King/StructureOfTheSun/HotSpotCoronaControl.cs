/*
 * Holds a serialized hotspot type and blink object, and flips its IsHotSpot flag each time a click
 * is released over its collider.
 */
using UnityEngine;
using DG.Tweening;

namespace King.StructureOfTheSun
{
    public class HotSpotCoronaControl : MonoBehaviour
    {
        [Header("热点控制")]
        [SerializeField]
        bool IsHotSpot;

        [Header("类型")]
        [SerializeField]
        TheMenuEnum.HotSpot type;

        [Header("闪烁")]
        [SerializeField]
        GameObject Blinking;

       

        void Start()
        {

        }

        private void OnMouseUpAsButton()
        {
            IsHotSpot = !IsHotSpot;
        }
    }
}
