/*
 * Fills one video list entry from a VideoInfo and makes its Button open videoaddr through VCRPlay.
 * With isReady, the entry is an upcoming video: its type text becomes a prefix plus info.date, and
 * the button is made non-interactable.
 */
using RenderHeads.Media.AVProVideo.Demos;
using UnityEngine;
using UnityEngine.UI;

public class VideoFrameInfoEvent : MonoBehaviour
{
    [SerializeField]
    private Image m_Image;
    [SerializeField]
    private Text m_TitleText;
    [SerializeField]
    private Text m_PresentationText;
    [SerializeField]
    private Text m_TypeText;

    public void SetInfo(CloudBaseVideoManager.VideoInfo info,bool isReady = false)
    {
        if (isReady)
        {
            info.type = "即将上线" + info.date;
            this.GetComponent<Button>().interactable = false;
        }
        // Each SetInfo call adds one more click listener to the same Button.
        this.GetComponent<Button>().onClick.AddListener(() =>
        {
            VCRPlay.Ins.OpenVideoFile(info.videoaddr);
        });

        // Text and image fields that are not assigned are skipped.
        if (m_TitleText != null)
        {
            m_TitleText.text = info.title;
        }
        if (m_PresentationText != null)
        {
            m_PresentationText.text = info.presentation;
        }
        if (m_TypeText != null)
        {
            m_TypeText.text = info.type;
        }
        if (m_Image != null)
        {
            m_Image.GetComponent<LoadNetworkImage>().LoadNetImage(info.picaddr);
        }
    }
}
