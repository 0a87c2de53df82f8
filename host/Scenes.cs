// The scenes of the app, built with the scripts' real classes: the launcher (build index 0), the main scene (1) and the
// teacher edition's scene (2).
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        public static void Register()
        {
            SceneManager.Register(0, "Launcher", Launcher);
            SceneManager.Register((int)GameScene.MainScene, "Main", MainScene);
            SceneManager.Register(Teacher, "Teacher", TeacherScene);
        }

        public static void Launcher()
        {
            var b = new SceneBuilder();
            b.Add<LauncherSceneManager>(b.Obj("LauncherSceneManager"));
            b.Finish();
        }

        // The main scene: the splash, the managers and the touch input (LeanTouch).
        public static void MainScene()
        {
            var b = new SceneBuilder();
            b.Obj("Main Camera").tag = "MainCamera";
            b.Add<Lean.Touch.LeanTouch>(b.Obj("LeanTouch"));
            Splash(b);
            Login(b);
            Home(b);
            AR(b);
            b.Finish();
        }

        static void Splash(SceneBuilder b)
        {
            var canvas = b.Obj("Launcher Canvas");
            b.Add<Canvas>(canvas);
            b.Add<CanvasGroup>(canvas);
            b.Add<LauncherManager>(canvas,
                "m_LaunchImage", b.Child<Image>(canvas, "LaunchImage"),
                "m_EarthImage", b.Child<Image>(canvas, "EarthImage"),
                "m_VersionText", b.Child<Text>(canvas, "VersionText"));
        }
    }
}
