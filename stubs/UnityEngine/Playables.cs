// Stand-in for UnityEngine.Playables (PlayableDirector): a timeline clock that runs on the engine loop.
namespace UnityEngine.Playables
{
    public class PlayableDirector : Behaviour
    {
        public double time { get; set; }

        public void Evaluate()
        {
        }

        public void Play()
        {
            EngineLoop.OnFrame -= Tick;
            EngineLoop.OnFrame += Tick;
        }

        public void Pause()
        {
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
            else if (isActiveAndEnabled)
            {
                time += Time.deltaTime;
            }
        }
    }
}
