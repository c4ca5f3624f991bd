// Stand-in for the Unity engine's player loop: Awake when a component is added, Start before its
// first Update, then Update and LateUpdate each frame; Invoke, coroutines, and Destroy at the end
// of the frame. An exception in a callback is logged and the loop goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal class Invocation
        {
            public GameObject target;
            public MonoBehaviour owner;
            public string method, clip;
            public float at, repeat;
        }

        /// <summary>Empties the scene and sets the clock back, for a fresh start.</summary>
        public static void Reset()
        {
            roots.Clear();
            destroyQueue.Clear();
            coroutines.Clear();
            invokes.Clear();
            touching.Clear();
            Time.time = 0;
            Random.rng = new System.Random(0);
            SceneManager.Reset();
        }

        internal static Type Concrete(Type type)
        {
            // Asking for the abstract Renderer gives a MeshRenderer in this stub, while Unity
            // cannot add an abstract component type.
            if (type == typeof(Renderer)) return typeof(MeshRenderer);
            return type;
        }

        internal static MethodInfo Method(Type t, string name, params Type[] parameters)
        {
            if (!methods.TryGetValue((t, name + parameters.Length), out MethodInfo m))
            {
                for (Type at = t; at != null && m == null; at = at.BaseType)
                    m = at.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, parameters, null);
                methods[(t, name + parameters.Length)] = m;
            }
            return m;
        }

        /// <summary>Calls a message such as Start or Update; an exception is logged, as in Unity.</summary>
        internal static bool Call(object target, string name)
        {
            MethodInfo m = Method(target.GetType(), name);
            if (m == null) return false;
            try { m.Invoke(target, null); }
            catch (TargetInvocationException e) { Log(e.InnerException); }
            return true;
        }

        internal static void Log(Exception e) { Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }

        internal static void Awake(Component c) { Call(c, "Awake"); }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            if (Method(owner.GetType(), method) == null)
                Debug.Log("Trying to Invoke method: " + owner.GetType().Name + "." + method + " couldn't be called.");
            else
                invokes.Add(new Invocation { owner = owner, method = method, at = Time.time + time, repeat = repeat });
        }

        /// <summary>An animation event: the method is called, after time, on each component of the object that has it.</summary>
        internal static void AddEvent(GameObject target, string method, float time, string clip)
        {
            invokes.Add(new Invocation { target = target, method = method, at = Time.time + time, repeat = -1, clip = clip });
        }

        /// <summary>Runs a coroutine on to its next yield.</summary>
        internal static void Step(Coroutine c)
        {
            coroutines.Remove(c);
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Log(e); return; }
            if (!more) return;
            c.waitingFor = c.routine.Current;
            if (c.waitingFor is WaitForSeconds w) c.until = Time.time + w.seconds;
            coroutines.Add(c);
        }

        private static void Walk(GameObject go, List<MonoBehaviour> list)
        {
            if (!go.activeSelf || go.destroyed) return;
            foreach (Component c in go.components)
                if (c is MonoBehaviour b && !b.destroyed) list.Add(b);
            foreach (Transform child in go.transform.children.ToArray()) Walk(child.gameObject, list);
        }

        private static List<MonoBehaviour> Active()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject root in roots.ToArray()) Walk(root, list);
            return list;
        }

        private static bool Live(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

        /// <summary>Runs one frame.</summary>
        public static void Frame()
        {
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour b in Active())
            {
                if (!Live(b)) continue;
                if (!b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
                // FixedUpdate runs exactly once per frame here, between this behaviour's Start and
                // Update. Unity runs FixedUpdate on its own fixed step, zero or more times a
                // frame, and runs it for all scripts before any Update.
                Call(b, "FixedUpdate");
                Call(b, "Update");
            }
            // Trigger messages come after every Update here. In Unity they follow the physics
            // step, before Update.
            Triggers();
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.at > Time.time + 1e-4f) continue;
                if (i.repeat > 0) i.at += i.repeat; else invokes.Remove(i);
                if (i.owner != null && !i.owner.destroyed) Call(i.owner, i.method);
                if (i.target != null && !i.target.destroyed)
                    foreach (Component c in i.target.components.ToArray())
                        if (c is MonoBehaviour b) Call(b, i.method);
            }
            Resume(c => c.waitingFor == null || (c.waitingFor is WaitForSeconds && c.until <= Time.time + 1e-4f) || (c.waitingFor is AsyncOperation op && op.isDone));
            foreach (MonoBehaviour b in Active())
                if (Live(b) && b.started) Call(b, "LateUpdate");
            Resume(c => c.waitingFor is WaitForEndOfFrame);
            foreach (Object o in destroyQueue.ToArray()) Remove(o);
            destroyQueue.Clear();
            SceneManager.Advance();
        }

        /// <summary>Sends the trigger messages of the colliders that meet or part this frame.</summary>
        private static void Triggers()
        {
            var colliders = new List<Collider>();
            foreach (GameObject root in roots.ToArray()) Colliders(root, colliders);
            var now = new HashSet<(Collider, Collider)>();
            // Two colliders meet here when the distance between their transform positions is at
            // most the sum of their reach values. Colliders under the same root never meet. Unity
            // instead tests the actual collider shapes.
            foreach (Collider a in colliders)
            {
                if (!Moves(a.transform)) continue;
                foreach (Collider b in colliders)
                    if (b.transform.root != a.transform.root && !now.Contains((b, a)) && Vector3.Distance(a.transform.position, b.transform.position) <= a.reach + b.reach)
                        now.Add((a, b));
            }
            foreach (var pair in now)
            {
                string message = touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter";
                Tell(pair.Item1, message, pair.Item2);
                Tell(pair.Item2, message, pair.Item1);
            }
            foreach (var pair in touching)
            {
                if (now.Contains(pair)) continue;
                Tell(pair.Item1, "OnTriggerExit", pair.Item2);
                Tell(pair.Item2, "OnTriggerExit", pair.Item1);
            }
            touching = now;
        }

        /// <summary>A collider moves with a Rigidbody on its object or above it.</summary>
        private static bool Moves(Transform t)
        {
            for (; t != null; t = t.parent)
                if (t.gameObject.components.Exists(c => c is Rigidbody)) return true;
            return false;
        }

        internal static void Colliders(GameObject go, List<Collider> list)
        {
            if (!go.activeSelf || go.destroyed) return;
            foreach (Component c in go.components)
                if (c is Collider col && col.enabled) list.Add(col);
            foreach (Transform child in go.transform.children) Colliders(child.gameObject, list);
        }

        private static void Tell(Collider to, string message, Collider other)
        {
            if (to.destroyed || other.destroyed) return;
            foreach (Component c in to.gameObject.components.ToArray())
            {
                if (!(c is MonoBehaviour b) || !b.enabled || b.destroyed) continue;
                MethodInfo m = Method(b.GetType(), message, typeof(Collider));
                if (m == null) continue;
                try { m.Invoke(b, new object[] { other }); }
                catch (TargetInvocationException e) { Log(e.InnerException); }
            }
        }

        private static void Resume(Predicate<Coroutine> ready)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!coroutines.Contains(c)) continue;
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
                else if (ready(c)) Step(c);
            }
        }

        /// <summary>Takes an object, its children and its components out of the scene.</summary>
        internal static void Remove(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
                foreach (Component c in go.components) c.destroyed = true;
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                roots.Remove(go);
            }
            else if (o is Component c) c.gameObject.components.Remove(c);
            o.destroyed = true;
        }
    }

    public class WaitForEndOfFrame { }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
