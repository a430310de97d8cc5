// Stand-in for Unity's platform services and plain components (not Unity itself): PlayerPrefs,
// Application, Resources, SceneManager, Camera, CanvasGroup, Canvas, audio, sprites, materials, Animator.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Application
    {
        // The data folder: UNITY_DATA_PATH, or a folder in the user's home.
        internal static string DataFolder
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".brain-training");
                }
                return Folder(path);
            }
        }

        static string Folder(string path)
        {
            Directory.CreateDirectory(path);
            return path;
        }

        public static string persistentDataPath { get { return Folder(Path.Combine(DataFolder, "persistent")); } }

        public static string streamingAssetsPath { get { return Folder(Path.Combine(DataFolder, "StreamingAssets")); } }
    }

    // Kept in a file of the data folder, so progress survives a restart.
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        static string file;
        static Store store;

        static Store Current()
        {
            string path = Path.Combine(Application.DataFolder, "PlayerPrefs.json");
            if (path != file)
            {
                file = path;
                store = File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : new Store();
            }
            return store;
        }

        static void Save()
        {
            File.WriteAllText(file, JsonSerializer.Serialize(store));
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Current().Ints.TryGetValue(key, out int v) ? v : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Current().Strings.TryGetValue(key, out string v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Current().Ints[key] = value;
            // Every set writes the whole file at once, unlike Unity, which keeps changes in memory
            // until PlayerPrefs.Save or quitting.
            Save();
        }

        public static void SetString(string key, string value)
        {
            Current().Strings[key] = value;
            Save();
        }
    }

    // Reads the Resources folder beside the program: extensions ignored, paths matched without case.
    public static class Resources
    {
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        static SortedDictionary<string, string> files;

        internal static string Key(string path)
        {
            return path.Replace('\\', '/').Trim('/').ToLowerInvariant();
        }

        internal static void Clear()
        {
            prefabs.Clear();
            cache.Clear();
        }

        static SortedDictionary<string, string> Files()
        {
            if (files != null) return files;
            files = new SortedDictionary<string, string>(StringComparer.Ordinal);
            string root = Path.Combine(AppContext.BaseDirectory, "Resources");
            if (!Directory.Exists(root)) return files;
            foreach (string f in Directory.EnumerateFiles(root, "*", SearchOption.AllDirectories))
            {
                string rel = Path.GetRelativePath(root, f);
                files[Key(Path.Combine(Path.GetDirectoryName(rel), Path.GetFileNameWithoutExtension(rel)))] = Path.GetFileNameWithoutExtension(rel);
            }
            return files;
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = Key(path);
            if (systemTypeInstance == typeof(GameObject) && prefabs.TryGetValue(key, out GameObject prefab)) return prefab;
            if (!Files().TryGetValue(key, out string name)) return null;
            string cacheKey = systemTypeInstance.Name + ":" + key;
            if (!cache.TryGetValue(cacheKey, out Object asset))
            {
                asset = systemTypeInstance == typeof(GameObject)
                    ? PlayerLoop.Asset(name)
                    : (Object)Activator.CreateInstance(systemTypeInstance, true);
                asset.name = name;
                cache[cacheKey] = asset;
            }
            return asset;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string prefix = Key(path) + "/";
            var list = new List<T>();
            foreach (string key in Files().Keys)
            {
                if (key.StartsWith(prefix, StringComparison.Ordinal)) list.Add(Load<T>(key));
            }
            return list.ToArray();
        }
    }

    public class AudioClip : Object
    {
        /// <summary>
        /// Always 0 in this stub, unlike Unity, where it is the clip's length in seconds.
        /// </summary>
        public float length { get { return 0; } }
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, Vector3> vectors = new Dictionary<string, Vector3>();

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        public float GetFloat(string name)
        {
            return floats.TryGetValue(name, out float v) ? v : 0;
        }

        public void SetVector(string name, Vector3 value)
        {
            vectors[name] = value;
        }

        public Vector3 GetVector(string name)
        {
            return vectors.TryGetValue(name, out Vector3 v) ? v : Vector3.zero;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool playOnAwake = true;

        // The console player's speaker: the clip's name on standard output.
        public void Play()
        {
            if (clip != null) System.Console.WriteLine("♪ " + clip.name);
        }
    }

    public class SpriteRenderer : Behaviour
    {
    }

    public struct AnimatorStateInfo
    {
        public float normalizedTime { get; internal set; }
    }

    // Its one state runs once a second from the moment its object was made.
    public class Animator : Behaviour
    {
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { normalizedTime = Time.time - gameObject.createdTime };
        }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    public enum RenderMode
    {
        ScreenSpaceOverlay,
        ScreenSpaceCamera,
        WorldSpace
    }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode;
        public Camera worldCamera;
    }

    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }

    // Screen and world are the same plane here.
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    public static class RectTransformUtility
    {
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            return worldPoint;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = (Vector3)screenPoint - rect.position;
            // Always true here; Unity returns false when the screen ray does not meet the
            // rectangle's plane.
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint)
        {
            var corners = new Vector3[4];
            rect.GetWorldCorners(corners);
            return screenPoint.x >= corners[0].x && screenPoint.x <= corners[2].x
                && screenPoint.y >= corners[0].y && screenPoint.y <= corners[2].y;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Takes effect at the end of the frame; when a frame asks twice, the last one wins.
        public static void LoadScene(string sceneName)
        {
            PlayerLoop.RequestScene(sceneName);
        }
    }
}
