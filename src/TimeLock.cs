/*
 * Quits the application once the current date passes a configured lock date. GetTime requests a
 * time value from a web service. If the reply is empty or contains "access", the local clock is
 * used instead; otherwise the reply from its third character onward is read as milliseconds since
 * 1970 and converted to local time. The year, month and day are then compared against
 * timeLockTime, and the object destroys itself after the check.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class TimeLock : MonoBehaviour
{
    [SerializeField]
    private int[] timeLockTime;

    private int rangInt = 5;
    private string yearStr = "";
    private string monthStr = "";
    private string dayStr = "";
    // Start is called before the first frame update
    private void Awake()
    {
        StartCoroutine(GetTime());       //正常授权前 时历日期
        rangInt = UnityEngine.Random.Range(1, 10);
    }

    // Update is called once per frame
    void Update()
    {
       StartCoroutine(GetTime());
    }
    IEnumerator GetTime()
    {
        WWW www = new WWW("http://www.hko.gov.hk/cgi-bin/gts/time5a.pr?a=1");//获取网络时间
        yield return www;
        if (www.text.Contains("access") || www.text == "" || www.text.Trim() == "")
        {
            yearStr = System.DateTime.Now.Year.ToString();
            monthStr = System.DateTime.Now.Month.ToString();
            dayStr = System.DateTime.Now.Day.ToString();
        }
        else
        {
            string t1 = www.text.Substring(2);//截取网络时间戳
            Debug.Log(t1 + "...");//打印UF8时间戳
            DateTime dt = DateTime.MinValue;//定义值 相当于null
            dt = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)).AddMilliseconds(Convert.ToDouble(t1.ToString()));
            Debug.Log(dt + "....");
            yearStr = dt.Year.ToString();
            monthStr = dt.Month.ToString();
            dayStr = dt.Day.ToString();

        }
        int year = int.Parse(yearStr);
        int month = int.Parse(monthStr);
        int day = int.Parse(dayStr);
        // timeLockTime holds year, month and day. For example, with a lock of year Y, month 6, day
        // 30, month 7 of Y quits because 7 > 6. Day 30 of month 6 does not quit, since the day
        // must be strictly greater.
        if (year > timeLockTime[0]
            || (year == timeLockTime[0] && (month > timeLockTime[1]
            || (month == timeLockTime[1] && day > timeLockTime[2]))))
        {
            this.QuitGame();
        }
        Destroy(this.gameObject);

    }
    void QuitGame()
    {
        Debug.Log("退出");
        Application.Quit();
    }
}
