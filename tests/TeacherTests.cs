using System;
using System.IO;
using Host;
using Lean.Common;
using Lean.Touch;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    // Teacher edition: the activation gate and the time lock (both stay in force), quit and the asset viewer.
    public class TeacherTests : BuiltTest
    {

        [Fact]
        public void J1_UnknownOrEmptyActivationCodeIsRefusedAndTheGateStays()
        {
            var gate = S.Obj("Activation");
            var activation = S.Add<TeacherActivtion>(gate);
            var code = S.Child<Text>(gate, "Code");
            S.Finish();
            EngineLoop.Run(0.3f);
            Assert.True(gate.activeSelf);

            foreach (var typed in new[] { "T-0000-UNKNOWN", "" })
            {
                code.text = typed;
                activation.ActiveBtnClick(code);
                EngineLoop.Run(0.3f);
                Assert.True(gate.activeSelf);
            }
            lock (EngineLoop.Log) Assert.Equal(2, EngineLoop.Log.FindAll(l => l.Contains("False<><><<")).Count);
            Assert.False(PlayerPrefs.HasKey("activecode"));
            Assert.False(File.Exists(Path.Combine(DataPath, "cloudbase", "your-cloudbase-env-id.json")));
        }

        [Fact]
        public void J2_TimeLockUsesTheDeviceClockWithoutTimeServerAndQuitsPastTheLockDate()
        {
            Environment.SetEnvironmentVariable("APP_URL_MAP", "http://www.hko.gov.hk=http://127.0.0.1:9");
            try
            {
                GameObject Lock(DateTime d)
                {
                    var go = S.Obj("TimeLock");
                    S.Add<TimeLock>(go, "timeLockTime", new[] { d.Year, d.Month, d.Day });
                    S.Finish();
                    return go;
                }
                var today = Lock(DateTime.Now);
                Assert.True(EngineLoop.RunUntil(() => today == null, 10));
                Assert.False(EngineLoop.QuitRequested);

                var past = Lock(DateTime.Now.AddDays(-1));
                Assert.True(EngineLoop.RunUntil(() => past == null, 10));
                Assert.True(EngineLoop.QuitRequested);
            }
            finally
            {
                Environment.SetEnvironmentVariable("APP_URL_MAP", null);
            }
        }

        [Fact]
        public void J3_QuitButtonQuitsTheApp()
        {
            var quit = S.Add<Button>(S.Obj("Quit"));
            S.Add<TeacherQuitContro>(quit.gameObject);
            S.Finish();
            EngineLoop.Step();
            quit.onClick.Invoke();
            Assert.True(EngineLoop.QuitRequested);
        }

        static GameObject Asset(string name)
        {
            return PrefabLoader.Build(JObject.Parse("{'name':'" + name + "','components':[{'type':'LeanPinchScale'},{'type':'LeanManualRotate'},{'type':'LeanDragTranslate'}]}"), true);
        }

        [Fact]
        public void J4_AssetViewerSwapsTheModelResetsTheViewAndMarksTheButton()
        {
            var cam = S.Obj("Camera");
            var pivot = S.Add<LeanPitchYaw>(cam);
            var main = S.Obj("Main Camera", cam);
            var stage = S.Add<TeacherVAssetContainerControl>(S.Obj("Stage"), "m_CameraPitchYaw", pivot, "m_MainCamera", main.transform);
            var voice = S.Obj("Voice");
            S.Add<CanvasGroup>(voice);
            S.Add<AssetsVoicePanel>(voice, "m_TitleText", S.Child<Text>(voice, "Title"), "m_BodyText", S.Child<Text>(voice, "Body"),
                "m_AudioSource", S.Add<AudioSource>(voice));
            var menu = S.Obj("Menu");
            Button Btn(string name) { var b = S.Child<Button>(menu, name); S.Child<Image>(b.gameObject, "Mark").enabled = false; return b; }
            Button first = Btn("Earth"), second = Btn("Moon");
            S.Finish();
            EngineLoop.Step();

            stage.ButtonClicked(first);
            stage.LoadAsset(Asset("Earth"));
            EngineLoop.Run(0.5f);
            var earth = stage.m_CurrentAssetObj;
            main.transform.localPosition = new Vector3(3, 0, -20);
            pivot.Yaw = 60;
            AssetsVoicePanel.Ins.PlayVoice("地球", "地球说明");

            stage.ButtonClicked(second);
            stage.LoadAsset(Asset("Moon"));
            EngineLoop.Run(0.5f);
            Assert.True(earth == null);
            Assert.Equal("Moon(Clone)", stage.m_CurrentAssetObj.name);
            Assert.Equal(Vector3.zero, stage.m_CurrentAssetObj.transform.localPosition);
            Assert.Equal(new Vector3(0, 0, -50), main.transform.localPosition);
            Assert.Equal(0, pivot.Yaw);
            Assert.Equal("", voice.GetComponentInChildren<Text>().text);
            Assert.Equal(0, voice.GetComponent<CanvasGroup>().alpha);
            Assert.False(first.GetComponentInChildren<Image>(true).enabled);
            Assert.True(second.GetComponentInChildren<Image>().enabled);
            Assert.False(stage.m_CurrentAssetObj.GetComponent<LeanPinchScale>().enabled);
            Assert.False(stage.m_CurrentAssetObj.GetComponent<LeanManualRotate>().enabled);
            Assert.Equal(2, stage.m_CurrentAssetObj.GetComponent<LeanDragTranslate>().Use.RequiredMouseButtons);
        }
    }
}
