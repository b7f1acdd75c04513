/*
 * Moves the run forward each frame while GameData says it is playing and not paused, turning speed
 * into whole metres of distance and score, and ends a boost once its distance is run.
 * SetPlayerAsPowered fixes where a boost stops and reads IsSuperBoosting, so it belongs after the
 * boost flag is set. KillPlayer banks the run into PlayerData and opens the death menu, and
 * unlockChar spends saved coins on skins through Pay.
 */
using UnityEngine;

/// <summary>
/// The runner: advances the run while it is played, carries boosts ahead, and banks the run when it ends.
/// </summary>
public class GamePlayer : MonoBehaviour
{
    public float BoostSpeed = 150f;
    public int BoostDistance = 1000;
    public int SuperBoostDistance = 2500;

    private float m_PartMetre;
    private int m_BoostEnd;

    void Update()
    {
        if (GameData.GameState != GameState.Playing || GameData.IsPaused)
        {
            return;
        }

        bool boosting = GameData.IsBoosting || GameData.IsSuperBoosting;
        // The fraction of a metre left from earlier frames is added back, so short frames still
        // count: at 15 a second and 1/30 s a frame, travel is 0.5 and then 1.0, giving 0 metres
        // and then 1.
        float travel = (boosting ? BoostSpeed : GameData.PlayerRunSpeed) * Time.deltaTime + m_PartMetre;
        int metres = (int)travel;
        m_PartMetre = travel - metres;

        GameData.DistanceThisRun += metres;
        // Each whole metre scores the sum of both multipliers; with the values a new run starts
        // with (1 and 0), that is one point a metre.
        GameData.ScoreThisRun += metres * (GameData.ScoreMultiplier + GameData.ScoreCoinMultiplier);
        GameData.PlayerTimer += Time.deltaTime;

        // m_BoostEnd starts at 0, so a boost flag set without a call to SetPlayerAsPowered ends on
        // the first frame it is seen.
        if (boosting && GameData.DistanceThisRun >= m_BoostEnd)
        {
            GameData.IsBoosting = false;
            GameData.IsSuperBoosting = false;
        }
    }

    public void SetPlayerAsPowered()
    {
        // Example: at 400 metres a super boost lasts until 2900 and a plain one until 1400.
        m_BoostEnd = GameData.DistanceThisRun + (GameData.IsSuperBoosting ? SuperBoostDistance : BoostDistance);
    }

    public void ActivateSuperResurrection()
    {
        GameData.SuperResurrectionQuantity--;
        PlayerData.SuperResurrection = GameData.SuperResurrectionQuantity;
        GameData.IsSuperResurrectionActive = true;
        AudioManager.Manager.PlaySound(AudioManager.Manager.PowerupActivated);
    }

    // Ends the run under way: its coins and stats are banked and the game-over screen opens.
    public void KillPlayer(string reason)
    {
        // A null current cell means no run is laid, since EndGame clears it, and Death means this
        // run is already banked, so a second call banks nothing twice.
        if (GameData.PlayerCurrentCell == null || GameData.GameState == GameState.Death)
        {
            return;
        }
        AVDebug.Log("Player killed: " + reason);

        int coins = GameData.CoinsCollectedOnRun;
        int distance = GameData.DistanceThisRun;
        PlayerData.Coins += coins;
        PlayerData.TotalCoins += coins;
        PlayerData.TotalDistance += distance;
        if (coins > PlayerData.MostCoins)
        {
            PlayerData.MostCoins = coins;
        }
        if (distance > PlayerData.FurthestDistance)
        {
            PlayerData.FurthestDistance = distance;
        }
        // Only a strictly higher score counts; a tie keeps the old best and reports no highscore.
        GameData.HitHighscore = GameData.ScoreThisRun > PlayerData.BestScore;
        if (GameData.HitHighscore)
        {
            PlayerData.BestScore = GameData.ScoreThisRun;
        }
        GameData.LoadSavedData();

        Time.timeScale = 1f;
        // The state changes only after banking, and it is this state that the guard at the top
        // checks.
        GameData.GameState = GameState.Death;
        MenuSys menu = (MenuSys)MenuSysData.Instance;
        menu.UpdateNumUpgradesAvailable();
        menu.OpenDeathMenu();
    }

    // Pays the price the game-over screen shows for this carousel slot and unlocks its skin;
    // false when it is locked and the coins fall short.
    public bool unlockChar(int skin)
    {
        switch (skin)
        {
            case 1: if (PlayerData.SkinBUnlocked != 1 && Pay(15000)) PlayerData.SkinBUnlocked = 1; return PlayerData.SkinBUnlocked == 1;
            case 2: if (PlayerData.SkinCUnlocked != 1 && Pay(20000)) PlayerData.SkinCUnlocked = 1; return PlayerData.SkinCUnlocked == 1;
            case 3: if (PlayerData.SkinDUnlocked != 1 && Pay(25000)) PlayerData.SkinDUnlocked = 1; return PlayerData.SkinDUnlocked == 1;
            case 4: if (PlayerData.SkinEUnlocked != 1 && Pay(30000)) PlayerData.SkinEUnlocked = 1; return PlayerData.SkinEUnlocked == 1;
            case 5: if (PlayerData.SkinHUnlocked != 1 && Pay(50000)) PlayerData.SkinHUnlocked = 1; return PlayerData.SkinHUnlocked == 1;
            case 6: if (PlayerData.SkinGirlUnlocked != 1 && Pay(60000)) PlayerData.SkinGirlUnlocked = 1; return PlayerData.SkinGirlUnlocked == 1;
            case 7: if (PlayerData.SkinNinjaUnlocked != 1 && Pay(70000)) PlayerData.SkinNinjaUnlocked = 1; return PlayerData.SkinNinjaUnlocked == 1;
            case 8: if (PlayerData.SkinFUnlocked != 1 && Pay(80000)) PlayerData.SkinFUnlocked = 1; return PlayerData.SkinFUnlocked == 1;
            case 9: if (PlayerData.SkinGUnlocked != 1 && Pay(90000)) PlayerData.SkinGUnlocked = 1; return PlayerData.SkinGUnlocked == 1;
        }
        // Slot numbers outside 1 to 9 cost nothing and report success; a skin already unlocked is
        // never charged again, because Pay is skipped.
        return true;
    }

    private bool Pay(int price)
    {
        // A balance exactly equal to the price is enough; on failure nothing is deducted and no
        // sound plays.
        if (PlayerData.Coins < price)
        {
            return false;
        }
        PlayerData.Coins -= price;
        AudioManager.PlayShopUpgrade();
        return true;
    }
}
