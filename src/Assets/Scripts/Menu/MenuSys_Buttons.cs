/*
 * Handles the menu system's button callbacks and its immediate-mode drawing. Store purchases spend
 * the coin balance held in PlayerData.Coins and mirrored in GameData.CoinsToSpend. Coin packs
 * either start a GoogleIAB purchase or add coins. Navigation handlers switch screens, audio, menu
 * characters and ad requests. OnGUI is the per-pass entry point: it picks one screen-drawing
 * method from GameData.GameState. Every handler that changes the coin balance then rebuilds
 * m_CoinCountString so the shown total matches. OnPlayPressed and OnRunAgainPressed clear the
 * tutorial state and end with resetData, which clears the active power-up flags.
 */
using System.Text;
using PlayHaven;
using UnityEngine;
using System.Collections;


public partial class MenuSys : MenuSysData
{
    /// <summary>
    /// If the skin is already unlocked it is simply selected as index 7. Otherwise the flat price
    /// of 5000 is checked against a fresh copy of PlayerData.Coins. Example: 6200 coins leaves
    /// 1200; the skin is unlocked, selected and redrawn, and the coin string is rebuilt. With 4999
    /// coins the call goes to NotEnoughCoins and nothing changes.
    /// </summary>
    protected void OnBuySkinH()
    {
        if (PlayerData.SkinHUnlocked == 1)
        {
            PlayerData.SkinSelected = 7;
            this.UpdateSkins();
        }
        else
        {
            // The mirror is copied from PlayerData.Coins before the check, so an out-of-step
            // CoinsToSpend does not decide this purchase.
            GameData.CoinsToSpend = PlayerData.Coins;
            if (GameData.CoinsToSpend >= 5000)
            {
                PlayerData.Coins -= 5000;
                GameData.CoinsToSpend = PlayerData.Coins;
                PlayerData.SkinHUnlocked = 1;
                PlayerData.SkinSelected = 7;
                this.UpdateSkins();
                this.m_CoinCountString = AVUtility.NumberWithCommas(GameData.CoinsToSpend);
                AudioManager.PlayShopUpgrade();
            }
            else
            {
                this.NotEnoughCoins();
            }
        }
    }

    /// <summary>
    /// Same flow as OnBuySkinH, but with skin index 9 and the ninja unlock flag.
    /// </summary>
    protected void OnBuySkinNinja()
    {
        if (PlayerData.SkinNinjaUnlocked == 1)
        {
            PlayerData.SkinSelected = 9;
            this.UpdateSkins();
        }
        else
        {
            GameData.CoinsToSpend = PlayerData.Coins;
            if (GameData.CoinsToSpend >= 5000)
            {
                PlayerData.Coins -= 5000;
                GameData.CoinsToSpend = PlayerData.Coins;
                PlayerData.SkinNinjaUnlocked = 1;
                PlayerData.SkinSelected = 9;
                this.UpdateSkins();
                this.m_CoinCountString = AVUtility.NumberWithCommas(GameData.CoinsToSpend);
                AudioManager.PlayShopUpgrade();
            }
            else
            {
                this.NotEnoughCoins();
            }
        }
    }

    /// <summary>
    /// Level 5 is the cap; at 5 or above a press does nothing, not even NotEnoughCoins. The price
    /// is looked up in PlayerData.SprintPrices by the current level. The check uses
    /// GameData.CoinsToSpend as it stands, without first copying PlayerData.Coins into it.
    /// </summary>
    protected void OnBuySprint()
    {
        if (GameData.SprintLevel < 5)
        {
            if (GameData.CoinsToSpend >= PlayerData.SprintPrices[GameData.SprintLevel])
            {
                // When the mirrored balance covers the price but PlayerData.Coins does not, the
                // level goes down by one (not below zero) and a dialog is shown instead of an
                // upgrade. Example: CoinsToSpend 800, Coins 300, price 500 and Sprint 2 give
                // Sprint 1. Coins become 300 − 500 = −200, which is clamped to 0.
                if (PlayerData.Coins < PlayerData.SprintPrices[GameData.SprintLevel])
                {
                    if (PlayerData.Sprint > 0)
                    {
                        PlayerData.Sprint--;
                    }
                    AVDialogBox.showConfirmBox("Angry Gran Run is ANGRY", "Cheating is bad mmkay.");
                }
                else
                {
                    PlayerData.Sprint++;
                }

                // The price is subtracted in both branches, always using the level from before the
                // change. The clamp below keeps the balance from going negative in the mismatch
                // case.
                PlayerData.Coins -= PlayerData.SprintPrices[GameData.SprintLevel];
                if (PlayerData.Coins < 0)
                {
                    PlayerData.Coins = 0;
                }
                // CoinsToSpend is synced only after the deduction; from here on both balances
                // agree.
                GameData.CoinsToSpend = PlayerData.Coins;
                GameData.SprintLevel = PlayerData.Sprint;
                StoreButtonSprint.Level = PlayerData.Sprint;
                // MonetaryAmount is read from SprintPrices at the new level, so the array needs an
                // entry for every level this method can reach, including 5.
                StoreButtonSprint.MonetaryAmount = PlayerData.SprintPrices[GameData.SprintLevel];
                AudioManager.PlayShopUpgrade();
                this.m_CoinCountString = AVUtility.NumberWithCommas(GameData.CoinsToSpend);
                // This runs after the level, balance and button are all updated, so the
                // achievement check sees the new level.
                this.CheckForAchievements();
            }
            else
            {
                this.NotEnoughCoins();
            }
        }
    }

