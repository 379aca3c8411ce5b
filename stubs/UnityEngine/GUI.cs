// Stand-in for the Unity engine, not the engine itself: there is no renderer, so the GUI keeps the
// texts that the last OnGUI pass drew, and input is what the host says was pressed in this frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        public static Color backgroundColor;
        // Texts in drawing order, buttons as [TEXT].
        public static readonly List<string> drawn = new List<string>();
        // The text of the button clicked in this frame.
        public static string clicked;

        public static void Label(Rect position, string text, GUIStyle style) => drawn.Add(text);
        public static void Box(Rect position, string text) => drawn.Add(text);

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            drawn.Add("[" + text + "]");
            return text == clicked;
        }
    }

    public class GUIStyle
    {
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
        public GUIStyle() { }
        public GUIStyle(string other) { }
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public static class Screen
    {
        public static int width => 1920;
        public static int height => 1080;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        // Pressed in this frame: "key Escape", "button Jump", "mouse 0".
        public static readonly HashSet<string> down = new HashSet<string>();
        public static bool GetKeyDown(KeyCode key) => down.Contains("key " + key);
        public static bool GetButtonDown(string buttonName) => down.Contains("button " + buttonName);
        public static bool GetMouseButtonDown(int button) => down.Contains("mouse " + button);
    }
}
