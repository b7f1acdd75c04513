/*
 * Wraps PlayerPrefs in static properties: each getter reads its key afresh and each setter writes
 * it at once, so there is no cached copy to keep in step, and a compound assignment such as Coins
 * += n is one read and one write. Integer keys go through Get and Set with 0 as the default, so a
 * new player starts with no coins, level 0 of every upgrade and every skin locked. The float
 * settings carry their own defaults, and the arrays are plain tables indexed by level.
 */
using UnityEngine;

/// <summary>
/// What the player has saved: every value is kept in PlayerPrefs under its own name, so purchases,
/// stats and options persist. The price and level tables run from level 0 to 5.
/// </summary>
public static class PlayerData
{
    /// <summary>
    /// Each table has six entries, indexed 0 to 5; reading index 6 or more throws
    /// IndexOutOfRangeException, so a level used to index these must stay within 5.
    /// </summary>
    public static int[] TimeSlowPrices = { 1000, 2500, 5000, 10000, 20000, 40000 };
    public static int[] SprintPrices = { 1000, 2500, 5000, 10000, 20000, 40000 };
    public static int[] InvincibilityPrices = { 1500, 3000, 6000, 12000, 25000, 50000 };
    public static int[] CoinMultiplierPrices = { 1500, 3000, 6000, 12000, 25000, 50000 };
    public static int[] MagnetPrices = { 1000, 2500, 5000, 10000, 20000, 40000 };
    public static int[] TripleValuePrices = { 2000, 4000, 8000, 16000, 32000, 64000 };
    public static int DoubleJumpPrice = 500;
    public static int ResurrectionPrice = 1000;
    public static int SuperResurrectionPrice = 2500;
    public static int BoostPrice = 1500;
    public static int SuperBoostPrice = 3000;
    public static int PermaBoostPrice = 100000;
    public static int PermaDoubleJumpPrice = 75000;
    public static int PermaSuperBoostPrice = 150000;

    /// <summary>
    /// Level 0 gives 0 seconds and 0 metres in these tables, and a multiplier of 1 in
    /// CoinMultiplierAmounts, so an unbought upgrade gives nothing.
    /// </summary>
    public static float[] TimeSlowLengths = { 0f, 5f, 7f, 9f, 11f, 13f };
    public static float[] MagnetLengths = { 0f, 10f, 12f, 15f, 18f, 20f };
    public static int[] SprintDistances = { 0, 250, 500, 750, 1000, 1500 };
    public static int[] InvincibilityDistances = { 0, 250, 500, 750, 1000, 1500 };
    public static float[] CoinMultiplierAmounts = { 1f, 1.25f, 1.5f, 1.75f, 2f, 2.5f };

    /// <summary>
    /// The key strings are what is stored on the device: renaming one starts every existing player
    /// from the default. Each key here is distinct, so no two properties share a value.
    /// </summary>
    public static int Coins { get { return Get("Coins"); } set { Set("Coins", value); } }
    public static int TotalCoins { get { return Get("TotalCoins"); } set { Set("TotalCoins", value); } }
    public static int MostCoins { get { return Get("MostCoins"); } set { Set("MostCoins", value); } }
    public static int FurthestDistance { get { return Get("FurthestDistance"); } set { Set("FurthestDistance", value); } }
    public static int TotalDistance { get { return Get("TotalDistance"); } set { Set("TotalDistance", value); } }
    /// <summary>
    /// Kept as a float because the run score is a float; GamePlayer writes it only when a run beats
    /// it.
    /// </summary>
    public static float BestScore { get { return PlayerPrefs.GetFloat("BestScore", 0f); } set { PlayerPrefs.SetFloat("BestScore", value); } }
    public static int FacebookLiked { get { return Get("FacebookLiked"); } set { Set("FacebookLiked", value); } }
    public static int TwitterLiked { get { return Get("TwitterLiked"); } set { Set("TwitterLiked", value); } }

