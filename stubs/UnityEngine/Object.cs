// Stand-in for the Unity engine core (UnityEngine): the object model (Object, GameObject, Component, Behaviour, MonoBehaviour).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// In this object model a destroyed object equals null and converts to false. Each GameObject
    /// keeps its transform as component 0 and registers with the engine loop unless it is an asset.
    /// Active-state, enable and AddComponent changes pass lifecycle work to EngineLoop, and child
    /// searches walk the transform tree depth-first.
    /// </summary>
    public class Object
    {
        internal bool m_Destroyed;
        string m_Name = "";

        public virtual string name { get { return m_Name; } set { m_Name = value; } }

        internal static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }

        public static bool operator ==(Object x, Object y)
        {
            bool xn = IsNull(x), yn = IsNull(y);
            if (xn || yn) return xn && yn;
            return ReferenceEquals(x, y);
        }
        public static bool operator !=(Object x, Object y) { return !(x == y); }
        public static implicit operator bool(Object exists) { return !IsNull(exists); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        /// <summary>
        /// Unity shows the full type name, such as UnityEngine.GameObject, but this stub shows only
        /// the short name.
        /// </summary>
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static void Destroy(Object obj) { EngineLoop.QueueDestroy(obj); }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }
        public static Object Instantiate(Object original) { return Instantiate(original, null); }
        public static Object Instantiate(Object original, Transform parent) { return Cloner.Instantiate(original, parent); }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var go in EngineLoop.SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (typeof(T) == typeof(GameObject)) return go as T;
                // As in Unity: inactive objects are skipped, disabled components on active ones are found.
                foreach (var c in go.m_Components)
                    if (c is T t) return t;
            }
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_IsAsset;
        /// <summary>
        /// Any string is accepted here, while Unity throws when the tag is not defined in the
        /// project.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        internal GameObject(string name, bool asset)
        {
            this.name = name;
            m_IsAsset = asset;
            // Every object gets a RectTransform here, whereas a new GameObject in Unity gets a
            // plain Transform.
            m_Components.Add(new RectTransform { m_GameObject = this });
            if (!asset) EngineLoop.Register(this);
        }

        public Transform transform { get { return (Transform)m_Components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_ActiveSelf; } }
        public bool activeInHierarchy
        {
            get
            {
                if (m_Destroyed || m_IsAsset || !m_ActiveSelf) return false;
                var p = transform.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            var before = EngineLoop.ActiveStates(this);
            m_ActiveSelf = value;
            EngineLoop.ActiveChanged(before);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type)) return transform;
            var c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            if (activeInHierarchy) EngineLoop.Awaken(c);
            return c;
        }

        public T GetComponent<T>() { foreach (var c in m_Components) if (c is T t) return t; return default(T); }
        public Component GetComponent(Type type) { foreach (var c in m_Components) if (type.IsInstanceOfType(c)) return c; return null; }
        public T[] GetComponents<T>() { return m_Components.OfType<T>().ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            foreach (var go in Walk(this, includeInactive)) { var t = go.GetComponent<T>(); if (t != null) return t; }
            return default(T);
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return Walk(this, includeInactive).SelectMany(g => g.m_Components.OfType<T>()).ToArray();
        }
        /// <summary>
        /// Inactive objects are searched too, while Unity's GetComponentInParent skips inactive
        /// GameObjects by default.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent) { var c = t.gameObject.GetComponent<T>(); if (c != null) return c; }
            return default(T);
        }

        internal static IEnumerable<GameObject> Walk(GameObject root, bool includeInactive)
        {
            if (!includeInactive && !root.m_IsAsset && !root.activeInHierarchy) yield break;
            if (!includeInactive && root.m_IsAsset && !root.m_ActiveSelf) yield break;
            yield return root;
            foreach (var child in root.transform.m_Children.ToArray())
                foreach (var g in Walk(child.gameObject, includeInactive)) yield return g;
        }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;
        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject.transform; } }
        public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }
        public override string name { get { return m_GameObject != null ? m_GameObject.name : base.name; } set { if (m_GameObject != null) m_GameObject.name = value; else base.name = value; } }
        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(); }
    }

    public class Behaviour : Component
    {
        internal bool m_Enabled = true;
        internal bool m_Awoken, m_Started, m_EnabledCalled;
        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (m_GameObject != null && m_GameObject.activeInHierarchy) EngineLoop.EnableChanged(this);
            }
        }
        public bool isActiveAndEnabled { get { return m_Enabled && m_GameObject != null && m_GameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine) { return EngineLoop.StartCoroutine(this, routine); }
        public Coroutine StartCoroutine(string methodName)
        {
            var m = EngineLoop.FindMethod(GetType(), methodName, 0);
            return StartCoroutine((IEnumerator)m.Invoke(this, null));
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.m_Stopped = true; }
        public void StopAllCoroutines() { EngineLoop.StopCoroutines(this); }
        public void Invoke(string methodName, float time) { EngineLoop.AddInvoke(this, methodName, time, -1); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineLoop.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke(string methodName) { EngineLoop.CancelInvoke(this, methodName); }
        public void CancelInvoke() { EngineLoop.CancelInvoke(this, null); }
        public bool IsInvoking(string methodName) { return EngineLoop.IsInvoking(this, methodName); }
    }
}
