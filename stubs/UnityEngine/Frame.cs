// Not Unity's API: the part of the host that the Unity engine plays, for the stand-in. It runs the frames
// (Start, Update, coroutines, one OnGUI pass, then the destroys and level loads), holds the levels that the
// example registers and the input that the example's commands give.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Frame
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        /// <summary>The controls of the last OnGUI pass: their text, or their style where they have none, and rect.</summary>
        public static readonly List<(string Text, Rect Rect)> Drawn = new List<(string Text, Rect Rect)>();
        public static float MouseX, MouseY, MicLevel;
        public static bool MouseDown, HasQuit;
        public static string Button;

        internal static readonly List<Object> Doomed = new List<Object>();
        internal static int PendingLevel = -1;
        static readonly Dictionary<int, (string Name, Action Build)> levels = new Dictionary<int, (string Name, Action Build)>();
        static readonly List<(MonoBehaviour Owner, IEnumerator Routine, double At)> waiting = new List<(MonoBehaviour Owner, IEnumerator Routine, double At)>();

        public static void RegisterLevel(int index, string name, Action build)
        {
            levels[index] = (name, build);
        }

        /// <summary>Ends the last game, if any, and starts the clock, input and screen anew.</summary>
        public static void Reset()
        {
            foreach (GameObject go in Objects.ToArray())
                Kill(go);
            Doomed.Clear();
            waiting.Clear();
            Drawn.Clear();
            PendingLevel = -1;
            Time.gameTime = Time.realTime = 0;
            Time.timeScale = 1;
            Screen.SetResolution(1024, 768, false);
            MouseX = MouseY = MicLevel = 0;
            MouseDown = HasQuit = false;
            Button = null;
        }

        public static void Step()
        {
            Time.realTime += 1 / 60.0;
            Time.gameTime += Time.deltaTime;
            MonoBehaviour[] all = Objects.SelectMany(go => go.components).OfType<MonoBehaviour>().ToArray();
            foreach (MonoBehaviour b in all.Where(b => !b.started))
                if (b && b.enabled)
                {
                    b.started = true;
                    b.Call("Start");
                }
            foreach (MonoBehaviour b in all)
                if (b && b.enabled && b.started)
                    b.Call("Update");
            foreach (var c in waiting.ToArray())
                if (c.Owner && Time.gameTime >= c.At - 1e-4)
                {
                    waiting.Remove(c);
                    Resume(c.Owner, c.Routine);
                }
            GUI.tooltip = "";
            Drawn.Clear();
            foreach (MonoBehaviour b in all)
                if (b && b.enabled && b.started)
                    b.Call("OnGUI");
            Flush();
        }

        /// <summary>Carries out the destroys and the level load asked for since the last call.</summary>
        public static void Flush()
        {
            while (Doomed.Count > 0 || PendingLevel >= 0)
            {
                Object[] doomed = Doomed.ToArray();
                Doomed.Clear();
                foreach (Object o in doomed)
                    Kill(o);
                if (PendingLevel >= 0)
                {
                    int index = PendingLevel;
                    PendingLevel = -1;
                    foreach (GameObject go in Objects.Where(go => go.transform.parent == null && !go.keep).ToArray())
                        Kill(go);
                    Application.loadedLevel = index;
                    Application.loadedLevelName = levels[index].Name;
                    Load(index);
                }
            }
        }

        /// <summary>Delivers a collision to each behaviour of the object, disabled ones too, as Unity does.</summary>
        public static void Collide(GameObject go, Collision collision)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>())
                b.Call("OnCollisionEnter", collision);
        }

        internal static void Load(int index)
        {
            Console.WriteLine("Loaded level " + index + " " + levels[index].Name);
            levels[index].Build();
        }

        internal static int LevelIndex(string name) { return levels.First(l => l.Value.Name == name).Key; }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (!routine.MoveNext())
                return;
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            waiting.Add((owner, routine, Time.gameTime + (wait == null ? 0 : wait.seconds)));
        }

        static void Kill(Object o)
        {
            if (o.destroyed)
                return;
            o.destroyed = true;
            GameObject go = o as GameObject;
            if (go != null)
            {
                Objects.Remove(go);
                foreach (Component c in go.components)
                    Kill(c);
                foreach (Transform child in go.transform.children)
                    Kill(child.gameObject);
            }
            else if (o is MonoBehaviour)
                ((MonoBehaviour)o).Call("OnDestroy");
        }
    }
}
