/*
 * Builds and drives parts of the menu GUI. It assembles the statistics and achievements scroll
 * view, the game-over panel (stat labels, buttons, skin arrows, selection dots, padlock) and the
 * coin-count rectangles. Coroutines switch main-menu and store buttons on in timed steps.
 * Game-over button callbacks hide the banner ad when its object exists, then hand off to shared
 * handlers such as OnRunAgainPressed, OnStorePressed and OnHomePressed. Equipping and unlocking
 * skins read and write the PlayerData unlock flags and coin total, then copy the balance into
 * GameData.CoinsToSpend and the label that shows it. Awake publishes this component as
 * MenuSysData.Instance.
 */
using System.Collections;
using PlayHaven;
using UnityEngine;

public partial class MenuSys : MenuSysData
{
    private bool cancelArrows;
    private GUILabelControl m_CountdownTimerControl;
    private GUIStyle m_CountdownTimerStyle;
    /// <summary>
    /// Index of the skin shown in the centre of the game-over carousel. MoveCurrentSkinSelection
    /// steps it and wraps it into 0..8, and OnUnlockCostume passes it to the player's unlock call.
    /// </summary>
    private int m_CurrentSelectedSkin;
    private static SmartTexture2D m_LinkCursor;
    private bool m_TutorialChavBashShown;
    private bool m_TutorialCornersShown;
    private float m_TutorialDisplayTime;
    private bool m_TutorialJumpShown;
    private bool m_TutorialLeanShown;
    private bool m_TutorialMultiplierShown;
    private bool m_TutorialSlideShown;
    private GUIButtonControl m_BuyMoreCoins;
    /// <summary>
    /// True while the timed CheckForPurchases coroutine is waiting, so the parameterless overload
    /// does not start a second one.
    /// </summary>
    protected bool m_WaitingOnPurchaseCheck;
    private PlayHaven.Purchase m_purchase;
    /// <summary>
    /// Number of carousel moves in progress. MoveCurrentSkinSelection waits for it to reach zero,
    /// then takes it, and decrements it on every exit path.
    /// </summary>
    private int moving;
    private bool usingiPAD;
    /// <summary>
    /// The first id, removeads, is the same string as the PlayerPrefs key that
    /// AnimateMainMenuButtons reads.
    /// </summary>
    public string[] productIdentifiers = { "removeads", "4999coins", "50000coins", "300000coins", "1mcoins", "rp" };
    public GameObject StartChar;
    public Transform StartCharPos;
    /// <summary>
    /// OnApplicationPause turns this back on during a paused run, if it has been assigned.
    /// </summary>
    private GameObject InstantiatedObject;
    private GUILabelControl GameTitle;
    private bool leftApp;
    /// <summary>
    /// When true, MoveCurrentSkinSelection skips its edge and forceStop exits for one move, then
    /// clears the flag.
    /// </summary>
    private bool firstAfterDead;

    /// <summary>
    /// Uses a default horizontal offset of 104 for the amount label.
    /// </summary>
    private void AddAmountToMoreCoinsButton(GUIControl button, string text)
    {
        AddAmountToMoreCoinsButton(button, text, 104);
    }

    /// <summary>
    /// Draws the amount twice: a shadow label at (distance, 32) holding a nested label at (-2, -2),
    /// so the main text sits two units up and left of its shadow. Both use an oversized 2000 by
    /// 2000 rect and scale by height.
    /// </summary>
    private void AddAmountToMoreCoinsButton(GUIControl button, string text, int distance)
    {
        GUILabelControl child = new GUILabelControl(text, new Rect(distance, 32f, 2000f, 2000f), GUIMoreCoins.StyleCoinAmountShadowText, AVScaleType.Height);
        child.Children.Add(new GUILabelControl(text, new Rect(-2f, -2f, 2000f, 2000f), GUIMoreCoins.StyleCoinAmountText, AVScaleType.Height));
        button.Children.Add(child);
    }

    private void AddBuyButtonToMoreCoinsButton(GUIControl button)
    {
        button.Children.Add(new GUITextureControl(GUIMoreCoins.TextureBuyIcon, new Rect(-15f, 0f, 149f, 100f), AVScaleType.Height, new Vector2(1f, 0.5f)));
    }

