// Stand-in for UnityEngine.Playables (PlayableDirector): a timeline clock that runs with the frames.
namespace UnityEngine.Playables
{
    public class PlayableDirector : Behaviour
    {
        public double time { get; set; }
        bool m_Playing;

        public void Evaluate()
        {
        }

        public void Play()
        {
            m_Playing = true;
        }

        public void Pause()
        {
            m_Playing = false;
        }

        public void Stop()
        {
            Pause();
            time = 0;
        }

        // A message the loop sends while the director is active and enabled.
        void Update()
        {
            if (m_Playing)
            {
                time += Time.deltaTime;
            }
        }
    }
}
