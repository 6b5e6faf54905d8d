// A stand-in for the Unity engine's API, not the engine: settings, the log, maths and plain values.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Kept as key=value lines in PlayerPrefs.txt in persistentDataPath, read at first use, written on each set.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static string file;

        static Dictionary<string, string> Values()
        {
            string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
            if (file != path)
            {
                file = path;
                values.Clear();
                if (File.Exists(path))
                    foreach (string[] pair in File.ReadAllLines(path).Select(l => l.Split('=', 2)).Where(p => p.Length == 2))
                        values[pair[0]] = pair[1];
            }
            return values;
        }

        public static int GetInt(string key)
        {
            return Values().TryGetValue(key, out string value) ? int.Parse(value, CultureInfo.InvariantCulture) : 0;
        }

        public static float GetFloat(string key, float defaultValue)
        {
            return Values().TryGetValue(key, out string value) ? float.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            Values()[key] = value.ToString(CultureInfo.InvariantCulture);
            // Rewrites the whole file on every set, whereas Unity keeps changes in memory until
            // PlayerPrefs.Save or quit.
            File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Debug
    {
        /// <summary>
        /// Writes to standard output, which the tests capture, instead of to the Unity console and
        /// log.
        /// </summary>
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
        public static void LogException(Exception exception) { Console.WriteLine("Exception: " + exception); }
    }

    public static class Mathf
    {
        public static float MoveTowards(float current, float target, float maxDelta)
        {
            return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
        }

        public static float Max(float a, float b) { return Math.Max(a, b); }

        public static float Abs(float f) { return Math.Abs(f); }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        /// <summary>
        /// Write-only here, unlike Unity's seed, which can also be read. Each set starts a new
        /// sequence.
        /// </summary>
        public static int seed { set { generator = new System.Random(value); } }

        /// <summary>From min to max, max excluded.</summary>
        public static int Range(int min, int max) { return generator.Next(min, max); }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "(x:{0}, y:{1}, width:{2}, height:{3})", x, y, width, height); }
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        public readonly GameObject gameObject;
        public readonly Vector3 relativeVelocity;
        public readonly ContactPoint[] contacts;

        public Collision(GameObject other, Vector3 relativeVelocity, Vector3 point)
        {
            gameObject = other;
            this.relativeVelocity = relativeVelocity;
            // Always holds exactly one contact point, while a Unity collision can carry several.
            contacts = new[] { new ContactPoint { point = point } };
        }
    }
}
