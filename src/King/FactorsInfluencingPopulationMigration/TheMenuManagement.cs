/*
 * Holds the shared state of the migration scene: the video player, the bronze statue, the legend
 * and a name-keyed map of hotspots. Two seconds after Start it plays the default narration, unless
 * a menu topic has already set IsDefaultDubbing. OnHotSpot and CloseHotSpot set HotspotBool on the
 * hotspots, and OnHotSpot also remembers the current hotspot's TextMeshPro.
 */
using System.Collections.Generic;
using RenderHeads.Media.AVProVideo;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;

namespace King.FactorsInfluencingPopulationMigration
{
    public class TheMenuManagement : SerializedMonoBehaviour
    {
        public static TheMenuManagement ins;
        [Header("视频")]
        public GameObject Video;
        [Header("视频设置"),SerializeField]
        public MediaPlayer MyMediaPlayer;
        [Header("铜像"),SerializeField]
        public GameObject BronzeStatue;
        [Header("当前热点"),SerializeField]
        public TextMeshPro HotSpotTestPor;
        [Header("配置判定")]
        public bool IsDefaultDubbing;
        [Header("图例")]
        public GameObject FigureLegend;
        [Header("热点")]
        public Dictionary<string, GameObject> HotSpotDic = new Dictionary<string, GameObject>() { };

        private void Awake()
        {
            ins = this;
        }

        void Start()
        {
            // Invoke finds OnDefault by its name as a string, so renaming that method stops the
            // delayed call without any compile error.
            Invoke("OnDefault",2);
        }

        public void OnDefault()
        {
            if (!IsDefaultDubbing)
            {
                AudioTextControl.Ins.Play("影响人口迁移的因素","");
            }
        }

        public void OnHotSpot(string name)
        {
            // The name must be a key in HotSpotDic, so each hotspot object's name has to match its
            // dictionary key.
            HotSpotDic[name].gameObject.GetComponent<HotSpotControl>().HotspotBool = true;
            HotSpotTestPor = HotSpotDic[name].gameObject.GetComponent<TextMeshPro>();
        }

        public void CloseHotSpot()
        {
            foreach (var hotSpotName in HotSpotDic.Keys)
            {
                HotSpotDic[hotSpotName].GetComponent<HotSpotControl>().HotspotBool = false;
            }
        }
    }
}
