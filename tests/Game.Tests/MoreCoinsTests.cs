/*
 * Tests the More Coins screen, which is opened from the Store through OpenMoreCoins. Unpaid pack
 * and Restore taps must leave coins, skins and the remove-ads flag as they were. Products marked
 * paid with GoogleIAB.MarkPaidForTest add their goods when tapped. Back and Escape both return to
 * the Store. The one-off resource pack sends the player back to the Store and disappears from the
 * screen once it is bought.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MoreCoinsTests : GameTest
{
    /// <summary>
    /// Seeds the given prefs, then opens the screen through the Store and confirms it is the
    /// current state before each test goes on.
    /// </summary>
    private void OpenMoreCoins(params string[] prefs)
    {
        StartGame(prefs);
        Tap("Store");
        Tap("StyleMoreCoinsButton");
        Assert.Equal(GameState.MenuMoreCoins, GameData.GameState);
    }

    [Fact]
    public void TheScreenShowsThePacksAndBackReturnsToTheStore()
    {
        OpenMoreCoins("Coins=2500");
        foreach (string name in new[] { "MoreCoinsTitleTexture", "MoreCoinsBronze", "MoreCoinsSilver", "MoreCoinsGold", "MoreCoinsGoldLarge", "MoreCoinsDiamond", "Restore", "StyleBackButton" })
        {
            Assert.NotNull(Drawn(name));
        }
        Assert.True(Shows("2,500"));

        Tap("StyleBackButton");
        Assert.Equal(GameState.MenuStore, GameData.GameState);

        Tap("StyleMoreCoinsButton");
        // Escape must return to the Store as well, not to the main menu.
        Engine.Key(KeyCode.Escape);
        Assert.Equal(GameState.MenuStore, GameData.GameState);
    }

    [Fact]
    public void UnpaidPacksAndRestoreChangeNothing()
    {
        OpenMoreCoins("Coins=100");
        foreach (string pack in new[] { "MoreCoinsBronze", "MoreCoinsSilver", "MoreCoinsGold", "MoreCoinsGoldLarge", "MoreCoinsDiamond", "Restore" })
        {
            Tap(pack);
        }

        Assert.Equal(100, PlayerData.Coins);
        Assert.Equal(0, PlayerData.SkinHUnlocked);
        Assert.Equal(0, PlayerPrefs.GetInt("removeads", 0));
        Assert.NotNull(Drawn("Restore"));
    }

    [Fact]
    public void PaidCoinPacksAddTheirCoins()
    {
        OpenMoreCoins("Coins=1");
        // Only the four coin products are marked paid; the resource pack "rp" is not, so its
        // button is never tapped here.
        foreach (string product in new[] { "4999coins", "50000coins", "300000coins", "1mcoins" })
        {
            GoogleIAB.MarkPaidForTest(product);
        }

        Tap("MoreCoinsBronze");
        // The totals add up as 1 + 4,999 = 5,000, then +50,000 = 55,000, +300,000 = 355,000,
        // +1,000,000 = 1,355,000.
        Assert.Equal(5000, PlayerData.Coins);
        Tap("MoreCoinsSilver");
        Assert.Equal(55000, PlayerData.Coins);
        Tap("MoreCoinsGold");
        Assert.Equal(355000, PlayerData.Coins);
        Tap("MoreCoinsGoldLarge");
        Assert.Equal(1355000, PlayerData.Coins);
        Assert.True(Shows("1,355,000"));
    }

    [Fact]
    public void ThePaidResourcePackGivesItsGoodsOnceAndGoesBack()
    {
        OpenMoreCoins("Coins=10", "Boost=1");
        GoogleIAB.MarkPaidForTest("rp");
        Tap("MoreCoinsDiamond");

        Assert.Equal(GameState.MenuStore, GameData.GameState);
        // Coins 10 + 150,000 = 150,010. DoubleJump, Resurrection and SuperBoost go from 0 to 2,
        // and Boost goes from 1 to 3, so the pack adds 2 of each and both skins.
        Assert.Equal(150010, PlayerData.Coins);
        Assert.Equal(1, PlayerData.SkinHUnlocked);
        Assert.Equal(1, PlayerData.SkinNinjaUnlocked);
        Assert.Equal(2, PlayerData.DoubleJump);
        Assert.Equal(2, PlayerData.Resurrection);
        Assert.Equal(3, PlayerData.Boost);
        Assert.Equal(2, PlayerData.SuperBoost);

        Tap("StyleMoreCoinsButton");
        // On the second visit the pack is gone, but the other packs are still offered.
        Assert.Null(Drawn("MoreCoinsDiamond"));
        Assert.NotNull(Drawn("MoreCoinsGoldLarge"));
    }

    [Fact]
    public void PaidRemoveAdsHidesRemoveAdsAndRestore()
    {
        OpenMoreCoins();
        // The two Backs go More Coins to Store, then Store to main menu, where the Remove Ads
        // button is.
        Tap("StyleBackButton");
        Tap("StyleBackButton");
        Engine.Wait(1);
        GoogleIAB.MarkPaidForTest("removeads");
        Tap("RemoveAdsButton");

        Assert.Null(Drawn("RemoveAdsButton"));
        Assert.Contains("removeads=1", File.ReadAllLines(PrefsFile));
        Tap("Store");
        Tap("StyleMoreCoinsButton");
        // Buying Remove Ads also hides Restore on the More Coins screen.
        Assert.Null(Drawn("Restore"));
    }
}
