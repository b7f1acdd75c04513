using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new world and the game's scene as the host builds it, then drives it through
/// input and frames.
/// </summary>
public abstract class GameTest : IDisposable
{
    /// <summary>
    /// Each test gets its own prefs file under a fresh name, so saved values never carry from one
    /// test to the next; Dispose deletes it.
    /// </summary>
    protected readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "gran-" + Guid.NewGuid().ToString("N") + ".prefs");
    protected MenuSys Menu;

    protected GameTest()
    {
        // Engine holds static state shared by every test. That is why the assembly turns off
        // parallel runs, and why each test starts from a reset world even if it never calls
        // StartGame.
        Engine.Reset();
    }

    public void Dispose()
    {
        File.Delete(PrefsFile);
    }

    // Starts the game with these saved values and waits for the main menu's buttons.
    protected void StartGame(params string[] prefs)
    {
        Engine.Reset();
        // Appending keeps the lines already in the file. Restart passes no prefs, so it reads back
        // whatever Quit wrote.
        File.AppendAllLines(PrefsFile, prefs);
        PlayerPrefs.UseFile(PrefsFile);
        Menu = GameScene.Build();
        Engine.Wait(1);
    }

    // Saves and starts the game again from the same prefs file, as a restart of the host does.
    protected void Restart()
    {
        Engine.Quit();
        StartGame();
    }

    protected static GUIDraw Drawn(string name)
    {
        return Engine.Draws.FirstOrDefault(d => d.Name == name);
    }

    protected static bool Shows(string text)
    {
        return Engine.Draws.Any(d => d.Text == text);
    }

    // Taps the middle of what the last frame drew under this name.
    protected static void Tap(string name)
    {
        GUIDraw draw = Drawn(name);
        Assert.True(draw != null, name + " is not on the screen");
        // Taps the centre of the drawn rect. For example, a rect at (100, 200) sized 80×40 is
        // tapped at (140, 220).
        Engine.Click(draw.Rect.x + draw.Rect.width / 2, draw.Rect.y + draw.Rect.height / 2);
    }
}
