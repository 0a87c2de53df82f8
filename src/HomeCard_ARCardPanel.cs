/*
 * After WeChat login succeeds, gathers every InfoItem from the AR asset configuration and shows a
 * random set of them as cards. It picks a count from 4 to 7 and that many distinct indices, then
 * creates the cards 200 ms apart. The m_IsQuit flag set in OnDestroy stops further cards once this
 * object is gone. The prefab reference is released 10 s after the last card.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using static ARAssetManager;

public class HomeCard_ARCardPanel : MonoBehaviour
{
    [SerializeField] private Transform m_Trans;
    private bool m_IsQuit;

    private void Start()
    {
        WechatPanel.Ins.OnLoginSuccessEvent.AddListener(OnLoginSuccessed);
    }

    private void OnLoginSuccessed()
    {
        _SetCard();
    }

    private void OnDestroy()
    {
        m_IsQuit = true;
    }

    private Object m_ResObj;
    private async void _SetCard()
    {
        ARAssetManager assetManager = new ARAssetManager();
        List<AssetConfigurationItem> infoCollection = await assetManager.AssetConfigItem;

        List<InfoItem> infoItems = new List<InfoItem>();
        foreach (var item in infoCollection)
        {
            foreach (var info in item.info)
            {
                infoItems.Add(info);
            }
        }

        if (m_ResObj == null)
        {
            m_ResObj = Resources.Load<GameObject>("HomeCard/ARCardPanel");
        }

        // Random.Range with ints excludes the upper bound, so the card count is 4, 5, 6 or 7.
        int cardCount = _GetRandomNum(1, 4, 8)[0];
        // Returning here keeps the draw below possible: it needs at least as many items as cards.
        if (infoItems.Count < cardCount)
            return;

        List<int> cardIndices = _GetRandomNum(cardCount, 0, infoItems.Count);

        foreach (var i in cardIndices)
        {
            if (m_IsQuit == false)
            {
                GameObject card = Instantiate(m_ResObj, m_Trans) as GameObject;
                card.GetComponent<HomeCard_ARCardFramePanel>().SetCard(infoItems[i]);
                // The await lets this object be destroyed between cards, which the m_IsQuit check
                // catches.
                await Task.Delay(200);
            }

        }
        await Task.Delay(10000);
        if (m_ResObj != null)
        {
            m_ResObj = null;
            Resources.UnloadUnusedAssets();
        }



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
            int number = Random.Range(minValue, maxvalue);
            if (!numbers.Contains(number))
            {
                numbers.Add(number);
            }
        }
        return numbers;
    }
}
