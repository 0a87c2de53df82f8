/*
 * Shows a lesson's narration panel. PlayVoice always stops and clears the current clip first. An
 * empty or null title then blanks and hides the panel; any other title fills the title and body,
 * plays the clip if one is given, and shows the panel. Visibility goes only through the
 * CanvasGroup, so the GameObject stays active while the panel is hidden.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 课程讲解面板: title, body text and narration clip
/// </summary>
public class AssetsVoicePanel : MonoBehaviour
{
    public static AssetsVoicePanel Ins;
    [SerializeField] private Text m_TitleText;
    [SerializeField] private Text m_BodyText;
    [SerializeField] private AudioSource m_AudioSource;
    private CanvasGroup m_CanvasGroup;

    private void Awake()
    {
        Ins = this;
        m_CanvasGroup = GetComponent<CanvasGroup>();
        // The panel starts hidden. The CanvasGroup must be fetched on the line above before this
        // call, since _ShowPanel writes to it.
        _ShowPanel(false);
    }

    /// <summary>
    /// An empty title stops the narration, clears the texts and hides the panel.
    /// </summary>
    public void PlayVoice(string title, string body, AudioClip clip = null)
    {
        // Stopping before the title check means a new call always cuts off the previous narration,
        // including the hide call.
        m_AudioSource.Stop();
        m_AudioSource.clip = null;
        if (string.IsNullOrEmpty(title))
        {
            m_TitleText.text = "";
            m_BodyText.text = "";
            _ShowPanel(false);
            return;
        }
        m_TitleText.text = title;
        m_BodyText.text = body;
        if (clip != null)
        {
            m_AudioSource.clip = clip;
            m_AudioSource.Play();
        }
        _ShowPanel(true);
    }

    private void _ShowPanel(bool isShow)
    {
        // Alpha 0 alone would still catch taps. Turning off interactable and blocksRaycasts lets
        // clicks pass through the hidden panel to what lies beneath.
        m_CanvasGroup.alpha = isShow ? 1 : 0;
        m_CanvasGroup.interactable = isShow;
        m_CanvasGroup.blocksRaycasts = isShow;
    }
}