    /// <summary>
    /// A consumable with no cap: each purchase adds one after the balance is refreshed from
    /// PlayerData.Coins. Example: 1200 coins and a price of 1000 leave 200 and raise the count by
    /// one.
    /// </summary>
    protected void OnBuySuperBoost()
    {
        GameData.CoinsToSpend = PlayerData.Coins;
        if (GameData.CoinsToSpend >= PlayerData.SuperBoostPrice)
        {
            PlayerData.Coins -= PlayerData.SuperBoostPrice;
            PlayerData.SuperBoost++;
            GameData.CoinsToSpend = PlayerData.Coins;
            // The count is copied into GameData and onto the store button, so the HUD checks and
            // the store show the same quantity.
            GameData.SuperBoostQuantity = PlayerData.SuperBoost;
            AudioManager.PlayShopUpgrade();
            StoreButtonSuperBoost.Level = PlayerData.SuperBoost;
            this.m_CoinCountString = AVUtility.NumberWithCommas(GameData.CoinsToSpend);
        }
        else
        {
            this.NotEnoughCoins();
        }
    }

    /// <summary>
    /// Same pattern as OnBuySuperBoost, applied to the super resurrection count and price.
    /// </summary>
    protected void OnBuySuperResurrection()
    {
        GameData.CoinsToSpend = PlayerData.Coins;
        if (GameData.CoinsToSpend >= PlayerData.SuperResurrectionPrice)
        {
            PlayerData.Coins -= PlayerData.SuperResurrectionPrice;
            PlayerData.SuperResurrection++;
            GameData.CoinsToSpend = PlayerData.Coins;
            GameData.SuperResurrectionQuantity = PlayerData.SuperResurrection;
            StoreButtonSuperResurrection.Level = PlayerData.SuperResurrection;
            AudioManager.PlayShopUpgrade();
            this.m_CoinCountString = AVUtility.NumberWithCommas(GameData.CoinsToSpend);
        }
        else
        {
            this.NotEnoughCoins();
        }
    }

    /// <summary>
    /// Mirrors OnBuySprint using TimeSlowPrices, PlayerData.TimeSlow and GameData.TimeSlowlevel.
    /// The same cap of 5, mismatch handling, clamp at zero and next-price lookup apply.
    /// </summary>
    protected void OnBuyTimeSlow()
    {
        if (GameData.TimeSlowlevel < 5)
        {
            if (GameData.CoinsToSpend >= PlayerData.TimeSlowPrices[GameData.TimeSlowlevel])
            {
                if (PlayerData.Coins < PlayerData.TimeSlowPrices[GameData.TimeSlowlevel])
                {
                    if (PlayerData.TimeSlow > 0)
                    {
                        PlayerData.TimeSlow--;
                    }
                    AVDialogBox.showConfirmBox("Angry Gran Run is ANGRY", "Cheating is bad mmkay.");
                }
                else
                {
                    PlayerData.TimeSlow++;
                }

                PlayerData.Coins -= PlayerData.TimeSlowPrices[GameData.TimeSlowlevel];
                if (PlayerData.Coins < 0)
                {
                    PlayerData.Coins = 0;
                }
                GameData.CoinsToSpend = PlayerData.Coins;
                GameData.TimeSlowlevel = PlayerData.TimeSlow;
                StoreButtonTimeSlow.Level = PlayerData.TimeSlow;
                StoreButtonTimeSlow.MonetaryAmount = PlayerData.TimeSlowPrices[GameData.TimeSlowlevel];
                AudioManager.PlayShopUpgrade();
                this.m_CoinCountString = AVUtility.NumberWithCommas(GameData.CoinsToSpend);
                this.CheckForAchievements();
            }
            else
            {
                this.NotEnoughCoins();
            }
        }
    }
/// <summary>
/// Mirrors OnBuySprint for the triple-value upgrade, using TripleValuePrices,
/// PlayerData.TripleValue and GameData.TripleValueLevel.
/// </summary>
protected void OnBuyTripleValue()
    {
        if (GameData.TripleValueLevel < 5)
        {
            if (GameData.CoinsToSpend >= PlayerData.TripleValuePrices[GameData.TripleValueLevel])
            {
                if (PlayerData.Coins < PlayerData.TripleValuePrices[GameData.TripleValueLevel])
                {
                    if (PlayerData.TripleValue > 0)
                    {
                        PlayerData.TripleValue--;
                    }
                    AVDialogBox.showConfirmBox("Angry Gran Run is ANGRY", "Cheating is bad mmkay.");
                }
                else
                {
                    PlayerData.TripleValue++;
                }

                PlayerData.Coins -= PlayerData.TripleValuePrices[GameData.TripleValueLevel];
                if (PlayerData.Coins < 0)
                {
                    PlayerData.Coins = 0;
                }
                GameData.CoinsToSpend = PlayerData.Coins;
                GameData.TripleValueLevel = PlayerData.TripleValue;
                StoreButtonTripleValue.Level = PlayerData.TripleValue;
                StoreButtonTripleValue.MonetaryAmount = PlayerData.TripleValuePrices[GameData.TripleValueLevel];
                AudioManager.PlayShopUpgrade();
                this.m_CoinCountString = AVUtility.NumberWithCommas(GameData.CoinsToSpend);
                this.CheckForAchievements();
            }
            else
            {
                this.NotEnoughCoins();
            }
        }
    }

