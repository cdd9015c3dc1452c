// Stand-in for Unity 4's immediate-mode GUI: each call adds a line to what the frame drew, and a
// button or toggle answers the frame's click (the first one under it takes the click).
namespace UnityEngine
{
    public class GUIStyleState
    {
        public Texture2D background;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        public static void Label(Rect position, string text, GUIStyle style)
        {
            Draw("Label", style.normal.background, text, position);
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            if (image == null)
            {
                Engine.Log.Add("null texture passed to GUI.DrawTexture");
                return;
            }
            Draw("DrawTexture", image, string.Empty, position);
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Draw("Button", style.normal.background, text, position);
            return Engine.Hit(position);
        }

        public static bool Toggle(Rect position, bool value, string text, GUIStyle style)
        {
            Draw("Toggle", style.normal.background, text, position);
            return Engine.Hit(position) ? !value : value;
        }

        static void Draw(string kind, Object texture, string text, Rect position)
        {
            Engine.Drew.Add(kind + " " + (texture == null ? "-" : texture.name) + " \"" + text + "\" " + position);
        }
    }
}
