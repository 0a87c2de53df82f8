using System;
using System.IO;
using Lean.Common;
using Lean.Touch;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests;

// Teacher edition: the activation gate and the time lock (both stay in force), quit and the asset viewer.
public class TeacherTests : LessonTest
{
    [Fact]
    public void J1_UnknownOrEmptyActivationCodeIsRefusedAndTheGateStays()
    {
        var gate = B.Obj("Activation");
        var activation = B.Add<TeacherActivtion>(gate);
        var code = B.Child<Text>(gate, "Code");
        B.Finish();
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
                var go = B.Obj("TimeLock");
                B.Add<TimeLock>(go, "timeLockTime", new[] { d.Year, d.Month, d.Day });
                B.Finish();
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
        var quit = B.Add<Button>(B.Obj("Quit"));
        B.Add<TeacherQuitContro>(quit.gameObject);
        B.Finish();
        EngineLoop.Step();
        quit.onClick.Invoke();
        Assert.True(EngineLoop.QuitRequested);
    }

    static GameObject Asset(string name)
    {
        return LessonKit.Prefab("{'name':'" + name + "','components':[{'type':'LeanPinchScale'},{'type':'LeanManualRotate'},{'type':'LeanDragTranslate'}]}");
    }

    [Fact]
    public void J4_AssetViewerSwapsTheModelResetsTheViewAndMarksTheButton()
    {
        var cam = B.Obj("Camera");
        var pivot = B.Add<LeanPitchYaw>(cam);
        var main = B.Obj("Main Camera", cam);
        var stage = B.Add<TeacherVAssetContainerControl>(B.Obj("Stage"), "m_CameraPitchYaw", pivot, "m_MainCamera", main.transform);
        LessonKit.VoicePanel(B);
        var menu = B.Obj("Menu");
        Button Btn(string name) { var b = B.Child<Button>(menu, name); B.Child<Image>(b.gameObject, "Mark").enabled = false; return b; }
        Button first = Btn("Earth"), second = Btn("Moon");
        B.Finish();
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
        Assert.Equal(("", "", null, false), LessonKit.Voice());
        Assert.False(first.GetComponentInChildren<Image>(true).enabled);
        Assert.True(second.GetComponentInChildren<Image>().enabled);
        Assert.False(stage.m_CurrentAssetObj.GetComponent<LeanPinchScale>().enabled);
        Assert.False(stage.m_CurrentAssetObj.GetComponent<LeanManualRotate>().enabled);
        Assert.Equal(2, stage.m_CurrentAssetObj.GetComponent<LeanDragTranslate>().Use.RequiredMouseButtons);
    }
}
