// A stand-in for the Unity engine's API, not the engine: objects, components and behaviours, with only
// the members that src/ and example/ call. Frame runs their Start, Update and OnGUI.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

        public static Object FindObjectOfType(Type type)
        {
            return Frame.Objects.SelectMany(go => go.components).FirstOrDefault(type.IsInstanceOfType);
        }

        public static void Destroy(Object o) { Frame.Doomed.Add(o); }

        /// <summary>
        /// Only a GameObject works here, and a component argument throws; Unity also accepts a
        /// component and keeps its GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { ((GameObject)target).keep = true; }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Frame.Objects.Add(this);
        }

        public static GameObject Find(string name) { return Frame.Objects.Find(go => go.name == name); }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            (component as MonoBehaviour)?.Call("Awake");
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>()
        {
            return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public AudioSource audio { get { return gameObject.audio; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }

        public void SendMessage(string method, object value)
        {
            foreach (MonoBehaviour b in gameObject.components.OfType<MonoBehaviour>().Where(b => b.enabled))
                b.Call(method, value);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal void Call(string method, params object[] args)
        {
            MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null)
                m.Invoke(this, m.GetParameters().Length == 0 ? null : args);
        }

        public void StartCoroutine(IEnumerator routine) { Frame.Resume(this, routine); }

        public static void print(object message) { Console.WriteLine(message); }
    }

    public class Transform : Component
    {
        Transform mParent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        /// <summary>One rotation: the objects here have no rotated parents, so world and local are the same.</summary>
        public Vector3 eulerAngles;
        public Vector3 localEulerAngles { get { return eulerAngles; } }

        public Transform parent
        {
            get { return mParent; }
            // Setting null throws here, whereas Unity detaches the object to the root. The old
            // parent also keeps this child in its list, unlike Unity.
            set { mParent = value; value.children.Add(this); }
        }
    }
}
