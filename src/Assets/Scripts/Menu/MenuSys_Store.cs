/*
 * Builds the in-game store list, the tutorial overlay controls and the costume unlock state on the
 * game-over screen, and draws a few shared menu widgets. ConstructStore lays out the touch-scroll
 * list from screen size and DrawingSettings.HeightMultiplier. It then fills the list with purchase
 * buttons whose level and price come from PlayerData, and it sets StoreTextures.Constructed as its
 * last step. ConstructTutorial creates the tutorial image and arrow controls, all switched off.
 * DecideUnlockCostumeButton and the Draw helpers change GUIGameover controls and issue Unity
 * immediate-mode GUI calls, so the drawing helpers only have an effect while Unity is running
 * OnGUI.
 */
using UnityEngine;

public partial class MenuSys : MenuSysData
{
    #region Construction
    /// <summary>
    /// Lays out and fills the store scroll list. Layout values are scaled by HeightMultiplier so
    /// the list keeps its proportions at any screen height. Each button is given its current Level
    /// and matching price from PlayerData at the moment this runs.
    /// </summary>
    private void ConstructStore()
    {
        // Base row size is 572×142 scaled units; with a multiplier of 1.5 that gives 858×213
        // pixels.
        m_TouchScroll.rowSize = new Vector2(572 * DrawingSettings.HeightMultiplier,
            142 * DrawingSettings.HeightMultiplier);
        // Keeps a row from running off screen: with the 858-pixel row above on an 800-pixel-wide
        // screen, the width is clamped to 780, leaving 20 pixels of slack, while the height stays
        // scaled.
        if (m_TouchScroll.rowSize.x > Screen.width - 20)
        {
            m_TouchScroll.rowSize = new Vector2(Screen.width - 20,
                142 * DrawingSettings.HeightMultiplier);
        }
        // Only a vertical margin is set, 165 scaled units (165 pixels at multiplier 1); the
        // horizontal margin is zero.
        m_TouchScroll.windowMargin = new Vector2(
            0,
            165 * DrawingSettings.HeightMultiplier);

        // A negative spacing, so each row is placed 5 scaled units closer to the previous one than
        // its own height would allow.
        m_TouchScroll.rowSpacing = -5 * DrawingSettings.HeightMultiplier;

        // Arrow size comes from the source texture's pixel size times the multiplier, so the
        // arrows scale the same way as the rows.
        m_ArrowWidth = UpArrow.width * DrawingSettings.HeightMultiplier;
        m_ArrowHeight = UpArrow.height * DrawingSettings.HeightMultiplier;

        // Puts the arrows flush against the right screen edge.
        m_ArrowXPos = Screen.width - m_ArrowWidth;

        // Screen.height is an int, so the half is an integer division (767 / 2 = 383) before the
        // float offset is applied. The up arrow sits 80 scaled units above the centre and the down
        // arrow 80 below.
        m_UpArrowYPos = (Screen.height / 2) - 80 * DrawingSettings.HeightMultiplier;
        m_DownArrowYPos = (Screen.height / 2) + 80 * DrawingSettings.HeightMultiplier;

        // These are assigned through the type name, so they are shared by every
        // GUITouchScrollButton. They are set here, before any button is created or added.
        GUITouchScrollButton.LevelBars = StoreTextures.UpgradeLevelTextures;
        GUITouchScrollButton.UpgradeTextButton = StoreTextures.UpgradeTextButtonTexture;
        GUITouchScrollButton.UpgradeMoneyIcon = StoreTextures.UpgradeMoneyIconTexture;
        GUITouchScrollButton.FullyUpgradedTexture = StoreTextures.FullyUpgradedTexture;
        GUITouchScrollButton.BuyTextButton = StoreTextures.BuyTextButtonTexture;
        GUITouchScrollButton.QuantityTexture = StoreTextures.QuantityTexture;
        GUITouchScrollButton.StoreEquipTexture = StoreTextures.StoreEquipTexture;
        GUITouchScrollButton.StoreEquippedTexture = StoreTextures.StoreEquippedTexture;
        GUITouchScrollButton.StoreGoToPack = StoreTextures.StoreGoToPackTexture;

        // Levelled upgrade: LevelDescriptions holds one text per level from 0 to 5. Index 0 is the
        // unlock text, and each later entry reads the matching index of
        // PlayerData.TimeSlowLengths.
        StoreButtonTimeSlow = new GUITouchScrollButton(OnBuyTimeSlow, "Unlock the Time Slow powerup.\nSlows time when picked up.");
        // The (int) cast truncates the length, so 4.9 seconds would be shown as 4.
        StoreButtonTimeSlow.LevelDescriptions = new string[]
        {
            "Unlock the Time Slow powerup.\nSlows time when picked up.",
            "Slows time when picked up.\nSlows time for " + ((int)PlayerData.TimeSlowLengths[1]).ToString() + " seconds.",
            "Slows time when picked up.\nSlows time for " + ((int)PlayerData.TimeSlowLengths[2]).ToString() + " seconds.",
            "Slows time when picked up.\nSlows time for " + ((int)PlayerData.TimeSlowLengths[3]).ToString() + " seconds.",
            "Slows time when picked up.\nSlows time for " + ((int)PlayerData.TimeSlowLengths[4]).ToString() + " seconds.",
            "Slows time when picked up.\nSlows time for " + ((int)PlayerData.TimeSlowLengths[5]).ToString() + " seconds."
        };
        StoreButtonTimeSlow.SetIcon(StoreIconTextures.SlowTimeIcon);
        StoreButtonTimeSlow.Level = PlayerData.TimeSlow;
        // The price array is indexed by the current level, so PlayerData.TimeSlow must lie within
        // TimeSlowPrices' bounds or this throws. The same holds for each levelled upgrade below.
        StoreButtonTimeSlow.MonetaryAmount = PlayerData.TimeSlowPrices[StoreButtonTimeSlow.Level];
        m_TouchScroll.m_Buttons.Add(StoreButtonTimeSlow);

        StoreButtonSprint = new GUITouchScrollButton(OnBuySprint, "Unlock the Sprint pickup.\nBe invincible and move quickly.");
        // Distances are shown through AVUtility.NumberWithCommas rather than a plain ToString.
        StoreButtonSprint.LevelDescriptions = new string[]
        {
            "Unlock the Sprint pickup.\nBe invincible and move quickly.",
            "Sprint on pickup.\nLasts for " + AVUtility.NumberWithCommas(PlayerData.SprintDistances[1]) + " meters.",
            "Sprint on pickup.\nLasts for " + AVUtility.NumberWithCommas(PlayerData.SprintDistances[2]) + " meters.",
            "Sprint on pickup.\nLasts for " + AVUtility.NumberWithCommas(PlayerData.SprintDistances[3]) + " meters.",
            "Sprint on pickup.\nLasts for " + AVUtility.NumberWithCommas(PlayerData.SprintDistances[4]) + " meters.",
            "Sprint on pickup.\nLasts for " + AVUtility.NumberWithCommas(PlayerData.SprintDistances[5]) + " meters."
        };
        StoreButtonSprint.SetIcon(StoreIconTextures.SprintIcon);
        StoreButtonSprint.Level = PlayerData.Sprint;
        StoreButtonSprint.MonetaryAmount = PlayerData.SprintPrices[StoreButtonSprint.Level];
        // Per-button nudge for the icon's position; the buttons below use different offsets.
        StoreButtonSprint.IconOffset = new Vector2(-15f, 0f);
        m_TouchScroll.m_Buttons.Add(StoreButtonSprint);

        // The constructor text here is just "Invincibility", but LevelDescriptions supplies the
        // per-level texts.
        StoreButtonInvincibility = new GUITouchScrollButton(OnBuyInvincibility, "Invincibility");
        StoreButtonInvincibility.LevelDescriptions = new string[]
        {
            "Unlock the Invincibility pickup.\nBypass any obstacle while in use.",
            "Become invincible on pickup.\nLasts for " + AVUtility.NumberWithCommas(PlayerData.InvincibilityDistances[1]) + " meters.",
            "Become invincible on pickup.\nLasts for " + AVUtility.NumberWithCommas(PlayerData.InvincibilityDistances[2]) + " meters.",
            "Become invincible on pickup.\nLasts for " + AVUtility.NumberWithCommas(PlayerData.InvincibilityDistances[3]) + " meters.",
            "Become invincible on pickup.\nLasts for " + AVUtility.NumberWithCommas(PlayerData.InvincibilityDistances[4]) + " meters.",
            "Become invincible on pickup.\nLasts for " + AVUtility.NumberWithCommas(PlayerData.InvincibilityDistances[5]) + " meters.",
        };
        StoreButtonInvincibility.SetIcon(StoreIconTextures.InvincibleIcon);
        StoreButtonInvincibility.Level = PlayerData.Invincibility;
        StoreButtonInvincibility.MonetaryAmount = PlayerData.InvincibilityPrices[StoreButtonInvincibility.Level];
        StoreButtonInvincibility.IconOffset = new Vector2(0f, 7f);
        m_TouchScroll.m_Buttons.Add(StoreButtonInvincibility);

        StoreButtonCoinMultiplier = new GUITouchScrollButton(OnBuyCoinMultiplier, "Coin Multiplier");
        // Amounts are shown as a rounded percentage: an amount of 1.5 becomes
        // Mathf.RoundToInt(150) = "150%", and 1.255 becomes 126%.
        StoreButtonCoinMultiplier.LevelDescriptions = new string[]
            {
                "Unlock the Coin Multiplier pickup.\nMultiplies current coins when used.",
                "Multiply coins on pickup.\nMultiplies by " + Mathf.RoundToInt(PlayerData.CoinMultiplierAmounts[1] * 100).ToString() + "%.",
                "Multiply coins on pickup.\nMultiplies by " + Mathf.RoundToInt(PlayerData.CoinMultiplierAmounts[2] * 100).ToString() + "%.",
                "Multiply coins on pickup.\nMultiplies by " + Mathf.RoundToInt(PlayerData.CoinMultiplierAmounts[3] * 100).ToString() + "%.",
                "Multiply coins on pickup.\nMultiplies by " + Mathf.RoundToInt(PlayerData.CoinMultiplierAmounts[4] * 100).ToString() + "%.",
                "Multiply coins on pickup.\nMultiplies by " + Mathf.RoundToInt(PlayerData.CoinMultiplierAmounts[5] * 100).ToString() + "%."
            };
        StoreButtonCoinMultiplier.SetIcon(StoreIconTextures.CoinMultiplierIcon);
        StoreButtonCoinMultiplier.Level = PlayerData.CoinMultiplier;
        StoreButtonCoinMultiplier.MonetaryAmount = PlayerData.CoinMultiplierPrices[StoreButtonCoinMultiplier.Level];
        StoreButtonCoinMultiplier.IconOffset = new Vector2(-5f, 7f);
        m_TouchScroll.m_Buttons.Add(StoreButtonCoinMultiplier);

        StoreButtonMagnet = new GUITouchScrollButton(OnBuyMagnet, "Magnet");
        StoreButtonMagnet.LevelDescriptions = new string[]
        {
            "Unlock the Magnet powerup.\nDraws coins towards you.",
            "Draws coins to you when picked up.\nActive for " + ((int)PlayerData.MagnetLengths[1]).ToString() + " seconds.",
            "Draws coins to you when picked up.\nActive for " + ((int)PlayerData.MagnetLengths[2]).ToString() + " seconds.",
            "Draws coins to you when picked up.\nActive for " + ((int)PlayerData.MagnetLengths[3]).ToString() + " seconds.",
            "Draws coins to you when picked up.\nActive for " + ((int)PlayerData.MagnetLengths[4]).ToString() + " seconds.",
            "Draws coins to you when picked up.\nActive for " + ((int)PlayerData.MagnetLengths[5]).ToString() + " seconds."
        };
        StoreButtonMagnet.SetIcon(StoreIconTextures.MagnetIcon);
        StoreButtonMagnet.Level = PlayerData.Magnet;
        StoreButtonMagnet.MonetaryAmount = PlayerData.MagnetPrices[StoreButtonMagnet.Level];
        StoreButtonMagnet.IconOffset = new Vector2(0f, 7f);
        m_TouchScroll.m_Buttons.Add(StoreButtonMagnet);

        StoreButtonTripleValue = new GUITouchScrollButton(OnBuyTripleValue, "Triple Value");

        // Unlike the other levelled upgrades, these texts are fixed strings rather than being
        // built from PlayerData values. The entries for levels 4 and 5 are identical.
        StoreButtonTripleValue.LevelDescriptions = new string[]
        {
            "Adds double value coins\nafter 2,000m.",
            "Adds double value coins\nafter 1,500m",
            "Adds triple value coins\nafter 2,000m",
            "Adds triple value coins\nafter 1,500m",
            "Adds triple value coins\nafter 1,000m",
            "Adds triple value coins\nafter 1,000m",
        };

        StoreButtonTripleValue.SetIcon(StoreIconTextures.TripleValueIcon);
        StoreButtonTripleValue.Level = PlayerData.TripleValue;
        // Price lookup by level, like the upgrades above, so PlayerData.TripleValue must index
        // TripleValuePrices.
        StoreButtonTripleValue.MonetaryAmount = PlayerData.TripleValuePrices[StoreButtonTripleValue.Level];
        m_TouchScroll.m_Buttons.Add(StoreButtonTripleValue);

        // Consumables: these set no LevelDescriptions. Their price is a single value rather than a
        // per-level array lookup, and their type is set to Quantity. Their Level is fed from the
        // PlayerData count field.
        StoreButtonDoubleJump = new GUITouchScrollButton(OnBuyDoubleJump, "Double Jump - Jump in\nmidair for an extra boost.");
        StoreButtonDoubleJump.SetIcon(StoreIconTextures.DoubleJumpIcon);
        StoreButtonDoubleJump.Level = PlayerData.DoubleJump;
        StoreButtonDoubleJump.MonetaryAmount = PlayerData.DoubleJumpPrice;
        StoreButtonDoubleJump.type = GUITouchScrollButton.TouchScrollButtonType.Quantity;
        m_TouchScroll.m_Buttons.Add(StoreButtonDoubleJump);

        StoreButtonResurrection = new GUITouchScrollButton(OnBuyResurrection, "Resurrection - Lasts for 30 seconds.\nDouble Tap to activate.");
        StoreButtonResurrection.SetIcon(StoreIconTextures.ResurrectionIcon);
        StoreButtonResurrection.Level = PlayerData.Resurrection;
        StoreButtonResurrection.MonetaryAmount = PlayerData.ResurrectionPrice;
        StoreButtonResurrection.type = GUITouchScrollButton.TouchScrollButtonType.Quantity;
        m_TouchScroll.m_Buttons.Add(StoreButtonResurrection);

        StoreButtonSuperResurrection = new GUITouchScrollButton(OnBuySuperResurrection, "Super Resurrection - Lasts until\nyou die. Activate at the start.");
        StoreButtonSuperResurrection.SetIcon(StoreIconTextures.OrangeResurrectionIcon);
        StoreButtonSuperResurrection.Level = PlayerData.SuperResurrection;
        StoreButtonSuperResurrection.MonetaryAmount = PlayerData.SuperResurrectionPrice;
        StoreButtonSuperResurrection.type = GUITouchScrollButton.TouchScrollButtonType.Quantity;
        m_TouchScroll.m_Buttons.Add(StoreButtonSuperResurrection);

        StoreButtonBoost = new GUITouchScrollButton(OnBuyBoost, "Boost ahead 1,000m.\nActivate at the start.");
        StoreButtonBoost.SetIcon(StoreIconTextures.BoostIcon);
        StoreButtonBoost.Level = PlayerData.Boost;
        StoreButtonBoost.MonetaryAmount = PlayerData.BoostPrice;
        StoreButtonBoost.type = GUITouchScrollButton.TouchScrollButtonType.Quantity;
        m_TouchScroll.m_Buttons.Add(StoreButtonBoost);

        StoreButtonSuperBoost = new GUITouchScrollButton(OnBuySuperBoost, "Super Boost ahead 2,500m.\nActivate at the start.");
        StoreButtonSuperBoost.SetIcon(StoreIconTextures.DoubleBoostIcon);
        StoreButtonSuperBoost.Level = PlayerData.SuperBoost;
        StoreButtonSuperBoost.MonetaryAmount = PlayerData.SuperBoostPrice;
        StoreButtonSuperBoost.type = GUITouchScrollButton.TouchScrollButtonType.Quantity;
        m_TouchScroll.m_Buttons.Add(StoreButtonSuperBoost);

        // The permanent abilities also use one fixed price, with their type set to
        // PermanentAbility instead of Quantity.
        StoreButtonPermaDoubleJump = new GUITouchScrollButton(OnBuyPermaDoubleJump, "Permanent Double Jump.\nGives you infinite\nDouble Jumps!");
        StoreButtonPermaDoubleJump.SetIcon(StoreIconTextures.PermaDoubleJump);
        StoreButtonPermaDoubleJump.Level = PlayerData.PermaDoubleJump;
        StoreButtonPermaDoubleJump.MonetaryAmount = PlayerData.PermaDoubleJumpPrice;
        StoreButtonPermaDoubleJump.type = GUITouchScrollButton.TouchScrollButtonType.PermanentAbility;
        m_TouchScroll.m_Buttons.Add(StoreButtonPermaDoubleJump);

        StoreButtonPermaBoost = new GUITouchScrollButton(OnBuyPermaBoost, "Permanent Boost.\nGives you infinite Boosts!");
        StoreButtonPermaBoost.SetIcon(StoreIconTextures.PermaBoost);
        StoreButtonPermaBoost.Level = PlayerData.PermaBoost;
        StoreButtonPermaBoost.MonetaryAmount = PlayerData.PermaBoostPrice;
        StoreButtonPermaBoost.type = GUITouchScrollButton.TouchScrollButtonType.PermanentAbility;
        m_TouchScroll.m_Buttons.Add(StoreButtonPermaBoost);

        StoreButtonPermaSuperBoost = new GUITouchScrollButton(OnBuyPermaSuperBoost, "Permanent Super Boost.\nGives you infinite\nSuper Boosts!");
        StoreButtonPermaSuperBoost.SetIcon(StoreIconTextures.PermaSuperBoost);
        StoreButtonPermaSuperBoost.Level = PlayerData.PermaSuperBoost;
        StoreButtonPermaSuperBoost.MonetaryAmount = PlayerData.PermaSuperBoostPrice;
        StoreButtonPermaSuperBoost.type = GUITouchScrollButton.TouchScrollButtonType.PermanentAbility;
        m_TouchScroll.m_Buttons.Add(StoreButtonPermaSuperBoost);

        // The list is fully populated but starts hidden, so the store does not appear until
        // something activates this GameObject.
        m_TouchScroll.gameObject.active = false;

        // The title is 192×73 scaled units, placed 10 scaled units from the top.
        float storeTitleWidth = 192 * DrawingSettings.HeightMultiplier;
        float storeTitleHeight = 73 * DrawingSettings.HeightMultiplier;

        // Centred horizontally: at multiplier 1 on a 1024-pixel-wide screen, x = 512 − 96 = 416.
        // Screen.width / 2 is integer division, so an odd width drops half a pixel.
        StoreTitleRect = new Rect(
            (Screen.width / 2) - (storeTitleWidth / 2),
            10 * DrawingSettings.HeightMultiplier,
            storeTitleWidth,
            storeTitleHeight
            );

        // Set after every texture assignment and button above, so the flag is true only once the
        // whole store has been built.
        StoreTextures.Constructed = true;
    }
    #endregion

