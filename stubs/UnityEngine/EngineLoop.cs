// Stand-in for the Unity player loop: messages by reflection, the frame loop, coroutines, Invoke, end-of-frame Destroy,
// and a single-threaded SynchronizationContext, driven by the host or a test (not a Unity API).
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace UnityEngine
{
    public static class EngineLoop
    {
        public const float FrameLength = 1f / 30f;
        public static event Action OnFrame;
        // Raised by Reset, for stand-ins that keep state of their own (the tween engine drops its tweens).
        internal static event Action Resetting;
        public static bool QuitRequested { get; set; }
        public static readonly List<string> Log = new List<string>();
        public static readonly List<Exception> Errors = new List<Exception>();
        public static string ContentRoot { get; set; } = AppContext.BaseDirectory;

        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<Behaviour> s_Behaviours = new List<Behaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<Invocation> s_Invokes = new List<Invocation>();
        static readonly List<Object> s_DestroyQueue = new List<Object>();
        static LoopContext s_Context = new LoopContext();
        static readonly Dictionary<(Type, string, int), MethodInfo> s_Methods = new Dictionary<(Type, string, int), MethodInfo>();

        class Invocation { public MonoBehaviour owner; public string method; public float at, repeat; }

        class LoopContext : SynchronizationContext
        {
            internal readonly ConcurrentQueue<(SendOrPostCallback, object)> m_Queue = new ConcurrentQueue<(SendOrPostCallback, object)>();
            public override void Post(SendOrPostCallback d, object state) { m_Queue.Enqueue((d, state)); }
            public override void Send(SendOrPostCallback d, object state) { d(state); }
            public override SynchronizationContext CreateCopy() { return this; }
        }

        // Makes the loop's context current on the calling thread, so that `await` in the scripts comes back to the loop.
        public static void Attach() { SynchronizationContext.SetSynchronizationContext(s_Context); }
        public static void Post(Action a) { s_Context.Post(_ => a(), null); }

        public static void Step(int frames = 1) { Attach(); for (int i = 0; i < frames; i++) Frame(); }
        public static void Run(float seconds) { Step((int)Math.Ceiling(seconds / FrameLength - 1e-4)); }
        public static bool RunUntil(Func<bool> done, float maxSeconds = 10)
        {
            Attach();
            var end = DateTime.UtcNow.AddSeconds(maxSeconds);
            while (!done())
            {
                if (DateTime.UtcNow > end) return false;
                var next = DateTime.UtcNow.AddSeconds(FrameLength);
                Frame();
                var wait = next - DateTime.UtcNow;
                if (wait > TimeSpan.Zero) Thread.Sleep(wait);
            }
            return true;
        }

        public static void Reset()
        {
            Attach();
            foreach (var go in s_Objects.ToArray()) DestroyNow(go);
            s_Objects.Clear(); s_Behaviours.Clear(); s_Coroutines.Clear(); s_Invokes.Clear(); s_DestroyQueue.Clear();
            // A new context: continuations of the old scene's awaits (Task.Delay ...) go to the old one and never run.
            s_Context = new LoopContext();
            Attach();
            Time.time = 0; Time.deltaTime = 0; Time.frameCount = 0;
            lock (Log) Log.Clear();
            Errors.Clear();
            QuitRequested = false;
            Resetting?.Invoke();
            PlayerPrefs.Reload();
            SceneManagement.SceneManager.ResetState();
        }

        public static void Send(GameObject go, string message, params object[] args)
        {
            Attach();
            foreach (var c in go.m_Components.ToArray())
                if (c is MonoBehaviour b && b.enabled && go.activeInHierarchy) Call(b, message, args);
        }
        public static void Click(GameObject go) { Send(go, "OnMouseDown"); Send(go, "OnMouseUp"); Send(go, "OnMouseUpAsButton"); }

        internal static IEnumerable<GameObject> SceneObjects() { return s_Objects.ToArray().Where(g => !g.m_Destroyed); }

        internal static void Register(GameObject go) { s_Objects.Add(go); }

        internal static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            var key = (type, name, argCount);
            lock (s_Methods)
            {
                if (s_Methods.TryGetValue(key, out var m)) return m;
                for (var t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argCount);
                s_Methods[key] = m;
                return m;
            }
        }

        // Calls a message method if the component has one; exceptions are logged, as Unity does, and kept in Errors.
        internal static void Call(Object target, string message, params object[] args)
        {
            var m = FindMethod(target.GetType(), message, args.Length);
            if (m == null) return;
            Guard(() => Invoke(m, target, args));
        }
        internal static object Invoke(MethodInfo m, object target, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); return null; }
        }
        internal static void Guard(Action a)
        {
            try { a(); }
            catch (Exception e) { Errors.Add(e); Debug.LogError(e.ToString()); }
        }

        // ---- activation ----
        internal static List<(GameObject go, bool active)> ActiveStates(GameObject root)
        {
            return GameObject.Walk(root, true).Select(g => (g, g.activeInHierarchy)).ToList();
        }
        internal static void ActiveChanged(List<(GameObject go, bool active)> before)
        {
            foreach (var (go, was) in before)
            {
                bool now = go.activeInHierarchy;
                if (now == was || go.m_Destroyed) continue;
                foreach (var c in go.m_Components.ToArray())
                {
                    if (now) Awaken(c);
                    else if (c is Behaviour b && b.m_EnabledCalled) { b.m_EnabledCalled = false; Call(b, "OnDisable"); }
                }
                if (!now) foreach (var co in s_Coroutines) if (co.m_Owner.gameObject == go) co.m_Stopped = true;
            }
        }
        internal static void Awaken(Component c)
        {
            if (!(c is Behaviour b) || c.m_Destroyed) return;
            if (!b.m_Awoken)
            {
                b.m_Awoken = true;
                s_Behaviours.Add(b);
                Call(b, "Awake");
            }
            if (b.m_Enabled && !b.m_EnabledCalled && b.gameObject.activeInHierarchy) { b.m_EnabledCalled = true; Call(b, "OnEnable"); }
        }
        internal static void EnableChanged(Behaviour b)
        {
            if (b.m_Enabled) Awaken(b);
            else if (b.m_EnabledCalled) { b.m_EnabledCalled = false; Call(b, "OnDisable"); }
        }

        // ---- destroy ----
        internal static void QueueDestroy(Object obj)
        {
            if (Object.IsNull(obj)) return;
            if (obj is GameObject g && g.m_IsAsset || obj is Component c && c.gameObject != null && c.gameObject.m_IsAsset) { obj.m_Destroyed = true; return; }
            if (!s_DestroyQueue.Contains(obj)) s_DestroyQueue.Add(obj);
        }
        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed) return;
            if (obj is GameObject go)
            {
                foreach (var child in go.transform.m_Children.ToArray()) DestroyNow(child.gameObject);
                foreach (var c in go.m_Components.ToArray()) DestroyNow(c);
                go.m_Destroyed = true;
                go.transform.m_Destroyed = true;
                var p = go.transform.m_Parent;
                if (p != null) p.m_Children.Remove(go.transform);
                s_Objects.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c is Transform) { if (!c.gameObject.m_Destroyed) return; }
                else if (c is Behaviour b)
                {
                    if (b.m_EnabledCalled) { b.m_EnabledCalled = false; Call(b, "OnDisable"); }
                    if (b.m_Awoken) Call(b, "OnDestroy");
                }
                c.m_Destroyed = true;
                c.gameObject.m_Components.Remove(c);
                if (c is Behaviour bb) s_Behaviours.Remove(bb);
            }
            else obj.m_Destroyed = true;
        }

        // ---- coroutines and Invoke ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { m_Owner = owner };
            co.m_Stack.Push(routine);
            Advance(co);
            if (!co.m_Done) s_Coroutines.Add(co);
            return co;
        }
        internal static void StopCoroutines(MonoBehaviour owner) { foreach (var co in s_Coroutines) if (co.m_Owner == owner) co.m_Stopped = true; }

        // Runs the routine until it yields something to wait for.
        static void Advance(Coroutine co)
        {
            co.m_Wait = null;
            while (co.m_Stack.Count > 0 && !co.m_Stopped)
            {
                var top = co.m_Stack.Peek();
                bool more = false;
                try { more = top.MoveNext(); }
                catch (Exception e) { Errors.Add(e); Debug.LogError(e.ToString()); co.m_Done = true; return; }
                if (!more) { co.m_Stack.Pop(); continue; }
                var y = top.Current;
                if (y is IEnumerator nested && !(y is CustomYieldInstruction)) { co.m_Stack.Push(nested); continue; }
                if (y is CustomYieldInstruction cy) { if (!cy.keepWaiting) continue; }
                if (y is WaitForSeconds w) co.m_WaitUntil = Time.time + w.m_Seconds;
                if (y is Coroutine other && other.m_Done) continue;
                co.m_Wait = y ?? "null";
                co.m_YieldFrame = Time.frameCount;
                return;
            }
            co.m_Done = true;
        }

        static bool Ready(Coroutine co, string phase)
        {
            if (phase == "update" && co.m_YieldFrame >= Time.frameCount) return false;
            switch (co.m_Wait)
            {
                case WaitForEndOfFrame _: return phase == "end";
                case WaitForFixedUpdate _: return phase == "fixed";
                case WaitForSeconds _: return phase == "update" && Time.time >= co.m_WaitUntil - 1e-4f;
                case AsyncOperation op: return phase == "update" && op.isDone;
                case CustomYieldInstruction cy: return phase == "update" && !cy.keepWaiting;
                case Coroutine other: return phase == "update" && (other.m_Done || other.m_Stopped);
                default: return phase == "update";
            }
        }

        static void RunCoroutines(string phase)
        {
            foreach (var co in s_Coroutines.ToArray())
            {
                if (co.m_Stopped || co.m_Done || co.m_Owner.m_Destroyed || !co.m_Owner.gameObject.activeInHierarchy) { co.m_Stopped = true; continue; }
                if (Ready(co, phase)) Advance(co);
            }
            s_Coroutines.RemoveAll(c => c.m_Stopped || c.m_Done);
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            s_Invokes.Add(new Invocation { owner = owner, method = method, at = Time.time + time, repeat = repeat });
        }
        internal static void CancelInvoke(MonoBehaviour owner, string method) { s_Invokes.RemoveAll(i => i.owner == owner && (method == null || i.method == method)); }
        internal static bool IsInvoking(MonoBehaviour owner, string method) { return s_Invokes.Any(i => i.owner == owner && i.method == method); }

        static void RunInvokes()
        {
            foreach (var inv in s_Invokes.ToArray())
            {
                if (inv.owner.m_Destroyed) { s_Invokes.Remove(inv); continue; }
                if (Time.time < inv.at - 1e-4f) continue;
                if (inv.repeat > 0) inv.at += inv.repeat; else s_Invokes.Remove(inv);
                Call(inv.owner, inv.method);
            }
        }

        // ---- one frame ----
        static IEnumerable<Behaviour> Live()
        {
            return s_Behaviours.ToArray().Where(b => !b.m_Destroyed && b.m_Enabled && b.gameObject.activeInHierarchy);
        }

        static void Frame()
        {
            // Time advances by exactly FrameLength each frame, unlike Unity, where deltaTime
            // follows the real time between frames. Step and Run don't wait at all; only RunUntil
            // sleeps to pace its frames.
            Time.deltaTime = FrameLength;
            Time.time += FrameLength;
            Time.frameCount++;
            for (int i = 0; i < 1000 && s_Context.m_Queue.TryDequeue(out var item); i++)
            {
                var (d, state) = item;
                Guard(() => d(state));
            }
            foreach (var b in Live()) if (!b.m_Started) { b.m_Started = true; Call(b, "Start"); }
            // FixedUpdate, and the WaitForFixedUpdate coroutines just after it, run once per frame
            // here. Unity runs them zero or more times per frame on its own fixed timestep.
            foreach (var b in Live()) if (b.m_Started) Call(b, "FixedUpdate");
            RunCoroutines("fixed");
            foreach (var b in Live()) if (b.m_Started) Call(b, "Update");
            RunInvokes();
            RunCoroutines("update");
            Guard(() => OnFrame?.Invoke());
            foreach (var b in Live()) if (b.m_Started) Call(b, "LateUpdate");
            RunCoroutines("end");
            for (int i = 0; i < s_DestroyQueue.Count; i++) DestroyNow(s_DestroyQueue[i]);
            s_DestroyQueue.Clear();
            SceneManagement.SceneManager.EndOfFrame();
        }
    }
}
