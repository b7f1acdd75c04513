// Stand-in for Unity's immediate-mode GUI and runtime services (UnityEngine.GUI, GUIStyle, GUISkin, Screen,
// Input, Application, Debug, Time, PlayerPrefs, Resources): GUI calls are recorded, not rendered.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum TextAnchor
    {
        MiddleCenter
    }

    /// <summary>
    /// Only four key names exist in this stub, so Enum.Parse of any other name throws, and their
    /// numbers differ from Unity's KeyCode values.
    /// </summary>
    public enum KeyCode
    {
        Escape,
        LeftArrow,
        RightArrow,
        P
    }

    public struct Touch
    {
    }

    public class GUIContent
    {
        public string text;

        public GUIContent(string text)
        {
            this.text = text;
        }
    }

    public class GUIStyleState
    {
        public Color textColor { get; set; }
    }

    public class GUIStyle
    {
        public string name { get; set; } = "";
        public Font font { get; set; }
        public int fontSize { get; set; }
        public TextAnchor alignment { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public Vector2 contentOffset { get; set; }

        private float LineHeight { get { return (fontSize > 0 ? fontSize : 16) * 1.2f; } }

        // An estimate: each character is about 0.6 of the font size wide.
        public Vector2 CalcSize(GUIContent content)
        {
            return new Vector2(content.text.Length * LineHeight * 0.5f, LineHeight);
        }

        public float CalcHeight(GUIContent content, float width)
        {
            return Math.Max(1, (float)Math.Ceiling(CalcSize(content).x / width)) * LineHeight;
        }
    }

    public class GUISkin : Object
    {
        public GUIStyle box { get; set; } = new GUIStyle { name = "box" };
        public GUIStyle button { get; set; } = new GUIStyle { name = "button" };
        public GUIStyle label { get; set; } = new GUIStyle { name = "label" };
    }

    // One thing drawn this frame: kind, the texture's or style's name, its text and its rect.
    public sealed class GUIDraw
    {
        public string Kind;
        public string Name;
        public string Text;
        public Rect Rect;

        public override string ToString()
        {
            return Kind + " " + Name + (string.IsNullOrEmpty(Text) ? "" : " \"" + Text.Replace("\n", "\\n") + "\"") + " " + Rect;
        }
    }

    public static class GUI
    {
        public static GUISkin skin { get; set; } = new GUISkin();
        public static Color color { get; set; } = Color.white;

        public static bool Button(Rect position, string text)
        {
            return Button(position, text, skin.button);
        }

        // True when this frame's press lies inside the button.
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Engine.Record("button", style.name, text, position);
            // Unity's GUI.Button reports a click when the mouse is released over it, not on the
            // press as here.
            return Input.GetMouseButtonDown(0) && position.Contains(Input.ScreenPoint);
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Engine.Record("label", style.name, text, position);
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            Engine.Record("texture", image == null ? "(none)" : image.name, null, position);
        }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 640;
        public static int height { get; private set; } = 960;

        /// <summary>
        /// The fullscreen argument is ignored here.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class Input
    {
        internal static bool s_Held;
        internal static bool s_Down;
        internal static bool s_Up;
        internal static readonly HashSet<KeyCode> s_Keys = new HashSet<KeyCode>();

        // Pixels, origin bottom-left, as Unity.
        public static Vector3 mousePosition { get; internal set; }

        // The mouse position with the GUI's origin, top-left.
        internal static Vector2 ScreenPoint { get { return new Vector2(mousePosition.x, Screen.height - mousePosition.y); } }

        public static bool GetMouseButtonDown(int button) { return button == 0 && s_Down; }
        public static bool GetMouseButton(int button) { return button == 0 && s_Held; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && s_Up; }

        // A key is pressed for one frame: down and held in that frame.
        public static bool GetKeyDown(KeyCode key) { return s_Keys.Contains(key); }
        /// <summary>
        /// Reads the same set as GetKeyDown, so unlike Unity a key counts as held only in the frame
        /// it is pressed.
        /// </summary>
        public static bool GetKey(KeyCode key) { return s_Keys.Contains(key); }
    }

    public static class Application
    {
        public static void Quit()
        {
            Engine.QuitRequested = true;
        }

        public static void OpenURL(string url)
        {
            // Prints the address instead of opening it as Unity does.
            Console.WriteLine("Application.OpenURL: " + url);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1;
        /// <summary>
        /// A fixed step times timeScale, where Unity measures the last frame's real duration.
        /// </summary>
        public static float deltaTime { get { return Engine.FrameStep * timeScale; } }
    }

    // Values by key in memory; read from and written to a KEY=VALUE file when one is named.
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, string> s_Values = new Dictionary<string, string>();
        private static string s_Path;

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return s_Values.ContainsKey(key) && int.TryParse(s_Values[key], NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue)
        {
            float value;
            return s_Values.ContainsKey(key) && float.TryParse(s_Values[key], NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            s_Values[key] = value.ToString(CultureInfo.InvariantCulture);
        }

        public static void SetFloat(string key, float value)
        {
            s_Values[key] = value.ToString("R", CultureInfo.InvariantCulture);
        }

        public static void Save()
        {
            if (s_Path != null)
            {
                File.WriteAllLines(s_Path, s_Values.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Key + "=" + p.Value));
            }
        }

        // Stand-in only: the file that holds the prefs (the host's --prefs); its values are read now.
        public static void UseFile(string path)
        {
            s_Path = path;
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0) s_Values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                }
            }
        }

        internal static void Clear()
        {
            s_Values.Clear();
            s_Path = null;
        }
    }

    public static class Resources
    {
        // Missing art: a blank texture, or font, named after the path.
        public static Object Load(string path, Type systemTypeInstance)
        {
            // Never returns null here, unlike Unity, which gives null for a path with no asset.
            if (systemTypeInstance == typeof(Font)) return new Font(path);
            return new Texture2D(64, 64) { name = path };
        }

        public static void UnloadAsset(Object assetToUnload)
        {
        }
    }
}
