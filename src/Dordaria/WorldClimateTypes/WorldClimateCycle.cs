/*
 * Holds display data for each climate (colour, texture and a set of cities) in an Odin-serialized
 * dictionary, and relays selections. SelectPoint and SelectCity pass their argument to
 * SelectPointEvent and SelectCityEvent and do nothing when there are no subscribers. Ins is set in
 * Awake.
 */
using System.Collections.Generic;
using UnityEngine;
using Sirenix.OdinInspector;
using UnityEngine.UI;
using Sirenix.Serialization;

namespace Dordaria.WorldClimateTypes
{
    public class WorldClimateInfos
    {
        [OdinSerialize] public Color Color;

        //主贴图
        [OdinSerialize] public Texture Tex;

        [OdinSerialize]
        public SelectPointManager.WorldClimateCityEnum City;
    }

    public class SelectPointManager : SerializedMonoBehaviour
    {


        public static SelectPointManager Ins;

        public System.Action<WorldClimateEnum> SelectPointEvent;
        public System.Action<CityPointEvent> SelectCityEvent;

        //所有类型地点
        [System.FlagsAttribute, EnumToggleButtons]
        public enum WorldClimateCityEnum
        {
            /// <summary>
            /// Each city has its own bit so that a set can combine them, for example 新加坡 | 上海 = 2 |
            /// 32 = 34; no member uses bit 0 (value 1).
            /// </summary>
            新加坡 = 1 << 1, 孟买 = 1 << 2, 巴马科 = 1 << 3, 阿斯旺 = 1 << 4, 上海 = 1 << 5,
            罗马 = 1 << 6, 伦敦 = 1 << 7, 北京 = 1 << 8, 莫斯科 = 1 << 9, 卡扎奇耶 = 1 << 10,
            英格尔菲尔德 = 1 << 11, 埃德蒙顿 = 1 << 12, 雅库茨克 = 1 << 13
        }

        public enum WorldClimateEnum
        {
            热带雨林气候,
            热带季风气候,
            热带草原气候,
            热带沙漠气候,
            亚热带季风和季风性湿润气候,
            地中海气候,
            温带海洋性气候,
            温带季风气候,
            温带大陆性气候,
            亚寒带针叶林气候,
            苔原气候,
            冰原气候,
            高原山地气候,
            /// <summary>
            /// empty is the value sent when a selection is cleared, as SelectFramePanel does.
            /// </summary>
            empty
        }

        //气候地点数组
        public Dictionary<WorldClimateEnum, WorldClimateInfos> climateColorDic =
            new Dictionary<WorldClimateEnum, WorldClimateInfos>();

        private void Awake()
        {
            Ins = this;
        }

        public void SelectCity(CityPointEvent cityPoint)
        {
            if (SelectCityEvent != null)
            {
                SelectCityEvent(cityPoint);
            }
        }
        public void SelectPoint(WorldClimateEnum type)
        {
            if (SelectPointEvent != null)
            {
                SelectPointEvent(type);
            }
        }

    }
}
