/*
 * Tests the Store's upgrades, consumables and permanent abilities, including prices, the refusal
 * to overspend, achievements and scrolling. TapRow finds a row by the opening words of its
 * description, scrolls until it is in view, and clicks it. The coin amounts seeded through
 * OpenStore are chosen so the costs can be read from the coins left over.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoreTests : GameTest
{
    /// <summary>
    /// These names are also the prefs keys read back for the level-five check.
    /// </summary>
    private static readonly string[] Upgrades = { "TimeSlow", "Sprint", "Invincibility", "CoinMultiplier", "Magnet", "TripleValue" };

    private void OpenStore(params string[] prefs)
    {
        StartGame(prefs);
        Tap("Store");
        Assert.Equal(GameState.MenuStore, GameData.GameState);
    }

    // Scrolls the list until the row that starts with this description is well inside it, then taps it.
    private static void TapRow(string description)
    {
        // Checks again after every 200 px upward drag, and stops once the row exists with its top
        // at y 600 or less. After ten drags the row counts as missing.
        for (int drags = 0; Row(description) == null || Row(description).Rect.y > 600; drags++)
        {
            Assert.True(drags < 10, description + " is not in the store");
            Engine.Drag(320, 700, 320, 500);
        }
        GUIDraw row = Row(description);
        // Clicks 20 px in from the row's top-left corner.
        Engine.Click(row.Rect.x + 20, row.Rect.y + 20);
    }

    private static GUIDraw Row(string description)
    {
        // Draws with no text are skipped, and the first match in draw order wins.
        return Engine.Draws.FirstOrDefault(d => d.Text != null && d.Text.StartsWith(description));
    }

    [Fact]
    public void AnUpgradeGoesUpALevelAndIsSaved()
    {
        OpenStore("Coins=10000");
        TapRow("Unlock the Time Slow");

        Assert.Equal(1, PlayerData.TimeSlow);
        Assert.True(Shows("Slows time when picked up.\nSlows time for 5 seconds."));
        Assert.True(Shows("2,500"));
        // 2,500 and 9,000 must be on screen after the buy. After Restart, 9,000 and the level-1
        // description still show, so the new level was saved.
        Assert.True(Shows("9,000"));
        Assert.NotNull(Drawn("UpgradeLevelTextures[1]"));

        Restart();
        Tap("Store");
        Assert.True(Shows("9,000"));
        Assert.True(Shows("Slows time when picked up.\nSlows time for 5 seconds."));
    }

    [Fact]
    public void AConsumableCountGoesUp()
    {
        OpenStore("Coins=1200", "DoubleJump=3");
        TapRow("Double Jump");
        TapRow("Double Jump");

        Assert.Equal(5, PlayerData.DoubleJump);
        Assert.Equal(5, GameData.DoubleJumpQuantity);
        // Two buys take the count from 3 to 5 and the coins from 1,200 to 200, so each costs 500.
        Assert.Equal(200, PlayerData.Coins);
        Assert.True(Shows("5"));
        Assert.True(Shows("200"));
    }

    [Fact]
    public void APermanentAbilityIsBoughtOnce()
    {
        OpenStore("Coins=250000");
        TapRow("Permanent Boost.");
        Assert.Equal(1, PlayerData.PermaBoost);
        // The ability costs 100,000. A second tap charges nothing, because it can only be bought
        // once.
        Assert.Equal(150000, PlayerData.Coins);

        TapRow("Permanent Boost.");
        Assert.Equal(150000, PlayerData.Coins);
    }

    [Fact]
    public void TooFewCoinsBuyNothing()
    {
        // 400 coins is less than any of the three prices, so every tap is refused.
        OpenStore("Coins=400");
        TapRow("Unlock the Time Slow");
        TapRow("Double Jump");
        TapRow("Permanent Double Jump.");

        Assert.Equal(400, PlayerData.Coins);
        Assert.Equal(0, PlayerData.TimeSlow);
        Assert.Equal(0, PlayerData.DoubleJump);
        Assert.Equal(0, PlayerData.PermaDoubleJump);
    }

    [Fact]
    public void AchievementFourteenComesWithTheLastUpgradeBoughtOnce()
    {
        // With the other five upgrades already at level 1, buying the first Time Slow level gives
        // achievement 14 but not 25.
        OpenStore("Coins=5000", "Sprint=1", "Invincibility=1", "CoinMultiplier=1", "Magnet=1", "TripleValue=1");
        Assert.Equal(0, AchievementData.Achievements[14].Progress);

        TapRow("Unlock the Time Slow");
        Assert.Equal(1, AchievementData.Achievements[14].Progress);
        Assert.Equal(0, AchievementData.Achievements[25].Progress);
    }

    [Fact]
    public void EveryUpgradeAtLevelFiveIsFullyUpgradedAndEarnsAchievementTwentyFive()
    {
        // Every upgrade starts at level 4 with a million coins, so one tap on each row takes all
        // of them to 5.
        OpenStore(new[] { "Coins=1000000" }.Concat(Upgrades.Select(u => u + "=4")).ToArray());
        foreach (string description in new[] { "Slows time", "Sprint on", "Become invincible", "Multiply coins", "Draws coins", "Adds triple" })
        {
            TapRow(description);
        }

        Assert.All(Upgrades, u => Assert.Equal(5, PlayerPrefs.GetInt(u, 0)));
        Assert.Equal(1, AchievementData.Achievements[25].Progress);
        int coins = PlayerData.Coins;

        TapRow("Adds triple");
        // Tapping a maxed upgrade charges nothing and shows the fully-upgraded texture.
        Assert.Equal(coins, PlayerData.Coins);
        Assert.NotNull(Drawn("FullyUpgradedTexture"));
    }

    [Fact]
    public void TheListScrollsThroughAllFourteenRowsWithItsArrows()
    {
        OpenStore();
        Assert.Null(Drawn("UpArrow"));
        Assert.NotNull(Drawn("DownArrow"));

        // Ten 400 px drags reach the bottom. There the last row is visible and the first is not,
        // the down arrow is gone, and the up arrow shows.
        for (int i = 0; i < 10; i++)
        {
            Engine.Drag(320, 700, 320, 300);
        }

        Assert.True(Shows("Permanent Super Boost.\nGives you infinite\nSuper Boosts!"));
        Assert.False(Shows("Unlock the Time Slow powerup.\nSlows time when picked up."));
        Assert.NotNull(Drawn("UpArrow"));
        Assert.Null(Drawn("DownArrow"));
    }

    [Fact]
    public void BackAndEscapeReturnToTheMainMenu()
    {
        OpenStore();
        Tap("StyleBackButton");
        Assert.Equal(GameState.MainMenu, GameData.GameState);

        Engine.Wait(1);
        Tap("Store");
        Engine.Key(KeyCode.Escape);
        Assert.Equal(GameState.MainMenu, GameData.GameState);
    }
}
