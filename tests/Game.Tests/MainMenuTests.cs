/*
 * Drives the main menu through the shared GameTest harness: StartGame seeds saved values as
 * "Key=value" strings, Tap and Engine input act on what was drawn, and Drawn or Shows read the
 * recorded draws. Options tests check that slider thumbs sit where the saved values put them, and
 * that the moved values are stored on Back and come back after Restart. Statistics tests check the
 * comma-formatted totals, scroll the achievement list, and check that leaving replaces its title
 * texture. Remove Ads tests compare an unpaid tap, which changes nothing, with a paid one that
 * hides the button across restarts.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
    private static float ThumbX(int slider)
    {
        // Takes the n-th thumb in draw order; the test reads index 0 as sensitivity, 1 as sound
        // and 2 as music, so it depends on that order.
        return Engine.Draws.Where(d => d.Name == "m_SliderThumbTexture").ElementAt(slider).Rect.x;
    }

    [Fact]
    public void OptionsShowTheSavedValuesAndBackSavesTheMovedSliders()
    {
        StartGame("Sensitivity=0.5", "Sound=0.25", "Music=1");
        Tap("Settings");

        Assert.Equal(GameState.MenuOptions, GameData.GameState);
        Assert.NotNull(Drawn("OptionsHeaderTexture"));
        // Thumb x is 126.5 plus value times 387, minus 17.5; for Sound=0.25 that is 126.5 + 96.75
        // - 17.5 = 205.75.
        Assert.Equal(126.5f + 0.25f * 387 - 17.5f, ThumbX(1));

        // Drags along the sensitivity row (y 317) to 513.5 = 126.5 + 387, the value-1 end, then
        // drags the music row (y 717) to 126.5, the value-0 end.
        Engine.Drag(320, 317, 513.5f, 317);
        Engine.Drag(320, 717, 126.5f, 717);
        // The music volume changes during the drag itself, before Back is tapped.
        Assert.Equal(0f, Menu.m_MusicSource.volume);

        Tap("StyleBackButton");
        Assert.Equal(GameState.MainMenu, GameData.GameState);
        Assert.Equal(1f, PlayerData.Sensitivity);
        Assert.Equal(0f, GameData.OptionMusicVolume);

        Restart();
        Tap("Settings");
        // After Restart the saved values place the thumbs at 496 for sensitivity 1 and 109 for
        // music 0.
        Assert.Equal(126.5f + 387 - 17.5f, ThumbX(0));
        Assert.Equal(126.5f - 17.5f, ThumbX(2));
    }

    [Fact]
    public void EscapeLeavesOptionsAndStatisticsForTheMainMenu()
    {
        StartGame();
        Tap("Settings");
        Engine.Key(KeyCode.Escape);
        Assert.Equal(GameState.MainMenu, GameData.GameState);

        Engine.Wait(1);
        Tap("Achievements");
        Engine.Key(KeyCode.Escape);
        Assert.Equal(GameState.MainMenu, GameData.GameState);
    }

    [Fact]
    public void StatisticsShowTheSavedStatsAndScrollTheAchievements()
    {
        // Each value is large enough that Shows must find it with thousands separators.
        StartGame("Coins=12345", "BestScore=98765", "MostCoins=4321", "FurthestDistance=2500", "TotalCoins=54321", "TotalDistance=123456");
        Tap("Achievements");

        Assert.Equal(GameState.MenuStatistics, GameData.GameState);
        foreach (string text in new[] { "12,345", "98,765", "4,321", "2,500", "54,321", "123,456", "First Steps", "Run 500m in one run." })
        {
            Assert.True(Shows(text), text);
        }
        Assert.False(Shows("Fashionista"));

        // Eight upward drags of 650 px scroll far enough to bring the later "Fashionista" entry in
        // and push the stats block, including "12,345", out.
        for (int i = 0; i < 8; i++)
        {
            Engine.Drag(320, 800, 320, 150);
        }
        Assert.True(Shows("Fashionista"));
        Assert.False(Shows("12,345"));

        Texture2D title = Menu.GUIAchievements.TextureTitle.Texture;
        Tap("StyleBackButton");
        Assert.Equal(GameState.MainMenu, GameData.GameState);
        // A different texture object after Back shows the screen's title texture is replaced when
        // it is left.
        Assert.NotSame(title, Menu.GUIAchievements.TextureTitle.Texture);
    }

    [Fact]
    public void RemoveAdsUnpaidChangesNothing()
    {
        StartGame();
        Tap("RemoveAdsButton");
        Engine.Wait(1);

        Assert.NotNull(Drawn("RemoveAdsButton"));
        Assert.Equal(0, PlayerPrefs.GetInt("removeads", 0));
    }

    [Fact]
    public void RemoveAdsPaidHidesTheButtonForGood()
    {
        StartGame();
        // Marks the product as paid before the tap, so the purchase goes through.
        GoogleIAB.MarkPaidForTest("removeads");
        Tap("RemoveAdsButton");

        Assert.Null(Drawn("RemoveAdsButton"));
        // The flag must reach the prefs file at once, not only at quit, because Restart then reads
        // it back.
        Assert.Contains("removeads=1", File.ReadAllLines(PrefsFile));

        Restart();
        Assert.Null(Drawn("RemoveAdsButton"));
        Assert.NotNull(Drawn("Play"));
    }
}
