// Stand-in for the Unity engine, not the engine itself: only what the scripts in src/ and the
// example call, so that they build and run outside Unity. Time is simulated, so every run is
// repeatable and nothing waits on the clock.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Not a Unity class: the engine's loop, which the host drives one frame at a time.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroying = new List<GameObject>();
        internal static List<IEnumerator> waiting = new List<IEnumerator>();
        static readonly List<Component> starting = new List<Component>();

        /// <summary>
        /// Awake and Start are the scripts' own private methods, called by name.
        /// </summary>
        static void Call(Component component, string method)
        {
            component.GetType()
                .GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        internal static void Added(Component component)
        {
            Call(component, "Awake");
            starting.Add(component);
        }

        /// <summary>
        /// Forgets every object, coroutine and request and sets the clock back to 0, for a new scene.
        /// </summary>
        public static void Reset()
        {
            objects.Clear();
            destroying.Clear();
            waiting.Clear();
            starting.Clear();
            Time.time = 0f;
            Screen.sleepTimeout = 0;
            Application.quitRequested = false;
            SceneManagement.SceneManager.requestedScene = null;
        }

        /// <summary>
        /// One frame: Start where due, resume the coroutines waiting on WaitForFixedUpdate, advance
        /// Time.time, then carry out the pending Destroys.
        /// </summary>
        public static void RunFrame()
        {
            List<Component> due = new List<Component>(starting);
            starting.Clear();
            foreach (Component component in due)
            {
                Call(component, "Start");
            }

            List<IEnumerator> resumed = waiting;
            waiting = new List<IEnumerator>();
            foreach (IEnumerator routine in resumed)
            {
                if (routine.MoveNext())
                {
                    waiting.Add(routine);
                }
            }

            Time.time += 0.02f;

            foreach (GameObject obj in destroying)
            {
                obj.transform.SetParent(null, false);
                Forget(obj);
            }
            destroying.Clear();
        }

        static void Forget(GameObject obj)
        {
            objects.Remove(obj);
            foreach (Transform child in obj.transform.children)
            {
                Forget(child.gameObject);
            }
        }
    }

    public static class Time
    {
        /// <summary>
        /// Simulated: 0.02 s more each frame.
        /// </summary>
        public static float time { get; internal set; }
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0f, 1f);
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        /// <summary>
        /// 0 until a script sets it.
        /// </summary>
        public static int sleepTimeout { get; set; }
    }

    public static class Application
    {
        /// <summary>
        /// Not a Unity member: whether a script asked to quit, for the host to read.
        /// </summary>
        public static bool quitRequested { get; internal set; }

        public static void Quit()
        {
            quitRequested = true;
        }
    }
}
