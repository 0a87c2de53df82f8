/*
 * Checks the launcher and splash screen through registered scene callbacks and timed engine loop
 * steps.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class StartTests : AppTest
    {
        [Fact]
        public void A1_LauncherLoadsMainSceneWhenReady()
        {
            bool built = false;
            // MainScene is registered with a callback so the test sees exactly when it is built:
            // not within the first three frames, but by the sixth.
            SceneManager.Register((int)GameScene.MainScene, "Main", () => built = true);
            SceneManager.Load(0);
            // EnableLog false turns the Unity logger off. Both are global, so the test restores
            // them at the end.
            GameSetting.Ins.EnableLog = false;
            EngineLoop.Step(3);
            Assert.False(Debug.unityLogger.logEnabled);
            Assert.False(built);
            EngineLoop.Step(3);
            Assert.True(built);
            Assert.Equal("Main", SceneManager.GetActiveScene().name);
            Assert.Null(Find<LauncherSceneManager>());
            GameSetting.Ins.EnableLog = true;
            Debug.unityLogger.logEnabled = true;
        }

        [Fact]
        public void A2_SplashFadesInShowsVersionThenGoes()
        {
            System.Environment.SetEnvironmentVariable("APP_VERSION", "2.3.4");
            SceneManager.Load((int)GameScene.MainScene);
            var splash = Find<LauncherManager>();
            var earth = Field<Image>(splash, "m_EarthImage");
            Assert.Equal(Color.black, earth.color);
            // Over about two seconds the earth image fades from black to white, the version from
            // APP_VERSION is shown, and the frame rate is set to 45.
            EngineLoop.Run(2.05f);
            Assert.Equal(Color.white, earth.color);
            Assert.Equal("Version 2.3.4", Field<Text>(splash, "m_VersionText").text);
            Assert.Equal(45, Application.targetFrameRate);
            var group = splash.GetComponent<CanvasGroup>();
            // Then the group stops taking input and fades, and the splash is destroyed within a
            // further second.
            EngineLoop.Run(1.1f);
            Assert.False(group.interactable);
            Assert.True(group.alpha < 1);
            EngineLoop.Run(1f);
            Assert.True(splash == null);
        }
    }
}
