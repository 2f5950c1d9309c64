// Stand-in for the Unity engine, not the engine itself: only what the scripts in src/ and the
// example call, so that they build and run outside Unity.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        internal Component Clone()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// Appends this as the last child of parent; null makes it a root.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// Runs the coroutine at once up to its first yield; each yielded WaitForFixedUpdate
        /// resumes it on the next frame.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                Engine.waiting.Add(routine);
            }
        }

        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
    }

    public class WaitForFixedUpdate
    {
    }
}
