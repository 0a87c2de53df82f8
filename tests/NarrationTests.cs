/*
 * Drives the lesson's narration panels, label plates, camera rigs, scrubbers and effects through
 * the test engine loop. Each test builds objects with the builder B and the LessonKit helpers,
 * calls B.Finish, then advances time with EngineLoop.Step or Run and checks component, transform
 * and UI state. Private fields are read through Field. Tests that feed fingers assign
 * Input.touches and reset it to an empty array, so later frames see no touch.
 */
using System.Linq;
using Host;
using King;
using Lean.Common;
using Lean.Touch;
using RenderHeads.Media.AVProVideo;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Tests.LessonKit;

namespace Tests;

// Narration, the shared lesson helpers (F1-F14) and the effects (K1, K2).
public class NarrationTests : LessonTest
{
    [Fact]
    public void F1_TopicShowsItsTextAndClipEmptyKeyClears()
    {
        VoicePanel(B);
        var m = Go<Asset1_2VoiceManager>("Menu", "AudioClip", Clip("c"));
        B.Finish();
        m.PlayVoice("地核");
        EngineLoop.Step();
        // The expected body is read from a fresh VoiceTextInfo's Asset1_2 table under the same
        // key, so this check follows the text table. The clip name c is the one given to the
        // manager's AudioClip field.
        Assert.Equal(("地核", new VoiceTextInfo().Asset1_2["地核"], "c", true), Voice());
        // The empty key is checked with no frame step, so clearing text, clip and the shown flag
        // happens inside the PlayVoice call itself.
        m.PlayVoice("");
        Assert.Equal(("", "", (string)null, false), Voice());
    }

    [Fact]
    public void F2_LessonSpeaksThroughAudioTextPanel()
    {
        // As the checks below show, 甲 has both a body and a clip, 乙 has only a body (its audio
        // panel stays hidden), and 丙 has only a clip (its body shows empty).
        var rig = Rig(B, Text("课", "甲", "甲的正文", "乙", "乙的正文"), "甲", "丙");
        B.Finish();
        EngineLoop.Step();
        // The second argument replaces the key as the shown title, while the body is still looked
        // up by the key.
        AudioTextControl.Ins.Play("甲", "标题");
        EngineLoop.Run(0.4f);
        Assert.Equal(("标题", "甲的正文", true), Said());
        var p = Find<AudioTextPanel>();
        var audio = p.GetComponent<AudioSource>();
        Assert.True(audio.isPlaying && audio.clip.name == "甲" && Field<GameObject>(p, "m_AudioPanel").activeSelf);
        // Expanding and turning on the audio toggle while the clip is stopped sets up the replay
        // path checked below.
        Field<Toggle>(p, "m_ExpanedToggle").isOn = true;
        Field<Toggle>(p, "m_AudioToggle").isOn = true;
        audio.Stop();
        var replay = p.transform.Find("Audio/Replay");
        replay.GetComponent<Button>().onClick.Invoke();
        EngineLoop.Run(0.4f);
        // Expanded, the info area is 1800 high and the Expand arrow turns to 270 degrees. The
        // audio toggle's graphic hides, and Replay turns to 90 degrees once the stopped clip plays
        // again.
        Assert.Equal(1800, Field<RectTransform>(p, "m_InfoTrans").sizeDelta.y);
        Assert.Equal(270, p.transform.Find("Expand").localEulerAngles.z, 2);
        Assert.False(Field<Toggle>(p, "m_AudioToggle").targetGraphic.enabled);
        Assert.True(audio.isPlaying);
        Assert.Equal(90, replay.localEulerAngles.z, 2);
        AudioTextControl.Ins.Play("乙");
        EngineLoop.Step();
        Assert.Equal(("乙", "乙的正文", true), Said());
        Assert.False(Field<GameObject>(p, "m_AudioPanel").activeSelf);
        AudioTextControl.Ins.Play("丙");
        EngineLoop.Step();
        Assert.True(Said() == ("丙", "", true) && audio.clip.name == "丙" && audio.isPlaying);
        AudioTextControl.Ins.Stop();
        EngineLoop.Run(0.4f);
        // Stop does more than hide: the panel's CanvasGroup stops taking input and the AudioSource
        // loses its clip.
        Assert.False(Said().shown || p.GetComponent<CanvasGroup>().interactable || audio.clip != null);
        // Unity's Destroy takes effect at the end of the frame, so the panel is looked for only
        // after one step; destroying the rig removes it too.
        Object.Destroy(rig);
        EngineLoop.Step();
        Assert.Null(Find<AudioTextPanel>());
    }

