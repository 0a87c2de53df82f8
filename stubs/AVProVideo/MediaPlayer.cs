// Stand-in for AVPro Video (RenderHeads.Media.AVProVideo): a player that opens a path, raises its events and plays for a stand-in length on the engine loop.
using UnityEngine;
using UnityEngine.Events;

namespace RenderHeads.Media.AVProVideo
{
    public enum ErrorCode
    {
        None = 0,
        LoadFailed = 100
    }

    public enum MediaPathType
    {
        AbsolutePathOrURL = 0,
        RelativeToStreamingAssetsFolder = 2
    }

    public interface IMediaControl
    {
        void Play();
        void Pause();
        void Rewind();
        bool IsPlaying();
        double GetCurrentTime();
    }

    public class MediaPlayerEvent : UnityEvent<MediaPlayer, MediaPlayerEvent.EventType, ErrorCode>
    {
        public enum EventType
        {
            MetaDataReady = 0,
            ReadyToPlay = 1,
            Started = 2,
            FirstFrameReady = 3,
            FinishedPlaying = 4,
            Closing = 5,
            Error = 6
        }
    }

    public class MediaPlayer : MonoBehaviour, IMediaControl
    {
        // Length in seconds of every opened media: the stand-in decodes nothing.
        public static double StandInDuration = 5;

        readonly MediaPlayerEvent m_Events = new MediaPlayerEvent();
        int m_Stage;
        bool m_WantPlay;
        bool m_Playing;
        bool m_PlayStarted;
        double m_Time;

        public IMediaControl Control => this;
        public MediaPlayerEvent Events => m_Events;
        public bool Loop { get; set; }
        public string MediaPath { get; private set; }

        // Inspector setting (host/tests): a path set here is opened and played when the player starts, as AVPro's auto-open does.
        [SerializeField] string m_AutoOpenPath;

        void Start()
        {
            if (!string.IsNullOrEmpty(m_AutoOpenPath))
            {
                OpenMedia(MediaPathType.RelativeToStreamingAssetsFolder, m_AutoOpenPath, true);
            }
        }

        public bool OpenMedia(MediaPathType pathType, string path, bool autoPlay = true)
        {
            if (m_Stage != 0)
            {
                Raise(MediaPlayerEvent.EventType.Closing);
            }
            MediaPath = path;
            m_Stage = 1;
            m_Time = 0;
            m_Playing = m_PlayStarted = false;
            m_WantPlay = autoPlay;
            // Any non-empty path counts as opened here without being checked, and it goes on to
            // reach ReadyToPlay. AVPro instead raises an Error event for media it cannot load.
            return !string.IsNullOrEmpty(path);
        }

        public void Play()
        {
            m_WantPlay = true;
            m_Playing = m_Stage == 3;
        }

        public void Pause()
        {
            m_WantPlay = m_Playing = false;
        }

        public void Rewind()
        {
            m_Time = 0;
        }

        public bool IsPlaying()
        {
            return m_Playing;
        }

        public double GetCurrentTime()
        {
            return m_Time;
        }

        void Raise(MediaPlayerEvent.EventType type, ErrorCode code = ErrorCode.None)
        {
            m_Events.Invoke(this, type, code);
        }

        // Sent by the loop each frame while the player is active and enabled.
        void Update()
        {
            if (m_Stage == 1)
            {
                m_Stage = string.IsNullOrEmpty(MediaPath) ? 0 : 2;
                Raise(m_Stage == 0 ? MediaPlayerEvent.EventType.Error : MediaPlayerEvent.EventType.MetaDataReady, m_Stage == 0 ? ErrorCode.LoadFailed : ErrorCode.None);
                return;
            }
            if (m_Stage == 2)
            {
                m_Stage = 3;
                Raise(MediaPlayerEvent.EventType.ReadyToPlay);
                m_Playing = m_WantPlay;
                return;
            }
            if (!m_Playing)
            {
                return;
            }
            if (!m_PlayStarted)
            {
                m_PlayStarted = true;
                Raise(MediaPlayerEvent.EventType.Started);
                Raise(MediaPlayerEvent.EventType.FirstFrameReady);
            }
            m_Time += Time.deltaTime;
            // Every media plays StandInDuration seconds here and nothing is decoded, unlike AVPro,
            // where the length comes from the media itself.
            if (m_Time >= StandInDuration)
            {
                if (Loop)
                {
                    m_Time %= StandInDuration;
                }
                else
                {
                    m_Time = StandInDuration;
                    m_Playing = false;
                    Raise(MediaPlayerEvent.EventType.FinishedPlaying);
                }
            }
        }
    }
}
