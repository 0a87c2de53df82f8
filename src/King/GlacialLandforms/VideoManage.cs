/*
 * Drives a video panel played through an AVPro MediaPlayer. Awake registers MediaEventHandler and
 * publishes the instance as ins. OnValidateUI stops narration and starts playback, OnVideoplay
 * toggles pause, OnRebroadcast restarts from the beginning, and OnCloseValidate rewinds, pauses
 * and returns the scene to its idle state. Player events drive the loading indicator and the
 * replay button, and HotspotManage fills in m_TextMeshPro with the text of the hotspot it opened
 * last.
 */
using DG.Tweening;
using RenderHeads.Media.AVProVideo;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using zCommon.zCore;
using zCommon.zFramework;
using zCommon.zGame;
using zCommon.zUI;

namespace King.GlacialLandforms
{
    public class VideoManage : MonoBehaviour
    {
        public static VideoManage ins;
        [Header("视频UI")]
        [SerializeField]
        GameObject VideoUI;
        [Header("视频")]
        [SerializeField]
        MediaPlayer m_MediaPlayer;
        [Header("播放按钮")]
        public GameObject PlayButton;
        [Header("重新播放")]
        public GameObject RebroadcastButton;
        [Header("加载")]
        public GameObject Loding;
        /// <summary>
        /// True while the user has paused with OnVideoplay; OnCloseValidate resets it so the next
        /// toggle pauses again.
        /// </summary>
        public bool isup;
        [Header("相机初始位置")]
        public Vector3 pos;
        [Header("当前文本")]
        public TextMeshPro m_TextMeshPro;
        private void Awake()
        {
            m_MediaPlayer.Events.AddListener(MediaEventHandler);
            ins = this;

        }

        public void OnValidateUI()
        {
            AudioTextControl.Ins.Stop();
            VideoUI.SetActive(true);
            m_MediaPlayer.Control.Play();
        }
        public void OnCloseValidate()
        {
            m_MediaPlayer.Control.Rewind();
            m_MediaPlayer.Control.Pause();
              // Clearing every hotspot flag means the next click on any hotspot opens it rather
              // than closing it.
              HotSpotControl.ins.CloseHotSpot();
            CameraInteractionControl.Ins.SetCameraPos(pos, new Vector3(0, 0, 0));
            // Uses the text last handed over by HotspotManage.
            TMPMaskControl.Ins.ShowMask(false, m_TextMeshPro, default, default);
            HotSpotControl.ins.Chunk.SetActive(true);
            PlayButton.SetActive(false);
            isup = false;
            RebroadcastButton.SetActive(false);
            VideoUI.SetActive(false);
           
        }
        public void OnVideoplay()
        {
            // isup flips first, so the first call pauses and shows PlayButton, and the second
            // resumes and hides it.
            isup = !isup;
         if(isup)
            {
                m_MediaPlayer.Control.Pause();
                PlayButton.SetActive(true);

            }
            else
            {
                m_MediaPlayer.Control.Play();
                PlayButton.SetActive(false);

            }
        }
        public void OnRebroadcast()
        {
            m_MediaPlayer.Control.Rewind();
            m_MediaPlayer.Control.Play();
            RebroadcastButton.SetActive(false);
        }
        /// <summary>
        /// 视频监听
        /// </summary>
        private void MediaEventHandler(MediaPlayer mediaPlayer, MediaPlayerEvent.EventType eventType, ErrorCode errorCode)
        {

            switch (eventType)
            {
                case MediaPlayerEvent.EventType.Started://开始播放触发
                    Debug.Log("开始播放触发");
                    break;
                case MediaPlayerEvent.EventType.ReadyToPlay://准备完成触发发
                    Debug.Log("准备去播放触发");
                    break;
                case MediaPlayerEvent.EventType.MetaDataReady://媒体数据准备准备中触发
                    // The loading indicator shows once metadata is ready and stays until the first
                    // frame arrives.
                    Loding.SetActive(true);
                    Debug.Log("媒体数据准备准备中触发");
                    break;
                case MediaPlayerEvent.EventType.FirstFrameReady://准备完触发
                    Loding.SetActive(false);
                    Debug.Log("准备完触发");
                    break;
                case MediaPlayerEvent.EventType.FinishedPlaying://播放完成触发
                    // The replay button appears at the end of a clip, and OnRebroadcast hides it
                    // again.
                    RebroadcastButton.SetActive(true);
                    Debug.Log("播放完成触发");
                    break;
                case MediaPlayerEvent.EventType.Error://报错误时触发
                    Debug.Log("报错误时触发");
                    break;
                case MediaPlayerEvent.EventType.Closing://关闭播放器触发
                    Debug.Log("关闭播放器触发");
                    break;
            }
        }
    }
}