    private void AddIconToButton(GUIControl button, Texture2D icon)
    {
        // Centres the icon on x = 60 within the button. For example, a 40-wide icon gets a left
        // edge of 60 - 20 = 40. Integer division drops the half unit for odd widths.
        button.Children.Add(new GUITextureControl(icon, new Rect(60 - (icon.width / 2), 0f, icon.width, icon.height), AVScaleType.Height, new Vector2(0f, 0.5f)));
    }

    /// <summary>
    /// Uses a default horizontal offset of 100.
    /// </summary>
    private void AddPriceToButton(GUIControl button, string text)
    {
        AddPriceToButton(button, text, 100);
    }

    private void AddPriceToButton(GUIControl button, string text, int distance)
    {
    }

    /// <summary>
    /// Staggered reveal. Play appears at once, Store after 0.1 s, and Settings and Stats after a
    /// further 0.2 s. The remove-ads button joins them only while the PlayerPrefs key removeads is
    /// 0; an unset key defaults to 0.
    /// </summary>
    private IEnumerator AnimateMainMenuButtons()
    {
        this.m_GUIMainMenuPlayButton.Active = true;
        this.m_GUIMainMenuStoreButton.Active = false;
        this.m_GUIMainMenuSettingsButton.Active = false;
        this.m_GUIRemoveAdsButton.Active = false;
        this.m_GUIMainMenuStatsButton.Active = false;
        yield return new WaitForSeconds(0.1f);
        this.m_GUIMainMenuStoreButton.Active = true;
        yield return new WaitForSeconds(0.2f);
        this.m_GUIMainMenuSettingsButton.Active = true;
        this.m_GUIMainMenuStatsButton.Active = true;
        if (PlayerPrefs.GetInt("removeads", 0) == 0)
        {
            this.m_GUIRemoveAdsButton.Active = true;
        }
        // Holds the coroutine open a further 0.3 s after the last button appears.
        yield return new WaitForSeconds(0.3f);
    }

    private IEnumerator AnimateMoreCoinsButtons()
    {
        yield return false;
    }

