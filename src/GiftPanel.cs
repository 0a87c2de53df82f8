/*
 * Drives a gift overlay through its CanvasGroup. Start hides it. OpenPanel(true) creates the gift
 * prefab once and fades the overlay in after one second, while OpenPanel(false) fades it out after
 * the current frame. OnClick, called when the box animation ends, shows the video panel, releases
 * the prefab and destroys the whole overlay.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class GiftPanel : MonoBehaviour
{
    private CanvasGroup m_CanvasGroup;

    private float m_Duration = 0.3f;
    private Object m_ResObj;
    private GameObject m_InsObj;
    [SerializeField] private GameObject m_PlayvideoPanel;

    void Start()
    {
        m_CanvasGroup = GetComponent<CanvasGroup>();
        OpenPanel(false);
    }

    public void OpenPanel(bool isOpen)
    {
        if (isOpen == true)
        {
            if (m_ResObj == null)
            {
                m_ResObj = Resources.Load<GameObject>("GiftPanel/GiftPanel");
            }
            if (m_InsObj == null)
            {
                m_InsObj = Instantiate(m_ResObj, transform) as GameObject;
            }
        }

        StartCoroutine(_WaitOpenPanel(isOpen));
    }

    public void OnClick()
    {
        m_PlayvideoPanel.SetActive(true);
        if (m_ResObj != null)
        {
            m_ResObj = null;
            Resources.UnloadUnusedAssets();
        }
        // Destroying this object also removes the gift instance created under it.
        Destroy(gameObject);
    }

    IEnumerator _WaitOpenPanel(bool isOpen)
    {
        if (isOpen == true)
        {
            // The one second wait holds the fade-in back, while the gift instance already exists
            // under the overlay.
            yield return new WaitForSeconds(1);
        }
        else
        {
            yield return new WaitForEndOfFrame();
        }
        // Interaction and raycast blocking switch at once, while the alpha tweens over 0.3 s.
        m_CanvasGroup.DOFade(isOpen ? 1 : 0, m_Duration);
        m_CanvasGroup.interactable = isOpen;
        m_CanvasGroup.blocksRaycasts = isOpen;
    }

    public void JumpFreeLiveClicked()
    {
        WeChatMiniProgramLiveManager.Ins.JumpWeChatMiniLive("page/home/columnist/columnist?id=COLUMN_ID_PLACEHOLDER");
        OpenPanel(false);
    }
}
