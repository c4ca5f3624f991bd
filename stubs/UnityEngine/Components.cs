// Stand-in for the Unity engine: the engine components the game sets values on. They hold the
// values; nothing is drawn, heard or simulated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public static class RenderSettings
    {
        public static Color ambientSkyColor { get; set; } = Color.white;
    }

    /// <summary>
    /// Keeps the parameters it is given. The clips are not here, but their animation events are:
    /// Resources/Settings/AnimationEvents.json lists, for a trigger or a bool set on, the methods
    /// its clip calls on the animated object and when.
    /// </summary>
    public class Animator : Behaviour
    {
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        private static Dictionary<string, List<AnimationEvent>> clips;

        public class AnimationEvent
        {
            public float Time { get; set; }
            public string Event { get; set; }
        }

        public void SetFloat(string name, float value) { parameters[name] = value; }
        public void SetInteger(string name, int value) { parameters[name] = value; }

        public void SetBool(string name, bool value)
        {
            if (name == null) return;
            if (value && !Equals(parameters.GetValueOrDefault(name), true)) Play(name);
            // Leaving the state ends its clip: its events still to come are dropped, and its way
            // out ("!" and the name) plays.
            if (!value && Equals(parameters.GetValueOrDefault(name), true))
            {
                Engine.invokes.RemoveAll(i => i.target == gameObject && i.clip == name);
                Play("!" + name);
            }
            parameters[name] = value;
        }

        public void SetTrigger(string name)
        {
            parameters[name] = true;
            Play(name);
        }

        private void Play(string clip)
        {
            if (clips == null)
            {
                TextAsset file = Resources.Load<TextAsset>("Settings/AnimationEvents");
                clips = file == null ? new Dictionary<string, List<AnimationEvent>>() : System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, List<AnimationEvent>>>(file.text);
            }
            // A state still playing is not started again.
            if (Engine.invokes.Exists(i => i.target == gameObject && i.clip == clip)) return;
            // A state may have a clip of its own for the "Type" parameter, e.g. "Attack3".
            string state = clip + parameters.GetValueOrDefault("Type");
            if (clips.TryGetValue(state, out List<AnimationEvent> events) || clips.TryGetValue(clip, out events))
                foreach (AnimationEvent e in events) Engine.AddEvent(gameObject, e.Event, e.Time, clip);
        }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying;

        public void Play() { isPlaying = true; }
    }

    public class ParticleSystem : Component
    {
        public void Play() { }
    }

    public class Camera : Behaviour
    {
        /// <summary>The scene's camera, "Main Camera"; made where the scene has none.</summary>
        public static Camera main
        {
            get { return GameObject.Find("Main Camera").GetComponent<Camera>(); }
        }

        /// <summary>A straight view along forward: a screen point is the camera's own x and y, and z is the depth.</summary>
        public Ray ScreenPointToRay(Vector3 pos) { return new Ray(ScreenToWorldPoint(new Vector3(pos.x, pos.y, 0)), transform.forward); }
        public Vector3 ScreenToWorldPoint(Vector3 position) { return transform.position + transform.rotation * position; }
        public Vector3 WorldToScreenPoint(Vector3 position) { return Quaternion.Inverse(transform.rotation) * (position - transform.position); }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public enum RigidbodyConstraints { None = 0, FreezeRotation = 112, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
        public bool useGravity = true;
        public bool isKinematic;
    }

    /// <summary>Each collider is taken as a sphere of radius reach about its object, for triggers.</summary>
    public class Collider : Component
    {
        public bool enabled = true;
        internal virtual float reach { get { return 0.5f; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal override float reach { get { return size.magnitude / 2; } }
    }

    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f;
        internal override float reach { get { return radius; } }
    }

    public class CharacterController : Collider { }

    public class Joint : Component
    {
        public Rigidbody connectedBody;
        public bool enableCollision;
    }

    public class HingeJoint : Joint
    {
        public bool useSpring;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
        public Material sharedMaterial;
        public Material[] sharedMaterials;
    }

    public class MeshRenderer : Renderer { }
    public class LineRenderer : Renderer { }

    public class Mesh : Object
    {
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes) { }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
        public Mesh sharedMesh;
    }

    public struct Matrix4x4 { }

    public struct CombineInstance
    {
        public Mesh mesh { get; set; }
        public Matrix4x4 transform { get; set; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; set; }
        public Vector3 point { get; set; }
        public float distance { get; set; }
    }

    public struct LayerMask
    {
        public int value { get; set; }

        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int intVal) { return new LayerMask { value = intVal }; }
    }

    /// <summary>
    /// No physics is simulated here. A cast hits the enabled colliders on the mask's layers (no
    /// mask: every layer), each taken as the sphere of its reach about its object, nearest first.
    /// Triggers: a collider that moves with a Rigidbody gets OnTriggerEnter, OnTriggerStay and
    /// OnTriggerExit with each collider of another root that comes within reach, and that
    /// collider gets them with it.
    /// </summary>
    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) { return SphereCast(origin, 0, direction, out hitInfo, maxDistance, layerMask); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return SphereCast(ray.origin, 0, ray.direction, out hitInfo, Mathf.Infinity, -1); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) { return SphereCast(ray.origin, 0, ray.direction, out hitInfo, maxDistance, layerMask); }

        /// <summary>Where a sphere of radius moving from origin along direction first meets a collider; one it starts in is not hit.</summary>
        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            Vector3 dir = direction.normalized;
            var colliders = new List<Collider>();
            foreach (GameObject root in Engine.roots.ToArray()) Engine.Colliders(root, colliders);
            foreach (Collider c in colliders)
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0 || Going(c.transform)) continue;
                Vector3 to = c.transform.position - origin;
                float along = Vector3.Dot(to, dir);
                float across = Vector3.Dot(to, to) - along * along;
                float reach = c.reach + radius;
                if (across > reach * reach) continue;
                float distance = along - (float)Math.Sqrt(reach * reach - across);
                if (distance < 0 || distance > maxDistance || (hitInfo.collider != null && distance >= hitInfo.distance)) continue;
                Vector3 at = origin + dir * distance;
                hitInfo = new RaycastHit { collider = c, distance = distance, point = at + (c.transform.position - at).normalized * radius };
            }
            return hitInfo.collider != null;
        }

        /// <summary>An object destroyed this frame is no longer hit.</summary>
        private static bool Going(Transform t)
        {
            for (; t != null; t = t.parent)
                if (Engine.destroyQueue.Contains(t.gameObject)) return true;
            return false;
        }
    }

    public enum KeyCode { Q = 113 }

    /// <summary>No keyboard or mouse here: the host's commands stand for them.</summary>
    public static class Input
    {
        /// <summary>Where the host's drag puts the mouse.</summary>
        public static Vector3 mousePosition { get; internal set; }
        public static float GetAxis(string axisName) { return 0; }
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static bool GetMouseButton(int button) { return false; }
        public static bool GetMouseButtonDown(int button) { return false; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteAlways : Attribute { }

    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }

    /// <summary>No Android here: calls to the Java side do nothing.</summary>
    public class AndroidJavaObject
    {
        public void Call(string methodName, params object[] args) { }
    }

    public class AndroidJavaProxy
    {
        public AndroidJavaProxy(string javaInterface) { }
    }
}
