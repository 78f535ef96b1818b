// Stand-in for the Unity engine (not the real one): the immediate-mode GUI, which records what it
// draws in screen pixels for the host to print and answers the host's click, and the GUITexture and
// GUIText elements laid out in screen fractions.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyle
    {
        public string name = "";
        public static GUIStyle none { get { return new GUIStyle { name = "none" }; } }
    }

    public class GUISkin : Object { }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        public class Drawn
        {
            public string kind, text;
            public Rect rect;
            public float alpha;
            public override string ToString()
            {
                return kind + " " + rect + " \"" + text + "\"" + (alpha < 1 ? " alpha " + alpha.ToString("0.##") : "");
            }
        }

        public static Matrix4x4 matrix = Matrix4x4.identity;
        public static Color color = Color.white;
        public static GUISkin skin;
        static Vector2 windowAt;

        static Rect Record(string kind, Rect r, string text)
        {
            Vector3 a = matrix.MultiplyPoint3x4(new Vector3(r.x + windowAt.x, r.y + windowAt.y, 0));
            Vector3 b = matrix.MultiplyPoint3x4(new Vector3(r.xMax + windowAt.x, r.yMax + windowAt.y, 0));
            Rect screen = new Rect(a.x, a.y, b.x - a.x, b.y - a.y);
            Engine.Drawn.Add(new Drawn { kind = kind, rect = screen, text = text, alpha = color.a });
            return screen;
        }
        static string Named(string text, GUIStyle style) { return text != "" || style == null ? text : "(" + style.name + ")"; }

        public static bool Button(Rect position, string text) { return Button(position, text, null); }
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Vector2 at;
            return Input.UseClick(Record("button", position, Named(text, style)), out at);
        }

        public static void Label(Rect position, string text) { Label(position, text, null); }
        public static void Label(Rect position, string text, GUIStyle style) { Record("label", position, text); }

        public static void DrawTexture(Rect position, Texture image) { Record("texture", position, image ? image.name : "none"); }

        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            Vector2 at;
            Rect screen = Record("slider", position, value.ToString("0.##"));
            if (!Input.UseClick(screen, out at)) return value;
            return leftValue + (at.x - screen.x) / screen.width * (rightValue - leftValue);
        }

        // Calls the window's function at once, drawing offset by the window's position.
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
        {
            Record("window " + id, clientRect, Named(text, style));
            Vector2 outer = windowAt;
            windowAt = new Vector2(outer.x + clientRect.x, outer.y + clientRect.y);
            try { func(id); }
            finally { windowAt = outer; }
            return clientRect;
        }
    }

    public class GUIElement : Behaviour
    {
        // The screen rect from the bottom left: centred on the position, sized by the scale, both
        // in fractions of the screen.
        public Rect GetScreenRect()
        {
            Vector3 p = transform.position, s = transform.localScale;
            return new Rect((p.x - s.x / 2) * Screen.width, (p.y - s.y / 2) * Screen.height, s.x * Screen.width, s.y * Screen.height);
        }
        public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains(screenPosition); }
    }

    public class GUITexture : GUIElement
    {
        public Color color = Color.white;
        public Texture texture;
    }

    public class GUIText : GUIElement
    {
        public string text = "";
    }
}