    /// <summary>
    /// Only starts the GoogleIAB purchase for the remove-ads product; nothing is granted here.
    /// </summary>
    protected void OnRemoveAdsBought()
    {
        GoogleIAB.purchaseProduct("removeads");
    }

    /// <summary>
    /// Calls purchaseProduct with a different product id from OnRemoveAdsBought, then logs the
    /// press.
    /// </summary>
    protected void OnRemoveAdsBoughtBACKUP()
    {
        purchaseProduct("removeadsbutton_vikingsNON");
        Debug.Log("remove ads pressed");
    }

    /// <summary>
    /// Adds the pack's 4999 coins to PlayerData.Coins and GameData.CoinsToSpend separately rather
    /// than copying one into the other. It then rebuilds the coin-count textures and string. It
    /// does not contact the store.
    /// </summary>
    protected void OnCoinAPurchaseBought()
    {
        PlayerData.Coins += 4999;
        GameData.CoinsToSpend += 4999;
        ConstructCoinCountTextures();
        this.m_CoinCountString = AVUtility.NumberWithCommas(GameData.CoinsToSpend);
    }

    /// <summary>
    /// Starts the store purchase for productIdentifiers[1]. No coins are added here; that is done
    /// in OnCoinAPurchaseBought.
    /// </summary>
    protected void OnCoinAPurchasePressed()
    {
        GoogleIAB.purchaseProduct(productIdentifiers[1]);
    }

    /// <summary>
    /// Adds 50000 coins the same way as OnCoinAPurchaseBought.
    /// </summary>
    protected void OnCoinBPurchaseBought()
    {
        PlayerData.Coins += 50000;
        GameData.CoinsToSpend += 50000;
        ConstructCoinCountTextures();
        this.m_CoinCountString = AVUtility.NumberWithCommas(GameData.CoinsToSpend);
    }

    protected void OnCoinBPurchasePressed()
    {
        GoogleIAB.purchaseProduct(productIdentifiers[2]);
    }

    /// <summary>
    /// Adds 300000 coins the same way as OnCoinAPurchaseBought.
    /// </summary>
    protected void OnCoinCPurchaseBought()
    {
        PlayerData.Coins += 300000;
        GameData.CoinsToSpend += 300000;
        ConstructCoinCountTextures();
        this.m_CoinCountString = AVUtility.NumberWithCommas(GameData.CoinsToSpend);
    }

    protected void OnCoinCPurchasePressed()
    {
        GoogleIAB.purchaseProduct(productIdentifiers[3]);
    }

    /// <summary>
    /// A bundle grant guarded by the ResourcePack key in PlayerPrefs. When the key is already 1 the
    /// method does nothing. Otherwise it adds 150000 coins, unlocks both paid skins, adds two each
    /// of double jump, resurrection, boost and super boost, stores the flag, and leaves the screen
    /// through OnBackPressed.
    /// </summary>
    protected void OnCoinDPurchaseBought()
    {
        if (PlayerPrefs.GetInt("ResourcePack", 0) != 1)
        {
            PlayerData.Coins += 150000;
            GameData.CoinsToSpend += 150000;
            ConstructCoinCountTextures();

            PlayerData.SkinHUnlocked = 1;
            PlayerData.SkinNinjaUnlocked = 1;
            this.UpdateSkins();

            // Each consumable is written to PlayerData, then copied to its GameData quantity, then
            // shown on its store button, so all three agree.
            PlayerData.DoubleJump += 2;
            GameData.DoubleJumpQuantity = PlayerData.DoubleJump;
            StoreButtonDoubleJump.Level = PlayerData.DoubleJump;

            PlayerData.Resurrection += 2;
            GameData.ResurrectionQuantity = PlayerData.Resurrection;
            StoreButtonResurrection.Level = PlayerData.Resurrection;

            PlayerData.Boost += 2;
            GameData.BoostQuantity = PlayerData.Boost;
            StoreButtonBoost.Level = PlayerData.Boost;

            PlayerData.SuperBoost += 2;
            GameData.SuperBoostQuantity = PlayerData.SuperBoost;
            StoreButtonSuperBoost.Level = PlayerData.SuperBoost;

            this.UpdateSkins();
            // The flag is written only after every grant, so any later call finds it set and
            // grants nothing.
            PlayerPrefs.SetInt("ResourcePack", 1);

            this.m_CoinCountString = AVUtility.NumberWithCommas(GameData.CoinsToSpend);
            this.OnBackPressed();
            return;
        }
    }

    protected void OnCoinDPurchasePressed()
    {
        // Uses productIdentifiers[5], while the E tile uses index 4.
        GoogleIAB.purchaseProduct(productIdentifiers[5]);
    }

    protected void OnCoinEPurchaseBought()
    {
        // Adds 1000000 coins the same way as OnCoinAPurchaseBought.
        PlayerData.Coins += 1000000;
        GameData.CoinsToSpend += 1000000;
        ConstructCoinCountTextures();
        this.m_CoinCountString = AVUtility.NumberWithCommas(GameData.CoinsToSpend);
    }

