// Stand-in for the engine's immediate-mode GUI: each call records what it draws for the player to
// print, and a button is true when the player's click or held press lands inside it.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class GUIStyle
    {
        public int fontSize;
        public string name;
    }

    public class GUISkin
    {
        public GUIStyle label = new GUIStyle { name = "label" };
        public GUIStyle button = new GUIStyle { name = "button" };
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public override string ToString()
        {
            // Prints x,y,width,height with invariant decimals, unlike Unity's Rect, whose text
            // names each field.
            return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", x, y, width, height);
        }
    }

    public static class GUI
    {
        public class Item
        {
            public string kind;
            public Rect rect;
            public string name;
            public string text;

            public override string ToString()
            {
                return kind + " " + name + " " + rect + (string.IsNullOrEmpty(text) ? "" : " \"" + text.Replace("\n", "\\n") + "\"");
            }
        }

        internal class Press
        {
            public float x;
            public float y;
            public bool held;
        }

        /// <summary>
        /// Stored but never read by Draw or Hit, unlike Unity, where GUI.matrix transforms every
        /// control's rect and the mouse.
        /// </summary>
        public static Matrix4x4 matrix;
        static GUISkin current;
        static readonly GUISkin defaultSkin = new GUISkin();
        // What the last frame drew, and what this frame draws.
        public static List<Item> drawn = new List<Item>();
        internal static List<Item> drawing = new List<Item>();
        internal static Press press;
        internal static bool used;

        public static GUISkin skin
        {
            get { return current ?? defaultSkin; }
            set { current = value; }
        }

        static void Draw(string kind, Rect rect, string name, string text)
        {
            drawing.Add(new Item { kind = kind, rect = rect, name = name, text = text });
        }

        static bool Hit(Rect rect, bool repeat)
        {
            if (used || press == null || (press.held && !repeat) || press.x < rect.x || press.x > rect.x + rect.width || press.y < rect.y || press.y > rect.y + rect.height)
                return false;
            used = true;
            return true;
        }

        public static void Box(Rect rect, string text, GUIStyle style)
        {
            Draw("Box", rect, style.name, text);
        }

        public static void Label(Rect rect, string text, GUIStyle style)
        {
            Draw("Label", rect, style.name, text);
        }

        public static void DrawTexture(Rect rect, Texture texture)
        {
            Draw("DrawTexture", rect, texture.name, null);
        }

        public static bool Button(Rect rect, string text, GUIStyle style)
        {
            Draw("Button", rect, style.name, text);
            return Hit(rect, false);
        }

        public static bool RepeatButton(Rect rect, string text, GUIStyle style)
        {
            Draw("RepeatButton", rect, style.name, text);
            return Hit(rect, true);
        }
    }
}
