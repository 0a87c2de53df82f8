/*
 * Drives the month-by-month rain belt scene. Selecting a month tweens the warm and cold air masses
 * to that month's positions, and when the warm mass arrives the month's clouds and hotspot
 * markings are shown. Playback, started by OnPlayback, chains the months: each completed warm-air
 * move selects the next Monthr entry through ArrowsControl until nextMonth reaches the end of the
 * array. Month buttons are disabled while a move runs and re-enabled when it ends or playback
 * stops; OnCloud switches clouds on and CloseCloud switches them off.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

namespace King.RainBeltShiftEasternChina
{
    public class MenuButtonManager : MonoBehaviour
    {
        public static MenuButtonManager ins;
        [Header("冷气团")]
        public GameObject ColdAirMass;
        [Header("暖气团")]
        public GameObject WarmAirMass;
        [Header("雨云")]
        public GameObject[] Cloud;
        [Header("雨云控制")]
        public GameObject CloudControl;
        [Header("热点管理")]
        public GameObject[] HotSpot;
        [Header("热点标识")]
        public GameObject[] HotSpotMarking;
        [Header("九月云")]
        public GameObject ClouSeptember;

        /// <summary>
        /// True while playback runs; it suppresses hotspot markings and makes each completed move
        /// advance to the next month.
        /// </summary>
        public bool isup;
        public bool Menuisup;

        /// <summary>
        /// Index in SelectMenuManager.Monthr of the month that playback selects next; OnPlayback
        /// resets it to 0.
        /// </summary>
        int nextMonth;
        void Awake()
        {
            ins = this;
        }
        private void Start()
        {
           
        }
        public void OnPlayback(bool play)
        {
            nextMonth = 0;
            isup = play;
            if (play)
            {
                // Playback selects the first month itself; nextMonth becomes 1 so that the next
                // completed move selects Monthr[1].
                ArrowsControl.ins.AwakeBool = true;
                SelectMenuManager.ins.Monthr[0].GetComponent<MenuButtonControl>().IsSlider = false;
                ArrowsControl.ins.OnSetPos(SelectMenuManager.ins.Monthr[0]);
                ArrowsControl.ins.SelectConfirm(SelectMenuManager.ins.Monthr[0].GetComponent<MenuButtonControl>());
                AudioTextControl.Ins.Play("中国东部雨带的推移");
                nextMonth++;
                return;
            }
            // On stop, any running air-mass tween is paused before the return move. A paused
            // warm-mass tween never fires its OnComplete, so the playback chain cannot advance.
            ArrowsControl.ins.AwakeBool = false;
            ArrowsControl.ins.OnShowHidden(play);
            AudioTextControl.Ins.Stop();
            CloseCloud();
            SetMonthButtonsEnabled(true);


            WarmAirMass.transform.DOPause();
            // Both masses return to fixed rest positions in one second, the same positions a
            // deselected month uses.
            WarmAirMass.transform.DOMove(new Vector3(-0.218f, 0.06840151f, 0.2f), 1).SetEase(Ease.Linear);
            
            ColdAirMass.transform.DOPause();
            ColdAirMass.transform.DOMove(new Vector3(0.232f, 0.06840151f, -0.165f), 1).SetEase(Ease.Linear);

        }
        public void SetMonthButtonsEnabled(bool buttonsEnabled)
        {
            for(int i = 0; i < SelectMenuManager.ins.Monthr.Length; i++)
            {
                // Toggles the MenuButtonControl behaviour itself, so every Monthr entry must carry
                // one.
                SelectMenuManager.ins.Monthr[i].gameObject.GetComponent<MenuButtonControl>().enabled = buttonsEnabled;
            }
        }

        /// <summary>
        /// 月份按钮
        /// </summary>
        public void OnButtonManager(string type, bool selected, Vector3 WarmAirMasspos = new Vector3(), Vector3 ColdAirMasspos = new Vector3())
        {
           
            // Buttons stay disabled until a move ends outside playback, or until a deselect or a
            // stopped playback re-enables them.
            SetMonthButtonsEnabled(false);
            // Months without rain clouds clear everything. Months 4 to 8 only hide the September
            // cloud and keep the current Cloud entries until OnMonthDetermination adds more.
            if (type == "m_1" || type == "m_2" || type == "m_3" ||
                type == "m_9" || type == "m_10" || type == "m_11" || type == "m_12")
            {
                CloseCloud();
            }
            else
            {
                ClouSeptember.SetActive(false);
            }
            // Both positions default to the zero vector when omitted. Only the warm-mass tween
            // carries the callback, so its four-second move paces the whole month.
            if (selected)
            {
                WarmAirMass.transform.DOPause();
                WarmAirMass.transform.
                DOMove(WarmAirMasspos, 4).SetEase(Ease.Linear).
                OnComplete(() =>
                {

                    // After December playback is over and the menu takes input again.
                    if (nextMonth == SelectMenuManager.ins.Monthr.Length)
                    {
                        isup = false;
                    }
                    if (isup)
                    {
                        Debug.Log("type--" + type);
                        ArrowsControl.ins.AwakeBool = true ;
                        // During playback this uses Monthr[nextMonth] before nextMonth is incremented.
                        ArrowsControl.ins.OnSetPos(SelectMenuManager.ins.Monthr[nextMonth]);
                        ArrowsControl.ins.SelectConfirm(SelectMenuManager.ins.Monthr[nextMonth].GetComponent<MenuButtonControl>());
                        // In August the clouds are shown at once and then cleared half a second
                        // later by CloseAugustCloudsLater.
                        StartCoroutine(CloseAugustCloudsLater(type));
                        // Example: right after OnPlayback nextMonth is 1, so Monthr[1] was
                        // selected above and nextMonth becomes 2; once it equals Monthr.Length,
                        // the check above ends playback.
                        nextMonth++;
                       // Visuals follow type, the month whose move just finished, not the month
                       // selected above.
                       OnMonthDetermination(type);
                    }
                    else
                    {
                        SetMonthButtonsEnabled(true);
                        OnMonthDetermination(type);
                    }

                    Debug.Log("动画完成");
                });
                
                ColdAirMass.transform.DOPause();
                ColdAirMass.transform.DOMove(ColdAirMasspos, 4).SetEase(Ease.Linear);
                // Markings are hidden during the move and reappear only from OnMonthDetermination
                // after arrival, outside playback.
                CloseHotSpotMarking();
                Debug.Log("11111:"+selected);
            }
            else
            {
                WarmAirMass.transform.DOPause();
                WarmAirMass.transform.DOMove(new Vector3(-0.218f, 0.06840151f, 0.2f), 1).SetEase(Ease.Linear);
                ColdAirMass.transform.DOPause();
                ColdAirMass.transform.DOMove(new Vector3(0.232f, 0.06840151f, -0.165f), 1).SetEase(Ease.Linear);

                // Deselecting clears hotspot flags, clouds and markings and frees the buttons at
                // once, without waiting for the one-second return.
                CloseHotSpot();
                CloseCloud();
                CloseHotSpotMarking();
                SetMonthButtonsEnabled(true);
            }
        }
        /// <summary>
        /// Started after every completed playback move but acts only on August, removing half a
        /// second later the three clouds that OnMonthDetermination shows.
        /// </summary>
        IEnumerator CloseAugustCloudsLater(string type)
        {
           
            yield return new WaitForSeconds(0.5f);
            if (type == "m_8")
            {
                CloseCloud();
            }
            Debug.Log("dangqian---" + nextMonth);

        }
        /// <summary>
        /// 月份判断
        /// </summary>
        public void OnMonthDetermination(string type)
        {
            // Months 1, 2 and 10 to 12, like any unmatched string, change nothing. Markings appear
            // only when isup is false, that is, outside playback.
            switch (type)
            {
                case "m_1":

                    break;
                case "m_2":

                    break;
                case "m_3":
                    if (!isup)
                    {
                        OnSpotMarking(0);
                    }
                    // March shows its marking but clears any clouds left over from another month.
                    CloseCloud();
                    break;
                case "m_4":   
                    // Months 4, 5 and 6 to 8 switch on the first one, two and three clouds
                    // respectively.
                    OnCloud(1);
                    if (!isup)
                    {
                        OnSpotMarking(0);
                    }
                    break;
                case "m_5":
                    if (!isup)
                    {
                        OnSpotMarking(0);
                    }
                    OnCloud(2);
                    break;
                case "m_6":
                    if (!isup)
                    {
                        OnSpotMarking(2);
                    }
                    OnCloud(3);

                    break;
                case "m_7":
                    if (!isup)
                    {
                        OnSpotMarking(1);
                        OnSpotMarking(2);
                    }
                    OnCloud(3);
                    break;
                case "m_8":
                    OnCloud(3);

                    if (!isup)
                    {
                        OnSpotMarking(1);
                    }
                    break;

                case "m_9":
                    // September uses its own cloud object rather than the Cloud array.
                    ClouSeptember.SetActive(true);
                    break;

                case "m_10":

                    break;
                case "m_11":

                    break;
                case "m_12":


                    break;

            }
        }

        /// <summary>
        /// 开启雨云
        /// </summary>
        /// <param name="num">几个雨云</param>
        public void OnCloud(int num)
        {
            // Only activates Cloud[0] through Cloud[num-1] and leaves higher entries as they are;
            // num must not exceed Cloud.Length.
            for (int i = 0; i < num; i++)
            {
                Cloud[i].SetActive(true);
            }
        }

        /// <summary>
        /// 关闭雨云
        /// </summary>
        public void CloseCloud()
        {
            Debug.Log("进入-----------------------");
            for (int i = 0; i < Cloud.Length; i++)
            {
                Cloud[i].SetActive(false);
            }
            ClouSeptember.SetActive(false);
        }

        /// <summary>
        /// 开启热点标识
        /// </summary>
        public void OnSpotMarking(int num)
        {
            HotSpotMarking[num].SetActive(true);
        }

        /// <summary>
        /// 关闭热点标识
        /// </summary>
        public void CloseHotSpotMarking()
        {
            for (int i = 0; i < HotSpotMarking.Length; i++)
            {
                HotSpotMarking[i].SetActive(false);
            }
           

        }
        /// <summary>
        /// 打开热点
        /// </summary>
        public void OnHotSpot(int num)
        {
            // Only sets HotspotBool on the HotSpotControl component; CloseHotSpot clears it on
            // every entry.
            HotSpot[num].GetComponent<HotSpotControl>().HotspotBool = true;
        }

        /// <summary>
        /// 关闭热点
        /// </summary>
        public void CloseHotSpot()
        {
            for (int i = 0; i < HotSpot.Length; i++)
            {
                HotSpot[i].GetComponent<HotSpotControl>().HotspotBool = false;
            }
        }
    }
}