    protected void OnCoinEPurchasePressed()
    {
        GoogleIAB.purchaseProduct(productIdentifiers[4]);
    }

    /// <summary>
    /// House-ad data is refreshed first. The handler then does nothing while a fullscreen ad shows
    /// or once GameData.HasPostedToFacebook is set. If the player has not liked the page, it
    /// returns to the menu and opens the coin screen. Otherwise it sets the posted flag before
    /// sending, so later presses are ignored, and posts a message built from the run score cast to
    /// int.
    /// </summary>
    void OnFacebookPressed()
    {

        AVHouseAdManager.Manager.GetXMLFromServer(false);
        if (AVHouseAdManager.Manager.IsFullscreenAdShowing() || GameData.HasPostedToFacebook)
        {

            return;
        }

        if (PlayerData.FacebookLiked == 0)  {
            OnHomePressed();
            this.OnMoreCoinsPressed();
            
        }
        else {
            GameData.HasPostedToFacebook = true;
            StringBuilder message = new StringBuilder();
            message.Append("I just got a massive score of ");
            message.Append(AVUtility.NumberWithCommas((int)GameData.ScoreThisRun));
            message.Append(" on Crazy Gran Run! Try and beat me by downloading Crazy Gran Run!");
            AVFacebookUnity.Instance.PostMessage(message.ToString());
        }
    }

    /// <summary>
    /// Ends the current game before opening the coin screen, then switches to street ambience and
    /// the forward menu sound.
    /// </summary>
    void OnFreeCoinsPressed()
    {
        AVHouseAdManager.Manager.GetXMLFromServer(false);

        templeRunobject.EndGame();
        this.OpenMoreCoins();
        AudioManager.PlayAmbientStreet();
        AudioManager.PlayMenuForward();
    }

    /// <summary>
    /// Opens only when no fullscreen house ad is showing; otherwise the press is dropped.
    /// OnGameCenterPressed follows the same rule for leaderboards.
    /// </summary>
    void OnGameCenterAchievementsPressed()
    {
        AVHouseAdManager.Manager.GetXMLFromServer(false);
        if (!AVHouseAdManager.Manager.IsFullscreenAdShowing())
        {
            AVGameCenterUnity.ShowAchievements();
        }
    }

    void OnGameCenterPressed()
    {

        AVHouseAdManager.Manager.GetXMLFromServer(false);
        if (!AVHouseAdManager.Manager.IsFullscreenAdShowing())
        {
            AVGameCenterUnity.ShowLeaderboards();
        }
    }

    /// <summary>
    /// Unity may call this several times per frame, once for each GUI event. Each call resets the
    /// skin and draws only the screen for the current GameData.GameState. States without a case
    /// draw nothing.
    /// </summary>
    public void OnGUI()
    {
        GUI.skin = this.SkinOptions;
        switch (GameData.GameState)
        {
            case GameState.MainMenu:
                this.OnGUIMainMenu();
                break;

            case GameState.MenuStatistics:
                this.OnGUIStatistics();
                break;

            case GameState.MenuOptions:
                this.OnGUIOptions();
                break;

            case GameState.MenuStore:
                this.OnGUIStore();
                break;

            case GameState.MenuMoreCoins:
                this.OnGUIMoreCoins();
                break;

            case GameState.Playing:
                this.OnGUIPlaying();
                break;

            case GameState.Pause:
                this.OnGUIPause();
                break;

            case GameState.Death:
                this.OnGUIDeath();
                break;
        }
    }

    /// <summary>
    /// Game-over overlay: the back panel and store button are always drawn; the highscore star and
    /// text appear only when GameData.HitHighscore is set.
    /// </summary>
    private void OnGUIDeath()
    {
        GUIGameover.ControlBackPanel.OnDraw(this.m_ScreenRect);
        GUIGameover.ButtonStore.OnDraw(this.m_ScreenRect);
        if (GameData.HitHighscore)
        {
            GUI.DrawTexture(GUIGameover.RectHighScoreStar, GUIGameover.TextureHighScoreStar);
            GUI.DrawTexture(GUIGameover.RectHighScoreText, GUIGameover.TextureHighScoreText);
        }
    }

    private void OnGUIMainMenu()
    {
        GUI.DrawTexture(this.m_LogoRect, this.m_Logo.Texture);
        this.m_GUIMainMenuPlayButton.OnDraw(this.m_ScreenRect);
    }

    /// <summary>
    /// Of the five purchase tiles, only tile A is drawn, along with the restore button. They sit
    /// over the fade layer and coin counter, with the shared back button on top.
    /// </summary>
    private void OnGUIMoreCoins()
    {
        GUI.DrawTexture(this.m_ScreenRect, this.m_FadeTexture);
        GUI.DrawTexture(this.MoreCoinsTitleRect, this.MoreCoinsTitleTexture);
        this.DrawCoins();
        this.GUIMoreCoins.ButtonCoinPurchaseA.OnDraw(this.m_ScreenRect);
        this.GUIMoreCoins.ButtonRestore.OnDraw(this.m_ScreenRect);
        this.m_ControlBackButton.OnDraw(this.m_ScreenRect);
        return;
    }