    /// <summary>
    /// These defaults apply until the first write: half sensitivity, full music and full sound.
    /// </summary>
    public static float Sensitivity { get { return PlayerPrefs.GetFloat("Sensitivity", 0.5f); } set { PlayerPrefs.SetFloat("Sensitivity", value); } }
    public static float Music { get { return PlayerPrefs.GetFloat("Music", 1f); } set { PlayerPrefs.SetFloat("Music", value); } }
    public static float Sound { get { return PlayerPrefs.GetFloat("Sound", 1f); } set { PlayerPrefs.SetFloat("Sound", value); } }

    public static int SkinSelected { get { return Get("SkinSelected"); } set { Set("SkinSelected", value); } }
    /// <summary>
    /// GamePlayer treats 1 as unlocked, and 0, the default, or any other value as locked.
    /// </summary>
    public static int SkinBUnlocked { get { return Get("SkinBUnlocked"); } set { Set("SkinBUnlocked", value); } }
    public static int SkinCUnlocked { get { return Get("SkinCUnlocked"); } set { Set("SkinCUnlocked", value); } }
    public static int SkinDUnlocked { get { return Get("SkinDUnlocked"); } set { Set("SkinDUnlocked", value); } }
    public static int SkinEUnlocked { get { return Get("SkinEUnlocked"); } set { Set("SkinEUnlocked", value); } }
    public static int SkinFUnlocked { get { return Get("SkinFUnlocked"); } set { Set("SkinFUnlocked", value); } }
    public static int SkinGUnlocked { get { return Get("SkinGUnlocked"); } set { Set("SkinGUnlocked", value); } }
    public static int SkinHUnlocked { get { return Get("SkinHUnlocked"); } set { Set("SkinHUnlocked", value); } }
    public static int SkinGirlUnlocked { get { return Get("SkinGirlUnlocked"); } set { Set("SkinGirlUnlocked", value); } }
    public static int SkinNinjaUnlocked { get { return Get("SkinNinjaUnlocked"); } set { Set("SkinNinjaUnlocked", value); } }

    public static int TimeSlow { get { return Get("TimeSlow"); } set { Set("TimeSlow", value); } }
    public static int Sprint { get { return Get("Sprint"); } set { Set("Sprint", value); } }
    public static int Invincibility { get { return Get("Invincibility"); } set { Set("Invincibility", value); } }
    public static int CoinMultiplier { get { return Get("CoinMultiplier"); } set { Set("CoinMultiplier", value); } }
    public static int Magnet { get { return Get("Magnet"); } set { Set("Magnet", value); } }
    public static int TripleValue { get { return Get("TripleValue"); } set { Set("TripleValue", value); } }
    /// <summary>
    /// Counts of consumables; csTempleRun copies them into GameData at the start of each run, and
    /// ActivateSuperResurrection writes its count back.
    /// </summary>
    public static int DoubleJump { get { return Get("DoubleJump"); } set { Set("DoubleJump", value); } }
    public static int Resurrection { get { return Get("Resurrection"); } set { Set("Resurrection", value); } }
    public static int SuperResurrection { get { return Get("SuperResurrection"); } set { Set("SuperResurrection", value); } }
    public static int Boost { get { return Get("Boost"); } set { Set("Boost", value); } }
    public static int SuperBoost { get { return Get("SuperBoost"); } set { Set("SuperBoost", value); } }
    public static int PermaBoost { get { return Get("PermaBoost"); } set { Set("PermaBoost", value); } }
    public static int PermaDoubleJump { get { return Get("PermaDoubleJump"); } set { Set("PermaDoubleJump", value); } }
    public static int PermaSuperBoost { get { return Get("PermaSuperBoost"); } set { Set("PermaSuperBoost", value); } }

    private static int Get(string key)
    {
        // A missing key gives 0 rather than an error.
        return PlayerPrefs.GetInt(key, 0);
    }

    private static void Set(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }
}
