// The main scene's AR mode (jobs A4, E1-E14).
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static void AR(SceneBuilder b)
        {
        }
    }
}