    /// <summary>
    /// Each label texture is drawn only when loaded, but its slider and the plus and minus buttons
    /// are drawn regardless.
    /// </summary>
    private void OnGUIOptions()
    {
        GUI.DrawTexture(this.m_ScreenRect, this.m_FadeTexture);
        GUI.DrawTexture(this.OptionsTitleRect, this.OptionsHeaderTexture.Texture);
        if (this.OptionsSensitivityTexture.Texture != null)
        {
            GUI.DrawTexture(this.OptionsSensitivityRect, this.OptionsSensitivityTexture.Texture);
        }

        this.m_SensitivitySlider.OnGUI(0f);
        if (this.OptionsSoundTexture.Texture != null)
        {
            GUI.DrawTexture(this.OptionsSoundRect, this.OptionsSoundTexture.Texture);
        }

        this.m_SoundSlider.OnGUI(0f);
        if (this.OptionsMusicTexture.Texture != null)
        {
            GUI.DrawTexture(this.OptionsMusicRect, this.OptionsMusicTexture.Texture);
        }

        this.m_MusicSlider.OnGUI(0f);
        this.MinusA.OnDraw(this.m_ScreenRect);
        this.MinusB.OnDraw(this.m_ScreenRect);
        this.MinusC.OnDraw(this.m_ScreenRect);
        this.PlusA.OnDraw(this.m_ScreenRect);
        this.PlusB.OnDraw(this.m_ScreenRect);
        this.PlusC.OnDraw(this.m_ScreenRect);
        this.m_ControlBackButton.OnDraw(this.m_ScreenRect);
    }

    private void OnGUIPause()
    {
        GUI.DrawTexture(this.m_ScreenRect, this.m_FadeTexture);
        GUI.DrawTexture(this.PauseTitleRect, this.PauseTitleTexture);
        GUIPause.ControlBackPanel.OnDraw(this.m_ScreenRect);
    }

