// Stand-in for Unity's WWW, AssetBundle and Caching: file:// URLs are read at once; there is no network, and no asset bundle holds anything.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        public string url { get; }
        public byte[] bytes { get; }
        public string error { get; }
        public Dictionary<string, string> responseHeaders { get; } = new Dictionary<string, string>();
        public bool isDone => true;
        public float progress => 1f;
        public override bool keepWaiting => false;

        public WWW(string url)
        {
            this.url = url;
            if (url == null || !url.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) { error = "Cannot connect to destination host: no network"; return; }
            try
            {
                bytes = File.ReadAllBytes(new Uri(url).LocalPath);
                responseHeaders["STATUS"] = "HTTP/1.1 200 OK";
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is UriFormatException) { error = "Couldn't open file " + url + ": " + e.Message; }
        }

        public static WWW LoadFromCacheOrDownload(string url, int version, uint crc = 0) => new WWW(url);

        public string text => bytes == null ? "" : new StreamReader(new MemoryStream(bytes), System.Text.Encoding.UTF8, true).ReadToEnd();

        // Size from a PNG header; other images give Unity's 8x8 "unreadable image" texture.
        public Texture2D texture
        {
            get
            {
                if (bytes == null) return null;
                bool png = bytes.Length >= 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G';
                int Be(int i) => bytes[i] << 24 | bytes[i + 1] << 16 | bytes[i + 2] << 8 | bytes[i + 3];
                return png ? new Texture2D(Be(16), Be(20)) { name = url } : new Texture2D(8, 8) { name = url };
            }
        }

        public AssetBundle assetBundle => bytes == null ? null : AssetBundle.Empty(url);
        public void Dispose() { }
    }

    public class AssetBundle : Object
    {
        internal static AssetBundle Empty(string source)
        {
            Debug.LogWarning("AssetBundle " + source + ": asset bundles can't be read here; it holds no assets.");
            return new AssetBundle { name = Path.GetFileName(source) };
        }
        public static AssetBundle CreateFromFile(string path) => File.Exists(path) ? Empty(path) : null;
        public Object LoadAsset(string name, Type type) { Debug.LogWarning("AssetBundle " + this.name + " holds no asset " + name + "."); return null; }
        public void Unload(bool unloadAllLoadedObjects) => Destroy(this);
    }

    public static class Caching
    {
        public static bool ready => true;
        public static long maximumAvailableDiskSpace { get; set; } = long.MaxValue;
        public static bool CleanCache() => true;
    }
}
