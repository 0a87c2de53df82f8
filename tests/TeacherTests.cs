using System;
using System.IO;
using Host;
using Lean.Common;
using Lean.Touch;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Tests;

// Teacher edition, in the teacher scene as the host builds it (Scenes.Teacher): the activation gate and the time lock
// (both stay in force: no code is stored and the scene's lock date has passed), quit and the asset viewer.
public class TeacherTests : LessonTest
{
    // Loads the teacher scene; returns its canvas.
    static Transform Load()
    {
        SceneManager.Load(Scenes.Teacher);
        return Find<Canvas>().transform;
    }

    [Fact]
    public void Start_TheGateShowsAndTheTimeLockQuits()
    {
        var gate = Load().Find("Activation").gameObject;
        Assert.True(EngineLoop.RunUntil(() => Find<TimeLock>() == null, 10));
        Assert.True(EngineLoop.QuitRequested);
        Assert.True(gate.activeSelf);
    }

    [Fact]
    public void J1_UnknownOrEmptyActivationCodeIsRefusedAndTheGateStays()
    {
        var gate = Load().Find("Activation");
        EngineLoop.Run(0.3f);
        foreach (var typed in new[] { "T-0000-UNKNOWN", "" })
        {
            gate.Find("Code/Text").GetComponent<Text>().text = typed;
            gate.Find("Activate").GetComponent<Button>().onClick.Invoke();
            EngineLoop.Run(0.3f);
            Assert.True(gate.gameObject.activeSelf);
        }
        lock (EngineLoop.Log) Assert.Equal(2, EngineLoop.Log.FindAll(l => l.Contains("False<><><<")).Count);
        Assert.False(PlayerPrefs.HasKey("activecode"));
        Assert.False(File.Exists(Path.Combine(DataPath, "cloudbase", "your-cloudbase-env-id.json")));
    }

    // The scene's lock date has passed (start test); a lock dated today lets the app run and goes.
    [Fact]
    public void J2_TimeLockUsesTheDeviceClockWithoutTimeServerAndLetsTheLockDayRun()
    {
        var d = DateTime.Now;
        var today = Go<TimeLock>("TimeLock", "timeLockTime", new[] { d.Year, d.Month, d.Day });
        B.Finish();
        Assert.True(EngineLoop.RunUntil(() => today == null, 10));
        Assert.False(EngineLoop.QuitRequested);
    }

    // The time lock may have asked to quit already: the tap asks once more.
    [Fact]
    public void J3_QuitButtonQuitsTheApp()
    {
        var quit = Load().Find("Quit").GetComponent<Button>();
        EngineLoop.Step();
        int Quits() { lock (EngineLoop.Log) return EngineLoop.Log.FindAll(l => l == "Application.Quit").Count; }
        int quits = Quits();
        quit.onClick.Invoke();
        Assert.Equal(quits + 1, Quits());
    }

    [Fact]
    public void J4_AssetViewerSwapsTheModelResetsTheViewAndMarksTheButton()
    {
        var menu = Load().Find("Menu");
        Button first = menu.Find("Earth").GetComponent<Button>(), second = menu.Find("Moon").GetComponent<Button>();
        var stage = Find<TeacherVAssetContainerControl>();
        var pivot = Find<LeanPitchYaw>();
        var main = Find<Camera>().transform;
        EngineLoop.Step();

        first.onClick.Invoke();
        EngineLoop.Run(0.5f);
        var earth = stage.m_CurrentAssetObj;
        main.localPosition = new Vector3(3, 0, -20);
        pivot.Yaw = 60;
        AssetsVoicePanel.Ins.PlayVoice("地球", "地球说明");

        second.onClick.Invoke();
        EngineLoop.Run(0.5f);
        Assert.True(earth == null);
        Assert.Equal("Moon(Clone)", stage.m_CurrentAssetObj.name);
        Assert.Equal(Vector3.zero, stage.m_CurrentAssetObj.transform.localPosition);
        Assert.Equal(new Vector3(0, 0, -50), main.localPosition);
        Assert.Equal(0, pivot.Yaw);
        Assert.Equal(("", "", null, false), LessonKit.Voice());
        Assert.False(first.GetComponentInChildren<Image>(true).enabled);
        Assert.True(second.GetComponentInChildren<Image>().enabled);
        Assert.False(stage.m_CurrentAssetObj.GetComponent<LeanPinchScale>().enabled);
        Assert.False(stage.m_CurrentAssetObj.GetComponent<LeanManualRotate>().enabled);
        Assert.Equal(2, stage.m_CurrentAssetObj.GetComponent<LeanDragTranslate>().Use.RequiredMouseButtons);
    }
}
