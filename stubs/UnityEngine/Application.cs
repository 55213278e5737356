// Stand-in for Unity's Application, Resources, TextAsset, PlayerPrefs and Debug (the engine isn't here):
// scenes come from Engine's table, assets are blank placeholders or the data files under src/**/Resources, prefs are a JSON file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace UnityEngine
{
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        // this machine is reachable; the host or a test may say otherwise
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        internal static LogCallback logCallback;
        static string src;
        // the project's src/ folder: found walking up from the program's folder, then from the current directory
        internal static string Src => src ??= new[] { AppContext.BaseDirectory, Environment.CurrentDirectory }
            .SelectMany(s => Ancestors(new DirectoryInfo(s))).Select(d => Path.Combine(d.FullName, "src")).FirstOrDefault(Directory.Exists) ?? Path.GetFullPath("src");
        static IEnumerable<DirectoryInfo> Ancestors(DirectoryInfo d) { for (; d != null; d = d.Parent) yield return d; }
        static string Dir(string p) { Directory.CreateDirectory(p); return p; }

        public static string persistentDataPath => Dir(Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH") is string p && p != "" ? p : Path.Combine(Path.GetTempPath(), "zalsario-persistent"));
        public static string temporaryCachePath => Dir(Path.Combine(Path.GetTempPath(), "zalsario-cache"));
        public static string streamingAssetsPath => (Directory.Exists(Src) ? Directory.GetDirectories(Src, "StreamingAssets", SearchOption.AllDirectories).FirstOrDefault() : null)
            ?? Path.Combine(Src, "Assets", "StreamingAssets");
        public static void RegisterLogCallback(LogCallback handler) => logCallback = handler;
        public static void Quit() => Engine.ApplicationQuit();
        public static void LoadLevel(int index) => Engine.LoadLevel(null, index, false);
        public static void LoadLevel(string name) => Engine.LoadLevel(name, -1, false);
        public static void LoadLevelAdditive(int index) => Engine.LoadLevel(null, index, true);
        public static void LoadLevelAdditive(string name) => Engine.LoadLevel(name, -1, true);
    }

    public static class Resources
    {
        internal static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();
        static List<string> dirs;
        static readonly string[] texts = { ".txt", ".json", ".xml", ".bytes", ".csv", ".html", ".htm", ".yaml", ".fnt" };

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path, Type type)
        {
            var file = Find(path);
            var ext = Path.GetExtension(file ?? "").ToLowerInvariant();
            if (type == typeof(Object))
                type = file == null ? (Engine.assetTypes.TryGetValue(path, out var kind) ? kind : typeof(GameObject)) : texts.Contains(ext) ? typeof(TextAsset)
                    : ext == ".png" || ext == ".jpg" ? typeof(Texture2D) : ext == ".wav" || ext == ".mp3" || ext == ".ogg" ? typeof(AudioClip) : typeof(GameObject);
            if (cache.TryGetValue((path, type), out var o) && o) return o;
            string name = path.Substring(path.LastIndexOf('/') + 1);
            if (type == typeof(TextAsset)) o = file != null && texts.Contains(ext) ? new TextAsset(File.ReadAllBytes(file)) : null;
            else if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                var g = new GameObject(name, false); // a prefab: not in the scene, no messages until instantiated
                if (Engine.prefabs.TryGetValue(path, out var fill))
                {
                    bool was = Engine.building;
                    Engine.building = true;
                    try { fill(g); } finally { Engine.building = was; }
                    foreach (var t in g.transform.Walk()) { t.gameObject.live = false; Engine.live.Remove(t.gameObject); }
                }
                o = type == typeof(GameObject) ? g : g.GetComponent(type) ?? g.AddComponent(type);
            }
            else try { o = (Object)Activator.CreateInstance(type, true); } catch (Exception) { o = null; }
            if (o is null) return null;
            o.name = name;
            return cache[(path, type)] = o;
        }
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { isDone = true };

        // the data file for a Resources path (no extension) in any folder named Resources under src/
        static string Find(string path)
        {
            dirs ??= Directory.Exists(Application.Src) ? Directory.GetDirectories(Application.Src, "Resources", SearchOption.AllDirectories).ToList() : new List<string>();
            foreach (var d in dirs)
            {
                var full = Path.Combine(d, path);
                var dir = Path.GetDirectoryName(full);
                if (Directory.Exists(dir))
                    foreach (var f in Directory.GetFiles(dir, Path.GetFileName(full) + ".*"))
                        if (Path.GetFileNameWithoutExtension(f) == Path.GetFileName(full) && !f.EndsWith(".meta")) return f;
            }
            return null;
        }
    }

    public class TextAsset : Object
    {
        readonly byte[] data;
        public TextAsset() : this("") { }
        public TextAsset(string text) { data = System.Text.Encoding.UTF8.GetBytes(text); }
        internal TextAsset(byte[] bytes) { data = bytes; }
        public byte[] bytes => data;
        public string text => new StreamReader(new MemoryStream(data)).ReadToEnd();
    }

    public static class PlayerPrefs
    {
        internal class Store { public Dictionary<string, int> ints = new Dictionary<string, int>(); public Dictionary<string, string> strings = new Dictionary<string, string>(); }
        internal static Store store;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
        static Store S => store ??= File.Exists(FilePath) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(FilePath)) : new Store();

        public static int GetInt(string key, int defaultValue = 0) => S.ints.TryGetValue(key, out var v) ? v : defaultValue;
        public static string GetString(string key, string defaultValue = "") => S.strings.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) { DeleteKey(key); S.ints[key] = value; }
        public static void SetString(string key, string value) { DeleteKey(key); S.strings[key] = value; }
        public static bool HasKey(string key) => S.ints.ContainsKey(key) || S.strings.ContainsKey(key);
        public static void DeleteKey(string key) { S.ints.Remove(key); S.strings.Remove(key); }
        public static void Save() => File.WriteAllText(FilePath, JsonConvert.SerializeObject(S));
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        // the last 1000 lines logged, for tests
        public static readonly List<string> Lines = new List<string>();
        [ThreadStatic] static bool inCallback;

        public static void Log(object message, Object context = null) => Write(LogType.Log, message);
        public static void LogWarning(object message, Object context = null) => Write(LogType.Warning, message);
        public static void LogError(object message, Object context = null) => Write(LogType.Error, message);
        public static void LogException(Exception exception, Object context = null) => Write(LogType.Exception, exception, exception?.StackTrace);

        static void Write(LogType type, object message, string stack = "")
        {
            string text = message?.ToString() ?? "Null", line = (type == LogType.Log ? "" : type + ": ") + text;
            Console.WriteLine(line);
            lock (Lines) { Lines.Add(line); if (Lines.Count > 1000) Lines.RemoveAt(0); }
            if (inCallback || Application.logCallback == null) return;
            inCallback = true;
            try { Application.logCallback(text, stack, type); } finally { inCallback = false; }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    // the scripts import this namespace but use none of its types; this empty one keeps it defined
    class SceneManagementNamespace { }
}