    /// <summary>
    /// Turns the back button on, then waits 0.1 s before the coroutine ends.
    /// </summary>
    private IEnumerator AnimateStoreButtons()
    {
        this.m_ControlBackButton.Active = true;
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// Equips a skin only when its unlock flag is non-zero; a locked skin returns early and
    /// SkinSelected stays as it was. Index 0, and any value outside 1..9, hits the default case and
    /// is stored without a check. For example, skin 0 or skin 12 are both written to SkinSelected.
    /// </summary>
    private void AttemptToEquipSkin(int skin)
    {
        switch (skin)
        {
            case 1:
                if (PlayerData.SkinBUnlocked != 0)
                {
                    break;
                }
                return;

            case 2:
                if (PlayerData.SkinCUnlocked != 0)
                {
                    break;
                }
                return;

            case 3:
                if (PlayerData.SkinDUnlocked != 0)
                {
                    break;
                }
                return;

            case 4:
                if (PlayerData.SkinEUnlocked != 0)
                {
                    break;
                }
                return;

            case 5:
                if (PlayerData.SkinHUnlocked != 0)
                {
                    break;
                }
                return;

            case 6:
                if (PlayerData.SkinGirlUnlocked != 0)
                {
                    break;
                }
                return;

            case 7:
                if (PlayerData.SkinNinjaUnlocked != 0)
                {
                    break;
                }
                return;

            case 8:
                if (PlayerData.SkinFUnlocked != 0)
                {
                    break;
                }
                return;

            case 9:
                if (PlayerData.SkinGUnlocked != 0)
                {
                    break;
                }
                return;

            default:
                break;
        }
        PlayerData.SkinSelected = skin;
    }

    private void Awake()
    {
        // Registers the singleton in Awake, which Unity runs before Start on this object.
        MenuSysData.Instance = this;
    }

    private bool BackButtonPressed()
    {
        // Design-space rect scaled by the drawing multipliers. The y position uses
        // HeightMultiplier, but width and height both use WidthMultiplier, so the button keeps its
        // aspect ratio. Returns true on the frame it is clicked.
        return GUI.Button(new Rect((21f * DrawingSettings.WidthMultiplier), 824f * DrawingSettings.HeightMultiplier, 140f * DrawingSettings.WidthMultiplier, 122f * DrawingSettings.WidthMultiplier), string.Empty, StyleBackButton);
    }

    private bool ButtonPressed(float height, GUIStyle buttonStyle)
    {
        // Only the vertical position is scaled here; x, width and height come from precomputed
        // fields.
        return GUI.Button(new Rect(m_ButtonXPos, height * DrawingSettings.HeightMultiplier, m_ButtonWidth, m_ButtonHeight), string.Empty, buttonStyle);
    }

    protected void CancelMessageBoxFromStore()
    {
        // Turns the store's touch scroll object back on.
        m_TouchScroll.gameObject.active = true;
    }

    private void CheckForAchievements()
    {
        // Smallest level across the six powerups. For example, levels 3,5,2,5,5,5 give 2, which
        // completes achievement 14 but not 25. Achievement 14 needs every powerup at level 1 or
        // more; 25 needs every one at 5 or more.
        int minLevel = Mathf.Min(GameData.TimeSlowlevel, GameData.SprintLevel, GameData.InvincibilityLevel, GameData.CoinMultiplierLevel, GameData.MagnetLevel, GameData.TripleValueLevel);
        if (minLevel > 0)
        {
            AchievementData.Achievements[14].Progress = 1;
            if (minLevel > 4)
            {
                AchievementData.Achievements[25].Progress = 1;
            }
        }
    }

    /// <summary>
    /// Starts a one-second wait only when none is pending, so extra calls within that second are
    /// ignored.
    /// </summary>
    protected void CheckForPurchases()
    {
        if (!this.m_WaitingOnPurchaseCheck)
        {
            StartCoroutine(CheckForPurchases(1f));
        }
    }

    /// <summary>
    /// Holds the waiting flag true for timeBetweenChecks seconds and then clears it; nothing else
    /// runs in between.
    /// </summary>
    protected IEnumerator CheckForPurchases(float timeBetweenChecks)
    {
        this.m_WaitingOnPurchaseCheck = true;
        yield return new WaitForSeconds(timeBetweenChecks);
        this.m_WaitingOnPurchaseCheck = false;
    }

    /// <summary>
    /// In the more-coins state, waits one second and ends, because the break exits the loop after
    /// its first pass. In any other state the coroutine ends at once.
    /// </summary>
    private IEnumerator CheckPurchases()
    {
        if (GameData.GameState == GameState.MenuMoreCoins)
        {
            while (true)
            {
                yield return new WaitForSeconds(1f);
                break;
            }
        }
    }

    /// <summary>
    /// Builds the statistics scroll view. Seven stat rows sit 50 units apart at the top, followed
    /// by a divider, then one titled row per achievement, 100 units apart. The content height is
    /// length*100 + 410; for example, 30 achievements give 3410 units to scroll through.
    /// </summary>
    private void ConstructAchievements()
    {
        GUIAchievements.TextureControlTitle = new GUITextureControl(GUIAchievements.TextureTitle, new Rect(0f, 10f, 569f, 65f), AVScaleType.Width, new Vector2(0.5f, 0f));
        int length = AchievementData.Achievements.Length;
        GUIAchievements.StyleAchievementTitleText.font = AVFontManager.Manager.GetFont(string.Empty, 48);
        GUIAchievements.StyleAchievementStatText.font = AVFontManager.Manager.GetFont(string.Empty, 48);
        GUIAchievements.RectAchievements = new GUIScrollViewControl(new Rect(0f, 100f, 640f, 730f), new Rect(0f, 0f, 600f, (length * 100) + 410), AVScaleType.Height);
        GUIAchievements.RectAchievements.Anchor = new Vector2(0.5f, 0f);
        float Y = 0f;
        float iconOffset = 10f;
        float labelX = 95f;
        float x = 85f;
        // Each stat label is anchored at its horizontal centre and offset 10 units right of its
        // icon column. The label texts set here are sample values.
        GUIAchievements.LabelMultiplier = new GUILabelControl("1x", new Rect(labelX, Y + 10f, 200f, 200f), GUIAchievements.StyleAchievementStatText, AVScaleType.Height);
        GUIAchievements.LabelMultiplier.Anchor = new Vector2(0.5f, 0f);
        GUIAchievements.RectAchievements.Children.Add(GUIAchievements.LabelMultiplier);
        GUIAchievements.RectAchievements.Children.Add(new GUITextureControl(GUIAchievements.TextureMultiplier, new Rect(x, Y + iconOffset, 160f, 48f), AVScaleType.Height, new Vector2(0f, 0f)));
        GUIAchievements.LabelCoins = new GUILabelControl("15856", new Rect(labelX, Y + 60f, 200f, 200f), GUIAchievements.StyleAchievementStatText, AVScaleType.Height);
        GUIAchievements.LabelCoins.Anchor = new Vector2(0.5f, 0f);
        GUIAchievements.RectAchievements.Children.Add(GUIAchievements.LabelCoins);
        GUIAchievements.RectAchievements.Children.Add(new GUITextureControl(GUIAchievements.TextureCoins, new Rect(x, (Y + 50f) + iconOffset, 142f, 48f), AVScaleType.Height, new Vector2(0f, 0f)));
        GUIAchievements.LabelBestScore = new GUILabelControl("15856", new Rect(labelX, Y + 110f, 200f, 200f), GUIAchievements.StyleAchievementStatText, AVScaleType.Height);
        GUIAchievements.LabelBestScore.Anchor = new Vector2(0.5f, 0f);
        GUIAchievements.RectAchievements.Children.Add(GUIAchievements.LabelBestScore);
        GUIAchievements.RectAchievements.Children.Add(new GUITextureControl(GUIAchievements.TextureBestScore, new Rect(x, (Y + 100f) + iconOffset, 182f, 40f), AVScaleType.Height, new Vector2(0f, 0f)));
        GUIAchievements.LabelMostCoins = new GUILabelControl("15856", new Rect(labelX, Y + 160f, 200f, 200f), GUIAchievements.StyleAchievementStatText, AVScaleType.Height);
        GUIAchievements.LabelMostCoins.Anchor = new Vector2(0.5f, 0f);
        GUIAchievements.RectAchievements.Children.Add(GUIAchievements.LabelMostCoins);
        GUIAchievements.RectAchievements.Children.Add(new GUITextureControl(GUIAchievements.TextureMostCoins, new Rect(x, (Y + 150f) + iconOffset, 181f, 39f), AVScaleType.Height, new Vector2(0f, 0f)));
        GUIAchievements.LabelFarthestDistance = new GUILabelControl("9999m", new Rect(labelX, Y + 210f, 200f, 200f), GUIAchievements.StyleAchievementStatText, AVScaleType.Height);
        GUIAchievements.LabelFarthestDistance.Anchor = new Vector2(0.5f, 0f);
        GUIAchievements.RectAchievements.Children.Add(GUIAchievements.LabelFarthestDistance);
        GUIAchievements.RectAchievements.Children.Add(new GUITextureControl(GUIAchievements.TextureFarthestDistance, new Rect(x, (Y + 200f) + iconOffset, 290f, 39f), AVScaleType.Height, new Vector2(0f, 0f)));
        GUIAchievements.LabelTotalCoins = new GUILabelControl("489464", new Rect(labelX, Y + 260f, 200f, 200f), GUIAchievements.StyleAchievementStatText, AVScaleType.Height);
        GUIAchievements.LabelTotalCoins.Anchor = new Vector2(0.5f, 0f);
        GUIAchievements.RectAchievements.Children.Add(GUIAchievements.LabelTotalCoins);
        GUIAchievements.RectAchievements.Children.Add(new GUITextureControl(GUIAchievements.TextureTotalCoins, new Rect(x, (Y + 250f) + iconOffset, 180f, 38f), AVScaleType.Height, new Vector2(0f, 0f)));
        GUIAchievements.LabelTotalDistance = new GUILabelControl("15856m", new Rect(labelX, Y + 310f, 200f, 200f), GUIAchievements.StyleAchievementStatText, AVScaleType.Height);
        GUIAchievements.LabelTotalDistance.Anchor = new Vector2(0.5f, 0f);
        GUIAchievements.RectAchievements.Children.Add(GUIAchievements.LabelTotalDistance);
        GUIAchievements.RectAchievements.Children.Add(new GUITextureControl(GUIAchievements.TextureTotalDistance, new Rect(x, (Y + 300f) + iconOffset, 232f, 38f), AVScaleType.Height, new Vector2(0f, 0f)));
        // The divider's y works out to 300 + 10 + 65 = 375, just above the first achievement row
        // at 390.
        GUIAchievements.RectAchievements.Children.Add(new GUITextureControl(GUIAchievements.TextureDivider, new Rect(0f, ((Y + 300f) + iconOffset) + 65f, 592f, 9f), AVScaleType.Height, new Vector2(0.5f, 0f)));
        GUIAchievements.AchievementIcons = new GUITextureControl[length];
        // Row i's title sits at y = 390 + i*100. Its icon and description are children positioned
        // relative to it. Each icon starts with the off texture and is kept in
        // AchievementIcons[i], at the same index as its achievement.
        for (int i = 0; i < length; i++)
        {
            GUILabelControl child = new GUILabelControl(AchievementData.Achievements[i].Title, new Rect(0f, 390 + (i * 100), 240f, 200f), GUIAchievements.StyleAchievementTitleText, AVScaleType.Height);
            child.Anchor = new Vector2(0.5f, 0f);
            GUIAchievements.RectAchievements.Children.Add(child);
            GUIAchievements.AchievementIcons[i] = new GUITextureControl(GUIAchievements.TextureAchievementOff, new Rect(-90f, 15f, 78f, 75f), AVScaleType.Height);
            child.Children.Add(GUIAchievements.AchievementIcons[i]);
            child.Children.Add(new GUILabelControl(AchievementData.Achievements[i].Description, new Rect(0f, 52f, 240f, 200f), GUIAchievements.StyleAchievementDescriptionText, AVScaleType.Height));
        }
    }

    private void ConstructCoinCountTextures()
    {
        // Both sizes scale with HeightMultiplier, so the coin bar keeps its proportions on any
        // screen height.
        float width = 283f * DrawingSettings.HeightMultiplier;
        float height = 60f * DrawingSettings.HeightMultiplier;
        this.m_CoinCountString = AVUtility.NumberWithCommas(GameData.CoinsToSpend);
        // Centres the icon-plus-text pair by moving the icon left by half the text width plus a
        // 10-unit gap. For example, on a 640-wide screen with multiplier 1 and text 100 wide: x =
        // 320 - 141.5 - (10 + 50) = 118.5, and the text starts at 118.5 + 283 + 10 = 411.5.
        float x = ((Screen.width / 2) - (width / 2f)) - ((10f * DrawingSettings.HeightMultiplier) + (StyleCoinsText.CalcSize(new GUIContent(this.m_CoinCountString)).x / 2f));
        float y = 90f * DrawingSettings.HeightMultiplier;
        this.CoinCountImageRect = new Rect(x, y, width, height);
        this.CoinCountTextRect = new Rect((x + width) + (10f * DrawingSettings.HeightMultiplier), y, width, height);
    }

    /// <summary>
    /// Builds the game-over panel tree. Child rects are relative to their parents, and the panel
    /// starts inactive.
    /// </summary>
    private void ConstructGameOverScreen()
    {
        AVScaleType textureScaling = AVScaleType.Height;
        GUIGameover.ControlBackPanel = new GUITextureControl(GUIGameover.TexturePanel, new Rect(0f, -20f, 596f, 700f), textureScaling);
        GUIGameover.ControlBackPanel.Active = false;
        GUIGameover.ControlScoreTitle = new GUITextureControl(GUIGameover.TextureScore, new Rect(214f, 60f, 169f, 71f), textureScaling);
        GUIGameover.ControlBackPanel.Children.Add(GUIGameover.ControlScoreTitle);
        GUIGameover.StyleScoreText.font = AVFontManager.Manager.GetFont(string.Empty, 70);
        GUIGameover.LabelScoreText = new GUILabelControl("99,999", new Rect(0f, 80f, 300f, 200f), GUIGameover.StyleScoreText, textureScaling);
        GUIGameover.LabelScoreText.Anchor = new Vector2(0.5f, 0f);
        GUIGameover.ControlScoreTitle.Children.Add(GUIGameover.LabelScoreText);
        GUIGameover.ControlBackPanel.Children.Add(new GUITextureControl(GUIGameover.TextureDistance, new Rect(150f, 220f, 143f, 38f), textureScaling, new Vector2(0f, 0f)));
        GUIGameover.ControlBackPanel.Children.Add(new GUITextureControl(GUIGameover.TextureCoins, new Rect(150f, 270f, 142f, 48f), textureScaling, new Vector2(0f, 0f)));
        GUIGameover.ControlBackPanel.Children.Add(new GUITextureControl(GUIGameover.TextureMultiplier, new Rect(150f, 320f, 163f, 48f), textureScaling, new Vector2(0f, 0f)));
        GUIGameover.StyleStatsText.font = AVFontManager.Manager.GetFont(string.Empty, 41);
        // The distance, coins and multiplier labels all take their height from the string
        // "9,999m", so the three rows match. Their right anchor at x = -150 mirrors the icons
        // placed at x = 150.
        GUIGameover.LabelDistanceText = new GUILabelControl("9,999m", new Rect(-150f, 220f, 200f, GUIGameover.StyleStatsText.CalcHeight(new GUIContent("9,999m"), 200f)), GUIGameover.StyleStatsText, textureScaling);
        GUIGameover.LabelDistanceText.Anchor = new Vector2(1f, 0f);
        GUIGameover.ControlBackPanel.Children.Add(GUIGameover.LabelDistanceText);
        GUIGameover.LabelCoinsText = new GUILabelControl("5127", new Rect(-150f, 270f, 200f, GUIGameover.StyleStatsText.CalcHeight(new GUIContent("9,999m"), 200f)), GUIGameover.StyleStatsText, textureScaling);
        GUIGameover.LabelCoinsText.Anchor = new Vector2(1f, 0f);
        GUIGameover.ControlBackPanel.Children.Add(GUIGameover.LabelCoinsText);
        GUIGameover.LabelMultiplierText = new GUILabelControl("11x", new Rect(-150f, 320f, 200f, GUIGameover.StyleStatsText.CalcHeight(new GUIContent("9,999m"), 200f)), GUIGameover.StyleStatsText, textureScaling);
        GUIGameover.LabelMultiplierText.Anchor = new Vector2(1f, 0f);
        GUIGameover.ControlBackPanel.Children.Add(GUIGameover.LabelMultiplierText);
        GUIGameover.ButtonStore = new GUIButtonControl(ButtonStyles.Store, string.Empty, new Rect(0f, -90f, 370f, 122f), OnStorePressed_GameOver, textureScaling);
        GUIGameover.ButtonStore.Anchor = new Vector2(0.5f, 1f);
        // Run-again and unlock-costume share the same spot, 120 units above the store button.
        GUIGameover.ControlRunAgainButton = (GUIButtonControl)GUIGameover.ButtonStore.AddChild(new GUIButtonControl(ButtonStyles.RunAgain, string.Empty, new Rect(0f, -120f, 370f, 122f), OnRunAgainPressed_GameOver, textureScaling, new Vector2(0.5f, 0f)));
        GUIGameover.ControlUnlockCostumeButton = (GUIButtonControl)GUIGameover.ButtonStore.AddChild(new GUIButtonControl(ButtonStyles.UnlockCostume, string.Empty, new Rect(0f, -120f, 370f, 122f), OnUnlockCostumePressed, textureScaling, new Vector2(0.5f, 0f)));
        GUIGameover.ButtonStore.Children.Add(new GUIButtonControl(ButtonStyles.Home, string.Empty, new Rect(-135f, 0f, 140f, 122f), OnHomePressed_GameOver, textureScaling, new Vector2(0f, 0f)));
        GUIGameover.StyleDeathReasonText.font = AVFontManager.Manager.GetFont(string.Empty, 80);
        this.m_CharacterUnlockLabel = new GUILabelControl(string.Empty, new Rect(0f, 20f, Screen.width, 100f), GUIGameover.StyleDeathReasonText, AVScaleType.Width);
        this.m_CharacterUnlockLabel.Anchor = new Vector2(0.5f, 1f);
        GUIGameover.ControlBackPanel.AddChild(this.m_CharacterUnlockLabel);
        GUIGameover.ControlStoreCount = new GUITextureControl(GUIGameover.TextureStoreCount, new Rect(10f, 0f, 68f, 68f), textureScaling, new Vector2(1f, 0f));
        GUIGameover.ButtonStore.Children.Add(GUIGameover.ControlStoreCount);
        GUIGameover.StyleStoreCounterText.font = AVFontManager.Manager.GetFont(string.Empty, 48);
        GUIGameover.LabelStoreCount = new GUILabelControl("0", new Rect(0f, 0f, 68f, 68f), GUIGameover.StyleStoreCounterText, textureScaling);
        GUIGameover.ControlStoreCount.Children.Add(GUIGameover.LabelStoreCount);
        // The left arrow is hidden when skin 0 is selected.
        GUIGameover.ControlTexLeft = (GUITextureControl)GUIGameover.ControlBackPanel.AddChild(new GUITextureControl(GUIGameover.TextureLeftArrow, new Rect(50f, 0f, 30f, 46f), textureScaling, new Vector2(0f, 0.75f)));
        if (PlayerData.SkinSelected == 0)
        {
            GUIGameover.ControlTexLeft.Active = false;
        }
        GUIGameover.ControlTexRight = (GUITextureControl)GUIGameover.ControlBackPanel.AddChild(new GUITextureControl(GUIGameover.TextureRightArrow, new Rect(-50f, 0f, 30f, 46f), textureScaling, new Vector2(1f, 0.75f)));
        // The right arrow is hidden when SkinSelected is 6.
        if (PlayerData.SkinSelected == 6)
        {
            GUIGameover.ControlTexRight.Active = false;
        }
        // Nine dots, 20 units apart and centred on the panel, at offsets -80 to 80, so dot k sits
        // at (k - 4) * 20.
        int dotSpacing = 20;
        GUIGameover.SelectionDots = new GUITextureControl[] { (GUITextureControl)GUIGameover.ControlBackPanel.AddChild(new GUITextureControl(GUIGameover.TextureCharacterDot, new Rect(-dotSpacing * 4, -90f, 12f, 10f), textureScaling, new Vector2(0.5f, 1f))), (GUITextureControl)GUIGameover.ControlBackPanel.AddChild(new GUITextureControl(GUIGameover.TextureCharacterDot, new Rect(-dotSpacing * 3, -90f, 12f, 10f), textureScaling, new Vector2(0.5f, 1f))), (GUITextureControl)GUIGameover.ControlBackPanel.AddChild(new GUITextureControl(GUIGameover.TextureCharacterDot, new Rect(-dotSpacing * 2, -90f, 12f, 10f), textureScaling, new Vector2(0.5f, 1f))), (GUITextureControl)GUIGameover.ControlBackPanel.AddChild(new GUITextureControl(GUIGameover.TextureCharacterDot, new Rect(-dotSpacing, -90f, 12f, 10f), textureScaling, new Vector2(0.5f, 1f))), (GUITextureControl)GUIGameover.ControlBackPanel.AddChild(new GUITextureControl(GUIGameover.TextureCharacterDot, new Rect(0f, -90f, 12f, 10f), textureScaling, new Vector2(0.5f, 1f))), (GUITextureControl)GUIGameover.ControlBackPanel.AddChild(new GUITextureControl(GUIGameover.TextureCharacterDot, new Rect(dotSpacing, -90f, 12f, 10f), textureScaling, new Vector2(0.5f, 1f))), (GUITextureControl)GUIGameover.ControlBackPanel.AddChild(new GUITextureControl(GUIGameover.TextureCharacterDot, new Rect(dotSpacing * 2, -90f, 12f, 10f), textureScaling, new Vector2(0.5f, 1f))), (GUITextureControl)GUIGameover.ControlBackPanel.AddChild(new GUITextureControl(GUIGameover.TextureCharacterDot, new Rect(dotSpacing * 3, -90f, 12f, 10f), textureScaling, new Vector2(0.5f, 1f))), (GUITextureControl)GUIGameover.ControlBackPanel.AddChild(new GUITextureControl(GUIGameover.TextureCharacterDot, new Rect(dotSpacing * 4, -90f, 12f, 10f), textureScaling, new Vector2(0.5f, 1f))) };
        // SkinSelected must be 0..8 here, or the array lookup throws.
        GUIGameover.SelectionDots[PlayerData.SkinSelected].DrawTexture = GUIGameover.TextureCharacterDotSelect;
        GUIGameover.ControlPadlock = (GUITextureControl)GUIGameover.ControlBackPanel.AddChild(new GUITextureControl(GUIGameover.TexturePadlock, new Rect(0f, 0f, 53f, 77f), textureScaling, new Vector2(0.5f, 0.75f)));
        // The unlock button is a child of the padlock, so it sits with the padlock at the carousel
        // centre.
        GUIGameover.ControlPad = (GUIButtonControl)GUIGameover.ControlPadlock.AddChild(new GUIButtonControl(ButtonStyles.UnlockCostume, string.Empty, new Rect(0f, -2f, 185f, 80f), OnUnlockCostume, textureScaling, new Vector2(0.5f, 0f)));
    }

    private void OnFBSharedPressed()
    {
        // Only hides the banner ad, and only if an object with that name exists in the scene.
        if (GameObject.Find("RevMob") != null)
        {
            GameObject.Find("RevMob").GetComponent<RevMobAds>().HideBanner();
        }
    }

    private void OnTwitterSharedPressed()
    {
        if (GameObject.Find("RevMob") != null)
        {
            GameObject.Find("RevMob").GetComponent<RevMobAds>().HideBanner();
        }
    }

    /// <summary>
    /// Hides the banner before leaving the game-over screen, then runs the shared run-again
    /// handler.
    /// </summary>
    private void OnRunAgainPressed_GameOver()
    {
        if (GameObject.Find("RevMob") != null)
        {
            GameObject.Find("RevMob").GetComponent<RevMobAds>().HideBanner();
        }
        OnRunAgainPressed();
    }

    /// <summary>
    /// Same pattern as the run-again callback, then opens the store.
    /// </summary>
    private void OnStorePressed_GameOver()
    {
        if (GameObject.Find("RevMob") != null)
        {
            GameObject.Find("RevMob").GetComponent<RevMobAds>().HideBanner();
        }
        OnStorePressed();
    }

    /// <summary>
    /// Same pattern, then returns to the home menu.
    /// </summary>
    private void OnHomePressed_GameOver()
    {
        if (GameObject.Find("RevMob") != null)
        {
            GameObject.Find("RevMob").GetComponent<RevMobAds>().HideBanner();
        }
        OnHomePressed();
    }

    /// <summary>
    /// Asks the GamePlayer under this object's parent to unlock the centred skin; a false result
    /// goes to NotEnoughCoins. This needs a parent with a GamePlayer beneath it.
    /// </summary>
    private void OnUnlockCostume()
    {
        if (!gameObject.transform.parent.GetComponentInChildren<GamePlayer>().unlockChar(this.m_CurrentSelectedSkin))
        {
            NotEnoughCoins();
        }
        // Runs on success and failure alike, so the button and coin label always reflect
        // PlayerData.Coins after the attempt.
        DecideUnlockCostumeButton();
        GameData.CoinsToSpend = PlayerData.Coins;
        GUIGameover.LabelCoinsText.DrawText = AVUtility.NumberWithCommas(GameData.CoinsToSpend);
    }
}
