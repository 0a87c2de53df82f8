/*
 * Drives the main Timeline through a PlayableDirector exposed via Ins: OnPlayAction plays or
 * pauses it and notifies OnPlayEvent listeners. OnArrivePoint jumps to a leg's stored frame and
 * resumes playback only if m_IsPlaying says it was running. The class also forwards narration
 * calls to AudioTextControl.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Playables;

namespace Dordaria.Magellan
{
    public class MagellanControl : SerializedMonoBehaviour
    {
        public static MagellanControl Ins;

        public PlayableDirector MainPlayableDirector;

        public enum ProcessType
        {
            扬帆起航,
            艰难平叛,
            发现新海峡,
            横渡太平洋,
            殒命菲律宾,
            继续西行,
            途径好望角,
            胜利归来
        }



        [DictionaryDrawerSettings(KeyLabel = "路程类型", ValueLabel = "时间帧数")]
        public Dictionary<ProcessType, float> ProcessFrameDic = new Dictionary<ProcessType, float>();

        public event System.Action<bool> OnPlayEvent;
        private bool m_IsPlaying;

        private void Awake()
        {
            Ins = this;
        }

        public void OnPlayAction(bool isPlay)
        {
            m_IsPlaying = isPlay;
            if (isPlay)
            {
                MainPlayableDirector.Play();
            }
            else
            {
                MainPlayableDirector.Pause();
            }

            if (OnPlayEvent != null)
            {
                OnPlayEvent(isPlay);
            }
        }

        public void OnArrivePoint(ProcessType processType, Vector3 cameraRotPos)
        {
            MainPlayableDirector.Stop();

            // Frames count from 1 at 60 per second, so a stored 121 gives (121 - 1) / 60 = 2
            // seconds. A ProcessType with no entry makes the lookup throw KeyNotFoundException.
            MainPlayableDirector.time = (ProcessFrameDic[processType] - 1) / 60f;

            // Evaluate applies the new time at once, so a stopped director still shows the target
            // pose.
            MainPlayableDirector.Evaluate();

            if (m_IsPlaying)
            {
                MainPlayableDirector.Play();
            }

        }

        public void PlayVoiceText(string str)
        {
            // The second argument is the text before the first underscore, so A_2 gives A; a
            // string without an underscore is passed whole.
            AudioTextControl.Ins.Play(str, str.Split('_')[0]);
        }

        public void StopPlayVoiceText()
        {
            AudioTextControl.Ins.Stop();
        }
    }
}
