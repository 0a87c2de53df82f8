// Shared builders for lesson tests: what a lesson scene holds around its own objects, built as the scene would
// (fields set before Awake), and readers of what the user sees of the narration.
using System.Linq;
using Host;
using Lean.Touch;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests;

// Base of lesson tests: a scene builder B, Go<T> (a root object with one component), and no script may throw on the loop.
public abstract class LessonTest : AppTest
{
    protected readonly SceneBuilder B = new SceneBuilder();

    protected T Go<T>(string name, params object[] fields) where T : Component { return B.Add<T>(B.Obj(name), fields); }

    public override void Dispose()
    {
        var errors = string.Join("\n", EngineLoop.Errors.Select(e => e.ToString()));
        base.Dispose();
        Assert.Equal("", errors);
    }
}

public static class LessonKit
{
    // The narration text a lesson's AudioTextAssetEvent holds (scene data): {"title", "text": {trigger: body}}.
    public static TextAsset Text(string title, params string[] triggerBody)
    {
        var text = new JObject();
        for (int i = 0; i + 1 < triggerBody.Length; i += 2) text[triggerBody[i]] = triggerBody[i + 1];
        return new TextAsset(new JObject { ["title"] = title, ["text"] = text }.ToString());
    }

    public static AudioClip Clip(string name) { return new AudioClip { name = name }; }

    // A prefab asset (not in the scene), e.g. {'name':'Plate','components':[{'type':'SpriteRenderer'}]}.
    public static GameObject Prefab(string json) { return PrefabLoader.Build(JObject.Parse(json)); }

    // The lesson rig: AudioTextControl and the lesson's AudioTextAssetEvent (text, clips named by trigger), TMPMaskControl
    // with its plate prefab, and the lesson camera: CameraInteractionControl > "Pivot" (LeanPitchYaw) > "Camera" (the main
    // camera: LeanPinchCamera, LeanDragCamera, ConstrainLocalPosition).
    public static GameObject Rig(SceneBuilder b, TextAsset text, params string[] clips)
    {
        var rig = b.Obj("Lesson Rig");
        b.Child<AudioTextControl>(rig, "AudioTextControl");
        b.Child<AudioTextAssetEvent>(rig, "AudioTextAssetEvent", "m_VoiceTextFile", text, "m_AudioClipList", clips.Select(Clip).ToList());
        b.Child<TMPMaskControl>(rig, "TMPMaskControl", "m_MaskSpPrefab", Prefab("{'name':'Plate','components':[{'type':'SpriteRenderer'}]}"));
        var pivot = b.Child<LeanPitchYaw>(b.Child<CameraInteractionControl>(rig, "Camera Rig").gameObject, "Pivot");
        var cam = b.Child<Camera>(pivot.gameObject, "Camera");
        cam.tag = "MainCamera";
        b.Add<LeanPinchCamera>(cam.gameObject);
        b.Add<LeanDragCamera>(cam.gameObject);
        b.Add<ConstrainLocalPosition>(cam.gameObject);
        return rig;
    }

    // What the narration panel (Audio Text Panel) shows: title, body (without the first line's indent), shown or not.
    public static (string title, string body, bool shown) Said()
    {
        var p = Object.FindObjectOfType<AudioTextPanel>();
        return (AppTest.Field<Text>(p, "m_TitleText").text, AppTest.Field<TMPro.TMP_Text>(p, "m_InfoTMP").text.Trim(), p.GetComponent<CanvasGroup>().alpha > 0.99f);
    }

    // The topic narration panel of the Asset lessons (AssetsVoicePanel), as the scene holds it.
    public static AssetsVoicePanel VoicePanel(SceneBuilder b)
    {
        return Scenes.VoicePanel(b, null);
    }

    // What it shows: title, body, the clip playing (null for none), shown or not.
    public static (string title, string body, string clip, bool shown) Voice()
    {
        var p = AssetsVoicePanel.Ins;
        var a = AppTest.Field<AudioSource>(p, "m_AudioSource");
        return (AppTest.Field<Text>(p, "m_TitleText").text, AppTest.Field<Text>(p, "m_BodyText").text, a.isPlaying ? a.clip.name : null, p.GetComponent<CanvasGroup>().alpha == 1);
    }
}