    [Fact]
    public void F3_LabelPlateSizedBehindLabel()
    {
        Rig(B, Text(""));
        var a = Go<TextMeshPro>("A");
        var c = Go<TextMeshPro>("C");
        ((RectTransform)a.transform).sizeDelta = new Vector2(4, 1);
        B.Finish();
        var mask = TMPMaskControl.Ins;
        // With padding Vector2.one on a 4 by 1 label, the plate comes out 5 by 2, so plate size is
        // label size plus padding. The offset Vector3.up becomes the plate's local position under
        // the label.
        mask.ShowMask(true, a, Vector3.up, Vector2.one);
        var plate = a.transform.GetChild(0);
        Assert.Equal(new Vector2(5, 2), plate.GetComponent<SpriteRenderer>().size);
        Assert.Equal(Vector3.up, plate.localPosition);
        // ShowMask keeps one plate: showing it for another label reparents the same object instead
        // of making a second, and hiding only deactivates it.
        mask.ShowMask(true, c);
        Assert.Same(plate, c.transform.GetChild(0));
        mask.ShowMask(false, c);
        Assert.False(plate.gameObject.activeSelf);
        // ShowMaskWithTMP hands out a separate plate per open call. A closed plate goes inactive
        // and is handed out again, reparented under the next label, so closed plates are reused.
        var one = mask.ShowMaskWithTMP(a);
        Assert.NotSame(one, mask.ShowMaskWithTMP(c));
        mask.CloseMaskWithTMP(one);
        Assert.False(one.activeSelf);
        Assert.Same(one, mask.ShowMaskWithTMP(c));
        Assert.True(one.activeSelf && one.transform.parent == c.transform);
    }

    [Fact]
    public void F4_LessonCameraTweensToPresetViews()
    {
        Rig(B, Text(""));
        B.Finish();
        EngineLoop.Step();
        var c = CameraInteractionControl.Ins;
        var pivot = Find<LeanPitchYaw>();
        var pinch = Find<LeanPinchCamera>();
        var cam = Camera.main.transform;
        pivot.transform.localPosition = Vector3.one;
        // The vector's x becomes the pivot's yaw (euler y), y its pitch (euler x) and z the pinch
        // zoom, as (30, 20, 40) giving (20, 30, 40) shows. The pivot is also moved back to the
        // origin from Vector3.one.
        c.SetCameraPos(new Vector3(30, 20, 40));
        EngineLoop.Run(0.35f);
        Assert.Equal((20, 30, 40f), (System.MathF.Round(pivot.transform.localEulerAngles.x), System.MathF.Round(pivot.transform.localEulerAngles.y), pinch.Zoom));
        Assert.Equal(Vector3.zero, pivot.transform.localPosition);
        // With the view locked, the range (0, 10) caps the requested pitch 45 at 10. The extra
        // arguments put the camera at local z -20 and the pivot at Vector3.up.
        c.LockCameraView(true, new Vector2(0, 10), false, default);
        c.SetCameraPos(new Vector3(0, 45, 10), -20, Vector3.up);
        EngineLoop.Run(0.35f);
        Assert.Equal(10, pivot.Pitch);
        Assert.Equal(new Vector3(0, 0, -20), cam.localPosition);
        Assert.Equal(Vector3.up, pivot.transform.localPosition);
        c.IsDrag = true;
        // The drag limits clamp the camera's local x to -1..1 and y to -2..2 on the next frame, so
        // (5, -5) is pulled to (1, -2) and z is left alone.
        c.SetCameraDragConstrain(new Vector2(-1, 1), new Vector2(-2, 2));
        cam.localPosition = new Vector3(5, -5, -20);
        EngineLoop.Step();
        Assert.Equal(new Vector3(1, -2, -20), cam.localPosition);
        // The target (10, 1, 0) yields yaw 90 within one frame, and the z set just before survives
        // the move.
        c.SetCameraZ(-5);
        c.SetCameraToPos(new Vector3(10, 1, 0));
        EngineLoop.Step();
        Assert.Equal((-5f, 90f), (cam.localPosition.z, System.MathF.Round(pivot.Yaw)));
        // Completion after switching interaction off is not reported within three frames, only
        // later within RunUntil's limit of 2. By then the pitch-yaw and pinch components are both
        // disabled.
        c.SwitchInteraction(false, false);
        bool done = false;
        c.OnCompleted(() => done = true);
        EngineLoop.Step(3);
        Assert.False(done);
        Assert.True(EngineLoop.RunUntil(() => done, 2));
        Assert.False(pivot.enabled || pinch.enabled);
    }

