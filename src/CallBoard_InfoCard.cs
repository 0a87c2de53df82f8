/*
 * Shows one call board record and opens its detail page when clicked. The panel sets CardInfo
 * right after Instantiate, before Start runs, so Start can fill the texts from it. A click finds
 * the parent CallBoardPanel and shows its details object. It then runs a coroutine that creates
 * the detail page under the panel's container, passes it the record, lets the layout refresh and
 * registers the page as the panel's CurrentSubPanel.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using static CloudBaseCallBoardManager;

public class CallBoard_InfoCard : MonoBehaviour
{
    private Transform m_Container;

    private CallBoardPanel m_CallBoardPanel;
    public CallBoardCardInfo CardInfo;

    [SerializeField] private Text m_DateText;
    [SerializeField] private Image m_MainImage;
    [SerializeField] private Text m_TitleText;
    [SerializeField] private Text m_IntroText;
    Object m_ResObj;

    private GameObject m_InsObj;

    void Start()
    {
        m_DateText.text = CardInfo.date.ToString();
        m_TitleText.text = CardInfo.title.ToString();
        string introText = CardInfo.body;
        // Bodies longer than 15 characters are cut to their first 10 plus a run of dots, so a 20
        // character body shows 10 characters; a 12 character body is shown whole.
        if (CardInfo.body.Length > 15)
        {
            introText = CardInfo.body.Substring(0, 10) + "...............";
        }
        m_IntroText.text = introText;
    }



    /// <summary>
    /// 按钮被点击
    /// </summary>
    public void OnButtonCliecked()
    {
        m_CallBoardPanel = GetComponentInParent<CallBoardPanel>();
        m_CallBoardPanel.CallboardDetailsObj.SetActive(true);
        m_Container = m_CallBoardPanel.InfoCardDetailsPageContainer;
        StartCoroutine(_LoadDetailPage());
    }

    /// <summary>
    /// 加载详情界面
    /// </summary>
    /// <returns></returns>
    IEnumerator _LoadDetailPage()
    {
        if (m_ResObj == null)
        {
            m_ResObj = Resources.Load<GameObject>("CallBoard/InfoCard Details Page");
        }
        // Once the panel's back button destroys the page, Unity's null comparison treats it as
        // null, so the next click builds a new one.
        if (m_InsObj == null)
        {
            m_InsObj = Instantiate(m_ResObj, m_Container) as GameObject;
        }
        m_InsObj.GetComponent<CallBoardDetailsPanel>().CallBoardCardInfo = CardInfo;
        // Re-enabling the layout group after the frame ends marks it dirty, so it lays out again
        // with the new page in place.
        m_Container.GetComponent<VerticalLayoutGroup>().enabled = false;
        yield return new WaitForEndOfFrame();
        m_Container.GetComponent<VerticalLayoutGroup>().enabled = true;
        // Registered here so that CallBoardPanel.BackBtnClicked can destroy this page.
        m_CallBoardPanel.CurrentSubPanel = m_InsObj;
        if (m_ResObj != null)
        {
            m_ResObj = null;
            Resources.UnloadUnusedAssets();
        }
    }
}