    #region Sub Construction Functions

    /// <summary>
    /// Creates the tutorial image controls and the four direction arrows, each with Active set to
    /// false. Five tutorial images are attached as Children of the chav-bash control, while the
    /// arrows stand on their own. The rects hold raw pixel sizes with no HeightMultiplier applied.
    /// Every control is instead given AVScaleType.Height and a (0.5, 0.5) vector.
    /// </summary>
    public void ConstructTutorial()
    {
        // Textures
        GUITutorial.ControlChavBashTexture = new GUITextureControl(
            GUITutorial.ChavBashTex,
            new Rect(0, 0, 445, 252),
            AVScaleType.Height,
            new Vector2(0.5f,0.5f)
            );
        // Created inactive, like every control in this method.
        GUITutorial.ControlChavBashTexture.Active = false;

        GUITutorial.ControlJumpTexture = new GUITextureControl(
            GUITutorial.JumpTex,
            new Rect(0, 0, 494, 300),
            AVScaleType.Height,
            new Vector2(0.5f, 0.5f)
            );
        GUITutorial.ControlJumpTexture.Active = false;
        // Added as a child of the chav-bash control rather than kept as a separate root, so it
        // lives in that control's Children list.
        GUITutorial.ControlChavBashTexture.Children.Add(GUITutorial.ControlJumpTexture);

        GUITutorial.ControlSlideTexture = new GUITextureControl(
            GUITutorial.SlideTex,
            new Rect(0, 0, 494, 300),
            AVScaleType.Height,
            new Vector2(0.5f, 0.5f)
            );
        GUITutorial.ControlSlideTexture.Active = false;
        GUITutorial.ControlChavBashTexture.Children.Add(GUITutorial.ControlSlideTexture);

        GUITutorial.ControlCornerTexture = new GUITextureControl(
            GUITutorial.CornerTex,
            new Rect(0, 0, 400, 161),
            AVScaleType.Height,
            new Vector2(0.5f, 0.5f)
            );
        GUITutorial.ControlCornerTexture.Active = false;
        GUITutorial.ControlChavBashTexture.Children.Add(GUITutorial.ControlCornerTexture);

        GUITutorial.ControlTiltTexture = new GUITextureControl(
            GUITutorial.TiltTex,
            new Rect(0, 0, 489, 252),
            AVScaleType.Height,
            new Vector2(0.5f, 0.5f)
            );
        GUITutorial.ControlTiltTexture.Active = false;
        GUITutorial.ControlChavBashTexture.Children.Add(GUITutorial.ControlTiltTexture);

        GUITutorial.ControlMultiplierTexture = new GUITextureControl(
            GUITutorial.MultiplierTex,
            new Rect(0, 0, 485, 311),
            AVScaleType.Height,
            new Vector2(0.5f, 0.5f)
            );
        GUITutorial.ControlMultiplierTexture.Active = false;
        GUITutorial.ControlChavBashTexture.Children.Add(GUITutorial.ControlMultiplierTexture);

        // Arrows
        GUITutorial.ControlUpArrow = new GUITextureControl(
            GUITutorial.TexUpArrow,
            new Rect(0, 0, 106, 208),
            AVScaleType.Height,
            new Vector2(0.5f, 0.5f)
            );
        GUITutorial.ControlUpArrow.Active = false;

        GUITutorial.ControlDownArrow = new GUITextureControl(
            GUITutorial.TexDownArrow,
            new Rect(0, 0, 106, 208),
            AVScaleType.Height,
            new Vector2(0.5f, 0.5f)
            );
        GUITutorial.ControlDownArrow.Active = false;

        GUITutorial.ControlLeftArrow = new GUITextureControl(
            GUITutorial.TexLeftArrow,
            new Rect(0, 0, 208, 106),
            AVScaleType.Height,
            new Vector2(0.5f, 0.5f)
            );
        GUITutorial.ControlLeftArrow.Active = false;

        GUITutorial.ControlRightArrow = new GUITextureControl(
            GUITutorial.TexRightArrow,
            new Rect(0, 0, 208, 106),
            AVScaleType.Height,
            new Vector2(0.5f, 0.5f)
            );
        GUITutorial.ControlRightArrow.Active = false;
    }
    #endregion

