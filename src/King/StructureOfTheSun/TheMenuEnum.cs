/*
 * Holds the sun menu entries and the hotspot layer names; SunTheMenuManage passes an entry's name
 * to audio playback.
 */
using DG.Tweening;
using UnityEngine;

namespace King.StructureOfTheSun
{
    public  class TheMenuEnum
    {
        public enum TheMenuenum
        {
           太阳,
           太阳的结构内部,
           太阳的结构大气层
        }
        public enum HotSpot
        {
            光球层,
            日冕层,
            色球层
        }
    }
}
