// Stand-in for the engine's immediate-mode GUI (UnityEngine): no pixels; each draw goes into the
// frame's draw list in screen pixels, and a button takes the frame's tap when the finger went down
// and came up inside it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class GUI
    {
        internal static List<string> draws = new List<string>();
        static (Vector2 down, Vector2 up)? tap;
        static readonly List<(Rect position, Vector2 scroll)> views = new List<(Rect, Vector2)>();

        public static Matrix4x4 matrix { get; set; }

        /// <summary>The tap, if a finger lifts this frame, in screen pixels with the origin at the bottom left.</summary>
        internal static void NewFrame((Vector2 down, Vector2 up)? t)
        {
            draws = new List<string>();
            views.Clear();
            Func<Vector2, Vector2> flip = p => new Vector2(p.x, Screen.height - p.y);
            tap = t == null ? null : (flip(t.Value.down), flip(t.Value.up));
        }

        static string Place(Rect r)
        {
            var offset = Vector2.zero;
            foreach (var v in views) offset += new Vector2(v.position.x, v.position.y) - v.scroll;
            Vector3 corner = matrix.MultiplyPoint(new Vector3(r.x + offset.x, r.y + offset.y, 0));
            float sx = new Vector2(matrix[0, 0], matrix[1, 0]).magnitude, sy = new Vector2(matrix[0, 1], matrix[1, 1]).magnitude;
            float angle = (float)((Math.Atan2(matrix[1, 0], matrix[0, 0]) * 180 / Math.PI + 360) % 360);
            return $"at {Fmt.N(corner.x)},{Fmt.N(corner.y)} size {Fmt.N(r.width * sx)}x{Fmt.N(r.height * sy)}" +
                (Fmt.N(angle) is var a && a != "0" && a != "360" ? $" turned {a}" : "");
        }

        static bool Inside(Rect r, Vector2 screen)
        {
            Vector2 p = matrix.inverse.MultiplyPoint(screen);
            foreach (var v in views)
            {
                if (!v.position.Contains(p)) return false;
                p -= new Vector2(v.position.x, v.position.y) - v.scroll;
            }
            return r.Contains(p);
        }

        public static void DrawTexture(Rect position, Texture2D image) => draws.Add($"texture {image?.name} {Place(position)}");

        public static void Label(Rect position, string text, GUIStyle style) => draws.Add($"label \"{text}\" {Place(position)}");

        public static bool Button(Rect position, string text) => Button(position, text, null);

        /// <summary>True for the first button that holds both ends of the frame's tap.</summary>
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            string look = style?.normal?.background != null ? $"({style.normal.background.name})" : "";
            draws.Add($"button {(style != null ? style.name + look : "\"" + text + "\"")} {Place(position)}");
            if (tap == null || !Inside(position, tap.Value.down) || !Inside(position, tap.Value.up)) return false;
            tap = null;
            return true;
        }

        /// <summary>What is drawn until EndScrollView is offset by position's corner less scroll.</summary>
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
        {
            views.Add((position, scrollPosition));
            return scrollPosition;
        }

        public static void EndScrollView() => views.RemoveAt(views.Count - 1);
    }

    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivot) =>
            GUI.matrix = Matrix4x4.TRS(pivot, Quaternion.identity, new Vector3(1, 1, 1)) *
                Matrix4x4.TRS(Vector3.zero, Quaternion.Euler(0, 0, angle), new Vector3(1, 1, 1)) *
                Matrix4x4.TRS(-(Vector3)pivot, Quaternion.identity, new Vector3(1, 1, 1)) * GUI.matrix;
    }

    public class GUIStyleState
    {
        public Texture2D background { get; set; }
    }

    public class GUIStyle
    {
        public string name { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public GUIStyleState active { get; set; } = new GUIStyleState();
        public GUIStyleState focused { get; set; } = new GUIStyleState();
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles { get; set; } = new GUIStyle[0];
        /// <summary>Null when no custom style has that name.</summary>
        public GUIStyle GetStyle(string styleName) => customStyles.FirstOrDefault(s => s.name == styleName);
    }
}
