// Stand-in for Unity's rendering, animation and audio components and assets (Animator, AudioSource, Camera, Renderer, Material, Texture, Sprite, ParticleSystem…): they keep the values set and answer from them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object { public AnimationClip[] animationClips = new AnimationClip[0]; }
    public class AnimationClip : Object { public float length = 1f; }

    public struct AnimatorStateInfo
    {
        public int nameHash, shortNameHash, fullPathHash;
        public float length, normalizedTime;
    }

    // No controller graph is loaded: the animator is in the state last played (Play), each state lasting one second of its time.
    public class Animator : Behaviour
    {
        static readonly Dictionary<int, string> names = new Dictionary<int, string>();
        readonly Dictionary<int, object> parameters = new Dictionary<int, object>();
        string state; float stateStart;
        public float speed = 1f;
        public RuntimeAnimatorController runtimeAnimatorController;

        public static int StringToHash(string name)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in System.Text.Encoding.UTF8.GetBytes(name ?? ""))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            int h = (int)~crc;
            lock (names) names[h] = name;
            return h;
        }

        public void Play(string stateName, int layer = -1, float normalizedTime = 0f)
        {
            state = stateName.Contains('.') ? stateName : "Base Layer." + stateName;
            stateStart = Time.time - normalizedTime / Math.Max(speed, 1e-6f);
        }
        public void Play(int stateNameHash, int layer = -1, float normalizedTime = 0f) =>
            Play(names.TryGetValue(stateNameHash, out string n) ? n : stateNameHash.ToString(), layer, normalizedTime);
        public void StopPlayback() { }
        public void Rebind() { parameters.Clear(); state = null; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
        {
            if (state == null) return default;
            int full = StringToHash(state), shortHash = StringToHash(state.Substring(state.LastIndexOf('.') + 1));
            if (int.TryParse(state.Substring(state.IndexOf('.') + 1), out int raw)) full = shortHash = raw;
            return new AnimatorStateInfo { nameHash = full, fullPathHash = full, shortNameHash = shortHash, length = 1f, normalizedTime = (Time.time - stateStart) * speed };
        }

        T Get<T>(int id) => parameters.TryGetValue(id, out object v) && v is T t ? t : default;
        public void SetTrigger(int id) => parameters[id] = true;
        public void SetTrigger(string name) => SetTrigger(StringToHash(name));
        public void ResetTrigger(int id) => parameters.Remove(id);
        public void ResetTrigger(string name) => ResetTrigger(StringToHash(name));
        public void SetBool(int id, bool v) => parameters[id] = v;
        public void SetBool(string name, bool v) => SetBool(StringToHash(name), v);
        public bool GetBool(int id) => Get<bool>(id);
        public bool GetBool(string name) => GetBool(StringToHash(name));
        public void SetInteger(int id, int v) => parameters[id] = v;
        public void SetInteger(string name, int v) => SetInteger(StringToHash(name), v);
        public int GetInteger(int id) => Get<int>(id);
        public int GetInteger(string name) => GetInteger(StringToHash(name));
        public void SetFloat(int id, float v) => parameters[id] = v;
        public void SetFloat(string name, float v) => SetFloat(StringToHash(name), v);
        public float GetFloat(int id) => Get<float>(id);
        public float GetFloat(string name) => GetFloat(StringToHash(name));
    }

    // Legacy Animation component: plays its clip for the clip's length.
    public class Animation : Behaviour
    {
        public AnimationClip clip;
        float end = float.NegativeInfinity;
        public bool isPlaying => Time.time < end;
        public bool Play() { end = Time.time + (clip != null ? clip.length : 0); return clip != null; }
        public bool Play(string name) => Play();
    }

    public class AudioClip : Object { public float length; }

    // Plays on real time: a clip plays for its length (scaled by pitch) unless looping.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f;
        public bool loop;
        bool playing, paused; double started; float pausedAt;
        static double Now => Time.realtimeSinceStartup;
        public float time
        {
            get { if (!playing) return 0; float t = paused ? pausedAt : (float)(Now - started) * pitch; return clip != null && clip.length > 0 && loop ? t % clip.length : t; }
            set { started = Now - value / pitch; pausedAt = value; }
        }
        public bool isPlaying => playing && !paused && (loop || clip == null || time < clip.length);
        public void Play() { if (clip == null) return; playing = true; paused = false; started = Now; }
        public void Stop() { playing = paused = false; }
        public void Pause() { if (playing && !paused) { pausedAt = time; paused = true; } }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            if (clip == null) return;
            var go = new GameObject("One shot audio");
            go.transform.position = position;
            var s = go.AddComponent<AudioSource>();
            s.clip = clip; s.Play();
            Destroy(go, clip.length);
        }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }

    // Screen/world mapping is computed from the camera's transform, rect and projection, as Unity does.
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f, fieldOfView = 60f, depth, nearClipPlane = 0.3f, farClipPlane = 1000f;
        public bool orthographic = true;
        public Rect rect = new Rect(0, 0, 1, 1);

        public static Camera[] allCameras => Array.FindAll(FindObjectsOfType<Camera>(), c => c.enabled);
        public static Camera main
        {
            get
            {
                Camera[] all = allCameras;
                return Array.Find(all, c => c.CompareTag("MainCamera")) ?? (all.Length > 0 ? all[0] : null);
            }
        }
        public Rect pixelRect => new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height);
        public float aspect => pixelRect.height > 0 ? pixelRect.width / pixelRect.height : 1f;

        // View-space point (x right, y up, z forward) ↔ viewport (0..1 over the camera rect, z = distance along the view).
        Vector3 HalfExtents(float z) => orthographic ? new Vector3(orthographicSize * aspect, orthographicSize, 1)
            : new Vector3(z * Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2) * aspect, z * Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2), 1);
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position), h = HalfExtents(v.z);
            return new Vector3((v.x / h.x + 1) / 2, (v.y / h.y + 1) / 2, v.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 p)
        {
            Vector3 h = HalfExtents(p.z);
            return transform.position + transform.rotation * new Vector3((p.x * 2 - 1) * h.x, (p.y * 2 - 1) * h.y, p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p) { Vector3 v = WorldToViewportPoint(p); Rect r = pixelRect; return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z); }
        public Vector3 ScreenToViewportPoint(Vector3 p) { Rect r = pixelRect; return new Vector3((p.x - r.x) / r.width, (p.y - r.y) / r.height, p.z); }
    }

    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public Shader shader;
        public Material(Shader shader) { this.shader = shader; name = shader?.name ?? ""; }
        public Material(Material source) { shader = source.shader; name = source.name; mainTexture = source.mainTexture; foreach (var p in source.props) props[p.Key] = p.Value; }
        internal Material() { }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Texture mainTexture;
        public void SetColor(string prop, Color c) => props[prop] = c;
        public Color GetColor(string prop) => props.TryGetValue(prop, out object v) ? (Color)v : Color.white;
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        internal Texture2D() { }
    }

    public class Sprite : Object
    {
        Texture2D tex;
        public Texture2D texture => tex ??= new Texture2D(0, 0) { name = name }; // a blank texture named as the sprite
    }

    // Renderer.material gives this renderer its own copy of the shared material on first use, as in Unity.
    public class Renderer : Component
    {
        Material own;
        public Material sharedMaterial;
        public bool enabled = true;
        public int sortingOrder;
        public Material material
        {
            get { if (own == null || own != sharedMaterial) { own = sharedMaterial == null ? new Material((Shader)null) : new Material(sharedMaterial) { name = sharedMaterial.name + " (Instance)" }; sharedMaterial = own; } return own; }
            set { sharedMaterial = own = value; }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    // Nothing is simulated: a started system is alive for its duration (always when looping).
    public class ParticleSystem : Component
    {
        float start = float.NegativeInfinity;
        bool stopped = true;
        public float duration = 5f, playbackSpeed = 1f;
        public bool loop = true, playOnAwake = true;
        public ParticleSystem() { if (playOnAwake) Play(); }
        public bool isPlaying => !stopped && (loop || (Time.time - start) * playbackSpeed < duration);
        public bool IsAlive(bool withChildren = true) => isPlaying;
        public void Play(bool withChildren = true) { start = Time.time; stopped = false; }
        public void Stop(bool withChildren = true) => stopped = true;
        public void Clear(bool withChildren = true) { }
    }

    // Legacy GUI texture placed in viewport space by its transform, offset by its pixel inset.
    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Color color = Color.gray;
        public Rect pixelInset;
        public bool HitTest(Vector3 screenPosition) => enabled && new Rect(transform.position.x * Screen.width + pixelInset.x,
            transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height).Contains(screenPosition);
    }
}
