// Stand-in for the Unity engine: GameObject. With no scenes or prefabs written, GetComponent adds
// the component that is asked for and is missing, and Find creates a missing object.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool keep;
        [NonSerialized] internal bool asset;
        [NonSerialized] private readonly Transform tr;

        public bool activeSelf { get; internal set; } = true;
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            this.asset = asset;
            tr = new Transform();
            Attach(tr);
            if (!asset) Engine.roots.Add(this);
        }

        public Transform transform { get { return tr; } }
        public GameObject gameObject { get { return this; } }

        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (tr.parent == null || tr.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Only the flag changes in this stub, and no OnEnable, OnDisable or Awake runs. Unity runs
        /// these when an object is activated or deactivated.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            if (type.IsAbstract) type = Engine.Concrete(type);
            Component c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            // Awake runs here even when the object is inactive. Unity waits until the object is
            // activated.
            Engine.Awake(c);
            return c;
        }

        /// <summary>Finds a component of type T, adding one where the object has none.</summary>
        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found && !c.destroyed) return found;
            return (T)(object)AddComponent(typeof(T));
        }

        /// <summary>
        /// Inactive objects are searched too. Unity's form without arguments skips them.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            var list = new List<T>();
            Collect(this, list);
            return list.ToArray();
        }

        private static void Collect<T>(GameObject go, List<T> list)
        {
            foreach (Component c in go.components)
                if (c is T t && !c.destroyed) list.Add(t);
            foreach (Transform child in go.tr.children) Collect(child.gameObject, list);
        }

        /// <summary>
        /// Finds an active object by name anywhere in the scene, or by a path from a root; a
        /// missing one is created there.
        /// </summary>
        public static GameObject Find(string name)
        {
            string[] steps = name.Split('/');
            if (steps.Length == 1)
            {
                foreach (GameObject root in Engine.roots.ToArray())
                {
                    GameObject found = Named(root, name);
                    if (found != null) return found;
                }
                return new GameObject(name);
            }
            GameObject start = Engine.roots.Find(r => r.name == steps[0] && !r.destroyed) ?? new GameObject(steps[0]);
            return start.transform.Find(name.Substring(steps[0].Length + 1)).gameObject;
        }

        private static GameObject Named(GameObject go, string name)
        {
            if (!go.activeSelf || go.destroyed) return null;
            if (go.name == name) return go;
            foreach (Transform child in go.tr.children)
            {
                GameObject found = Named(child.gameObject, name);
                if (found != null) return found;
            }
            return null;
        }
    }
}
