// Stand-in for UnityEngine.Playables (PlayableDirector): a timeline clock that runs on the engine loop.
namespace UnityEngine.Playables
{
    public class PlayableDirector : Behaviour
    {
        bool m_Playing;

        public double time { get; set; }

        public void Evaluate()
        {
        }

        public void Play()
        {
            if (!m_Playing)
            {
                m_Playing = true;
                EngineLoop.OnFrame += Tick;
            }
        }

        public void Pause()
        {
            m_Playing = false;
            EngineLoop.OnFrame -= Tick;
        }

        public void Stop()
        {
            Pause();
            time = 0;
        }

        void Tick()
        {
            if (this == null)
            {
                EngineLoop.OnFrame -= Tick;
            }
            else if (enabled && gameObject.activeInHierarchy)
            {
                time += Time.deltaTime;
            }
        }
    }
}
