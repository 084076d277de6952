/*
 * Stand-in for Unity's immediate-mode GUI (UnityEngine.GUI and its kin). Each frame records every
 * control drawn (kind, absolute rect, text) for the host's text screen; a click goes to the
 * topmost clickable control under the point, and makes that control's call return true once.
 * What is drawn inside a group is cut to the group's rect; a control wholly outside it is not drawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GUIStyle
    {
        public string name = "";
        public int fontSize;
        public TextAnchor alignment;
    }

    public class GUISkin : Object
    {
        public GUIStyle box = new GUIStyle { name = "box" };
        public GUIStyle button = new GUIStyle { name = "button" };
        public GUIStyle label = new GUIStyle { name = "label" };
        public GUIStyle textField = new GUIStyle { name = "textfield" };
        public GUIStyle window = new GUIStyle { name = "window" };
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
        {
            // Unity multiplies GUI.matrix by a rotation about the pivot, while this stub adds the
            // angle to one stored angle and replaces the pivot.
            GUI.matrix = new Matrix4x4 { rotation = GUI.matrix.rotation + angle, pivot = pivotPoint };
        }
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        public class Drawn
        {
            public string kind, text, style;
            public Rect rect;
            public bool enabled, clickable;
            public int layer;

            public override string ToString()
            {
                return string.Format("{0} [{1:0},{2:0} {3:0}x{4:0}] \"{5}\"{6}{7}", kind, rect.x, rect.y, rect.width, rect.height,
                    text.Replace("\n", "\\n"), string.IsNullOrEmpty(style) ? "" : " (" + style + ")", enabled ? "" : " disabled");
            }
        }

        static GUISkin defaultSkin = new GUISkin { name = "default" };
        static GUISkin currentSkin = defaultSkin;
        public static GUISkin skin { get { return currentSkin; } set { currentSkin = value ?? defaultSkin; } }
        public static Color color = Color.white;
        public static bool enabled = true;
        public static Matrix4x4 matrix = Matrix4x4.identity;

        internal static List<Drawn> lastFrame = new List<Drawn>();
        static List<Drawn> drawing = new List<Drawn>();
        static readonly Stack<Vector2> offsets = new Stack<Vector2>();
        static readonly Stack<Rect?> clips = new Stack<Rect?>();
        static Vector2 offset;
        static Rect? clip;
        static int layer;
        static int? clickTarget;
        static Vector2? pendingClick;
        static Rect? focused;
        static string typed;

        /// <summary>The host's click at a screen point, taken in the next frame.</summary>
        public static void Click(float x, float y) { pendingClick = new Vector2(x, y); }

        /// <summary>Text typed into the focused text field, taken in the next frame.</summary>
        public static bool Type(string text)
        {
            if (focused == null) return false;
            typed = text;
            return true;
        }

        internal static void RunFrame(List<MonoBehaviour> behaviours)
        {
            if (pendingClick.HasValue)
            {
                // Like Unity's layout pass before the mouse event: find what lies under the point.
                Vector2 p = pendingClick.Value;
                pendingClick = null;
                Pass(behaviours);
                Drawn hit = drawing.Where(d => d.rect.Contains(p) && (d.clickable || d.kind == "Window"))
                    .OrderBy(d => d.layer).ThenBy(d => drawing.IndexOf(d)).LastOrDefault();
                if (hit != null && hit.enabled && hit.clickable)
                {
                    if (hit.kind == "TextField") focused = hit.rect;
                    else clickTarget = drawing.IndexOf(hit);
                }
                // The mouse event; the repaint below then shows what it changed.
                if (clickTarget.HasValue) Pass(behaviours);
                clickTarget = null;
            }
            Pass(behaviours);
            lastFrame = drawing;
        }

        static void Pass(List<MonoBehaviour> behaviours)
        {
            drawing = new List<Drawn>();
            foreach (MonoBehaviour mb in behaviours)
            {
                skin = null;
                color = Color.white;
                enabled = true;
                matrix = Matrix4x4.identity;
                offset = new Vector2(0, 0);
                offsets.Clear();
                clips.Clear();
                clip = null;
                layer = 0;
                Host.Call(mb, "OnGUI");
            }
        }

        static Drawn Record(string kind, Rect r, string text, GUIStyle style, bool clickable)
        {
            // GUI.matrix is never applied here, so a control drawn after RotateAroundPivot is
            // recorded at its unrotated rect, unlike Unity, which draws it rotated.
            Drawn d = new Drawn
            {
                kind = kind, text = text ?? "", style = style != null && style.name != kind.ToLower() ? style.name : null,
                rect = Cut(new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height)),
                enabled = enabled, clickable = clickable, layer = layer
            };
            if (d.rect.width > 0 && d.rect.height > 0) drawing.Add(d);
            return d;
        }

        /// <summary>An absolute rect cut to the group it is drawn in.</summary>
        static Rect Cut(Rect r)
        {
            if (!clip.HasValue) return r;
            Rect c = clip.Value;
            float x = Math.Max(r.x, c.x), y = Math.Max(r.y, c.y);
            return new Rect(x, y, Math.Min(r.x + r.width, c.x + c.width) - x, Math.Min(r.y + r.height, c.y + c.height) - y);
        }

        static bool Clicked(Drawn d)
        {
            return clickTarget.HasValue && drawing.Count - 1 == clickTarget.Value && drawing[clickTarget.Value] == d;
        }

        public static bool Button(Rect position, string text) { return Button(position, text, skin.button); }
        public static bool Button(Rect position, Texture image) { return Clicked(Record("Button", position, image != null ? "<" + image.name + ">" : "", skin.button, true)); }
        public static bool Button(Rect position, string text, GUIStyle style) { return Clicked(Record("Button", position, text, style, true)); }

        public static void Label(Rect position, string text) { Label(position, text, skin.label); }
        public static void Label(Rect position, string text, GUIStyle style)
        {
            if (!string.IsNullOrEmpty(text) || (style != null && style.name != "label")) Record("Label", position, text, style, false);
        }

        public static void Box(Rect position, string text) { Record("Box", position, text, skin.box, false); }
        public static void Box(Rect position, Texture image) { Record("Box", position, image != null ? "<" + image.name + ">" : "", skin.box, false); }

        public static string TextField(Rect position, string text, int maxLength)
        {
            Drawn d = Record("TextField", position, text, skin.textField, true);
            if (focused.HasValue && focused.Value.Equals(d.rect) && typed != null)
            {
                text = typed.Length > maxLength ? typed.Substring(0, maxLength) : typed;
                d.text = text;
                typed = null;
            }
            return text;
        }

        public static void BeginGroup(Rect position)
        {
            offsets.Push(offset);
            clips.Push(clip);
            clip = Cut(new Rect(offset.x + position.x, offset.y + position.y, position.width, position.height));
            offset = new Vector2(offset.x + position.x, offset.y + position.y);
        }

        public static void EndGroup()
        {
            offset = offsets.Pop();
            clip = clips.Pop();
        }

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            int outerLayer = layer;
            layer = outerLayer + 1;
            Record("Window", clientRect, text, skin.window, false);
            offsets.Push(offset);
            offset = new Vector2(offset.x + clientRect.x, offset.y + clientRect.y);
            // Unity runs the window function later, after the other controls, and clips its
            // contents to the window; this stub calls func at once and cuts its controls only to
            // any enclosing group.
            func(id);
            offset = offsets.Pop();
            layer = outerLayer;
            return clientRect;
        }
    }
}
