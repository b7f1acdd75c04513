/*
 * Drives the game to the game-over screen and checks it: what a death adds to the saved totals and
 * best score, the drawn stats and upgrade badge, the skin carousel moved by keys, taps and swipes,
 * unlocking with coins, and leaving through Store, Home or Escape. Each test reaches the screen
 * through Die, which starts from that test's prefs, plays two seconds, sets the run's coins and
 * kills the player.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameOverTests : GameTest
{
    // Plays for two seconds with these coins collected, then the player hits an obstacle, as the host's kill does.
    private void Die(int coinsCollected, params string[] prefs)
    {
        StartGame(prefs);
        Tap("Play");
        Engine.Wait(2);
        // Set after two seconds of play and just before the death, so the death banks this count
        // (test one: 100 + 5 = 105).
        GameData.CoinsCollectedOnRun = coinsCollected;
        ((GamePlayer)Object.FindObjectOfType(typeof(GamePlayer))).KillPlayer("Splat!");
        // One second of frames lets the death take effect before the state is checked.
        Engine.Wait(1);
        Assert.Equal(GameState.Death, GameData.GameState);
    }

    private static int SelectedDot()
    {
        // Index of the selected dot among the carousel dots in draw order, or -1 when no selected
        // dot was drawn.
        return Engine.Draws.Where(d => d.Name.StartsWith("TextureCharacterDot")).ToList().FindIndex(d => d.Name == "TextureCharacterDotSelect");
    }

    [Fact]
    public void DeathBanksTheRunAndABeatenBestScoreShowsTheStar()
    {
        // The run adds to the totals: Coins 100 + 5 = 105, TotalCoins 50 + 5 = 55, MostCoins rises
        // from 3 to 5, and the saved best score of 10 is beaten.
        Die(5, "Coins=100", "TotalCoins=50", "MostCoins=3", "TotalDistance=1", "BestScore=10");
        int distance = GameData.DistanceThisRun;

        Assert.Equal(105, PlayerData.Coins);
        Assert.Equal(55, PlayerData.TotalCoins);
        Assert.Equal(5, PlayerData.MostCoins);
        // No FurthestDistance was saved, so this run's distance becomes it.
        Assert.Equal(distance, PlayerData.FurthestDistance);
        Assert.Equal(1 + distance, PlayerData.TotalDistance);
        Assert.Equal(GameData.ScoreThisRun, PlayerData.BestScore);
        Assert.True(GameData.HitHighscore);
        Assert.NotNull(Drawn("TextureHighScoreStar"));
    }

    [Fact]
    public void ALowerScoreKeepsTheBestScoreAndShowsNoStar()
    {
        // Saved bests far above a two-second run stay as they are, and no star is drawn.
        Die(0, "TotalDistance=1", "BestScore=100000", "FurthestDistance=5000");

        Assert.Equal(100000f, PlayerData.BestScore);
        Assert.Equal(5000, PlayerData.FurthestDistance);
        Assert.False(GameData.HitHighscore);
        Assert.Null(Drawn("TextureHighScoreStar"));
    }

    [Fact]
    public void TheScreenShowsTheRunTheUpgradesItsCoinsAffordAndTheEquippedSkin()
    {
        Die(0, "Coins=20000", "TotalDistance=1", "SkinDUnlocked=1", "SkinSelected=3");

        string distance = GameData.DistanceThisRun + "m";
        // The three stat labels in draw order: distance with an m, coins with thousands commas,
        // and the multiplier.
        Assert.Equal(new[] { distance, "20,000", "1x" }, Engine.Draws.Where(d => d.Name == "StyleStatsText").Select(d => d.Text));
        Assert.Equal(AVUtility.NumberWithCommas((int)GameData.ScoreThisRun), Drawn("StyleScoreText").Text);
        Assert.Equal("6", Drawn("StyleStoreCounterText").Text);
        // SkinSelected=3 puts the selected dot at index 3.
        Assert.Equal(3, SelectedDot());
        Assert.NotNull(Drawn("RunAgain"));
    }

    [Fact]
    public void NoUpgradeAffordedHidesTheBadge()
    {
        Die(0, "Coins=10", "TotalDistance=1");

        Assert.Null(Drawn("StyleStoreCounterText"));
        Assert.Null(Drawn("TextureStoreCount"));
    }

    [Fact]
    public void TheCarouselMovesByKeyTapAndSwipeAndShowsTheLockedPrice()
    {
        Die(0, "TotalDistance=1");
        // The right arrow moves to index 1, a locked skin priced 15,000, which shows the padlock
        // and hides both RunAgain and UnlockCostume.
        Engine.Key(KeyCode.RightArrow);
        Engine.Wait(0.5f);
        Assert.Equal(1, SelectedDot());
        Assert.True(Shows("15,000 coins to unlock"));
        Assert.NotNull(Drawn("TexturePadlock"));
        Assert.Null(Drawn("RunAgain"));
        Assert.Null(Drawn("UnlockCostume"));

        // A click at x = 500 also steps right, to 2.
        Engine.Click(500, 460);
        Engine.Wait(0.5f);
        Assert.Equal(2, SelectedDot());
        Assert.True(Shows("20,000 coins to unlock"));

        // A leftward drag of 150 pixels steps right again, to 3; the next drag, key and click step
        // back 3, 2, 1, 0.
        Engine.Drag(400, 460, 250, 460);
        Engine.Wait(0.5f);
        Assert.Equal(3, SelectedDot());

        Engine.Drag(250, 460, 400, 460);
        Engine.Wait(0.5f);
        Engine.Key(KeyCode.LeftArrow);
        Engine.Wait(0.5f);
        Engine.Click(100, 460);
        Engine.Wait(0.5f);
        Assert.Equal(0, SelectedDot());
        // Left from the first dot wraps to index 8, priced 80k.
        Engine.Key(KeyCode.LeftArrow);
        Engine.Wait(0.5f);
        Assert.Equal(8, SelectedDot());
        Assert.True(Shows("80k coins to unlock"));
    }

    [Fact]
    public void EnoughCoinsUnlockTheShownSkinAndRunAgainEquipsIt()
    {
        Die(0, "Coins=20000", "TotalDistance=1");
        Engine.Key(KeyCode.RightArrow);
        Engine.Wait(0.5f);
        // Paying 15,000 for skin 1 leaves 20,000 − 15,000 = 5,000, shown as 5,000.
        Tap("UnlockCostume");

        Assert.Equal(1, PlayerData.SkinBUnlocked);
        Assert.Equal(5000, PlayerData.Coins);
        Assert.True(Shows("5,000"));
        Assert.Null(Drawn("TexturePadlock"));

        // RunAgain equips skin 1 and starts a run.
        Tap("RunAgain");
        Assert.Equal(1, PlayerData.SkinSelected);
        Assert.Equal(GameState.Playing, GameData.GameState);
    }

    [Fact]
    public void TooFewCoinsUnlockNothing()
    {
        // One coin short of the 15,000 price.
        Die(0, "Coins=14999", "TotalDistance=1");
        Engine.Key(KeyCode.RightArrow);
        Engine.Wait(0.5f);
        // A click here must leave both the coins and the lock unchanged.
        Engine.Click(320, 485);

        Assert.Equal(0, PlayerData.SkinBUnlocked);
        Assert.Equal(14999, PlayerData.Coins);
        Assert.True(Shows("15,000 coins to unlock"));
    }

    [Fact]
    public void StoreHomeAndEscapeLeaveTheGameOverScreen()
    {
        // Each Die calls StartGame, which resets the engine and rebuilds the scene, so each of the
        // three exits starts from a fresh death.
        Die(0, "TotalDistance=1");
        Tap("Store");
        Assert.Equal(GameState.MenuStore, GameData.GameState);

        Die(0, "TotalDistance=1");
        Tap("Home");
        Assert.Equal(GameState.MainMenu, GameData.GameState);

        Die(0, "TotalDistance=1");
        Engine.Key(KeyCode.Escape);
        Assert.Equal(GameState.MainMenu, GameData.GameState);
    }
}
