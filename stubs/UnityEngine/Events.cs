// Stand-in for UnityEngine.Events: UnityEvent with runtime listeners and persistent (scene-wired) calls.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    /// <summary>
    /// UnityEvent types send Invoke to Fire, which first calls persistent target methods by name,
    /// skipping destroyed targets and using stored arguments when there are any, then runtime
    /// listeners, working over copies of both lists.
    /// </summary>
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

    public abstract class UnityEventBase
    {
        // Calls wired in a scene or prefab: a method of a component, with a fixed argument or the event's arguments.
        internal readonly List<(Object target, string method, object[] args)> m_Persistent = new List<(Object, string, object[])>();
        internal readonly List<Delegate> m_Calls = new List<Delegate>();

        public void AddPersistentListener(Object target, string method, params object[] args) { m_Persistent.Add((target, method, args)); }
        public void RemoveAllListeners() { m_Calls.Clear(); }

        protected void Fire(params object[] args)
        {
            EngineLoop.Attach();
            foreach (var (target, method, fixedArgs) in m_Persistent.ToArray())
            {
                if (!target) continue;
                var a = fixedArgs != null && fixedArgs.Length > 0 ? fixedArgs : args;
                EngineLoop.Invoke(EngineLoop.FindMethod(target.GetType(), method, a.Length), target, a);
            }
            foreach (var d in m_Calls.ToArray()) EngineLoop.Invoke(d.Method, d.Target, args);
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { m_Calls.Add(call); }
        public void RemoveListener(UnityAction call) { m_Calls.Remove(call); }
        public void Invoke() { Fire(); }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { m_Calls.Add(call); }
        public void RemoveListener(UnityAction<T0> call) { m_Calls.Remove(call); }
        public void Invoke(T0 arg0) { Fire(arg0); }
    }

    [Serializable]
    public class UnityEvent<T0, T1, T2> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2> call) { m_Calls.Add(call); }
        public void RemoveListener(UnityAction<T0, T1, T2> call) { m_Calls.Remove(call); }
        public void Invoke(T0 arg0, T1 arg1, T2 arg2) { Fire(arg0, arg1, arg2); }
    }
}
