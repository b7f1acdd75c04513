/*
 * Plays runs from the main menu and checks the HUD, the timed distance marker, the tutorial,
 * boosts, pausing, resuming and banking the run. Play seeds prefs and starts a run. Engine.Wait
 * advances game time, so the seconds in each test are the timings being checked. Label reads the
 * text of the first draw with a given style. Several checks read GameData or PlayerData directly
 * after input, to confirm that spends and totals are applied and saved.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
    private void Play(params string[] prefs)
    {
        StartGame(prefs);
        Tap("Play");
        Assert.Equal(GameState.Playing, GameData.GameState);
    }

    private static string Label(string style)
    {
        // Throws if no draw has that style, so a missing HUD element fails the test.
        return Engine.Draws.First(d => d.Name == style).Text;
    }

    [Fact]
    public void PlayShowsTheHudAndTheRunAdvances()
    {
        Play("DoubleJump=3", "Resurrection=2", "TotalDistance=1");
        Engine.Wait(2);

        foreach (string name in new[] { "StylePauseButton", "HUDMultiplierTexture", "HUDMultiplierFill", "stDoubleJumpBack", "stResurrectionBack" })
        {
            Assert.NotNull(Drawn(name));
        }
        // The multiplier label uses the StyleGameOverUpgradesAvailable style on the HUD, and the
        // next label is the run's coin count.
        Assert.Equal("1x", Label("StyleGameOverUpgradesAvailable"));
        Assert.Equal("0", Label("StyleGameText"));
        Assert.True(Shows("3") && Shows("2"));
        int score = int.Parse(Label("StyleScoreRect"));
        // Two seconds into a run the score must fall between 25 and 35, and one second later it
        // must be higher.
        Assert.InRange(score, 25, 35);

        Engine.Wait(1);
        Assert.True(int.Parse(Label("StyleScoreRect")) > score);
    }

    [Fact]
    public void TheDistanceMarkerSlidesInAtEvery250Metres()
    {
        Play("TotalDistance=1");
        Engine.Wait(16);
        // No marker at 16 s; by 17.5 s it is drawn showing "250m", with its left edge at x = -15.
        Assert.Null(Drawn("StyleDistanceText"));

        Engine.Wait(1.5f);
        GUIDraw marker = Drawn("StyleDistanceText");
        Assert.Equal("250m", marker.Text);
        Assert.Equal(-15f, marker.Rect.x);
    }

    [Fact]
    public void AFirstRunGetsTheTutorialOverlaysAndArrows()
    {
        // With no prefs seeded the player has never run, so tutorial mode is on.
        Play();
        Assert.True(GameData.IsInTutorial);
        Engine.Wait(4);
        Assert.NotNull(Drawn("ChavBashTex"));

        // The jump overlay is up by 12.5 s, but its up arrow only appears by 15.5 s.
        Engine.Wait(8.5f);
        Assert.NotNull(Drawn("JumpTex"));
        Assert.Null(Drawn("TexUpArrow"));
        Engine.Wait(3);
        Assert.NotNull(Drawn("TexUpArrow"));
    }

    [Fact]
    public void ARunnerWhoHasRunGetsNoTutorial()
    {
        // A TotalDistance of 800 marks a runner who has run before, so no tutorial overlay appears
        // over 15 s.
        Play("TotalDistance=800");
        Engine.Wait(15);

        Assert.False(GameData.IsInTutorial);
        Assert.Null(Drawn("ChavBashTex"));
        Assert.Null(Drawn("JumpTex"));
    }

    [Fact]
    public void ABoostIsUsedUpAndCarriesTheRun1000MetresAhead()
    {
        Play("Boost=2", "TotalDistance=1");
        // With no super boosts seeded, that button is not drawn.
        Assert.Null(Drawn("ButtonSuperBoost"));
        Tap("ButtonBoost");

        Assert.True(GameData.IsBoosting);
        // The boost count drops from 2 to 1 on the tap, and the Boost button is hidden while
        // boosting.
        Assert.Equal(1, PlayerData.Boost);
        Assert.Null(Drawn("ButtonBoost"));
        Engine.Wait(7.5f);
        Assert.False(GameData.IsBoosting);
        // After 7.5 s the boost has ended, with the run between 1000 and 1120 m. After Restart the
        // count is still 1, so the spend was saved.
        Assert.InRange(GameData.DistanceThisRun, 1000, 1120);

        Restart();
        Assert.Equal(1, PlayerData.Boost);
    }

    [Fact]
    public void APermanentSuperBoostIsNotUsedUpAndCarriesTheRun2500MetresAhead()
    {
        Play("PermaSuperBoost=1", "TotalDistance=1");
        Tap("ButtonSuperBoost");

        Assert.True(GameData.IsSuperBoosting);
        // The SuperBoost count stays 0, so the permanent ability does not use any stock.
        Assert.Equal(0, PlayerData.SuperBoost);
        Engine.Wait(16.5f);
        // Still boosting at 16.5 s and finished by 17.5 s, with the run between 2500 and 2600 m.
        Assert.True(GameData.IsSuperBoosting);
        Engine.Wait(1);
        Assert.False(GameData.IsSuperBoosting);
        Assert.InRange(GameData.DistanceThisRun, 2500, 2600);
    }

    [Fact]
    public void ASuperResurrectionIsUsedUp()
    {
        Play("SuperResurrection=2", "TotalDistance=1");
        Tap("ButtonSuperResurrection");

        Assert.True(GameData.IsSuperResurrectionActive);
        Assert.Equal(1, PlayerData.SuperResurrection);
        Assert.Null(Drawn("ButtonSuperResurrection"));
    }

    [Fact]
    public void PauseHoldsTheRunAndShowsItsValues()
    {
        Play("TotalDistance=1");
        Engine.Wait(2);
        Tap("StylePauseButton");
        Engine.Wait(1);

        Assert.Equal(GameState.Pause, GameData.GameState);
        int distance = GameData.DistanceThisRun;
        // Paused, the score label shows the distance with commas, and the three stats draws read
        // the distance, then "0", then "1".
        Assert.Equal(AVUtility.NumberWithCommas(distance), Label("StyleScoreText"));
        Assert.Equal(new[] { distance.ToString(), "0", "1" }, Engine.Draws.Where(d => d.Name == "StyleStatsText").Select(d => d.Text));
        Assert.NotNull(Drawn("StylePauseResumeButton"));

        Engine.Wait(2);
        // Two more seconds of waiting leave the distance unchanged, which shows the run is held.
        Assert.Equal(distance, GameData.DistanceThisRun);
    }

    [Fact]
    public void ResumeCountsDownThreeSecondsBeforeTheRunGoesOn()
    {
        Play("TotalDistance=1");
        Engine.Wait(1);
        // P pauses the run; the half-second wait lets the pause take hold before the distance is
        // sampled.
        Engine.Key(KeyCode.P);
        Engine.Wait(0.5f);
        int distance = GameData.DistanceThisRun;
        Tap("StylePauseResumeButton");

        Assert.Equal(GameState.Playing, GameData.GameState);
        // The state is Playing at once, but a 3, 2 countdown runs first. At 2.8 s the distance is
        // still frozen; by 3.8 s the run is unpaused and moving again.
        Assert.True(Shows("3"));
        Engine.Wait(1);
        Assert.True(Shows("2"));
        Engine.Wait(1.8f);
        Assert.Equal(distance, GameData.DistanceThisRun);
        Engine.Wait(1);
        Assert.False(GameData.IsPaused);
        Assert.True(GameData.DistanceThisRun > distance);
    }

    [Fact]
    public void QuittingToTheMenuBanksTheRun()
    {
        Play("TotalDistance=100", "FurthestDistance=10", "Coins=5");
        Engine.Wait(2);
        // Sets the run's coins directly, so the banking can be checked with known numbers.
        GameData.CoinsCollectedOnRun = 7;
        Engine.Key(KeyCode.Escape);
        Engine.Wait(0.5f);
        int distance = GameData.DistanceThisRun;
        Tap("StyleMainMenuButton");
        Engine.Wait(1);

        Assert.Equal(GameState.MainMenu, GameData.GameState);
        // Banking adds the run to TotalDistance (100 + distance) and replaces FurthestDistance
        // with it. Coins become 5 + 7 = 12, and MostCoins takes the run's 7.
        Assert.Equal(100 + distance, PlayerData.TotalDistance);
        Assert.Equal(distance, PlayerData.FurthestDistance);
        Assert.Equal(12, PlayerData.Coins);
        Assert.Equal(7, PlayerData.MostCoins);
        Assert.NotNull(Drawn("Store"));
    }
}
