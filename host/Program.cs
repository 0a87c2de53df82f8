// The start: plays the engine's part. Registers the scenes, loads the launcher (scene 0), or with --teacher the teacher
// edition's scene, and runs the frame loop until the app quits or for the seconds given:
// dotnet run --project host -- [seconds] [--teacher] [--agree] [--user "id;name;photoUrl"]
// --agree taps Agree on the agreement gate; --user gives the sign-in stand-in its user and taps WeChat when the sign-in
// buttons show. The IP location stand-in serves on 127.0.0.1 unless IP_LOCATION_URL is set.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            float seconds = args.Length > 0 && float.TryParse(args[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var s) ? s : 10;
            bool agree = Array.IndexOf(args, "--agree") >= 0;
            int user = Array.IndexOf(args, "--user") + 1;
            if (user > 0 && user < args.Length) Environment.SetEnvironmentVariable("PLAYER_IDENTITY_USER", args[user]);
            using var ip = string.IsNullOrEmpty(Environment.GetEnvironmentVariable("IP_LOCATION_URL"))
                ? new IpLocation.IpLocationServer(Path.Combine(AppContext.BaseDirectory, "IpLocation", "ip-table.json")) : null;
            if (ip != null) Environment.SetEnvironmentVariable("IP_LOCATION_URL", ip.Url);
            EngineLoop.Reset();
            EngineLoop.OnFrame += () =>
            {
                if (agree && Tap(UnityEngine.Object.FindObjectOfType<LoginPanel>(), "Agreement Panel/Agree Button")) agree = false;
                if (user > 0 && Tap(UnityEngine.Object.FindObjectOfType<WechatPanel>(), "Btn Panel/WeChat Button")) user = 0;
            };
            Scenes.Register();
            SceneManager.Load(Array.IndexOf(args, "--teacher") >= 0 ? Scenes.Teacher : 0);
            EngineLoop.RunUntil(() => EngineLoop.QuitRequested, seconds);
            Console.WriteLine("Host: stopped after " + Time.time.ToString("F1", CultureInfo.InvariantCulture) + " s in scene " + SceneManager.GetActiveScene().name
                + (EngineLoop.QuitRequested ? " (Application.Quit)" : ""));
            return EngineLoop.Errors.Count == 0 ? 0 : 1;
        }

        // Taps a button under the component's object once it shows and takes input, as the user would.
        static bool Tap(Component owner, string path)
        {
            var t = owner ? owner.transform.Find(path) : null;
            var button = t ? t.GetComponent<Button>() : null;
            if (!button || !button.gameObject.activeInHierarchy || !button.IsInteractable()) return false;
            Debug.Log("Host: taps " + t.name);
            button.onClick.Invoke();
            return true;
        }
    }
}
