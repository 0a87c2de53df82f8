// The main scene's the home panels, settings and their prefabs' managers (jobs C1-C10, D1-D8).
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static void Home(SceneBuilder b)
        {
        }
    }
}
