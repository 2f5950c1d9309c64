// Stand-in for the Unity engine, not the engine itself: only what the scripts in src/ and the
// example call, so that they build and run outside Unity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Base of GameObject and Component.
    /// </summary>
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Copies the object and its children (names, active flags), each component field by field.
        /// The copy is a root until SetParent, and Awake has run on its components on return.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            var added = new List<Component>();
            GameObject copy = Copy(original, added);
            foreach (Component component in added)
            {
                Engine.Added(component);
            }
            return copy;
        }

        static GameObject Copy(GameObject original, List<Component> added)
        {
            var copy = new GameObject(original.name);
            copy.SetActive(original.activeSelf);
            foreach (Component component in original.components)
            {
                Component clone = component.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
                added.Add(clone);
            }
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, added).transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        /// <summary>
        /// Carried out at the end of the current frame: only then does the object leave its parent.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            Engine.destroying.Add(obj);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf { get; private set; } = true;

        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// Runs the component's Awake at once; its Start runs before the next frame.
        /// </summary>
        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            Engine.Added(component);
            return component;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        /// <summary>
        /// The object and its descendants, depth-first in sibling order, only those active in the
        /// hierarchy.
        /// </summary>
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            var found = new List<T>();
            Collect(found);
            return found.ToArray();
        }

        void Collect<T>(List<T> found) where T : Component
        {
            if (!activeInHierarchy)
            {
                return;
            }
            found.AddRange(components.OfType<T>());
            foreach (Transform child in transform.children)
            {
                child.gameObject.Collect(found);
            }
        }

        /// <summary>
        /// An active object of that name anywhere, else null.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }
    }
}
