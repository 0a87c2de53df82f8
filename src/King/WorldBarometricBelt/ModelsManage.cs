/*
 * Controls which object groups are visible: the default set or one of three menu groups chosen by
 * a type string. TheMenu hides everything, clears hotspot text and starts narration keyed by the
 * type. It then shows the requested group. A deselection or an unknown type falls back to the
 * default models with narration stopped.
 */
using UnityEngine;

namespace King.WorldBarometricBelt
{
    public class ModelsManage : MonoBehaviour
    {
        public static ModelsManage ins;

        [Header("默认")]
        [SerializeField] GameObject[] DefaultModels;
        [Header("单圈环流")]
        [SerializeField] GameObject[] SingleLap;
        [Header("三圈环流")]
        [SerializeField] GameObject[] ThreeCircles;
        [Header("季节移动")]
        [SerializeField] public GameObject[] SeasonalMovement;

        bool typeIsup;
        private void Awake()
        {
            ins = this;
        }
        /// <summary>
        /// Called by each TheMenuControl toggle on every value change, with the toggle's enum name
        /// and its new state.
        /// </summary>
        public void TheMenu(string type, bool isup)
        {
            // Hiding happens before the switch, so moving straight from one type to another never
            // leaves two groups visible.
            CloseModels();
            HotspotManage.ins.OnHotspotTMP();
            AudioTextControl.Ins.Play(type, "");
            // The when guards route isup false to default. So TheMenu(anyType, false) stops the
            // audio it just started and shows DefaultModels.
            switch (type)
            {
                case "单圈环流" when isup:
                    OnSingleLap(isup);
                    break;
                case "三圈环流" when isup:
                    OnThreeCircles(isup);
                    break;
                case "季节移动" when isup:
                    OnSeasonalMovement(isup);
                    break;
                // Also catches type strings that match no case, including misspelled ones.
                default:
                    AudioTextControl.Ins.Stop();
                    OnDefaultModels(true);
                    break;
            }
        }
        void OnPlay()
        {
            SeasonalMovement[0].GetComponent<Animation>().Play("three_circles_1");
        }
        /// <summary>
        /// 关闭所有模型
        /// </summary>
        void CloseModels()
        {
            // Each helper sets every object in its array, so an empty array is simply skipped.
            OnDefaultModels(false);
            OnSingleLap(false);
            OnThreeCircles(false);
            OnSeasonalMovement(false);
        }
        /// <summary>
        /// 打开默认模型
        /// </summary>
        /// <param name="isup"></param>
        void OnDefaultModels(bool isup)
        {
            for (int i = 0; i < DefaultModels.Length; i++)
            {
                DefaultModels[i].SetActive(isup);
            }
        }
        /// <summary>
        /// 打开单圈环流
        /// </summary>
        /// <param name="isup"></param>
        void OnSingleLap(bool isup)
        {
            for (int i = 0; i < SingleLap.Length; i++)
            {
                SingleLap[i].SetActive(isup);
            }
        }
        /// <summary>
        /// 打开三圈环流
        /// </summary>
        /// <param name="isup"></param>
        void OnThreeCircles(bool isup)
        {
            for (int i = 0; i < ThreeCircles.Length; i++)
            {
                ThreeCircles[i].SetActive(isup);
            }
        }
        /// <summary>
        /// 打开季节移动
        /// </summary>
        /// <param name="isup"></param>
        void OnSeasonalMovement(bool isup)
        {
            for (int i = 0; i < SeasonalMovement.Length; i++)
            {
                SeasonalMovement[i].SetActive(isup);
            }
        }
    }
}
