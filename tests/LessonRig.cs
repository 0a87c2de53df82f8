// A lesson scene's shared objects (narration, label plates, lesson camera, event system) and short builders for its own.
using System.Collections.Generic;
using System.Linq;
using Host;
using Lean.Touch;
using Newtonsoft.Json.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Tests
{
    public abstract class LessonRig : AppTest
    {
        protected readonly SceneBuilder B = new SceneBuilder();
        protected LeanPitchYaw Pivot;
        protected LeanPinchCamera Pinch;

        // The narration JSON gives each key its own name as text.
        protected void Rig(params string[] keys)
        {
            var n = B.Obj("Narration");
            B.Add<AudioTextControl>(n);
            var json = new JObject { ["title"] = "", ["text"] = new JObject(keys.Select(k => new JProperty(k, k))) };
            B.Add<AudioTextAssetEvent>(n, "m_VoiceTextFile", new TextAsset(json.ToString()), "m_AudioClipList", new List<AudioClip>());
            B.Add<TMPMaskControl>(n, "m_MaskSpPrefab", B.Child<SpriteRenderer>(n, "Plate").gameObject);
            B.Find("Plate").SetActive(false);
            var cam = B.Obj("Camera Rig");
            B.Add<CameraInteractionControl>(cam);
            Pivot = B.Child<LeanPitchYaw>(cam, "Pivot");
            Pinch = B.Child<LeanPinchCamera>(Pivot.gameObject, "Camera");
            B.Add<LeanDragCamera>(Pinch.gameObject);
            B.Add<ConstrainLocalPosition>(Pinch.gameObject);
            B.Add<EventSystem>(B.Obj("EventSystem"));
        }

        protected void Start() { B.Finish(); EngineLoop.Step(1); }

        // Leaving the lesson unloads its scene (OnDestroy runs, static events are let go) before the engine resets.
        public override void Dispose()
        {
            UnityEngine.SceneManagement.SceneManager.Load(-1);
            base.Dispose();
        }

        // The narration shown: its title when the body is the title's text, null when none is shown.
        protected static string Said()
        {
            var p = Find<AudioTextPanel>();
            if (p == null || !p.GetComponent<CanvasGroup>().interactable) return null;
            var title = Field<Text>(p, "m_TitleText").text;
            var body = Field<TextMeshProUGUI>(p, "m_InfoTMP").text;
            return body == "        " + title ? title : title + "|" + body;
        }

        protected Vector3 View => new Vector3(Pivot.Yaw, Pivot.Pitch, Pinch.Zoom);
        protected static bool Plated(Component label) => label.GetComponentInChildren<SpriteRenderer>() != null;
        protected static bool On(GameObject go) => go.activeSelf;
        protected static float Alpha(GameObject go, int i = 0) => go.GetComponent<MeshRenderer>().materials[i].color.a;
        protected static Color Glow(GameObject go) => go.GetComponent<MeshRenderer>().materials[0].GetColor("_EmissionColor");

        protected GameObject Go(string name, GameObject parent = null, bool active = true) => B.Obj(name, parent, active);
        protected T Add<T>(GameObject go, params object[] f) where T : Component => B.Add<T>(go, f);
        protected T Child<T>(GameObject parent, string name, params object[] f) where T : Component => B.Child<T>(parent, name, f);

        // An object with a mesh of n materials at the given alpha.
        protected GameObject Mesh(string name, GameObject parent, int n = 1, float alpha = 1)
        {
            var go = Go(name, parent);
            Add<MeshRenderer>(go).materials = Enumerable.Range(0, n).Select(_ => new Material { color = new Color(1, 1, 1, alpha) }).ToArray();
            return go;
        }

        // A menu toggle with its label text and a lesson component.
        protected T Toggle<T>(GameObject parent, string name, params object[] f) where T : Component
        {
            var go = Go(name, parent);
            Add<Toggle>(go);
            return Add<T>(go, new object[] { "m_typeface", Child<Text>(go, "Label") }.Concat(f).ToArray());
        }

        protected static void Tap(Component c) => EngineLoop.Click(c.gameObject);
        protected static void Set(Component c, bool on) => c.GetComponent<Toggle>().isOn = on;
        protected static void Wait(float s) => EngineLoop.Run(s);
        protected static void Pointer(Component c, string message) => EngineLoop.Send(c.gameObject, message, new PointerEventData(EventSystem.current));
    }
}
