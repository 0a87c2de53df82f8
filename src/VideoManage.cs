/*
 * Drives a MediaPlayer from UI buttons, and shows or hides the play, replay and loading objects as
 * player events arrive. MediaEventHandler is registered in Awake, so m_MediaPlayer must be
 * assigned before this object awakes or the registration throws.
 */
using UnityEngine;
using RenderHeads.Media.AVProVideo;

public class VideoManage : MonoBehaviour{
    public static VideoManage ins;
    [Header("视频控制")]
    public MediaPlayer m_MediaPlayer;
    [Header("播放按钮")]
    public GameObject PlayButton;
    [Header("重新播放")]
    public GameObject RebroadcastButton;
    [Header("加载")]
    public GameObject Loding;
    public bool isup;
    private void Awake() {
        m_MediaPlayer.Events.AddListener(MediaEventHandler);
    }
    void Start() {
        // Set in Start rather than Awake, so ins is still unset while other scripts run Awake.
        ins = this;
    }
    void Update() {

    }
    /// <summary>
    /// 按钮播放触发
    /// </summary>
    public void OnVideoplay() {
        // When isup is true playback is paused: the first press pauses and shows the play button,
        // and the next press resumes and hides it.
        isup = !isup;
        if (isup) {
            m_MediaPlayer.Control.Pause();
            PlayButton.SetActive(true);
        } else {
            m_MediaPlayer.Control.Play();
            PlayButton.SetActive(false);
        }
    }

    /// <summary>
    /// 重新播放按钮
    /// </summary>
    public void OnRebroadcast()
    {
        // Rewinding first makes Play restart from the beginning rather than from the finished end.
        m_MediaPlayer.Control.Rewind();
        m_MediaPlayer.Control.Play();
        RebroadcastButton.SetActive(false);
    }

    private void MediaEventHandler(MediaPlayer mediaPlayer, MediaPlayerEvent.EventType eventType, ErrorCode errorCode) {
        switch (eventType)
        {
            case MediaPlayerEvent.EventType.Closing:
                Debug.Log("关闭播放器触发");

                break;

            case MediaPlayerEvent.EventType.Error:
                Debug.Log("报错误时触发");

                break;

            case MediaPlayerEvent.EventType.FinishedPlaying:
                // Finishing playback reveals the replay button, which OnRebroadcast hides again.
                RebroadcastButton.SetActive(true);
                Debug.Log("播放完成触发");
                break;
      
            case MediaPlayerEvent.EventType.FirstFrameReady:

                Loding.SetActive(false);

                Debug.Log("准备完触发");

                break;

            case MediaPlayerEvent.EventType.MetaDataReady:
                Debug.Log("媒体数据准备准备中触发");
                // The loading object shown here is hidden again by the FirstFrameReady case.
                Loding.SetActive(true);
                break;

            case MediaPlayerEvent.EventType.ReadyToPlay:
                Debug.Log("准备去播放触发");
                break;

            case MediaPlayerEvent.EventType.Started:
                Debug.Log("开始播放触发");
                break;


        }
      
    }

}