    #region UI Drawing
    /// <summary>
    /// Sets the game-over screen's costume controls for m_CurrentSelectedSkin. Skin 0 needs no
    /// unlock. Skins 1 to 9 each check their own PlayerData unlock flag against 1 and a coin cost
    /// that rises from 15,000 to 90,000. Any index outside 0–9 matches no case and leaves every
    /// control as it was. This method only ever turns the padlock and the unlock-costume button
    /// off.
    /// </summary>
    private void DecideUnlockCostumeButton()
    {
        switch (m_CurrentSelectedSkin)
        {
            // Skin 0 has no unlock flag, so it always gets the unlocked layout: empty label,
            // padlock, unlock button and pad hidden, and run-again shown.
            case 0:
                m_CharacterUnlockLabel.DrawText = "";
                GUIGameover.ControlPadlock.Active = false;
                GUIGameover.ControlUnlockCostumeButton.Active = false;
                GUIGameover.ControlPad.Active = false;

                // Run-again is only written when it is not already active, so an already active
                // control is not set again.
                if (!GUIGameover.ControlRunAgainButton.Active)
                {
                    GUIGameover.ControlRunAgainButton.Active = true;
                }

                break;
            // Locked branch: shows the price, hides run-again, and shows the pad only when the
            // player can afford the costume. The padlock and unlock button are left as they are.
            // Unlocked branch: gives the same layout as skin 0.
            case 1:
                if (PlayerData.SkinBUnlocked != 1)
                {
                    m_CharacterUnlockLabel.DrawText = "15,000 coins to unlock";
                    GUIGameover.ControlRunAgainButton.Active = false;

                    // The test is inclusive: 14,999 coins hides the pad and exactly 15,000 shows
                    // it.
                    if (PlayerData.Coins >= 15000)
                    {
                        if (!GUIGameover.ControlPad.Active)
                        {
                            GUIGameover.ControlPad.Active = true;
                        }
                    }
                    else
                    {
                        GUIGameover.ControlPad.Active = false;
                    }
                }
                else
                {
                    GUIGameover.ControlPad.Active = false;
                    if (!GUIGameover.ControlRunAgainButton.Active)
                    {
                        GUIGameover.ControlRunAgainButton.Active = true;
                    }

                    m_CharacterUnlockLabel.DrawText = "";
                    GUIGameover.ControlPadlock.Active = false;
                    GUIGameover.ControlUnlockCostumeButton.Active = false;
                }

                break;
            // Same pattern as skin 1, with SkinCUnlocked and a 20,000-coin cost. The cases below
            // follow it with rising costs.
            case 2:
                if (PlayerData.SkinCUnlocked != 1)
                {
                    m_CharacterUnlockLabel.DrawText = "20,000 coins to unlock";
                    GUIGameover.ControlRunAgainButton.Active = false;


                    // With 19,999 coins the pad is hidden, and with 20,000 or more it is shown.
                    if (PlayerData.Coins >= 20000)
                    {
                        if (!GUIGameover.ControlPad.Active)
                        {
                            GUIGameover.ControlPad.Active = true;
                        }
                    }
                    else
                    {
                        GUIGameover.ControlPad.Active = false;
                    }
                }
                else
                {
                    if (!GUIGameover.ControlRunAgainButton.Active)
                    {
                        GUIGameover.ControlRunAgainButton.Active = true;
                    }

                    GUIGameover.ControlPad.Active = false;
                    m_CharacterUnlockLabel.DrawText = "";
                    GUIGameover.ControlPadlock.Active = false;
                    GUIGameover.ControlUnlockCostumeButton.Active = false;
                }

                break;
            // SkinDUnlocked with a 25,000-coin cost: 24,999 coins hides the pad, 25,000 shows it.
            case 3:
                if (PlayerData.SkinDUnlocked != 1)
                {
                    m_CharacterUnlockLabel.DrawText = "25,000 coins to unlock";
                    GUIGameover.ControlRunAgainButton.Active = false;


                    if (PlayerData.Coins >= 25000)
                    {
                        if (!GUIGameover.ControlPad.Active)
                        {
                            GUIGameover.ControlPad.Active = true;
                        }
                    }
                    else
                    {
                        GUIGameover.ControlPad.Active = false;
                    }
                }
                else
                {
                    if (!GUIGameover.ControlRunAgainButton.Active)
                    {
                        GUIGameover.ControlRunAgainButton.Active = true;
                    }

                    GUIGameover.ControlPad.Active = false;
                    m_CharacterUnlockLabel.DrawText = "";
                    GUIGameover.ControlPadlock.Active = false;
                    GUIGameover.ControlUnlockCostumeButton.Active = false;
                }

                break;
            // SkinEUnlocked with a 30,000-coin cost.
            case 4:
                if (PlayerData.SkinEUnlocked != 1)
                {
                    m_CharacterUnlockLabel.DrawText = "30,000 coins to unlock";
                    GUIGameover.ControlRunAgainButton.Active = false;


                    if (PlayerData.Coins >= 30000)
                    {
                        if (!GUIGameover.ControlPad.Active)
                        {
                            GUIGameover.ControlPad.Active = true;
                        }
                    }
                    else
                    {
                        GUIGameover.ControlPad.Active = false;
                    }
                }
                else
                {
                    if (!GUIGameover.ControlRunAgainButton.Active)
                    {
                        GUIGameover.ControlRunAgainButton.Active = true;
                    }

                    GUIGameover.ControlPad.Active = false;
                    m_CharacterUnlockLabel.DrawText = "";
                    GUIGameover.ControlPadlock.Active = false;
                    GUIGameover.ControlUnlockCostumeButton.Active = false;
                }

                break;
            // Index 5 checks SkinHUnlocked, not a flag following on alphabetically from skin E,
            // with a 50,000-coin cost.
            case 5:
                if (PlayerData.SkinHUnlocked != 1)
                {
                    m_CharacterUnlockLabel.DrawText = "50,000 coins to unlock";
                    GUIGameover.ControlRunAgainButton.Active = false;

                    if (PlayerData.Coins >= 50000)
                    {
                        if (!GUIGameover.ControlPad.Active)
                        {
                            GUIGameover.ControlPad.Active = true;
                        }
                    }
                    else
                    {
                        GUIGameover.ControlPad.Active = false;
                    }
                }
                else
                {
                    if (!GUIGameover.ControlRunAgainButton.Active)
                    {
                        GUIGameover.ControlRunAgainButton.Active = true;
                    }

                    GUIGameover.ControlPad.Active = false;
                    m_CharacterUnlockLabel.DrawText = "";
                    GUIGameover.ControlPadlock.Active = false;
                    GUIGameover.ControlUnlockCostumeButton.Active = false;
                }

                break;
            // SkinGirlUnlocked with a 60,000-coin cost.
            case 6:
                if (PlayerData.SkinGirlUnlocked != 1)
                {
                    m_CharacterUnlockLabel.DrawText = "60,000 coins to unlock";
                    GUIGameover.ControlRunAgainButton.Active = false;


                    if (PlayerData.Coins >= 60000)
                    {
                        if (!GUIGameover.ControlPad.Active)
                        {
                            GUIGameover.ControlPad.Active = true;
                        }
                    }
                    else
                    {
                        GUIGameover.ControlPad.Active = false;
                    }
                }
                else
                {
                    if (!GUIGameover.ControlRunAgainButton.Active)
                    {
                        GUIGameover.ControlRunAgainButton.Active = true;
                    }

                    GUIGameover.ControlPad.Active = false;
                    m_CharacterUnlockLabel.DrawText = "";
                    GUIGameover.ControlPadlock.Active = false;
                    GUIGameover.ControlUnlockCostumeButton.Active = false;
                }

                break;
            // SkinNinjaUnlocked with a 70,000-coin cost.
            case 7:
                if (PlayerData.SkinNinjaUnlocked != 1)
                {
                    m_CharacterUnlockLabel.DrawText = "70,000 coins to unlock";
                    GUIGameover.ControlRunAgainButton.Active = false;


                    if (PlayerData.Coins >= 70000)
                    {
                        if (!GUIGameover.ControlPad.Active)
                        {
                            GUIGameover.ControlPad.Active = true;
                        }
                    }
                    else
                    {
                        GUIGameover.ControlPad.Active = false;
                    }
                }
                else
                {
                    if (!GUIGameover.ControlRunAgainButton.Active)
                    {
                        GUIGameover.ControlRunAgainButton.Active = true;
                    }

                    GUIGameover.ControlPad.Active = false;
                    m_CharacterUnlockLabel.DrawText = "";
                    GUIGameover.ControlPadlock.Active = false;
                    GUIGameover.ControlUnlockCostumeButton.Active = false;
                }

                break;
            // SkinFUnlocked with an 80,000-coin cost. The label uses the "80k" form instead of the
            // comma form used by the lower costs.
            case 8:
                if (PlayerData.SkinFUnlocked != 1)
                {
                    m_CharacterUnlockLabel.DrawText = "80k coins to unlock";
                    GUIGameover.ControlRunAgainButton.Active = false;


                    if (PlayerData.Coins >= 80000)
                    {
                        if (!GUIGameover.ControlPad.Active)
                        {
                            GUIGameover.ControlPad.Active = true;
                        }
                    }
                    else
                    {
                        GUIGameover.ControlPad.Active = false;
                    }
                }
                else
                {
                    if (!GUIGameover.ControlRunAgainButton.Active)
                    {
                        GUIGameover.ControlRunAgainButton.Active = true;
                    }

                    GUIGameover.ControlPad.Active = false;
                    m_CharacterUnlockLabel.DrawText = "";
                    GUIGameover.ControlPadlock.Active = false;
                    GUIGameover.ControlUnlockCostumeButton.Active = false;
                }

                break;
            // SkinGUnlocked with a 90,000-coin cost, also labelled in the "k" form.
            case 9:
                if (PlayerData.SkinGUnlocked != 1)
                {
                    m_CharacterUnlockLabel.DrawText = "90k coins to unlock";
                    GUIGameover.ControlRunAgainButton.Active = false;


                    if (PlayerData.Coins >= 90000)
                    {
                        if (!GUIGameover.ControlPad.Active)
                        {
                            GUIGameover.ControlPad.Active = true;
                        }
                    }
                    else
                    {
                        GUIGameover.ControlPad.Active = false;
                    }
                }
                else
                {
                    if (!GUIGameover.ControlRunAgainButton.Active)
                    {
                        GUIGameover.ControlRunAgainButton.Active = true;
                    }

                    GUIGameover.ControlPad.Active = false;
                    m_CharacterUnlockLabel.DrawText = "";
                    GUIGameover.ControlPadlock.Active = false;
                    GUIGameover.ControlUnlockCostumeButton.Active = false;
                }

                break;
        }
    }
    /// <summary>
    /// Draws one menu button at a scaled vertical position and returns what GUI.Button returns,
    /// which is true on the frame the button is clicked. Only yPos is multiplied here: yPos 100 at
    /// multiplier 1.5 gives y = 150. The x position, width and height come from m_ButtonXPos,
    /// m_ButtonWidth and m_ButtonHeight as they already stand.
    /// </summary>
    private bool DrawButton(float yPos, string text)
    {
        return GUI.Button(new Rect(
            m_ButtonXPos,
            yPos * DrawingSettings.HeightMultiplier,
            m_ButtonWidth,
            m_ButtonHeight
            ), text);
    }

    /// <summary>
    /// The label rect spans the whole screen width, so any horizontal centring comes from
    /// StyleMenuText's alignment. The top edge is the scaled height, for example 200 × 1.5 = 300.
    /// The rect is Screen.height tall, so it reaches past the bottom of the screen when height is
    /// above zero.
    /// </summary>
    private void DrawCenteredText(float height, string text)
    {
        GUI.Label(new Rect(0f, height * DrawingSettings.HeightMultiplier, Screen.width, Screen.height), text, StyleMenuText);
    }

    /// <summary>
    /// Draws the coin icon first and the label second, so the text is painted over the image where
    /// the two rects overlap. The count shown is whatever m_CoinCountString currently holds;
    /// nothing is formatted here.
    /// </summary>
    private void DrawCoins()
    {
        GUI.DrawTexture(CoinCountImageRect, CoinCountTexture);
        GUI.Label(CoinCountTextRect, m_CoinCountString, StyleCoinsText);
    }
    #endregion
}
