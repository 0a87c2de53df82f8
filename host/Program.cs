// The start: plays the engine's part. Registers the scenes, loads the launcher (scene 0) and runs the frame loop
// until the app quits or for the seconds given: dotnet run --project host -- [seconds]
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 10;
            EngineLoop.Reset();
            Scenes.Register();
            SceneManager.Load(0);
            EngineLoop.RunUntil(() => EngineLoop.QuitRequested, seconds);
            Console.WriteLine("Host: stopped after " + Time.time.ToString("F1", CultureInfo.InvariantCulture) + " s in scene " + SceneManager.GetActiveScene().name
                + (EngineLoop.QuitRequested ? " (Application.Quit)" : ""));
            return EngineLoop.Errors.Count == 0 ? 0 : 1;
        }
    }
}
