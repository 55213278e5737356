// Stand-in for Unity's immediate-mode GUI (GUI, GUILayout, GUIStyle, GUIContent, GUISkin, Event): records the controls drawn and answers queued input.
// Host/test API:
//   GUI.Controls                  the controls (GUIControl: kind, label, value, enabled) drawn in the latest frame (Time.frameCount) that drew any.
//   GUI.QueueClick(label)         the next Button drawn with that label (while GUI.enabled) returns true once; a Toggle with it flips once.
//   GUI.QueueText(label, text)    the next TextField/TextArea whose label is `label` returns `text` once. A field's label is
//                                 the text of the last Label or Box drawn before it in the same frame ("" if none).
// Windows (GUI.Window/ModalWindow, GUILayout.Window) record their title and call their function at once; layout groups only record.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed record GUIControl(string kind, string label, string value, bool enabled);

    public static class GUI
    {
        static List<GUIControl> controls = new List<GUIControl>();
        static int frame = -1;
        static string lastLabel = "";
        static readonly Dictionary<string, int> clicks = new Dictionary<string, int>();
        static readonly Dictionary<string, Queue<string>> texts = new Dictionary<string, Queue<string>>();

        public delegate void WindowFunction(int id);
        public static IReadOnlyList<GUIControl> Controls => controls;
        public static bool enabled { get; set; } = true;
        public static int depth { get; set; }
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
        public static GUISkin skin { get; set; } = new GUISkin();

        public static void QueueClick(string label) => clicks[label] = clicks.GetValueOrDefault(label) + 1;
        public static void QueueText(string label, string text)
        {
            if (!texts.TryGetValue(label, out var q)) texts[label] = q = new Queue<string>();
            q.Enqueue(text);
        }

        static void Begin() { if (frame != Time.frameCount) { controls = new List<GUIControl>(); frame = Time.frameCount; lastLabel = ""; } }
        internal static void Record(string kind, string label, string value = null)
        {
            Begin();
            controls.Add(new GUIControl(kind, label ?? "", value, enabled));
            if (kind == "Label" || kind == "Box") lastLabel = label ?? "";
        }
        static bool Consume(string label)
        {
            if (!enabled || !clicks.TryGetValue(label ?? "", out int n) || n == 0) return false;
            clicks[label ?? ""] = n - 1;
            return true;
        }
        internal static bool Click(string kind, string label) { Record(kind, label); return Consume(label); }
        internal static bool Toggle(bool value, string label) { Record("Toggle", label, value.ToString()); return Consume(label) ? !value : value; }
        internal static string Text(string kind, string text)
        {
            Begin();
            string label = lastLabel;
            if (enabled && texts.TryGetValue(label, out var q) && q.Count > 0) text = q.Dequeue();
            Record(kind, label, text);
            return text;
        }
        internal static Rect Win(int id, Rect r, WindowFunction f, string title) { Record("Window", title); f?.Invoke(id); return r; }

        public static void Label(Rect r, string text) => Record("Label", text);
        public static void Label(Rect r, string text, GUIStyle s) => Record("Label", text);
        public static void Box(Rect r, string text) => Record("Box", text);
        public static void Box(Rect r, GUIContent c) => Record("Box", c?.text);
        public static bool Button(Rect r, string text) => Click("Button", text);
        public static bool Button(Rect r, string text, GUIStyle s) => Click("Button", text);
        public static bool Button(Rect r, GUIContent c) => Click("Button", c?.text);
        public static bool Button(Rect r, GUIContent c, GUIStyle s) => Click("Button", c?.text);
        public static bool Toggle(Rect r, bool value, string text) => Toggle(value, text);
        public static string TextField(Rect r, string text) => Text("TextField", text);
        public static string TextArea(Rect r, string text) => Text("TextArea", text);
        public static Rect Window(int id, Rect r, WindowFunction f, string title) => Win(id, r, f, title);
        public static Rect ModalWindow(int id, Rect r, WindowFunction f, string title) => Win(id, r, f, title);
        public static void DragWindow() { }
    }

    public sealed class GUILayoutOption
    {
        public readonly string kind; public readonly float value;
        internal GUILayoutOption(string kind, float value) { this.kind = kind; this.value = value; }
    }

    public static class GUILayout
    {
        public static GUILayoutOption Width(float w) => new GUILayoutOption("Width", w);
        public static GUILayoutOption Height(float h) => new GUILayoutOption("Height", h);
        public static void Label(string text, params GUILayoutOption[] o) => GUI.Record("Label", text);
        public static void Label(string text, GUIStyle s, params GUILayoutOption[] o) => GUI.Record("Label", text);
        public static void Box(string text, params GUILayoutOption[] o) => GUI.Record("Box", text);
        public static bool Button(string text, params GUILayoutOption[] o) => GUI.Click("Button", text);
        public static bool Button(string text, GUIStyle s, params GUILayoutOption[] o) => GUI.Click("Button", text);
        public static bool Toggle(bool value, string text, params GUILayoutOption[] o) => GUI.Toggle(value, text);
        public static string TextField(string text, params GUILayoutOption[] o) => GUI.Text("TextField", text);
        public static Rect Window(int id, Rect r, GUI.WindowFunction f, string title, params GUILayoutOption[] o) => GUI.Win(id, r, f, title);
        public static void BeginHorizontal(params GUILayoutOption[] o) { }
        public static void EndHorizontal() { }
        public static void BeginVertical(params GUILayoutOption[] o) { }
        public static void EndVertical() { }
        public static void BeginArea(Rect r) { }
        public static void EndArea() { }
        public static Vector2 BeginScrollView(Vector2 pos, params GUILayoutOption[] o) => pos;
        public static Vector2 BeginScrollView(Vector2 pos, GUIStyle s, params GUILayoutOption[] o) => pos;
        public static void EndScrollView() { }
    }

    public class GUIContent
    {
        public string text;
        public GUIContent(string text) { this.text = text; }
        public static GUIContent none => new GUIContent("");
    }

    public class GUIStyleState
    {
        public Color textColor = Color.black;
        public Texture2D background;
    }

    public class RectOffset
    {
        public int left, right, top, bottom;
    }

    public class GUIStyle
    {
        public string name = "";
        public int fontSize;
        public TextAnchor alignment;
        public bool wordWrap;
        public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), onHover = new GUIStyleState();
        public RectOffset padding = new RectOffset();
        public GUIStyle() { }
        public static implicit operator GUIStyle(string name) => GUI.skin.Find(name);
        // A plain estimate: Unity's default font is 13px high, about 7px per character.
        public Vector2 CalcSize(GUIContent c)
        {
            float px = fontSize > 0 ? fontSize : 13f;
            string[] lines = (c?.text ?? "").Split('\n');
            int longest = 0; foreach (string l in lines) longest = Math.Max(longest, l.Length);
            return new Vector2(longest * px * 0.55f + padding.left + padding.right, lines.Length * px * 1.2f + padding.top + padding.bottom);
        }
    }

    public class GUISkin
    {
        public GUIStyle label = new GUIStyle { name = "label" }, box = new GUIStyle { name = "box" }, button = new GUIStyle { name = "button" },
            textField = new GUIStyle { name = "textfield" }, window = new GUIStyle { name = "window" };
        public GUIStyle Find(string name)
        {
            foreach (GUIStyle s in new[] { label, box, button, textField, window })
                if (string.Equals(s.name, name, StringComparison.OrdinalIgnoreCase)) return s;
            return new GUIStyle { name = name };
        }
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum EventType { MouseDown, MouseUp, MouseMove, MouseDrag, KeyDown, KeyUp, Repaint = 7, Layout = 8 }

    // The GUI event of the frame, read from Input: a mouse press this frame is a MouseDown at the GUI position (y from the top).
    public class Event
    {
        public EventType type;
        public int button;
        public Vector2 mousePosition;
        public static Event current
        {
            get
            {
                var e = new Event { type = EventType.Repaint, mousePosition = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y) };
                for (int b = 2; b >= 0; b--)
                    if (Input.GetMouseButtonDown(b)) { e.type = EventType.MouseDown; e.button = b; }
                    else if (Input.GetMouseButtonUp(b) && e.type != EventType.MouseDown) { e.type = EventType.MouseUp; e.button = b; }
                return e;
            }
        }
    }
}
