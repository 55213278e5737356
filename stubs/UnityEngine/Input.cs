// Stand-in for Unity's Input, Touch, KeyCode, Screen, SystemInfo: the host or a test sets keys, mouse and touches; the game reads them.
// Host API: Input.SetKey(KeyCode, bool), Input.SetMouseButton(int, bool), Input.mousePosition = v, Input.AddTouch(Touch), Input.ClearTouches().
// Frames are told apart by Time.frameCount (no engine hook): a press or release is seen by GetKeyDown/GetMouseButtonDown (…Up)
// during the next frame the engine runs; a touch keeps the phase given for that frame, then reads Stationary, or is gone if it ended.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly Dictionary<KeyCode, int> down = new Dictionary<KeyCode, int>(), up = new Dictionary<KeyCode, int>();
        static readonly List<(Touch t, int frame)> touchList = new List<(Touch, int)>();
        static int NextFrame => Time.frameCount + 1;
        internal static void Reset() { held.Clear(); down.Clear(); up.Clear(); touchList.Clear(); mousePosition = Vector3.zero; }
        static readonly Dictionary<string, KeyCode> keyNames = new Dictionary<string, KeyCode> {
            { "left", KeyCode.LeftArrow }, { "right", KeyCode.RightArrow }, { "up", KeyCode.UpArrow }, { "down", KeyCode.DownArrow },
            { "space", KeyCode.Space }, { "escape", KeyCode.Escape }, { "return", KeyCode.Return }, { "backspace", KeyCode.Backspace } };

        public static Vector3 mousePosition { get; set; }

        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed && held.Add(key)) down[key] = NextFrame;
            else if (!pressed && held.Remove(key)) up[key] = NextFrame;
        }
        public static void SetMouseButton(int button, bool pressed) => SetKey(KeyCode.Mouse0 + button, pressed);
        public static void AddTouch(Touch t) { touchList.RemoveAll(o => o.t.fingerId == t.fingerId); touchList.Add((t, NextFrame)); }
        public static void ClearTouches() => touchList.Clear();

        // Touches seen in an earlier frame: Ended/Canceled ones are gone, the others rest (Stationary).
        static List<Touch> Touches()
        {
            touchList.RemoveAll(o => o.frame < Time.frameCount && (o.t.phase == TouchPhase.Ended || o.t.phase == TouchPhase.Canceled));
            return touchList.ConvertAll(o => o.frame < Time.frameCount ? new Touch(o.t.fingerId, o.t.position, TouchPhase.Stationary) : o.t);
        }

        public static bool GetKey(KeyCode k) => held.Contains(k);
        public static bool GetKeyDown(KeyCode k) => down.TryGetValue(k, out int f) && f == Time.frameCount;
        public static bool GetKeyUp(KeyCode k) => up.TryGetValue(k, out int f) && f == Time.frameCount;
        public static bool GetKey(string name) => GetKey(ToKey(name));
        public static bool GetMouseButtonDown(int b) => GetKeyDown(KeyCode.Mouse0 + b);
        public static bool GetMouseButtonUp(int b) => GetKeyUp(KeyCode.Mouse0 + b);

        public static int touchCount => Touches().Count;
        public static Touch GetTouch(int i) => Touches()[i];
        public static Touch[] touches => Touches().ToArray();

        static KeyCode ToKey(string name)
        {
            name = name.ToLowerInvariant();
            if (keyNames.TryGetValue(name, out KeyCode k)) return k;
            if (name.Length == 1 && name[0] >= 'a' && name[0] <= 'z') return KeyCode.A + (name[0] - 'a');
            if (name.Length == 1 && name[0] >= '0' && name[0] <= '9') return KeyCode.Alpha0 + (name[0] - '0');
            throw new ArgumentException("Input Key named: " + name + " is unknown");
        }
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
        public int tapCount { get; set; }
        public Touch(int fingerId, Vector2 position, TouchPhase phase, Vector2 deltaPosition = default)
        { this.fingerId = fingerId; this.position = position; this.phase = phase; this.deltaPosition = deltaPosition; tapCount = 1; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        Mouse0 = 323, Mouse1, Mouse2,
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }

    public static class SystemInfo
    {
        // Stable per machine and user, as a device id is stable per device; the host may set it.
        public static string deviceUniqueIdentifier { get; set; } = Convert.ToHexString(System.Security.Cryptography.SHA1.HashData(
            System.Text.Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName))).ToLowerInvariant();
    }
}
