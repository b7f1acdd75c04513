/// <summary>
/// The state of the menus and of the run in progress.
/// </summary>
public static class GameData
{
    /// <summary>
    /// Starts at the main menu; Program.PrintScreen prints it with each screen.
    /// </summary>
    public static GameState GameState = GameState.MainMenu;
    public static stCell PlayerCurrentCell;

    public static int CoinsToSpend;
    public static int CoinsCollectedOnRun;
    public static int CoinsMostCollectedOnRun;
    public static int CoinsTotalCollected;
    public static int DistanceThisRun;
    public static int DistanceMostRun;
    public static int DistanceTotalRun;
    public static int BestScore;
    public static float ScoreThisRun;
    /// <summary>
    /// Starts at 1, unlike the other counts, which start at 0.
    /// </summary>
    public static int ScoreMultiplier = 1;
    public static int ScoreCoinMultiplier;
    public static int ChavsHit;
    public static float MultiplierGlowTime;
    public static float MultiplierHeight;
    public static float PlayerTimer;
    public static float ResurrectionCooldownLeft;
    public static float PlayerRunSpeed;

    public static int TimeSlowlevel;
    public static int SprintLevel;
    public static int InvincibilityLevel;
    public static int CoinMultiplierLevel;
    public static int MagnetLevel;
    public static int TripleValueLevel;
    public static int DoubleJumpQuantity;
    public static int ResurrectionQuantity;
    public static int SuperResurrectionQuantity;
    public static int BoostQuantity;
    public static int SuperBoostQuantity;

    public static float OptionSensitivity;
    public static float OptionMusicVolume;
    public static float OptionSoundVolume;

    public static bool HasPostedToFacebook;
    public static bool HasPostedToTwitter;
    public static bool HitHighscore;
    public static bool IsBoosting;
    public static bool IsSuperBoosting;
    public static bool IsCameraInCutscene;
    public static bool IsInTutorial;
    public static bool IsPaused;
    public static bool IsResurrectionActive;
    public static bool IsSuperResurrectionActive;
    public static bool MovingBackBarDown;

    // The HUD's texts
    public static string CoinHUDString { get { return AVUtility.NumberWithCommas(CoinsCollectedOnRun); } }
    /// <summary>
    /// Plain numbers, unlike CoinHUDString: 1234 shows as "1234" here and as "1,234" for coins.
    /// </summary>
    public static string DoubleJumpHUDString { get { return DoubleJumpQuantity.ToString(); } }
    public static string ResurrectionHUDString { get { return ResurrectionQuantity.ToString(); } }

    // Copies what the player has saved into the game's state.
    public static void LoadSavedData()
    {
        // Only saved values are copied; run counters such as CoinsCollectedOnRun, DistanceThisRun
        // and ScoreThisRun keep whatever they held. Nothing in this class writes these fields back
        // to PlayerData.
        CoinsToSpend = PlayerData.Coins;
        CoinsTotalCollected = PlayerData.TotalCoins;
        CoinsMostCollectedOnRun = PlayerData.MostCoins;
        DistanceMostRun = PlayerData.FurthestDistance;
        DistanceTotalRun = PlayerData.TotalDistance;
        BestScore = (int)PlayerData.BestScore;

        TimeSlowlevel = PlayerData.TimeSlow;
        SprintLevel = PlayerData.Sprint;
        InvincibilityLevel = PlayerData.Invincibility;
        CoinMultiplierLevel = PlayerData.CoinMultiplier;
        MagnetLevel = PlayerData.Magnet;
        TripleValueLevel = PlayerData.TripleValue;
        DoubleJumpQuantity = PlayerData.DoubleJump;
        ResurrectionQuantity = PlayerData.Resurrection;
        SuperResurrectionQuantity = PlayerData.SuperResurrection;
        BoostQuantity = PlayerData.Boost;
        SuperBoostQuantity = PlayerData.SuperBoost;

        OptionSensitivity = PlayerData.Sensitivity;
        OptionMusicVolume = PlayerData.Music;
        // AudioManager reads this at each effect and when the ambient loop starts, so loading it
        // before sounds play sets their volume.
        OptionSoundVolume = PlayerData.Sound;
    }
}
