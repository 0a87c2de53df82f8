/*
 * Shows a random set of uploaded videos as home cards once WeChat login succeeds. isSet lets the
 * fill run only once. It fetches the video list, picks a count of 3 or 4 and that many distinct
 * indices, and passes each entry with false to the card's VideoFrameInfoEvent. m_IsQuit, set in
 * OnDestroy, stops card creation after destruction.
 */
using Sirenix.Serialization;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static CloudBaseVideoManager;

public class HomeCard_VideoCardPanel : MonoBehaviour
{
    bool isSet = false;

    [SerializeField] private Transform m_Trans;
    UnityEngine.Object m_ResObj;
    private bool m_IsQuit;

    void Start()
    {
        WechatPanel.Ins.OnLoginSuccessEvent.AddListener(OnLoginSuccessed);
    }

    private async void OnLoginSuccessed()
    {
        SetCard();
    }

    public async void SetCard()
    {
        if (isSet == true)
            return;
        // Set before the await, so a second login event during the fetch returns early; it also
        // stays set when the list is too short, so nothing retries.
        isSet = true;

        List<VideoInfo> videoInfoList = await CloudBaseManager.Ins.CloudBaseVideoManager.UpVideoInfos;
        if (m_ResObj == null)
        {
            m_ResObj = Resources.Load<GameObject>("HomeCard/VideoCardPanel");
        }
        // Random.Range(3, 5) gives 3 or 4.
        int cardCount = _GetRandomNum(1, 3, 5)[0];
        if (videoInfoList.Count < cardCount)
            return;
        // Indices come from [0, Count), so the bounds check below holds for each of them.
        List<int> cardIndices = _GetRandomNum(cardCount, 0, videoInfoList.Count);
        foreach (var i in cardIndices)
        {
            if (m_IsQuit == false)
            {
                GameObject card = Instantiate(m_ResObj, m_Trans) as GameObject;
                if (i <= videoInfoList.Count - 1)
                {
                    card.GetComponent<VideoFrameInfoEvent>().SetInfo(videoInfoList[i], false);
                }
            }
        }
        if (m_ResObj != null)
        {
            m_ResObj = null;
        }
        // Runs right after the cards are created, with no delay.
        Resources.UnloadUnusedAssets();
    }

    void OnDestroy()
    {
        m_IsQuit = true;
    }

    /// <summary>
    /// Draws values in [minValue, maxvalue) until num distinct ones are found; num must not exceed
    /// maxvalue minus minValue, or the loop does not end.
    /// </summary>
    List<int> _GetRandomNum(int num, int minValue = 0, int maxvalue = 5)
    {
        List<int> numbers = new List<int>();
        while (numbers.Count < num)
        {
            int number = UnityEngine.Random.Range(minValue, maxvalue);
            if (!numbers.Contains(number))
            {
                numbers.Add(number);
            }
        }
        return numbers;
    }
}
