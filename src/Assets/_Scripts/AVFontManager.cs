using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands out the font for a name at a design size (for the 640x960 layout) scaled to this screen;
/// the same pair gets the same Font.
/// </summary>
public class AVFontManager : MonoBehaviour
{
    public static AVFontManager Manager;

    private Dictionary<string, Font> m_Fonts = new Dictionary<string, Font>();

    void Awake()
    {
        Manager = this;
    }

    public Font GetFont(string name, int size)
    {
        // Sizes that round to the same scaled size share one key, and so one Font. An empty name
        // loads "Default".
        string key = (name == string.Empty ? "Default" : name) + " " + Mathf.RoundToInt(size * DrawingSettings.HeightMultiplier);
        Font font;
        if (!m_Fonts.TryGetValue(key, out font))
        {
            font = Resources.Load(key, typeof(Font)) as Font;
            // A null result is cached too, so the same key is not loaded again.
            m_Fonts[key] = font;
        }
        return font;
    }
}
