// A stand-in for the Unity engine's API, not the engine: input and the immediate-mode GUI. Each control is
// recorded in Frame.Drawn; a click is the left button down inside its rect.
namespace UnityEngine
{
    public static class Input
    {
        /// <summary>
        /// True whenever Frame.MouseDown is set, not just on the frame the button goes down as in
        /// Unity.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && Frame.MouseDown; }

        public static bool GetButtonDown(string buttonName) { return Frame.Button == buttonName; }
    }

    public static class GUI
    {
        public static GUISkin skin;
        public static string tooltip = "";

        static bool Draw(Rect r, string text, string tip, string style)
        {
            Frame.Drawn.Add((text != "" ? text : style, r));
            bool over = Frame.MouseX >= r.x && Frame.MouseX < r.x + r.width && Frame.MouseY >= r.y && Frame.MouseY < r.y + r.height;
            if (over && tip != "")
                tooltip = tip;
            // Reports a click on every frame the button is held over the rect, whereas Unity's
            // GUI.Button fires once, on release over the control.
            return over && Frame.MouseDown;
        }

        public static void Label(Rect position, string text, string style) { Draw(position, text, "", style); }

        public static bool Button(Rect position, string text, string style) { return Draw(position, text, "", style); }

        public static bool Button(Rect position, GUIContent content, string style) { return Draw(position, content.text, content.tooltip, style); }

        public static bool Toggle(Rect position, bool value, string text, string style) { return Draw(position, text, "", style) != value; }

        public static bool Toggle(Rect position, bool value, GUIContent content, string style) { return Draw(position, content.text, content.tooltip, style) != value; }

        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue, string slider, string thumb)
        {
            return Draw(position, "", "", slider) ? leftValue + (rightValue - leftValue) * (Frame.MouseX - position.x) / position.width : value;
        }
    }

    public class GUIContent
    {
        public string text, tooltip;

        public GUIContent(string text, string tooltip)
        {
            this.text = text;
            this.tooltip = tooltip;
        }
    }

    public class GUISkin : Object
    {
    }

    public enum EventType
    {
        repaint
    }

    /// <summary>Each frame has one OnGUI pass, a repaint.</summary>
    public class Event
    {
        public static readonly Event current = new Event();
        public EventType type = EventType.repaint;
    }
}
