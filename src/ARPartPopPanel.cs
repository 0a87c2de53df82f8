/*
 * Message popup faded through a CanvasGroup. SetInfo finds the first child Text on first use,
 * writes the message and shows the panel. The first child Button hides it again.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class ARPartPopPanel : MonoBehaviour
{
    public static ARPartPopPanel Ins;

    CanvasGroup m_CanvasGroup;
    Text m_InfoText;
    Button m_CloseBtn;

    /// <summary>
    /// Set at the start of ShowPanel, so it reflects the requested state while the 0.3 second fade
    /// is still running.
    /// </summary>
    public bool IsShow;
    private void Awake()
    {
        Ins = this;    
    }

    // Start is called before the first frame update
    void Start()
    {
        // The null check means the close listener is added only once.
        if(m_CloseBtn==null)
        {
            m_CloseBtn = GetComponentInChildren<Button>();
            m_CloseBtn.onClick.AddListener(() =>
            {
                ShowPanel(false);
            });
        }
    }

    public void SetInfo(string infoStr)
    {
        if(m_InfoText==null)
        {
            m_InfoText = GetComponentInChildren<Text>();
        }
        m_InfoText.text = infoStr;

        ShowPanel(true);

    }

    public void ShowPanel(bool isShow)
    {
        IsShow = isShow;
        if (m_CanvasGroup==null)
        {
            m_CanvasGroup = GetComponent<CanvasGroup>();
        }
        m_CanvasGroup.DOPause();
        m_CanvasGroup.DOFade(isShow ? 1 : 0, .3f).SetEase(Ease.Linear);
        // Input follows the flag at once, not at the end of the fade.
        m_CanvasGroup.interactable = isShow;
        m_CanvasGroup.blocksRaycasts = isShow;

    }

}
