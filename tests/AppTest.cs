using System;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // Each test starts a fresh engine with its own data folder (PlayerPrefs, cloud data, saved files).
    public abstract class AppTest : IDisposable
    {
        protected readonly string DataPath = Path.Combine(Path.GetTempPath(), "app-test-" + Guid.NewGuid().ToString("N"));

        protected AppTest()
        {
            Environment.SetEnvironmentVariable("APP_DATA_PATH", DataPath);
            Environment.SetEnvironmentVariable("APP_VERSION", null);
            Environment.SetEnvironmentVariable("APP_NETWORK", null);
            // The IP location service, unless a test serves it: a refused port on this machine.
            Environment.SetEnvironmentVariable("IP_LOCATION_URL", "http://127.0.0.1:9/");
            // The time server (TimeLock): a refused port too, so the lock reads the device clock.
            Environment.SetEnvironmentVariable("APP_URL_MAP", "http://www.hko.gov.hk=http://127.0.0.1:9");
            EngineLoop.Reset();
            Scenes.Register();
        }

        public virtual void Dispose()
        {
            EngineLoop.Reset();
            try { Directory.Delete(DataPath, true); } catch (IOException) { }
        }

        public static T Field<T>(object target, string name) { return (T)SceneBuilder.Get(target, name); }
        protected static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }
        protected static bool Logged(string text) { lock (EngineLoop.Log) return EngineLoop.Log.Exists(l => l.Contains(text)); }
    }
}