    /// <summary>
    /// Draws the in-run HUD and handles its buttons. GUI.Button returns true only for the event
    /// that completes a click, so each branch below runs once per click.
    /// </summary>
    private void OnGUIPlaying()
    {
        if (!GameData.IsCameraInCutscene)
        {
            // The pause button is neither drawn nor clickable during camera cutscenes.
            if (GUI.Button(this.HUDPauseButtonRect, string.Empty, this.StylePauseButton))
            {
                if (GameObject.Find("RevMob") != null)
                {
                    GameObject.Find("RevMob").GetComponent<RevMobAds>().revmobFullScreen();
                }

                if (GameObject.Find("PlayHavenRequests/PlayHavenPauseScreen") != null)
                {
                    GameObject.Find("PlayHavenRequests/PlayHavenPauseScreen").GetComponent<PlayHaven.PlayHavenContentRequester>().Request();
                }
                
                Debug.Log("Onpause");
                // Setting Time.timeScale to 0 freezes scaled-time gameplay. The pause labels are
                // filled once here, so they show the run's values at the moment of pausing.
                GameData.GameState = GameState.Pause;
                Time.timeScale = 0f;
                GUIPause.LabelScoreText.DrawText = AVUtility.NumberWithCommas((int)GameData.ScoreThisRun);
                GUIPause.LabelDistanceText.DrawText = AVUtility.NumberWithCommas(GameData.DistanceThisRun);
                GUIPause.LabelCoinsText.DrawText = AVUtility.NumberWithCommas(GameData.CoinsCollectedOnRun);
                GUIPause.LabelMultiplierText.DrawText = (GameData.ScoreMultiplier + GameData.ScoreCoinMultiplier).ToString();
            }
        }
        // Power-up buttons are offered only while the run distance is below 50.
        if (GameData.DistanceThisRun < 50)
        {
            // Super resurrection is offered only when neither kind of resurrection is active and
            // at least one is owned.
            if (!GameData.IsSuperResurrectionActive && !GameData.IsResurrectionActive && GameData.SuperResurrectionQuantity > 0)
            {

                if (GUI.Button(this.HUDTextures.RectSuperResurrection, string.Empty, this.HUDTextures.ButtonSuperResurrection))
                {
                    // The player is looked up on each press. Nothing happens without a GamePlayer.
                    // The store button is refreshed from PlayerData.SuperResurrection after
                    // activation, so it shows whatever count that call leaves.
                    GamePlayer player = FindObjectOfType(typeof(GamePlayer)) as GamePlayer;

                    if (player != null)
                    {
                        player.ActivateSuperResurrection();
                        if (this.StoreButtonSuperResurrection != null)
                        {
                            this.StoreButtonSuperResurrection.Level = PlayerData.SuperResurrection;
                        }
                    }
                }
            }

            // Boost and super boost are both blocked while either is active. A press sets its flag
            // at once, so pressing boost also hides the super boost button for the rest of this
            // same pass.
            if (GameData.IsBoosting == false && GameData.IsSuperBoosting == false)
            {
                if (GameData.BoostQuantity > 0 || PlayerData.PermaBoost == 1)
                {
                    if (GUI.Button(this.HUDTextures.RectBoost, string.Empty, this.HUDTextures.ButtonBoost))
                    {
                        // With PermaBoost set, the boost is free and the count is untouched.
                        // Otherwise one is used and the new count is written back to PlayerData
                        // and to the store button.
                        if (PlayerData.PermaBoost == 0)
                        {
                            GameData.BoostQuantity--;
                            PlayerData.Boost = GameData.BoostQuantity;
                            if (this.StoreButtonBoost != null)
                            {
                                this.StoreButtonBoost.Level = GameData.BoostQuantity;
                            }
                        }

                        // The sound and IsBoosting are set even when no GamePlayer is found.
                        AudioManager.Manager.PlaySound(AudioManager.Manager.PowerupActivated);
                        GameData.IsBoosting = true;
                        GamePlayer player = FindObjectOfType(typeof(GamePlayer)) as GamePlayer;

                        if (player != null)
                        {
                            player.SetPlayerAsPowered();
                        }
                    }
                }
            }

            if (GameData.IsBoosting == false && GameData.IsSuperBoosting == false)
            {
                if (GameData.SuperBoostQuantity > 0 || PlayerData.PermaSuperBoost == 1)
                {
                    if (GUI.Button(this.HUDTextures.RectSuperBoost, string.Empty, this.HUDTextures.ButtonSuperBoost))
                    {
                        if (PlayerData.PermaSuperBoost == 0)
                        {
                            GameData.SuperBoostQuantity--;
                            PlayerData.SuperBoost = GameData.SuperBoostQuantity;
                            if (this.StoreButtonSuperBoost != null)
                            {
                                this.StoreButtonSuperBoost.Level = GameData.SuperBoostQuantity;
                            }
                        }

                        AudioManager.Manager.PlaySound(AudioManager.Manager.PowerupActivated);
                        GameData.IsSuperBoosting = true;
                        GamePlayer player = FindObjectOfType(typeof(GamePlayer)) as GamePlayer;

                        if (player != null)
                        {
                            player.SetPlayerAsPowered();
                        }

                        // Super boost also returns every power-up pickup still held in
                        // templeRunobject.m_cells to the pool and clears the cell reference, so
                        // those meshes can be reused.
                        foreach (stCell cell in templeRunobject.m_cells)
                        {
                            if (cell.PowerUp != null)
                            {
                                PoolingManager.Recycle(cell.PowerUp.mesh);
                                cell.PowerUp = null;
                            }
                        }
                    }
                }
            }
        }

        // Score, coins and multiplier are drawn on every pass, whatever the cutscene and distance
        // checks above decided. The multiplier shown is ScoreMultiplier plus ScoreCoinMultiplier;
        // for example, 3 and 2 show 5x.
        GUI.Label(this.HUDScoreRect, this.score, this.StyleScoreRect);
        GUI.Label(this.HUDCoinsRect, GameData.CoinHUDString, this.StyleGameText);
        GUI.DrawTexture(this.HUDMultiplierFillRect, this.HUDTextures.HUDMultiplierFill);
        GUI.DrawTexture(this.HUDMultiplierRect, this.HUDTextures.HUDMultiplierTexture);
        GUI.skin = this.SkinOptions;
        GUI.Label(this.HUDMultiplierTextRect, (GameData.ScoreMultiplier + GameData.ScoreCoinMultiplier).ToString() + "x", this.StyleGameOverUpgradesAvailable);
        if (GameData.MultiplierGlowTime > 0f)
        {
            GUI.DrawTexture(this.HUDMultiplierGlowRect, this.HUDTextures.HUDMultiplierGlow);
        }

        // Each panel below is drawn only while its display offset is above -150.
        if (this.ChavBashRectOffset > -150f)
        {
            this.m_GUIChavsBashedControl.OnDraw(this.m_ScreenRect);
        }
        if (this.DistanceRectDisplayOffset > -150f)
        {
            this.m_GUIDistanceControl.OnDraw(this.m_ScreenRect);
        }
        if (GameData.DoubleJumpQuantity > 0)
        {
            this.m_GUIDoubleJumpsRemaining.OnDraw(this.m_ScreenRect);
        }
        // The resurrection counter is hidden during the cooldown and while either kind of
        // resurrection is active.
        if (GameData.ResurrectionQuantity > 0 && GameData.ResurrectionCooldownLeft <= 0f && !GameData.IsResurrectionActive && !GameData.IsSuperResurrectionActive)
        {
            this.m_GUIResurrectionsRemaining.OnDraw(this.m_ScreenRect);
        }
        if (GameData.IsInTutorial)
        {
            this.GUITutorial.ControlChavBashTexture.OnDraw(this.m_ScreenRect);
            this.GUITutorial.ControlUpArrow.OnDraw(this.m_ScreenRect);
            this.GUITutorial.ControlDownArrow.OnDraw(this.m_ScreenRect);
            this.GUITutorial.ControlLeftArrow.OnDraw(this.m_ScreenRect);
            this.GUITutorial.ControlRightArrow.OnDraw(this.m_ScreenRect);
        }
        if (this.m_CountdownTimerControl != null)
        {
            this.m_CountdownTimerControl.OnDraw(this.m_ScreenRect);
        }
    }

    private void OnGUIStatistics()
    {
        GUI.DrawTexture(this.m_ScreenRect, this.m_FadeTexture);
        this.GUIAchievements.RectAchievements.OnDraw(this.m_ScreenRect);
        this.GUIAchievements.TextureControlTitle.OnDraw(this.m_ScreenRect);
        this.m_ControlBackButton.OnDraw(this.m_ScreenRect);
    }

