using UnityEngine;

/// <summary>
/// The layouts are drawn for a 640x960 portrait screen; the multipliers scale them to this one.
/// </summary>
public static class DrawingSettings
{
    public static float WidthMultiplier = 1f;
    public static float HeightMultiplier = 1f;
    public static Texture2D FadeTexture;

    public static void DetectDimensions()
    {
        WidthMultiplier = Screen.width / 640f;
        HeightMultiplier = Screen.height / 960f;

        // The blank overlay that dims the game behind a menu.
        FadeTexture = new Texture2D(1, 1);
        FadeTexture.name = "FadeTexture";
    }
}
