/*
 * Runs a row of timeline buttons over an Earth model. A click highlights the buttons up to the
 * chosen step and plays that step's narration, then loops an arrow video with its arrow overlays
 * (steps 0 to 3), returns to the plain Earth (step 4) or starts a chained playback (step 5). A
 * chain plays the clip it was given; each FinishedPlaying event then raises chainStep and loads
 * the next button's video, until step 4 switches back to the Earth. Awake publishes the instance
 * as ins, and a ToggleManagement on each button supplies the step index, line fill and video path.
 */
using cn.lean_utils;
using DG.Tweening;
using RenderHeads.Media.AVProVideo;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using zCommon.zCore;
using zCommon.zFramework;
using zCommon.zGame;
using zCommon.zGUI;
using zCommon.zUtil;

namespace King.InternalMigration
{
    public class TheMenuBarManagement : MonoBehaviour
    {
        public static TheMenuBarManagement ins;
        [Header("按钮")]
        public Button[] m_Button;
        [Header("按钮图片未点击")]
        [SerializeField]
        Sprite[] m_Image;
        GameObject label;
        [Header("线条")]
        [SerializeField]
        Image m_Line;
        [Header("箭头")]
        [SerializeField]
        GameObject TheArrow;
        [Header("视频")]
        public MediaPlayer m_mediaPlayer;
        [Header("地球材质球")]
        public GameObject earth_base;
        [Header("地球图例")]
        public GameObject EarthLegend;
        [Header("图例")]
        [SerializeField]
        GameObject[] Legend;
        /// <summary>
        /// Set only while a chain runs; the FinishedPlaying handler checks it before advancing.
        /// </summary>
        [Header("连续播放判定")]
        bool ChainedPlayback;
        [Header("箭头视频")]
        [SerializeField]
        GameObject[] m_arrowsMediaPlayer;
        [Header("箭头地球")]
        [SerializeField]
        GameObject[] m_arrowsTheEarth;
        [Header("箭头贴图")]
        [SerializeField]
        GameObject TheArrowMap;
        private void Awake()
        {
            ins = this;
        }
        // Start is called before the first frame update
        void Start()
        {
            monitor(m_mediaPlayer);
        }
        void monitor(MediaPlayer mediaPlayer)
        {
            mediaPlayer.Events.AddListener(OnVideoEvent);
        }
        /// <summary>
        /// 开关
        /// </summary>
        public void TheMenuBarPath(bool isup, Transform path)
        {
            if (isup)
            {
                // Reparents the bar onto the clicked button and tweens it to that button's origin
                // in 0.2 seconds; the false case only logs.
                transform.SetParent(path);
                transform.DOLocalMove(Vector3.zero, 0.2f);
                TheArrow.SetActive(true);
                Debug.Log("tadad:" + isup);
            }
            else
            {
                Debug.Log("11112312312" + isup);
            }
        }
        //播放
        public void OnToggleControl(int ControlInt, float LineFloat, string path)
        {
            OnShutDownClick();
            // Step 5 has no case in OnAudios and stays silent here; its branch below plays step
            // 0's clip instead.
            OnAudios(ControlInt);
            EarthLegend.SetActive(true);
            // OnShutDownClick has already reset every button to m_Image[0] with a black label, and
            // this loop sets buttons 0 through ControlInt to m_Image[1] with a white label; for
            // ControlInt 2, that is buttons 0, 1 and 2.
            for (int i = 0; i < ControlInt + 1; i++)
            {
                m_Button[i].image.overrideSprite = m_Image[1];
                label = m_Button[i].transform.GetChild(1).gameObject;
                m_Line.fillAmount = LineFloat;
                label.GetComponent<Text>().color = new Color(255, 255, 255, 255);
            }

            if (ControlInt != 4 && ControlInt != 5)
            {
                ChainedPlayback = false;
                // Steps 0 to 3 loop their video and never chain.
                m_mediaPlayer.Loop = true;
                OnArrowVideo(ControlInt, path);
                m_arrowsTheEarth[0].SetActive(true);
            }
            else if (ControlInt == 4)
            {
                ChainedPlayback = false;
                Debug.Log("1978");
                OnSwitch();
            }
            else if (ControlInt == 5)
            {
                m_arrowsTheEarth[0].SetActive(true);
                OnAudios(0);
                // The first FinishedPlaying raises chainStep to 1 and plays step 1.
                chainStep = 0;
                // Looping is turned off so the clip can end and raise FinishedPlaying, which
                // drives the chain.
                m_mediaPlayer.Loop = false;
                OnPlay(path);
            }
          
        }
        void OnArrowVideo(int ControlInt, string path)
        {
            m_mediaPlayer.OpenMedia(MediaPathType.AbsolutePathOrURL, path, true);
            // Arrow overlays are rebuilt only when a path is given; the Earth fade and the legend
            // selection run either way.
            if (path != "")
            {
                Debug.Log("1123444");
                OnarrowsTheEarthClose();
                OnarrowsTheEarth(ControlInt);
                LastArrowStep = ControlInt;
            }
            earth_base.GetComponent<MeshRenderer>().materials[1].DOFade(0, 1f);
            EarthLegend.GetComponent<MeshRenderer>().materials[1].DOFade(0, 1f);
            LegendManagement.Ins.OnTheArrowSelected(ControlInt);
        }
        void OnAudios(int ControlInt)
        {
            switch (ControlInt)
            {
                case 0:
                    AudioTextControl.Ins.Play("从750年开始", "");
                    break;
                case 1:
                    AudioTextControl.Ins.Play("从755年开始", "");
                    break;
                case 2:
                    AudioTextControl.Ins.Play("从1653年开始", "");
                    break;
                case 3:
                    AudioTextControl.Ins.Play("从1950年开始", "");
                    break;
                case 4:
                    AudioTextControl.Ins.Play("从1978年开始", "");
                    break;
                default:

                    break;
            }
        }
        void OnarrowsTheEarth(int ControlInt)
        {
            for (int i = 0; i < ControlInt; i++)
            {
                Debug.Log(i);
                // Fades in the first ControlInt materials of TheArrowMap, so step 3 shows
                // materials 0, 1 and 2 and step 0 shows none; the mesh needs at least that many
                // materials.
                TheArrowMap.GetComponent<MeshRenderer>().materials[i].DOFade(1, 0.1f);
            }
        }
        void OnarrowsTheEarthClose()
        {
            for (int i = 0; i < TheArrowMap.GetComponent<MeshRenderer>().materials.Length; i++)
            {
                TheArrowMap.GetComponent<MeshRenderer>().materials[i].DOFade(0, 0.1f);
            }
        }
        void OnSwitch()
        {
            // Brings the Earth and legend materials back to full opacity and clears all arrows;
            // step 4 and the end of a chain use this view.
            earth_base.GetComponent<MeshRenderer>().materials[1].DOFade(1, 1f);
            EarthLegend.GetComponent<MeshRenderer>().materials[1].DOFade(1, 1f);
            OnarrowsTheEarthClose();
            m_arrowsTheEarth[0].SetActive(false);
        }
        /// <summary>
        /// Sets ChainedPlayback, so the end of this clip advances the chain.
        /// </summary>
        void OnPlay(string path)
        {
            earth_base.GetComponent<MeshRenderer>().materials[1].DOFade(0, 1f);
            EarthLegend.GetComponent<MeshRenderer>().materials[1].DOFade(0, 1f);
            OnarrowsTheEarthClose();
            m_mediaPlayer.Control.Play();
            m_mediaPlayer.OpenMedia(MediaPathType.AbsolutePathOrURL, path, true);
            LegendManagement.Ins.OnTheArrowSelected(0);
            ChainedPlayback = true;
        }