    private void OnGUIStore()
    {
        GUI.DrawTexture(this.m_ScreenRect, this.m_FadeTexture);
        GUI.DrawTexture(this.StoreTitleRect, this.StoreTextures.StoreTitleTexture.Texture);
        this.DrawCoins();
        this.m_BuyMoreCoins.OnDraw(this.m_ScreenRect);
        this.m_ControlBackButton.OnDraw(this.m_ScreenRect);

        // Each scroll arrow is drawn only when m_TouchScroll allows it. Both share the x position,
        // size and m_ArrowOffset, and differ only in their base y position.
        if (this.m_TouchScroll.CanShowUpArrow())
        {
            GUI.DrawTexture(new Rect(this.m_ArrowXPos, this.m_UpArrowYPos + this.m_ArrowOffset, this.m_ArrowWidth, this.m_ArrowHeight), this.UpArrow);
        }
        if (this.m_TouchScroll.CanShowDownArrow())
        {
            GUI.DrawTexture(new Rect(this.m_ArrowXPos, this.m_DownArrowYPos + this.m_ArrowOffset, this.m_ArrowWidth, this.m_ArrowHeight), this.DownArrow);
        }
    }

    /// <summary>
    /// Leaves a run for the main menu. It re-enables InstantiatedObject, ends the game, and
    /// requests the main-menu PlayHaven content if that object exists. It then opens the menu,
    /// switches audio, hides the menu characters and turns the lens flare back on.
    /// </summary>
    private void OnHomePressed()
    {
        if (InstantiatedObject != null)
        {
            InstantiatedObject.SetActive(true);
        }

        templeRunobject.EndGame();

        if (GameObject.Find("PlayHavenRequests/PlayHavenMainMenu") != null)
        {
            GameObject.Find("PlayHavenRequests/PlayHavenMainMenu").GetComponent<PlayHaven.PlayHavenContentRequester>().Request();
        }
        
        this.OpenMenu();
        AudioManager.PlayAmbientStreet();
        AudioManager.PlayMenuBack();
        Characters.Deactivate();
        Characters.Back.SetActiveRecursively(false);

        if (LensFlareObj != null)
        {
            LensFlareObj.SetActiveRecursively(true);
        }
    }

    void OnIOSPressed()
    {
        AVUtility.OpenURL("website");
    }

    void OnMenuStorePressed()
    {
        this.OpenStore();
        Characters.Deactivate();
        AudioManager.PlayMenuForward();
        Characters.Back.SetActiveRecursively(false);
    }

    /// <summary>
    /// Records in m_WasInStore whether the coin screen was opened from the store, and disables the
    /// store's touch scroller while the coin screen is open.
    /// </summary>
    void OnMoreCoinsPressed()
    {
        if (GameData.GameState == GameState.MenuStore)
        {
            this.m_WasInStore = true;
        }
        this.OpenMoreCoins();
        AudioManager.PlayMenuForward();
        this.m_TouchScroll.gameObject.active = false;
    }

    void OnMoreGamesPressed()
    {
        AVUtility.OpenURL("website");
    }

    private void onResurrectionPressed()
    {
        Debug.Log("Resr Pressed");
    }

    /// <summary>
    /// Starts a fresh run. It hides the RevMob banner and InstantiatedObject, updates achievements,
    /// and calls UnloadUnneededMenuResources. It then zeroes the tutorial timer and every
    /// tutorial-shown flag before StartNewGame, and calls resetData last.
    /// </summary>
    private void OnPlayPressed()
    {
        if (GameObject.Find("RevMob") != null)
        {
            GameObject.Find("RevMob").GetComponent<RevMobAds>().HideBanner();
        }

        if (InstantiatedObject != null)
        {
            InstantiatedObject.SetActive(false);
        }

        cancelArrows = false;
        this.UpdateAchievements();
        this.UnloadUnneededMenuResources();
        this.m_TutorialDisplayTime = 0f;
        this.m_TutorialChavBashShown = false;
        this.m_TutorialJumpShown = false;
        this.m_TutorialSlideShown = false;
        this.m_TutorialCornersShown = false;
        this.m_TutorialLeanShown = false;
        this.m_TutorialMultiplierShown = false;

        templeRunobject.StartNewGame();
        GameData.MovingBackBarDown = false;
        this.m_SentFacebookScore = false;
        AudioManager.Manager.PlaySound(AudioManager.Manager.MenuBongoTry);
        Characters.Deactivate();
        Characters.Back.SetActiveRecursively(false);

            if (LensFlareObj != null)
            {
                LensFlareObj.SetActiveRecursively(true);
            }
            resetData();
        
    }

