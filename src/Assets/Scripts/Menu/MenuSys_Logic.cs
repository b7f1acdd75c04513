/*
 * Drives the game's menu and HUD screens through a per-frame dispatcher on GameData.GameState, and
 * handles in-app purchases from the Android and iOS stores. Each Open method sets GameState, and
 * most first copy saved PlayerData values into GameData and build their screen's controls on first
 * use. OnUpdate then routes every frame to that state's controls against m_ScreenRect. Coroutines
 * run timed effects such as the resume countdown, the achievement fade and the tutorial arrows,
 * sharing the flags GameData.IsPaused, m_AchievementShowing and cancelArrows. Store callbacks
 * match product identifiers to coin grants or to a saved removeads flag, and Start wires the
 * handlers, loads data, builds the UI and opens the main menu.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using UnityEngine;
using System.Collections.Generic;
using System.Security.Cryptography;

public partial class MenuSys : MenuSysData
{


    ////////////////////////////////////////////////////////////////////////////
    // Shows or hides twitter depending on if it is unlocked or not
    private void OnTwitterPressed()
    {
        // The ad list is requested from the server on every press, before the guard below, so it
        // runs even when nothing else happens.
        AVHouseAdManager.Manager.GetXMLFromServer(false);

        // HasPostedToTwitter is cleared in OpenDeathMenu, so this branch runs at most once per
        // death screen, and never while a fullscreen ad is up. The flag is set before acting, so a
        // second press on the same screen does nothing.
        if (!AVHouseAdManager.Manager.IsFullscreenAdShowing() && !GameData.HasPostedToTwitter)
        {
            GameData.HasPostedToTwitter = true;
            // A TwitterLiked value of 0 sends the player to the main menu and then straight on to
            // the more coins screen. Any other value opens the banner instead.
            if (PlayerData.TwitterLiked == 0)
            {
                OnHomePressed();
                OnMoreCoinsPressed();
            }
            else
            {

                ClickTwitterBanner();
            }
        }

    }


    ////////////////////////////////////////////////////////////////////////////
    private void OnUnlockCostumePressed()
    {

    }


    ////////////////////////////////////////////////////////////////////////////
    // Controls all logic for all menus
    public void OnUpdate()
    {
        // Each case updates only the current screen's controls against m_ScreenRect, which Start
        // sets to the full screen. States with no case get no menu input here, but the HUD toggle
        // and the achievement update after the switch still run.
        switch (GameData.GameState)
        {
            case GameState.MainMenu:

                m_GUIMainMenuPlayButton.OnUpdate(m_ScreenRect);
                // On the main menu the Escape key, which is also the Android back button, quits
                // the application instead of going back.
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    Application.Quit();
                }

                break;

            case GameState.MenuStatistics:
                GUIAchievements.RectAchievements.OnUpdate(m_ScreenRect);
                GUIAchievements.TextureControlTitle.OnUpdate(m_ScreenRect);

                // Handles scroll arrows for achievments (left and right arrrows)
                UpdateScrollArrows();

                m_ControlBackButton.OnUpdate(m_ScreenRect);

                // Android back button = back button on screen
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    OnBackPressed();
                }
                break;

            case GameState.MenuOptions:

                // Handles music and sound slider
                UpdateOptions();

                m_ControlBackButton.OnUpdate(m_ScreenRect);

                // Android back button = the button on screen
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    OnBackPressed();
                }
                break;

            case GameState.MenuStore:

                // Gives the effect the store is scrolling through skins
                m_TouchScroll.OnUpdate();
                // m_TouchScroll has already been updated before this check, so on a frame where it
                // is found inactive it runs once and is then reactivated with all its children.
                if (!m_TouchScroll.gameObject.active)
                {
                    m_TouchScroll.gameObject.SetActiveRecursively(true);
                }

                // Lets the scroll arrows know which direction to go
                UpdateScrollArrows();
               
                // Updates the buy more coins button
                m_BuyMoreCoins.OnUpdate(m_ScreenRect);

                m_ControlBackButton.OnUpdate(m_ScreenRect);

                // Android back button = back button on screen.
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    OnBackPressed();
                }
                break;
            case GameState.MenuMoreCoins:
                // Purchases are checked every frame while this screen is open, before its buttons
                // are updated.
                CheckForPurchases();
                // Updates more coins buttons
                GUIMoreCoins.ButtonCoinPurchaseA.OnUpdate(m_ScreenRect);
                GUIMoreCoins.ButtonRestore.OnUpdate(m_ScreenRect);
                m_ControlBackButton.OnUpdate(m_ScreenRect);

                // Android back button = back button on screen.
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    OnBackPressed();
                }
                break;
            case GameState.Playing:

                // Updates HUD graphics and distance covered counters.
                UpdateHUD();

                break;

            // Unlike the menu screens, the pause screen has no Escape handling in this method.
            case GameState.Pause:

                GUIPause.ControlBackPanel.OnUpdate(m_ScreenRect);

                m_ControlBackButton.OnUpdate(m_ScreenRect);

                break;

            case GameState.Death:

                // Updates both the player has died and the end of run screens.
                UpdateDeathMenu();

                break;
        }


        // Determines which HUD graphics (coins and points) to display
        if (GameData.GameState == GameState.Playing)
        {
            HUDTextures.CoinPanelBack.gameObject.active = true;
            HUDTextures.ScorePanelBack.gameObject.active = true;
        }
        else
        {
            HUDTextures.CoinPanelBack.gameObject.active = false;
            HUDTextures.ScorePanelBack.gameObject.active = false;
        }

        // Shows achievements if one is unlocked. This functions plays entre the show-stay-hide sequence
        AchievementControl.OnUpdate(m_ScreenRect);
    }


    ////////////////////////////////////////////////////////////////////////////
    // Opens the player has died and the end of run screens
    public void OpenDeathMenu()
    {

        // The recursive activation comes first and the panel's own Active flag is cleared after
        // it, so the explicit false is the last value written to the panel.
        GUIGameover.ControlBackPanel.SetActiveRecursively(true);
        GUIGameover.ControlBackPanel.Active = false;
        GUIGameover.ButtonStore.SetActiveRecursively(true);

        // By this time the character is far from the screen so we remove the lens flare.
        if (LensFlareObj != null)
        {
            LensFlareObj.SetActiveRecursively(false);
        }

        // Tells the menu character select character to spin and face the camera
        Characters.Back.SetActiveRecursively(true);
        // This resets the character select to the saved skin, so the end-of-run screen opens on
        // it.
        ShowCurrentSkinInCharacterSelect();

        // Tells the menu they player hasn't reported to facebook or twitter yet.
        GameData.HasPostedToFacebook = false;
        // Clearing both flags lets OnTwitterPressed act once more on this new death screen.
        GameData.HasPostedToTwitter = false;
        firstAfterDead = true;

        // The RevMob object is looked up by name three times. When it is absent, no banner or
        // fullscreen ad is shown and the death menu still opens.
        if (GameObject.Find("RevMob") != null)
        {
           
            GameObject.Find("RevMob").GetComponent<RevMobAds>().ShowBanner();
            GameObject.Find("RevMob").GetComponent<RevMobAds>().revmobFullScreen();
        }
    }


    ////////////////////////////////////////////////////////////////////////////
    // Manages the open of the message box popup at the end of the run
    public void OpenDeathPopup()
    {
        // The parameterless overload forwards a fixed Facebook prompt to the overload that takes a
        // message.
        OpenDeathPopup("Submit your score to Facebook!");
    }


    ////////////////////////////////////////////////////////////////////////////
    public void OpenDeathPopup(string message)
    {

       
    }


    ////////////////////////////////////////////////////////////////////////////
    // Handles all the events required to open the main menu 
    private void OpenMenu()
    {
        // The state is set before the animation coroutine starts, so OnUpdate already routes to
        // the main menu controls while the buttons animate in.
        GameData.GameState = GameState.MainMenu;
        StartCoroutine(AnimateMainMenuButtons());

    }


    ////////////////////////////////////////////////////////////////////////////
    // Handles all the events required to open the more coins menu 

    private void OpenMoreCoins()
    {

        // The content requester is found by its path under PlayHavenRequests. When that object is
        // absent the request is skipped and the screen still opens.
        if(GameObject.Find("PlayHavenRequests/PlayHavenBuyCoins") != null) {
            GameObject.Find("PlayHavenRequests/PlayHavenBuyCoins").GetComponent<PlayHaven.PlayHavenContentRequester>().Request();
        }
        Debug.Log("OpenMoreCoins");
        
        // Like OpenOptions, OpenStatistics and OpenStore, this unloads the logo before preparing
        // its screen.
        m_Logo.Unload();
        // The purchase textures are built only on the first opening, checked through
        // ButtonCoinPurchaseA. The coin count textures are rebuilt on every opening.
        if (GUIMoreCoins.ButtonCoinPurchaseA == null)
        {
            ConstructMoreCoinsTextures();
        }
        ConstructCoinCountTextures();
        GameData.GameState = GameState.MenuMoreCoins;
        // Once the ResourcePack preference is nonzero, the first child of the button three levels
        // under ButtonCoinPurchaseA is removed. The Count check means a button with no children
        // left is skipped instead of being indexed while empty.
        if ( PlayerPrefs.GetInt( "ResourcePack", 0 ) != 0 )
        {
            //Need to remove any package banner
            GUIButtonControl but = (GUIButtonControl)GUIMoreCoins.ButtonCoinPurchaseA.Children[0].Children[0].Children[0];
            if ( but.Children.Count > 0 )
            {
                   but.Children.Remove(but.Children[0]);
            }
        }
        StartCoroutine(AnimateMoreCoinsButtons());
    }


    ////////////////////////////////////////////////////////////////////////////
    // Wrapper used to have more coins as overlay on game over
    protected void OpenMoreCoinsFromMessageBox()
    {
        // This does not open the screen itself. It only clears MovingBackBarDown and stores
        // OpenMoreCoins in m_MenuSlideFunction, to be invoked through that delegate.
        GameData.MovingBackBarDown = false;
        m_MenuSlideFunction = OpenMoreCoins;
    }


    ////////////////////////////////////////////////////////////////////////////
    // Controls calls to open the options menu when open button pressed
    private void OpenOptions()
    {
        // m_SensitivitySlider serves as the check for whether the option controls exist. If it is
        // null, ConstructOptions builds them before the sliders below are touched.
        if (m_SensitivitySlider == null)
        {
            ConstructOptions();
        }
        m_Logo.Unload();

        // This is needed in case a more sensitive solution is needed. Used when player moves thumb can slide the slider
        m_SensitivitySlider.sliderPos = GameData.OptionSensitivity = PlayerData.Sensitivity;
        // Each chained assignment copies the saved value into GameData and then into the slider
        // position, so both start from the stored setting. For example, a saved music value of 0.5
        // makes both 0.5.
        m_MusicSlider.sliderPos = GameData.OptionMusicVolume = PlayerData.Music;
        m_SoundSlider.sliderPos = GameData.OptionSoundVolume = PlayerData.Sound;
        GameData.GameState = GameState.MenuOptions;
        m_ControlBackButton.Active = true;
    }


    ////////////////////////////////////////////////////////////////////////////
    // Manages the opening of the achievements menu
    private void OpenStatistics()
    // Handles all the events required to open the statistics menu 

    {
        // TextureControlTitle serves as the check for whether the achievement controls were
        // already built.
        if (GUIAchievements.TextureControlTitle == null)
        {
            ConstructAchievements();
        }
        m_Logo.Unload();
        GameData.GameState = GameState.MenuStatistics;
        // The saved totals are copied into GameData before UpdateAchievements is called, so that
        // update runs with GameData holding the stored statistics.
        GameData.CoinsToSpend = PlayerData.Coins;
        GameData.CoinsTotalCollected = PlayerData.TotalCoins;
        GameData.CoinsMostCollectedOnRun = PlayerData.MostCoins;
        GameData.DistanceMostRun = PlayerData.FurthestDistance;
        GameData.DistanceTotalRun = PlayerData.TotalDistance;
        UpdateAchievements();
        m_ControlBackButton.Active = true;

    }


    ////////////////////////////////////////////////////////////////////////////
    // Handles the opning of the store screen and showing different skins
    private void OpenStore()
    {
        GameObject openStore = GameObject.Find("PlayHavenRequests/PlayHavenOpenStore");
        if ( openStore != null )
        {
               openStore.GetComponent<PlayHaven.PlayHavenContentRequester>().Request();
        }
        m_Logo.Unload();
        // StoreTextures.Constructed guards a one-time build of the store. Every step after it runs
        // on each opening.
        if (!StoreTextures.Constructed)
        {
            ConstructStore();
        }
        
        storeTimer = 1;
        m_TouchScroll.gameObject.active = true;
        // Upgrade levels and item quantities are copied from PlayerData into GameData. The four
        // quantity buttons get their Level from the same saved values, and all of this happens
        // before the button text and coin count textures are rebuilt.
        GameData.TimeSlowlevel = PlayerData.TimeSlow;
        GameData.SprintLevel = PlayerData.Sprint;
        GameData.InvincibilityLevel = PlayerData.Invincibility;
        GameData.CoinMultiplierLevel = PlayerData.CoinMultiplier;
        GameData.MagnetLevel = PlayerData.Magnet;
        GameData.TripleValueLevel = PlayerData.TripleValue;
        GameData.DoubleJumpQuantity = PlayerData.DoubleJump;
        GameData.ResurrectionQuantity = PlayerData.Resurrection;
        GameData.BoostQuantity = PlayerData.Boost;
        GameData.SuperBoostQuantity = PlayerData.SuperBoost;
		GameData.CoinsToSpend = PlayerData.Coins;
		// GameState changes to MenuStore here, so from the next OnUpdate the store's scroller,
		// arrows and buttons are updated.
		GameData.GameState = GameState.MenuStore;
		StoreButtonDoubleJump.Level = PlayerData.DoubleJump;
		StoreButtonResurrection.Level = PlayerData.Resurrection;
		StoreButtonBoost.Level = PlayerData.Boost;
		StoreButtonSuperBoost.Level = PlayerData.SuperBoost;
        
        UpdateButtonText();
        ConstructCoinCountTextures();
        
        
        UpdateSkins();
		StartCoroutine(AnimateStoreButtons());
	}


    ////////////////////////////////////////////////////////////////////////////
    // More complex coundown timer
    private void PlayCountdownTimer()
    // This function allows for setting a custom timer.
    {
        // This starts the countdown coroutine with a fixed three seconds.
        StartCoroutine(PlayCountdownTimer(3));
    }


    ////////////////////////////////////////////////////////////////////////////
    // Custom timer function.
    private IEnumerator PlayCountdownTimer( float time )
    {
        float timeLeft = time;
        // The label and its style are built on the first call and reused after that.
        if (m_CountdownTimerControl == null)
        {
            m_CountdownTimerStyle = new GUIStyle();
            m_CountdownTimerStyle.font = AVFontManager.Manager.GetFont(string.Empty, 70);
            m_CountdownTimerStyle.alignment = TextAnchor.MiddleCenter;
            m_CountdownTimerStyle.normal.textColor = Color.white;
            m_CountdownTimerControl = new GUILabelControl("3", new Rect(0, 0, Screen.width, Screen.height), m_CountdownTimerStyle, AVScaleType.NoScale);
        }
        m_CountdownTimerControl.Active = true;
        // IsPaused stays true for the whole countdown and is cleared only after the loop ends.
        GameData.IsPaused = true;
        // With time 3, the label reads 3 while timeLeft is above 2, then 2 while it is above 1,
        // then 1 while it is above 0, because (int)(timeLeft + 1) truncates. The last pass can
        // push timeLeft just below zero, and the cast then shows 0 for that one frame before the
        // loop exits.
        while (timeLeft >= 0)
        {
            // Time.deltaTime is scaled, so the countdown only advances while Time.timeScale is
            // above zero.
            timeLeft -= Time.deltaTime;
            m_CountdownTimerControl.DrawText = ((int)(timeLeft + 1)).ToString();
            m_CountdownTimerControl.OnUpdate(m_ScreenRect);
            yield return new WaitForEndOfFrame();
        }
        GameData.IsPaused = false;
        m_CountdownTimerControl.Active = false;
    }


    ////////////////////////////////////////////////////////////////////////////
    // Submit score afer run to facebook
    private void PostScoreToFacebook()
    {
        // m_SentFacebookScore limits this to one post until the flag is cleared. The score is cast
        // to int, so any fraction is dropped; for example, 1234.9 posts 1234.
        if (m_SentFacebookScore == false)
        {
            AVFacebookUnity.Instance.PostScore((int)GameData.ScoreThisRun);
            m_SentFacebookScore = true;
        }
    }


      ////////////////////////////////////////////////////////////////////////////
    // Used to post a score to fakebook
    // not used at this time
    private void PostToFacebook()
    {
       

    }


    ////////////////////////////////////////////////////////////////////////////
    // Handles the unpause event
    private void ResumeGame()
    {
        // Setting timeScale back to 1 restores normal speed for everything driven by scaled time,
        // before the state returns to Playing.
        Time.timeScale = 1f;
        GameData.GameState = GameState.Playing;

    }


    ////////////////////////////////////////////////////////////////////////////
    // Used to know where to position on screen. Not officialy used
    public static Rect screenRect(float tx, float ty, float tw, float th)
    {
        // Arguments are fractions of the screen. On an 800 by 480 screen, (0.25, 0.5, 0.5, 0.1)
        // gives x 200, y 240, width 400 and height 48.
        return new Rect(tx * Screen.width, ty * Screen.height, tw * Screen.width, th * Screen.height);
    }


    ////////////////////////////////////////////////////////////////////////////
    // Ensures all GUIs are influenced by AVFontManager
    public void SetupFonts()
    {
        // Fonts are fetched from AVFontManager by size. Sizes set through fontSize are scaled by
        // DrawingSettings.HeightMultiplier, so a multiplier of 1.5 turns 30 into 45 and 38 into
        // 57, with the int cast dropping any fraction.
        SkinOptions.box.font = AVFontManager.Manager.GetFont(string.Empty, 22);
        SkinOptions.button.font = AVFontManager.Manager.GetFont(string.Empty, 22);
        SkinOptions.label.font = AVFontManager.Manager.GetFont(string.Empty, 41);

        StyleCoinsText.fontSize = (int)(30 * DrawingSettings.HeightMultiplier);

        StyleMoreCoinsButton.font = AVFontManager.Manager.GetFont(string.Empty, 60);
        StyleMenuText.font = AVFontManager.Manager.GetFont(string.Empty, 48);
        StyleScoreRect.fontSize = (int)(38 * DrawingSettings.HeightMultiplier);

        // The score text is shifted 25 scaled units left and 4 down, using the width multiplier
        // for x and the height multiplier for y.
        StyleScoreRect.contentOffset = new Vector2(-25 * DrawingSettings.WidthMultiplier, 4 * DrawingSettings.HeightMultiplier);
        StyleGameText.fontSize = (int)(38 * DrawingSettings.HeightMultiplier);


        StyleGameOverStatText.font = AVFontManager.Manager.GetFont(string.Empty, 60);
        StyleDeathReason.font = AVFontManager.Manager.GetFont(string.Empty, 48);
        StyleGameOverUpgradesAvailable.font = AVFontManager.Manager.GetFont(string.Empty, 30);
        StyleDistanceText.font = AVFontManager.Manager.GetFont(string.Empty, 82);


    }
	

       ////////////////////////////////////////////////////////////////////////////
    // Shows an achievement after it has been unlocked through the use of this corroutine
    public IEnumerator ShowAchievement()
    {
        // t starts at 0 whether or not another achievement is already showing, so each call runs
        // the full fade in, hold and fade out.
        float t = 0;
        if (!m_AchievementShowing)
        {
            
            m_AchievementShowing = true;
            t = 0;
        }
        // During the fade in, sin(t * 3.14) rises from 0 to about 1 as t reaches 0.5; for example,
        // it is about 0.71 at t = 0.25.
        while (t <= 0.5F)
        {
            t += Time.deltaTime;
            AchievementControl.Alpha = Mathf.Sin(t * 3.14F);
            yield return new WaitForEndOfFrame();
        }
        // Alpha is pinned to 1 for the three-second hold, covering the small overshoot or
        // shortfall of the last frame.
        AchievementControl.Alpha = 1;
        yield return new WaitForSeconds(3.0F);
        // m_AchievementShowing is cleared before the fade out, so it already reads false during
        // the last half second while the banner is still fading.
        m_AchievementShowing = false;
        // The fade out continues t from where the fade in left it, just above 0.5, so the sine
        // falls from about 1 to near 0 at t = 1.
        while (t <= 1)
        {
            t += Time.deltaTime;
            AchievementControl.Alpha = Mathf.Sin(t * 3.14F);
            yield return new WaitForEndOfFrame();
        }
    }	



    ////////////////////////////////////////////////////////////////////////////
    // Spins the character to the front when the the player dies
    private void ShowCurrentSkinInCharacterSelect()
    {
        // All characters are deactivated before the move coroutine brings the selected one in.
        Characters.Deactivate();
        m_CurrentSelectedSkin = PlayerData.SkinSelected;

        // Decrement the current skin to account for the arrow being pressed.
        m_CurrentSelectedSkin = m_CurrentSelectedSkin - 1;

        // Circle around back to the last skin if it goes past 0
        if (m_CurrentSelectedSkin < 0)
            m_CurrentSelectedSkin = 8;
            
        // Indices run from 0 to 8, so the step back wraps: a saved skin of 0 becomes -1 and then
        // 8, and a saved 5 becomes 4. This upper check only catches a saved value of 10 or more.
        if (m_CurrentSelectedSkin > 8)
            m_CurrentSelectedSkin = 0;
        // The selection is applied by the coroutine over later frames, while the unlock costume
        // button is decided at once in this same call.
        StartCoroutine(MoveCurrentSkinSelection(m_CurrentSelectedSkin, true, true));
        DecideUnlockCostumeButton();
    }


    ////////////////////////////////////////////////////////////////////////////
    // Handles the movement of the scroll arrows (left and right)
    private IEnumerator ShowTutorialArrow(GUITextureControl arrowControl, float distance, float timer, Vector2 src, Vector2 dst)
    {

        // drawRect keeps zero width and height; only its x and y are set from the lerp.
        Rect drawRect = new Rect();
        float t = 0;
        // When cancelArrows is false on entry, the coroutine yields once, adding a one-frame delay
        // before the wait below.
        if (cancelArrows == false)
            yield return false;

        // The loop waits until the run time reaches timer and the run distance reaches distance;
        // if either falls short, it keeps waiting. Setting cancelArrows ends the coroutine without
        // ever showing the arrow.
        while (GameData.PlayerTimer < timer || GameData.DistanceThisRun < distance)
        {
            if (cancelArrows == true)
                yield break;

            yield return new WaitForEndOfFrame();

        }
        arrowControl.Active = true;

        arrowControl.Alpha = 1;
        // The arrow moves from src to dst over one second of scaled time while Alpha follows sin(t
        // * 3.14): 0 at the start, about 1 at t = 0.5 and near 0 at the end. cancelArrows stops it
        // early, and the arrow is still hidden afterwards.
        while (t < 1 && cancelArrows == false)
        {
            t += Time.deltaTime;
            drawRect.x = Mathf.Lerp(src.x, dst.x, t);
            drawRect.y = Mathf.Lerp(src.y, dst.y, t);
            arrowControl.Alpha = Mathf.Sin(t * 3.14F);
            arrowControl.OnUpdate(drawRect);
            yield return new WaitForEndOfFrame();

        }
        arrowControl.Active = false;

    }

    ////////////////////////////////////////////////////////////////////////////
    // Handles the buttons for the message for the biggest coin purchase
    private bool SmallButtonPressed( float height, GUIStyle buttonStyle )
    {
        // x is half of Screen.width, halved as an integer, minus 81 scaled units, so the
        // 162-unit-wide button is centred. At width 800 and a multiplier of 1 it spans x 319 to
        // 481. The height argument is the scaled y position, while the button's own height is
        // scaled by WidthMultiplier.
        return GUI.Button(new Rect((Screen.width / 2 - ((81) * DrawingSettings.WidthMultiplier)), 
                                    height * DrawingSettings.HeightMultiplier , 
                                    162 * DrawingSettings.WidthMultiplier, 
                                    79 * DrawingSettings.WidthMultiplier ), 
                                    string.Empty, 
                                    buttonStyle );
    }
    
    
    
    
    
    #region In App Purchases
    ////////////////////////////////////////////////////////////////////////////
    // Any In App Wrappers
    ////////////////////////////////////////////////////////////////////////////
    private void IAPInit()
    {
        string base64PublicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
        // Google billing is initialised before any handler is attached. From then on, a successful
        // purchase goes to purchaseSucceededEvent and an inventory query result goes to
        // androidRestoreEvent.
        GoogleIAB.init(base64PublicKey);

        // Listen for purchase events
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;

        GoogleIABManager.queryInventorySucceededEvent += androidRestoreEvent;
    }

    private void ConfigureStoreKitEvents()
    {
        // This attaches the StoreKit handlers. Each += adds another subscription, so calling this
        // method twice would run every handler twice per event.
        EasyStoreKit.productsLoadedEvent += ProductsLoaded;

        // transaction events
        EasyStoreKit.transactionPurchasedEvent += TransactionPurchased;
        EasyStoreKit.transactionFailedEvent += TransactionFailed;
        EasyStoreKit.transactionRestoredEvent += TransactionRestored;
        EasyStoreKit.transactionCancelledEvent += TransactionCancelled;

        // restore events
        EasyStoreKit.restoreCompletedEvent += RestoreCompleted;
        EasyStoreKit.restoreFailedEvent += RestoreFailed;
    }

    private void androidRestoreEvent( System.Collections.Generic.List<GooglePurchase> purchases, System.Collections.Generic.List<GoogleSkuInfo> skus )
    {
        // Only the first purchase in the list is examined. It counts only when its productId is
        // exactly removeads by ordinal comparison and both orderId and purchaseToken are
        // non-empty.
        if ( purchases != null && purchases.Count > 0 && String.CompareOrdinal( purchases[0].productId, "removeads" ) == 0 && !String.IsNullOrEmpty( purchases[0].orderId ) && !String.IsNullOrEmpty( purchases[0].purchaseToken ) )
        {

            // The banner is hidden on every matching result, even when the preference was already
            // set.
            if( GameObject.Find("RevMob") != null)
            {
            GameObject.Find("RevMob").GetComponent<RevMobAds>().HideBanner();
            }
            // ad removed!
            if ( PlayerPrefs.GetInt( "removeads", 0 ) == 0 )
            {
                // Only the first match writes and saves removeads = 1 and hides the restore and
                // remove ads buttons. Later matches stop after hiding the banner.
                PlayerPrefs.SetInt( "removeads", 1 );
                PlayerPrefs.Save();
                if ( GUIMoreCoins.ButtonRestore != null )
                {
                    GUIMoreCoins.ButtonRestore.Active = false;
                }
                m_GUIRemoveAdsButton.Active = false;
            
                // The GA call runs only when a GA_SystemTracker object exists in the scene.
                if ( GameObject.Find( "GA_SystemTracker" ) != null )
                {
                    GA.API.Business.NewEvent( "Purchased:RemoveAdsButton", "USD", 99 );
                }
            }
            else
            {
                return ;
            }
        }
    }

    void ProductsLoaded( StoreKitProduct[] products )
    {
        
    }


    void purchaseSucceededEvent( GooglePurchase purchase )
    {
        // The product checks are separate ifs, not else-ifs. Once removeads is already saved, the
        // return leaves before the coin checks, which could not match that identifier anyway.
        if ( String.CompareOrdinal( purchase.productId, "removeads" ) == 0 )
        {
            if( GameObject.Find("RevMob") != null)
            {
            GameObject.Find("RevMob").GetComponent<RevMobAds>().HideBanner();
            }
            // ad removed!
            if ( PlayerPrefs.GetInt( "removeads", 0 ) == 0 )
            {
                PlayerPrefs.SetInt( "removeads", 1 );
                PlayerPrefs.Save();
                if ( GUIMoreCoins.ButtonRestore != null )
                {
                    GUIMoreCoins.ButtonRestore.Active = false;
                }
                m_GUIRemoveAdsButton.Active = false;
            
                if ( GameObject.Find( "GA_SystemTracker" ) != null )
                {
                    GA.API.Business.NewEvent( "Purchased:RemoveAdsButton", "USD", 99 );
                }
            }
            else
            {
                return ;
            }
        }
        
        if ( String.CompareOrdinal( purchase.productId, "4999coins" ) == 0 )
        {
            
            // Each coin product is consumed before coins are granted, which lets the same product
            // be bought again through Google Play billing.
            GoogleIAB.consumeProduct( "4999coins" );
            OnCoinAPurchaseBought();
            
            if ( GameObject.Find( "GA_SystemTracker" ) != null )
            {
                GA.API.Business.NewEvent( "Purchased:CoinPack1", "USD", 99 );
            }
        }
        
        if ( String.CompareOrdinal( purchase.productId, "50000coins" ) == 0 )
        {
            GoogleIAB.consumeProduct( "50000coins" );
            OnCoinBPurchaseBought();
            if ( GameObject.Find( "GA_SystemTracker" ) != null )
            {
                GA.API.Business.NewEvent( "Purchased:CoinPack2", "USD", 499 );
            }
        }
        
        if ( String.CompareOrdinal( purchase.productId, "300000coins" ) == 0 )
        {
            GoogleIAB.consumeProduct( "300000coins" );
            OnCoinCPurchaseBought();
            if ( GameObject.Find( "GA_SystemTracker" ) != null )
            {
                GA.API.Business.NewEvent( "Purchased:CoinPack3", "USD", 1999 );
            }
        }
        
        if ( String.CompareOrdinal( purchase.productId, "1mcoins" ) == 0 )
        {
            GoogleIAB.consumeProduct( "1mcoins" );
            OnCoinEPurchaseBought();
            if ( GameObject.Find( "GA_SystemTracker" ) != null )
            {
                GA.API.Business.NewEvent( "Purchased:CoinPack4", "USD", 4999 );
            }
        }
        
        // The rp product grants through OnCoinDPurchaseBought, while 1mcoins above uses
        // OnCoinEPurchaseBought.
        if ( String.CompareOrdinal( purchase.productId, "rp" ) == 0 )
        {
            GoogleIAB.consumeProduct( "rp" );
            OnCoinDPurchaseBought();
            if ( GameObject.Find( "GA_SystemTracker" ) != null )
            {
                GA.API.Business.NewEvent( "Purchased:ResourcePack", "USD", 999 );
            }
        }
    }
    
    void TransactionPurchased( string productIdentifier )
    {
        // The StoreKit path uses sr.removeads for ad removal but the same coin identifiers as the
        // Google path, and consumes nothing.
        if ( String.CompareOrdinal( productIdentifier, "sr.removeads" ) == 0 )
        {
            // ad removed!
            if( GameObject.Find("RevMob") != null)
            {
            GameObject.Find("RevMob").GetComponent<RevMobAds>().HideBanner();
            }
            if ( PlayerPrefs.GetInt( "removeads", 0 ) == 0 )
            {
                PlayerPrefs.SetInt( "removeads", 1 );
                PlayerPrefs.Save();
                if ( GUIMoreCoins.ButtonRestore != null )
                {
                    GUIMoreCoins.ButtonRestore.Active = false;
                }
                m_GUIRemoveAdsButton.Active = false;
                if ( GameObject.Find( "GA_SystemTracker" ) != null )
                {
                    GA.API.Business.NewEvent( "Purchased:RemoveAdsButton", "USD", 99 );
                }
            }
            else
            {
              return ;
            }
        }
        
        if ( String.CompareOrdinal( productIdentifier, "4999coins" ) == 0 )
        {
            OnCoinAPurchaseBought();
            if ( GameObject.Find( "GA_SystemTracker" ) != null )
            {
                GA.API.Business.NewEvent( "Purchased:CoinPack1", "USD", 99 );
            }
        }
        
        if ( String.CompareOrdinal( productIdentifier, "50000coins" ) == 0 )
        {
            OnCoinBPurchaseBought();
            if ( GameObject.Find( "GA_SystemTracker" ) != null )
            {
                GA.API.Business.NewEvent( "Purchased:CoinPack2", "USD", 499 );
            }
        }
        
        if ( String.CompareOrdinal( productIdentifier, "300000coins" ) == 0 )
        {
            OnCoinCPurchaseBought();
            if ( GameObject.Find( "GA_SystemTracker" ) != null )
            {
                GA.API.Business.NewEvent( "Purchased:CoinPack3", "USD", 1999 );
            }
        }
        
        if ( String.CompareOrdinal( productIdentifier, "1mcoins" ) == 0 )
        {
            OnCoinEPurchaseBought();
            if ( GameObject.Find( "GA_SystemTracker" ) != null )
            {
                GA.API.Business.NewEvent( "Purchased:CoinPack4", "USD", 4999 );
            }
        }
        
        if ( String.CompareOrdinal( productIdentifier, "rp" ) == 0 )
        {
            OnCoinDPurchaseBought();
            if ( GameObject.Find( "GA_SystemTracker" ) != null )
            {
                GA.API.Business.NewEvent( "Purchased:ResourcePack", "USD", 999 );
            }
        }
    }

    void TransactionFailed( string productIdentifier, string errorMessage )
    {

    }

    void TransactionRestored( string productIdentifier )
    {
        if ( String.CompareOrdinal( productIdentifier, "sr.removeads" ) == 0 )
        {
            // A restored removeads purchase plays the restore sound every time, then follows the
            // same hide-banner and save-once path as a new purchase. Other restored identifiers
            // are ignored.
            AudioManager.PlayRestored();
            // ad removed!
            if( GameObject.Find("RevMob") != null)
            {
                GameObject.Find("RevMob").GetComponent<RevMobAds>().HideBanner();
            }
            if ( PlayerPrefs.GetInt( "removeads", 0 ) == 0 )
            {
                PlayerPrefs.SetInt( "removeads", 1 );
                PlayerPrefs.Save();
                if ( GUIMoreCoins.ButtonRestore != null )
                {
                    GUIMoreCoins.ButtonRestore.Active = false;
                }
                m_GUIRemoveAdsButton.Active = false;
                if ( GameObject.Find( "GA_SystemTracker" ) != null )
                {
                    GA.API.Business.NewEvent( "Purchased:RemoveAdsButton", "USD", 99 );
                }
            }
            else
            {
                return ;
            }
        }
    }

    void TransactionCancelled( string productIdentifier )
    {

    }

    void RestoreCompleted()
    {
        Debug.Log( "restored completed" );
    }

    void RestoreFailed( string errorMessage )
    {
    }



    private void IAPInitBACKUP()
    {


    }



    private void purchaseSuccessfulBACKUP( string productIdentifier )
    {
        // This handler uses its own product identifiers and ends by reporting the identifier to
        // PlayHaven through BuyProduct. A repeat removeads match returns early and skips that
        // report.
        if ( String.CompareOrdinal( productIdentifier, "removeadsbutton_vikingsNON" ) == 0 )
        {
            // ad removed!
            if( GameObject.Find("RevMob") != null)
            {
            GameObject.Find("RevMob").GetComponent<RevMobAds>().HideBanner();
            }
            if ( PlayerPrefs.GetInt( "removeads", 0 ) == 0 )
            {
                PlayerPrefs.SetInt( "removeads", 1 );
                PlayerPrefs.Save();
                if ( GUIMoreCoins.ButtonRestore != null )
                {
                    GUIMoreCoins.ButtonRestore.Active = false;
                }
                m_GUIRemoveAdsButton.Active = false;
                if ( GameObject.Find( "GA_SystemTracker" ) != null )
                {
                    GA.API.Business.NewEvent( "Purchased:RemoveAdsButton", "USD", 99 );
                }
            }
            else
            {
                return ;
            }
        }
        
        if ( String.CompareOrdinal( productIdentifier, "coinpack1" ) == 0 )
        {
            OnCoinAPurchaseBought();
            if ( GameObject.Find( "GA_SystemTracker" ) != null )
            {
                GA.API.Business.NewEvent( "Purchased:CoinPack1", "USD", 99 );
            }
        }
        
        if ( String.CompareOrdinal( productIdentifier, "coinpack2" ) == 0 )
        {
            OnCoinBPurchaseBought();
            if ( GameObject.Find( "GA_SystemTracker" ) != null )
            {
                GA.API.Business.NewEvent( "Purchased:CoinPack2", "USD", 499 );
            }
        }
        
        if ( String.CompareOrdinal( productIdentifier, "coinpack3" ) == 0 )
        {
            OnCoinCPurchaseBought();
            if ( GameObject.Find( "GA_SystemTracker" ) != null )
            {
                GA.API.Business.NewEvent( "Purchased:CoinPack3", "USD", 1999 );
            }
        }
        
        if ( String.CompareOrdinal( productIdentifier, "coinpack4" ) == 0 )
        {
            OnCoinEPurchaseBought();
            if ( GameObject.Find( "GA_SystemTracker" ) != null )
            {
                GA.API.Business.NewEvent( "Purchased:CoinPack4", "USD", 4999 );
            }
        }
        
        if ( String.CompareOrdinal( productIdentifier, "resourcepack" ) == 0 )
        {
            OnCoinDPurchaseBought();
            if ( GameObject.Find( "GA_SystemTracker" ) != null )
            {
                GA.API.Business.NewEvent( "Purchased:ResourcePack", "USD", 999 );
            }
        }
        BuyProduct(productIdentifier);
       
    }


    public void BuyProduct( string product_id )
    {
        try
        {
            // This reports the purchase to PlayHaven with resolution Buy. Any exception, such as
            // the NullReferenceException from a missing PlayHavenManager instance, is logged and
            // caught, so the caller continues.
            PlayHaven.PurchaseResolution res = PlayHaven.PurchaseResolution.Buy;
            PlayHaven.Purchase p = new PlayHaven.Purchase();
            p.productIdentifier = product_id;


            PlayHavenManager.instance.ProductPurchaseTrackingRequest( p, res );
        }
        catch ( Exception e )
        {
              Debug.Log( "An Exception was caught with: " + e.Message );
        }
    }
    
    
    private void buyProductRaport( PlayHaven.Purchase purchase )
    {
        PlayHaven.PurchaseResolution resolution = PlayHaven.PurchaseResolution.Buy;
        // The resolution request is sent before the tracking request for the same purchase.
        CompleteVGP( resolution );
        PlayHavenManager.instance.ProductPurchaseTrackingRequest( purchase, resolution );
    }


    public void PlayHavenOnPurchasePresented( int requestId, PlayHaven.Purchase purchase )
    {
            // This keeps the last presented purchase in m_purchase, replacing any earlier one.
            m_purchase = purchase;
    }


	void OnEnable()
	{
		// Unity calls OnEnable on every enabling. The handler is attached only if the PlayHaven
		// manager exists at that moment, and each enable adds another subscription.
		if( PlayHavenManager.instance != null )
				PlayHavenManager.instance.OnPurchasePresented += PlayHavenOnPurchasePresented;
	}
    
    
    private void purchaseProduct(string str)
    {

    }

    private void purchaseFailed(string reason)
    {
        Debug.Log("purchaseFailedEvent: " + reason);
    }

    private void purchaseCancelled(string reason)
    {
    }
    
    
    
    private void CompleteVGP( PlayHaven.PurchaseResolution resolution )
    {
          PlayHavenManager.instance.ProductPurchaseResolutionRequest( resolution );

    }
    #endregion
    
    void Start()
    {
        // Billing handlers are attached first. Screen dimensions are then detected, so the
        // multipliers used below are set before any size is computed.
        IAPInit();
        DrawingSettings.DetectDimensions();
     
        // Saved data is loaded before PlayerData values are copied into the GameData options and
        // the music volume.
        GameData.LoadSavedData();
        AchievementData.LoadAchievements();
        useGUILayout = false;
        templeRunobject = FindObjectOfType( typeof( csTempleRun ) ) as csTempleRun;

        m_FadeTexture = DrawingSettings.FadeTexture;
        // m_ScreenRect is the full-screen rect that every OnUpdate passes to the controls. It is
        // fixed at the screen size seen in Start.
        m_ScreenRect = new Rect( 0, 0, Screen.width, Screen.height );
        // Buttons sit 205 scaled units left of centre; at width 800 and a multiplier of 1, x is
        // 195.
        m_ButtonXPos = Screen.width / 2 - 205 * DrawingSettings.WidthMultiplier;
        m_ButtonWidth = ButtonTargetWidth * DrawingSettings.WidthMultiplier;
        m_ButtonHeight = 122 * DrawingSettings.WidthMultiplier;
        GameData.OptionSensitivity = PlayerData.Sensitivity;
        GameData.OptionMusicVolume = PlayerData.Music;
        GameData.OptionSoundVolume = PlayerData.Sound;
        m_MusicSource.volume = GameData.OptionMusicVolume;

        GameData.BestScore = (int)PlayerData.BestScore;

        // The screens are built before SetupFonts and UpdateSkins. OpenMenu comes last, so
        // GameState becomes MainMenu only once construction is done.
        ConstructLogoRect();
        ConstructMainMenuButtons();
        ConstructCoinCountTextures();
        ConstructGameOverScreen();
        ConstructHUD();
        ConstructTutorial();
        ConstructPauseScreen();
        SetupFonts();
        UpdateSkins();
        OpenMenu();

        // From here on, swipes from InputManager are delivered to OnSwipeReceived.
        InputManager.Instance.TouchSwipe += OnSwipeReceived;

        // The main menu PlayHaven request runs only if its object exists under PlayHavenRequests.
        GameObject runPlayHaven = GameObject.Find("PlayHavenRequests/PlayHavenMainMenu");
        if ( runPlayHaven != null )
        {
            runPlayHaven.GetComponent<PlayHaven.PlayHavenContentRequester>().Request(); 
        }

    }
} 
