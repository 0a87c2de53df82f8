/*
 * Fetches call board records from the cloud manager, sorts them by their number field and rebuilds
 * the card container from the "CallBoard/Info Card" prefab, with an empty-state text when nothing
 * arrives. Each card opens its detail page by itself and records it here as CurrentSubPanel, so
 * the back button can destroy that page and hide the details object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static CloudBaseCallBoardManager;

/// <summary>
/// 低端 信息板
/// 02 引导文本板块
/// </summary>
public class CallBoardPanel : MonoBehaviour
{
    #region 01 加载卡片
    private GameObject m_CurrentSubPanel;
    [SerializeField] private Transform m_CardInfoContainer;
    [SerializeField] private Text m_EmptyText;
    private Object m_ResObj;



    /// <summary>
    /// 当前子界面
    /// </summary>
    public GameObject CurrentSubPanel
    {
        get { return m_CurrentSubPanel; }
        set { m_CurrentSubPanel = value; }
    }

    /// <summary>
    /// 加载信息板信息卡片
    /// </summary>
    public async void LoadCallBoardCard()
    {
        List<CallBoardCardInfo> cardInfos = await CloudBaseManager.Ins.CloudBaseCallBoardManager.GetCallBoardInfo();
        cardInfos = _SortCard(cardInfos);
        if (m_ResObj == null)
        {
            m_ResObj = Resources.Load<GameObject>("CallBoard/Info Card");
        }

        // Destroy only takes effect at the end of the frame, so childCount stays fixed during this
        // loop and every old card is removed.
        for (int i = 0; i < m_CardInfoContainer.childCount; i++)
            Destroy(m_CardInfoContainer.GetChild(i).gameObject);
        for (int i = 0; i < cardInfos.Count; i++)
        {
            // Only records whose display_android text is exactly "true" get a card.
            if (cardInfos[i].display_android != "true")
                continue;
            GameObject card = Instantiate(m_ResObj, m_CardInfoContainer) as GameObject;
            // The list is ascending by number and each new card moves to the front, so numbers 1,
            // 2, 3 end up shown as 3, 2, 1.
            card.transform.SetAsFirstSibling();
            card.GetComponent<CallBoard_InfoCard>().CardInfo = cardInfos[i];
        }
        // The empty text follows the count of fetched records, taken before the display filter
        // above.
        if (cardInfos.Count == 0)
        {
            m_EmptyText.gameObject.SetActive(true);
        }
        else
        {
            m_EmptyText.gameObject.SetActive(false);
        }
        // Dropping the reference lets UnloadUnusedAssets free the prefab, and the next call loads
        // it again.
        if (m_ResObj != null)
        {
            m_ResObj = null;
            Resources.UnloadUnusedAssets();
        }
    }
    #endregion

    #region 02 信息卡片点击事件
    List<CallBoardCardInfo> _SortCard(List<CallBoardCardInfo> callBoardCardInfos)
    {
        // Sorts the caller's list in place, ascending by number, and returns that same list.
        callBoardCardInfos.Sort((CallBoardCardInfo x, CallBoardCardInfo y) => x.number.CompareTo(y.number));
        return callBoardCardInfos;
    }

    /// <summary>
    /// 回退点击
    /// </summary>
    public void BackBtnClicked()
    {
        // The null check turns repeated back clicks into no-ops once the page is gone.
        if (m_CurrentSubPanel != null)
        {
            Destroy(m_CurrentSubPanel);
            m_CurrentSubPanel = null;
            CallboardDetailsObj.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Detail pages are created under this container, and CallboardDetailsObj is shown by a card
    /// click and hidden again by BackBtnClicked.
    /// </summary>
    public Transform InfoCardDetailsPageContainer;
    public GameObject CallboardDetailsObj;
    #endregion
}
