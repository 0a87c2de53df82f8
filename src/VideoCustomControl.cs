/*
 * Drives the controls around a child MediaPlayer. The full-screen button switches to landscape and
 * hides itself. The back button first leaves full screen and only on a second press destroys the
 * whole player object. A loading image covers the video from Start until the first frame is ready.
 */
using RenderHeads.Media.AVProVideo;
using UnityEngine;
using UnityEngine.UI;

public class VideoCustomControl : MonoBehaviour
{
    private bool m_IsFullScreen = false;
    [SerializeField]
    private Button m_FullBtn;
    [SerializeField]
    private Button m_BackBtn;
    [SerializeField]
    private GameObject m_LoadingImage;

    MediaPlayer m_MediaPlayer;

    private void Start()
    {
        m_FullBtn.onClick.AddListener(() =>
        {
            SetFullScreen(true);
        });
        m_BackBtn.onClick.AddListener(() =>
        {
            Back();
        });

        //媒体播放所需控件，事件监听
        m_MediaPlayer = GetComponentInChildren<MediaPlayer>();
        // Start needs a MediaPlayer somewhere among the children, since GetComponentInChildren
        // otherwise returns null here.
        m_MediaPlayer.Events.AddListener(OnMediaPlayerEvent);

        //开启视频后 打开 加载动画
        m_LoadingImage.SetActive(true);
    }

    /// <param name="mediaPlayer">视频player</param>
    /// <param name="eventType">视频对应的类型</param>
    /// <param name="errorCode">errorCode</param>
    private void OnMediaPlayerEvent(MediaPlayer mediaPlayer, MediaPlayerEvent.EventType eventType, ErrorCode errorCode)
    {
        switch (eventType)
        {
            case MediaPlayerEvent.EventType.ReadyToPlay:
                // The image is shown again on ReadyToPlay, so it stays up until FirstFrameReady
                // hides it.
                m_LoadingImage.SetActive(true);

                break;
            case MediaPlayerEvent.EventType.FirstFrameReady:
                m_LoadingImage.SetActive(false);

                break;
        }
    }

    public void SetFullScreen(bool isFull)
    {
        m_IsFullScreen = isFull;
        // Portrait is the orientation used outside full screen.
        Screen.orientation = isFull ? ScreenOrientation.LandscapeLeft : ScreenOrientation.Portrait;
        m_FullBtn.gameObject.SetActive(!isFull);
    }

    public void Back()
    {
        if (m_IsFullScreen)
        {
            SetFullScreen(false);
        }
        else
        {
            Destroy(this.gameObject);
        }
    }
}
