// A stand-in for the Unity engine's API, not the engine: levels and the time, through Frame.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static int loadedLevel;
        public static string loadedLevelName;
        /// <summary>The working folder; a test sets its own.</summary>
        public static string persistentDataPath = Directory.GetCurrentDirectory();

        public static bool isWebPlayer { get { return false; } }

        /// <summary>Loads at the end of the frame, destroying all but the DontDestroyOnLoad objects.</summary>
        public static void LoadLevel(int index) { Frame.PendingLevel = index; }

        public static void LoadLevelAdditive(string name) { Frame.Load(Frame.LevelIndex(name)); }

        public static void Quit()
        {
            Frame.HasQuit = true;
            Console.WriteLine("Quit");
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        internal static double gameTime, realTime;

        public static float deltaTime { get { return timeScale / 60f; } }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
