/*
 * Checks the start-up and shutdown path: start-up reaches the main menu with its buttons and the
 * logo rect, saved prefs are loaded into game data, and values changed during play are written to
 * the prefs file when Engine.Quit runs. It also checks that Escape on the main menu asks the
 * engine to quit.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void StartReachesTheMainMenuWithItsButtons()
    {
        StartGame();

        Assert.Equal(GameState.MainMenu, GameData.GameState);
        foreach (string name in new[] { "m_Logo", "TextureGameTitle", "Play", "Store", "Achievements", "Settings", "RemoveAdsButton" })
        {
            Assert.NotNull(Drawn(name));
        }
        Assert.Equal(new Rect(12.5f, 10, 615, 299), Drawn("m_Logo").Rect);
    }

    [Fact]
    public void PrefsAreReadAtStartAndWrittenAtQuit()
    {
        StartGame("Coins=1234");
        // The seeded Coins pref shows up as the coins to spend.
        Assert.Equal(1234, GameData.CoinsToSpend);

        PlayerData.Coins = 99;
        Engine.Quit();

        // Quit writes the new coin total to the prefs file.
        Assert.Contains("Coins=99", File.ReadAllLines(PrefsFile));
    }

    [Fact]
    public void EscapeOnTheMainMenuQuits()
    {
        StartGame();
        Engine.Key(KeyCode.Escape);

        Assert.True(Engine.QuitRequested);
    }
}
