// The main scene's the managers, the login gate and its sub-panels, PanelControl, PopPanel, URLManager (jobs A3-A10, B1-B9).
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static void Login(SceneBuilder b)
        {
        }
    }
}
