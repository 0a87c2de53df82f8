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
        // The flag makes later login events skip, so cards are created only once per instance.
        if (isSet == true)
            return;
        isSet = true;

        List<VideoInfo> _videoInfoList = await CloudBaseManager.Ins.CloudBaseVideoManager.UpVideoInfos;
        if (m_ResObj == null)
        {
            m_ResObj = Resources.Load<GameObject>("HomeCard/VideoCardPanel");
        }
        // Picks 3 or 4 cards, since the int Range upper bound is excluded.
        int num = _GetRandomNum(1, 3, 5)[0];
        // With fewer videos than the count no cards are shown.
        if (_videoInfoList.Count < num)
            return;
        List<int> list = _GetRandomNum(num, 0, _videoInfoList.Count);
        foreach (var i in list)
        {
            if (m_IsQuit == false)
            {
                GameObject tempObj = Instantiate(m_ResObj, m_Trans) as GameObject;
                // Indices come from the range 0 to Count-1, so this check always passes.
                if (i <= _videoInfoList.Count - 1)
                {
                    tempObj.GetComponent<VideoFrameInfoEvent>().SetInfo(_videoInfoList[i], false);
                }
            }
        }
        // Unused assets are unloaded whether or not the prefab was loaded.
        if (m_ResObj != null)
        {
            m_ResObj = null;
        }
        Resources.UnloadUnusedAssets();
    }

    void OnDestroy()
    {
        m_IsQuit = true;
    }

    /// <summary>
    /// Draws until num distinct values exist; it never ends if num exceeds maxvalue minus minValue.
    /// </summary>
    List<int> _GetRandomNum(int num, int minValue = 0, int maxvalue = 5)
    {
        List<int> tempList = new List<int>();
        while (tempList.Count < num)
        {
            int tempInt = UnityEngine.Random.Range(minValue, maxvalue);
            if (!tempList.Contains(tempInt))
            {
                tempList.Add(tempInt);
            }
        }
        return tempList;
    }
}