    /// <summary>
    /// GameState is set to MainMenu after KillPlayer runs, so any state change made by that call
    /// does not remain when EndGame is called.
    /// </summary>
    private void OnQuitToMenu()
    {
        if (InstantiatedObject != null)
        {
            InstantiatedObject.SetActive(true);
        }
        this.OpenMenu();

        if (GameObject.Find("PlayHavenRequests/PlayHavenMainMenu") != null)
        {
            GameObject.Find("PlayHavenRequests/PlayHavenMainMenu").GetComponent<PlayHaven.PlayHavenContentRequester>().Request();
        }

        GamePlayer player = FindObjectOfType(typeof(GamePlayer)) as GamePlayer;

        if (player != null)
        {
            player.KillPlayer("menu");
        }
        
        GameData.GameState = GameState.MainMenu;
        templeRunobject.EndGame();
        AudioManager.PlayAmbientStreet();
        AudioManager.PlayMenuBack();
        Characters.Deactivate();
        Characters.Back.SetActiveRecursively(false);

        if (LensFlareObj != null)
        {
            LensFlareObj.SetActiveRecursively(true);
        }

    }

    /// <summary>
    /// Queries the GoogleIAB inventory for the remove-ads product only; the coin packs are not part
    /// of the query.
    /// </summary>
    protected void OnRestorePressed()
    {
        string[] skus = { "removeads" };
        GoogleIAB.queryInventory(skus);
    }

    /// <summary>
    /// Resumes first, then plays the countdown timer.
    /// </summary>
    private void OnResumePressed()
    {
        this.ResumeGame();
        this.PlayCountdownTimer();
    }

    /// <summary>
    /// Like OnPlayPressed, but calls RunAgain instead of StartNewGame and reapplies the character
    /// skin. It leaves the banner ad and menu resources untouched.
    /// </summary>
    private void OnRunAgainPressed()
    {
        this.UpdateAchievements();
        this.UpdateCharacterSkin();
        this.m_TutorialDisplayTime = 0f;
        this.m_TutorialChavBashShown = false;
        this.m_TutorialJumpShown = false;
        this.m_TutorialSlideShown = false;
        this.m_TutorialCornersShown = false;
        this.m_TutorialLeanShown = false;
        this.m_TutorialMultiplierShown = false;
        cancelArrows = false;
        
        templeRunobject.RunAgain();
        this.m_SentFacebookScore = false;
        AudioManager.PlayMenuForward();
        Characters.Deactivate();

        if (InstantiatedObject != null)
        {
            InstantiatedObject.SetActive(false);
        }
        
        Characters.Back.SetActiveRecursively(false);

        if (LensFlareObj != null)
        {
            LensFlareObj.SetActiveRecursively(true);
        }
        resetData();
    }

    /// <summary>
    /// Clears the super resurrection, boost and super boost flags, so a new run starts with none of
    /// them active. Clearing the two boost flags also lets the HUD boost buttons appear again.
    /// </summary>
    void resetData()
    {
        Debug.Log("RESET!");
        GameData.IsSuperResurrectionActive = false;
        GameData.IsBoosting = false;
        GameData.IsSuperBoosting = false;
    }

    private void OnSettingsPressed()
    {
        if (InstantiatedObject != null)
        {
            InstantiatedObject.SetActive(true);
        }

        this.OpenOptions();
        AudioManager.PlayMenuForward();
    }

    /// <summary>
    /// Ends the run and restores the menu scenery and audio before opening the store.
    /// </summary>
    private void OnStorePressed()
    {
        if (InstantiatedObject != null)
        {
            InstantiatedObject.SetActive(true);
        }
        this.templeRunobject.EndGame();
        AudioManager.PlayAmbientStreet();
        AudioManager.PlayMenuForward();
        Characters.Deactivate();
        Characters.Back.SetActiveRecursively(false);

        if (LensFlareObj != null)
        {
            LensFlareObj.SetActiveRecursively(true);
        }

        this.OpenStore();
    }

    /// <summary>
    /// Swipes change the selected skin only on the death screen. A left swipe passes true as the
    /// second argument and a right swipe passes false.
    /// </summary>
    private void OnSwipeReceived(object sender, InputManager.Swipe s)
    {
        if (GameData.GameState == GameState.Death)
        {
            if (s == InputManager.Swipe.Left)
            {
                StartCoroutine(this.MoveCurrentSkinSelection(this.m_CurrentSelectedSkin, true, false));
            }
            if (s == InputManager.Swipe.Right)
            {
                StartCoroutine(this.MoveCurrentSkinSelection(this.m_CurrentSelectedSkin, false, false));
            }
        }
    }

    /// <summary>
    /// Opens the Twitter page, and logs a business event worth 250 only when a GA_SystemTracker
    /// object exists.
    /// </summary>
    void ClickTwitterBanner()
    {
        Application.OpenURL("http://www.Twitter.com/RunnerGamesDev");
        if (GameObject.Find("GA_SystemTracker") != null) {
            GA.API.Business.NewEvent("ANDFreeCoins: Twitter", "Coins", 250);
        }
    }

    /// <summary>
    /// A coroutine. It clears leftApp, tries the Facebook app link, and logs an event worth 1000 if
    /// the tracker exists. After a one-second wait, it opens the web page only if nothing has set
    /// leftApp in the meantime.
    /// </summary>
    IEnumerator OpenFacebookPage()
    {
        leftApp = false;
        Application.OpenURL("fb://profile/000000000000000");

        if (GameObject.Find("GA_SystemTracker") != null)
        {
            GA.API.Business.NewEvent("ANDFreeCoins: Facebook", "Coins", 1000);
        }

        yield return new WaitForSeconds(1f);
        if (!leftApp)
        {
            Application.OpenURL("http://www.Facebook.com/RunnerGamesDev");
        }
    }
}