    /// <summary>
    /// Two fingers in one phase, one at the origin and one apart pixels along x. Began at 2000
    /// followed by Moved at 0 brings them together, which the orbit camera turns into a larger
    /// distance.
    /// </summary>
    static Touch[] Fingers(TouchPhase phase, float apart)
    {
        return new[] { new Touch { phase = phase }, new Touch { phase = phase, position = new Vector2(apart, 0) } };
    }

    [Fact]
    public void F5_OrbitCameraTurnsAndZoomsWithInertia()
    {
        var cam = Go<CameraMouseOrbitImproved>("Cam", "targetPos", new Vector3(0, 0, 10));
        B.Add<PCAndroidCameraTempSetting>(cam.gameObject);
        B.Finish();
        // Running 4 lets PCAndroidCameraTempSetting set the camera's rotation speed to 0.1 and
        // zoom scale to -0.0001.
        EngineLoop.Run(4);
        Assert.Equal((0.1f, -0.0001f), (cam.rotXSpeed, cam.ZoomScale));
        // One frame of a 300-pixel horizontal swipe, then no fingers: yaw rises during the swipe
        // and keeps rising after release, which is the inertia.
        Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(300, 0) } };
        EngineLoop.Step();
        Input.touches = new Touch[0];
        float yaw = cam.rotationYAxis, d = cam.distance;
        EngineLoop.Run(0.5f);
        Assert.True(yaw > 0 && cam.rotationYAxis > yaw);
        Assert.Equal(cam.rotationYAxis, cam.transform.eulerAngles.y, 2);
        Assert.Equal(d, Vector3.Distance(cam.transform.position, cam.targetPos), 3);
        Input.touches = Fingers(TouchPhase.Began, 2000);
        EngineLoop.Step();
        Input.touches = Fingers(TouchPhase.Moved, 0);
        EngineLoop.Step();
        // first is the change from the single pinch frame. The final check needs distance to grow
        // after release, yet nine held frames plus inertia must add less than ten times first.
        float first = cam.distance - d;
        EngineLoop.Step(9);
        Input.touches = new Touch[0];
        float pinched = cam.distance;
        EngineLoop.Run(0.5f);
        Assert.True(d < pinched && pinched < cam.distance && pinched - d < 10 * first);
    }

    [Fact]
    public void F6_ScrubberPlaysLoopsAndFollowsDrag()
    {
        var lean = Go<LeanTouch>("LeanTouch");
        var model = Go<Animation>("Model");
        // A clip length of 2 makes the slider's value v map to clip time 2v, for example 0.25 to
        // 0.5.
        model["Take 001"].length = 2;
        var root = B.Obj("Scrubber");
        var slider = B.Child<Slider>(root, "Slider");
        var drag = B.Add<AnimationSliderEvent>(slider.gameObject);
        var play = B.Child<Button>(root, "Play");
        var icon = B.Child<Image>(play.gameObject, "Icon");
        var sp = new[] { Sprite.Create(null, default, default), Sprite.Create(null, default, default) };
        B.Add<AnimationSliderControl>(root, "m_Obj", model.gameObject, "m_Slider", slider, "m_PlayBtn", play, "m_PlayStopSp", sp.ToList());
        B.Finish();
        EngineLoop.Run(1);
        var clip = model["Take 001"];
        Assert.True(slider.value > 0.4f && slider.value < 1);
        // The clip's own speed stays 0 while its time tracks the slider, and the icon shows sp[1]
        // during playback.
        Assert.Equal((slider.value * 2, 0f, sp[1]), (clip.time, clip.speed, icon.sprite));
        // Pressing and beginning a drag disables LeanTouch; ending the drag enables it again.
        drag.OnPointerDown(null);
        drag.OnBeginDrag(null);
        Assert.False(lean.enabled);
        slider.value = 0.25f;
        // While dragging, playback does not advance, so the value set by hand is still 0.25 after
        // 0.5.
        EngineLoop.Run(0.5f);
        Assert.Equal((0.25f, 0.5f), (slider.value, clip.time));
        drag.OnEndDrag(null);
        drag.OnPointerUp(null);
        Assert.True(lean.enabled);
        // After release, playback resumes from 0.25: 1.6 more at half a slider unit per unit of
        // time reaches 1.05, which wraps to about 0.05, below 0.5.
        EngineLoop.Run(1.6f);
        Assert.True(slider.value < 0.5f);
        // Play now pauses: the value holds over 0.5 and the icon switches to sp[0].
        play.onClick.Invoke();
        float v = slider.value;
        EngineLoop.Run(0.5f);
        Assert.Equal((v, sp[0]), (slider.value, icon.sprite));
    }

    [Fact]
    public void F7_ModelRootGesturesStartOff()
    {
        var go = B.Obj("Model");
        var lean = new Behaviour[] { B.Add<LeanPinchScale>(go), B.Add<LeanManualRotate>(go), B.Add<LeanMultiUpdate>(go),
            B.Add<LeanConstrainScale>(go), B.Add<LeanDragTranslate>(go), B.Add<LeanFingerTap>(go) };
        B.Add<AssetsContainerManager>(go);
        B.Finish();
        EngineLoop.Step();
        // AssetsContainerManager leaves all six Lean gesture components on its object disabled by
        // the first frame.
        Assert.All(lean, l => Assert.False(l.enabled));
    }

    [Fact]
    public void F8_VideoPanelPausesResumesAndReplays()
    {
        var go = B.Obj("Video");
        var player = B.Add<MediaPlayer>(go);
        var v = B.Add<VideoManage>(go, "m_MediaPlayer", player, "PlayButton", B.Obj("Play", go, false),
            "RebroadcastButton", B.Obj("Replay", go, false), "Loding", B.Obj("Loading", go, false));
        B.Finish();
        // The loading object shows one frame after OpenMedia and hides again two frames later.
        player.OpenMedia(MediaPathType.RelativeToStreamingAssetsFolder, "a.mp4");
        EngineLoop.Step();
        Assert.True(v.Loding.activeSelf);
        EngineLoop.Step(2);
        Assert.False(v.Loding.activeSelf);
        // OnVideoplay toggles: the first call pauses and shows the play button, the second resumes
        // and hides it.
        v.OnVideoplay();
        Assert.True(v.PlayButton.activeSelf && !player.Control.IsPlaying());
        v.OnVideoplay();
        Assert.True(!v.PlayButton.activeSelf && player.Control.IsPlaying());
        // Once playback has run out, the replay button shows; OnRebroadcast hides it and restarts
        // from time 0.
        EngineLoop.Run(5.1f);
        Assert.True(v.RebroadcastButton.activeSelf);
        v.OnRebroadcast();
        Assert.True(!v.RebroadcastButton.activeSelf && player.Control.IsPlaying() && player.Control.GetCurrentTime() == 0);
    }

    [Fact]
    public void F9_CollapsiblePanelTurnsButtonAndSlides()
    {
        var ui = B.Obj("UI");
        var panel = B.Obj("Panel", ui);
        var arrow = B.Obj("Arrow", ui);
        // ObjectivesFloat -300 is the panel's target anchored y, and ObjectivesPos the arrow's
        // target rotation of 180 degrees about z.
        var m = B.Add<ButtonCollectManage>(ui, "ControlObj", panel, "ButtonObj", arrow, "ObjectivesPos", new Vector3(0, 0, 180), "ObjectivesFloat", -300f);
        B.Finish();
        // The slide is done within 0.3 while the arrow is still turning; the arrow reaches 180
        // only by 0.5.
        m.OnButton();
        EngineLoop.Run(0.3f);
        Assert.Equal(-300, ((RectTransform)panel.transform).anchoredPosition.y);
        Assert.True(arrow.transform.eulerAngles.z < 179);
        EngineLoop.Run(0.2f);
        Assert.Equal(180, arrow.transform.eulerAngles.z, 2);
        m.OnButton();
        EngineLoop.Run(0.5f);
        // A second press reverses both to y 0 and 0 degrees; the modulo folds a rounded 360 into
        // 0.
        Assert.Equal((0f, 0f), (((RectTransform)panel.transform).anchoredPosition.y, System.MathF.Round(arrow.transform.eulerAngles.z) % 360));
    }

    [Fact]
    public void F10_BottomToggleRelaysNameAndState()
    {
        Go<BottomMenuManage>("Bottom");
        B.Finish();
        // This click comes before any handler is attached and must not throw; only the later click
        // reaches ToggleEvent, carrying name and state.
        BottomMenuManage.ins.ButtonClick("南北半球", true);
        (string, bool) got = default;
        BottomMenuManage.ins.ToggleEvent += (n, on) => got = (n, on);
        BottomMenuManage.ins.ButtonClick("纬度带", true);
        Assert.Equal(("纬度带", true), got);
    }

    [Fact]
    public void F11_OnlyOneHotspotStaysOpen()
    {
        var spots = new[] { Go<King.DistributionOfWorldPopulation.HotspotControl>("A"), Go<King.DistributionOfWorldPopulation.HotspotControl>("B") };
        var m = Go<HotspotManage>("Hotspots", "m_Hotspot", spots.Select(s => s.gameObject).ToArray());
        B.Finish();
        m.OnHotspot(0);
        m.OnHotspotClose();
        m.OnHotspot(1);
        // Closing the first hotspot and opening the second leaves only the second with
        // isPictureText set.
        Assert.Equal(new[] { false, true }, spots.Select(s => s.isPictureText));
    }

    [Fact]
    public void F12_HeldDragStepsOverlayAlpha()
    {
        var slider = Go<Slider>("Slider", "m_Value", 0.6f);
        var model = B.Obj("Overlay");
        var mat = new Material();
        B.Add<MeshRenderer>(model).materials = new[] { mat };
        var text = Go<Text>("Percent");
        var icon = B.Obj("Icon");
        var t = Go<TransParencySlider>("Transparency", "m_TransParency", icon, "m_TransParencySlider", slider, "m_TheObj", model, "m_TransText", text);
        B.Finish();
        EngineLoop.Run(0.3f);
        // The starting value 0.6 shows as 60% and as material alpha 0.6.
        Assert.Equal(("60%", 0.6f), (text.text, mat.color.a));
        t.OnPointerDown(null);
        // Pressing swaps the icon for the slider.
        Assert.True(slider.gameObject.activeSelf && !icon.activeSelf);
        Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(-5, 1) } };
        EngineLoop.Step(10);
        t.OnPointerUp(null);
        EngineLoop.Step(5);
        Input.touches = new Touch[0];
        EngineLoop.Run(0.3f);
        // The held leftward drag takes the value from 0.6 to 0.3. Alpha is rounded to two places
        // before comparing, and releasing swaps the slider back for the icon.
        Assert.Equal(("30%", 0.3f), (text.text, System.MathF.Round(mat.color.a * 100) / 100));
        Assert.True(!slider.gameObject.activeSelf && icon.activeSelf);
    }

    [Fact]
    public void F13_AnimationEventRestartsArrowClip()
    {
        var a = Go<Animator>("Arrows");
        B.Add<LoopAnimationCountrol>(a.gameObject, "AnimationNeedle", 0.25f);
        B.Finish();
        EngineLoop.Send(a.gameObject, "OnPlayAnimation");
        // The OnPlayAnimation message restarts the state 7月_局部 at the normalized time set in
        // AnimationNeedle, 0.25.
        Assert.Equal(("7月_局部", 0.25f), (a.CurrentState, a.CurrentNormalizedTime));
    }

    [Fact]
    public void F14_OutlinePulsesCyanEndlessly()
    {
        var o = Go<EPOOutline.Outlinable>("Model");
        B.Add<BlinkingControl>(o.gameObject);
        B.Finish();
        EngineLoop.Run(1);
        // The outline stays cyan while its alpha swings from 1 to 0 and back to 1 over successive
        // runs of 1, so the pulse repeats.
        Assert.Equal(new Color(0, 1, 1, 1), o.OutlineParameters.Color);
        EngineLoop.Run(1);
        Assert.Equal(new Color(0, 1, 1, 0), o.OutlineParameters.Color);
        EngineLoop.Run(1);
        Assert.Equal(1, o.OutlineParameters.Color.a);
    }
}
