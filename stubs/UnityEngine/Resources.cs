// Stand-in for the Unity engine: Resources, assets, Application and SystemInfo. Prefabs, sprites,
// materials and clips are not written: loading one gives a blank one named after the path (where
// only the path is given, an empty placeholder file says which kind it is). A TextAsset is read
// from the real file under Resources/ beside the program.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class Sprite : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class AudioClip : Object { }

    public static class Resources
    {
        private static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();

        internal static string Folder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        /// <summary>A prefab, or the kind of asset whose blank placeholder file (.mat, .png) lies at the path.</summary>
        public static Object Load(string path)
        {
            if (File.Exists(Path.Combine(Folder, path + ".mat"))) return Load(path, typeof(Material));
            if (File.Exists(Path.Combine(Folder, path + ".png"))) return Load(path, typeof(Sprite));
            return Load(path, typeof(GameObject));
        }

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        private static Object Load(string path, Type type)
        {
            if (loaded.TryGetValue((path, type), out Object found)) return found;
            Object made;
            if (type == typeof(TextAsset))
            {
                string file = Array.Find(new[] { ".json", ".txt", "" }, e => File.Exists(Path.Combine(Folder, path + e)));
                if (file == null) return null;
                made = new TextAsset { text = File.ReadAllText(Path.Combine(Folder, path + file)) };
            }
            else if (type == typeof(GameObject)) made = new GameObject(Path.GetFileName(path), true);
            else made = (Object)Activator.CreateInstance(type);
            made.name = Path.GetFileName(path);
            loaded[(path, type)] = made;
            return made;
        }

        public static T[] LoadAll<T>(string path) where T : Object { return new T[0]; }
    }

    public static class Application
    {
        public static bool isPlaying { get { return true; } }

        /// <summary>The folder named by UNITY_PERSISTENT_DATA_PATH, else Save/ under the working directory.</summary>
        public static string persistentDataPath
        {
            get { return Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH") ?? Path.Combine(Directory.GetCurrentDirectory(), "Save"); }
        }
    }

    public static class SystemInfo
    {
        /// <summary>This machine's id.</summary>
        public static string deviceUniqueIdentifier
        {
            get { return File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName; }
        }
    }
}
