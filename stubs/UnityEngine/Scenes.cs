// Stand-in for the Unity engine: scene loading. A scene that is loaded adds no objects: loading
// destroys the roots not kept by DontDestroyOnLoad, makes the scene active and raises sceneLoaded.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, which finishes LoadScene in the next frame, LoadScene here swaps the scene at
    /// once, within the call.
    /// </summary>
    public class AsyncOperation
    {
        internal string scene;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        private static Scene active = new Scene { name = "Start" };
        private static readonly List<AsyncOperation> loading = new List<AsyncOperation>();

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() { return active; }

        public static void LoadScene(string sceneName) { Activate(sceneName); }

        /// <summary>Progress rises over frames to 0.9; the scene comes in once activation is allowed.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation op = new AsyncOperation { scene = sceneName };
            loading.Add(op);
            return op;
        }

        internal static void Advance()
        {
            foreach (AsyncOperation op in loading.ToArray())
            {
                if (op.progress < 0.9f) op.progress = Math.Min(0.9f, op.progress + 0.1f);
                else if (op.allowSceneActivation)
                {
                    loading.Remove(op);
                    Activate(op.scene);
                    op.progress = 1;
                    op.isDone = true;
                }
            }
        }

        private static void Activate(string sceneName)
        {
            foreach (GameObject root in Engine.roots.ToArray())
                if (!root.keep) Engine.Remove(root);
            active = new Scene { name = sceneName };
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }

        internal static void Reset()
        {
            active = new Scene { name = "Start" };
            loading.Clear();
            sceneLoaded = null;
        }
    }
}