        /// <summary>
        /// Index of the current chained step; raised by one on every FinishedPlaying while
        /// ChainedPlayback is set.
        /// </summary>
        int chainStep;
        /// <summary>
        /// OnArrowVideo sets this to the last step whose arrows were drawn, and only when that step
        /// had a path.
        /// </summary>
        int LastArrowStep;
        /// <summary>
        /// 视频播放完成执行
        /// </summary>
        public void OnLoopPlayback(int  num)
        {
       
            OnAudios(num);
            // Chain trace: step 5 starts with chainStep 0, and each ending then calls this with 1,
            // 2 and 3 in turn, each loading that button's videoPath, so m_Button[n] must carry
            // step n's ToggleManagement. The call with 4 plays its narration, ends the chain and
            // resets chainStep.
            if (num != 5 && num != 4)
            {
                OnPlay(m_Button[num].gameObject.GetComponent<ToggleManagement>().videoPath);
               
                OnArrowVideo(num, m_Button[num].gameObject.GetComponent<ToggleManagement>().videoPath);
            }
            else if (num == 4)
            {
                ChainedPlayback = false;
                chainStep = 0;
                OnSwitch();
            }
        }


        /// <summary>
        /// 按钮关闭
        /// </summary>
        void OnShutDownClick()
        {
            for (int i = 0; i < m_Button.Length; i++)
            {
                m_Button[i].image.overrideSprite = m_Image[0];
                label = m_Button[i].transform.GetChild(1).gameObject;
                label.GetComponent<Text>().color = new Color(0, 0, 0, 255);
            }

        }


        #region 视频监控
        public void OnVideoEvent(MediaPlayer mp, MediaPlayerEvent.EventType et, ErrorCode er){
            switch (et)
            {
                case MediaPlayerEvent.EventType.ReadyToPlay:
                    Debug.Log("ReadyToPlay");
                    break;
                case MediaPlayerEvent.EventType.FirstFrameReady:
                    Debug.Log("First frame ready");
                    break;
                case MediaPlayerEvent.EventType.FinishedPlaying:
                    Debug.Log("Finished");      
                    // Endings are ignored unless a chain is running.
                    if (ChainedPlayback)
                    {
                        chainStep += 1;
                        OnLoopPlayback(chainStep);
                    }                        
                    break;
                default:
                    break;
            }
        }
        #endregion
    }
}
