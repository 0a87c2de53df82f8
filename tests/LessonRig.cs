// Short builders and readers for the King lesson tests.
using System;
using System.Linq;
using Lean.Touch;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    // A King lesson: the shared rig (LessonKit) with the narration text of the keys given, and an event system.
    public abstract class LessonRig : LessonTest
    {
        protected LeanPitchYaw Pivot;
        protected LeanPinchCamera Pinch;

        // The narration JSON gives each key its own name as text.
        protected void Rig(params string[] keys)
        {
            var rig = LessonKit.Rig(B, LessonKit.Text("", keys.SelectMany(k => new[] { k, k }).ToArray()));
            Pivot = rig.GetComponentInChildren<LeanPitchYaw>(true);
            Pinch = rig.GetComponentInChildren<LeanPinchCamera>(true);
            B.Add<EventSystem>(B.Obj("EventSystem"));
        }

        protected void Start() { B.Finish(); EngineLoop.Step(1); }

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
        // Each object shown exactly where on(index) holds.
        protected static bool All(GameObject[] gos, Func<int, bool> on) => gos.Select((g, i) => On(g) == on(i)).All(x => x);
        protected static bool Faded(GameObject go, float a) => go.GetComponent<MeshRenderer>().materials.All(x => x.color.a == a);
        protected static void Near(Vector3 a, Vector3 b) => Assert.True(Vector3.Distance(a, b) < 1e-3f, a + " != " + b);
        protected static float Alpha(GameObject go, int i = 0) => go.GetComponent<MeshRenderer>().materials[i].color.a;
        protected static Color Glow(GameObject go) => go.GetComponent<MeshRenderer>().materials[0].GetColor("_EmissionColor");

        protected GameObject Go(string name, GameObject parent = null, bool active = true) => B.Obj(name, parent, active);
        protected GameObject[] Objs(string name, GameObject parent, int n, bool on = true) => N(n, i => Go(name + i, parent, on));
        protected static T[] N<T>(int n, Func<int, T> f) => Enumerable.Range(0, n).Select(f).ToArray();
        protected static Sprite Sp(string name) => new Sprite { name = name };
        protected T Add<T>(GameObject go, params object[] f) where T : Component => B.Add<T>(go, f);
        protected T Child<T>(GameObject parent, string name, params object[] f) where T : Component => B.Child<T>(parent, name, f);

        // An object with a mesh of n materials at the given alpha.
        protected GameObject Mesh(string name, GameObject parent, int n = 1, float alpha = 1)
        {
            var go = Go(name, parent);
            Add<MeshRenderer>(go).materials = N(n, _ => new Material { color = new Color(1, 1, 1, alpha) });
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
