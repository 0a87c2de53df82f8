// Stand-in for UnityEngine's Android bridge (AndroidJavaClass, AndroidJavaObject): records and logs each Java call.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : System.IDisposable
    {
        public static readonly List<(string Target, string Method, object[] Args)> Calls = new List<(string, string, object[])>();

        readonly string m_Name;

        internal AndroidJavaObject(string name)
        {
            m_Name = name;
        }

        public T GetStatic<T>(string fieldName)
        {
            // Other types give default here; Unity reads the real Java static field.
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(m_Name + "." + fieldName) : default;
        }

        public void Call(string methodName, params object[] args)
        {
            Calls.Add((m_Name, methodName, args));
            Debug.Log("Android: " + m_Name + "." + methodName + "(" + string.Join(", ", args) + ")");
        }

        // No Java reference to release here.
        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
