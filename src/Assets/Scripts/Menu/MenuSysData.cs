/*
 * Holds the menu system's data in one MonoBehaviour: public fields the scene assigns in the
 * Inspector (a skin, styles, textures, audio, and nested serializable groups such as Characters),
 * and protected runtime state (layout rects, timers, flags and GUI controls) that only this class
 * and its subclasses can reach. The Characters class groups the ten gran models, lists them in a
 * fixed order through Grans and hides them all with Deactivate.
 */
using System;
using UnityEngine;

/// <summary>
/// Takes no arguments and returns nothing; it is the type of m_MenuSlideFunction, so any such
/// method can be stored there.
/// </summary>
public delegate void MenuSlideFunction();

/// <summary>
/// The menu system's data: the Inspector fields the scene fills, and the state the menu code keeps.
/// </summary>
public class MenuSysData : MonoBehaviour
{
    /// <summary>
    /// Static, so every MenuSysData shares this one reference; it stays null until something
    /// assigns it.
    /// </summary>
    public static MenuSysData Instance;

    // Inspector (scene) fields
    public GUISkin SkinOptions;
    /// <summary>
    /// Thirteen text and button styles; the GUI calls record a style's name, so these names are
    /// what the list of drawn items reports.
    /// </summary>
    public GUIStyle StyleBackButton;
    public GUIStyle StyleCoinsText;
    public GUIStyle StyleDeathReason;
    public GUIStyle StyleDistanceText;
    public GUIStyle StyleGameOverStatText;
    public GUIStyle StyleGameOverUpgradesAvailable;
    public GUIStyle StyleGameText;
    public GUIStyle StyleMainMenuButton;
    public GUIStyle StyleMenuText;
    public GUIStyle StyleMoreCoinsButton;
    public GUIStyle StylePauseButton;
    public GUIStyle StylePauseResumeButton;
    public GUIStyle StyleScoreRect;
    /// <summary>
    /// Six plain textures, then nine SmartTexture2D fields starting at m_Logo; GUI.DrawTexture
    /// reports a texture by its name, or as (none) when it is null.
    /// </summary>
    public Texture2D AchievementIcon;
    public Texture2D CoinCountTexture;
    public Texture2D MoreCoinsTitleTexture;
    public Texture2D PauseTitleTexture;
    public Texture2D UpArrow;
    public Texture2D DownArrow;
    public SmartTexture2D m_Logo;
    public SmartTexture2D m_SliderTexture;
    public SmartTexture2D m_SliderThumbTexture;
    public SmartTexture2D OptionsHeaderTexture;
    public SmartTexture2D OptionsSensitivityTexture;
    public SmartTexture2D OptionsSoundTexture;
    public SmartTexture2D OptionsMusicTexture;
    public SmartTexture2D OptionsPlus;
    public SmartTexture2D OptionsMinus;
    public GameObject LensFlareObj;
    public AudioSource m_MusicSource;
    public GUITouchScroll m_TouchScroll;
    /// <summary>
    /// Target width for a button, 370 unless the scene stores another value.
    /// </summary>
    public int ButtonTargetWidth = 370;
    /// <summary>
    /// Nested serializable groups: their public fields appear inside this component's Inspector
    /// entry rather than as separate components.
    /// </summary>
    public Characters Characters;
    public ButtonStyles ButtonStyles;
    public HUDTextures HUDTextures;
    public GUIGameover GUIGameover;
    public GUIPause GUIPause;
    public GUIAchievements GUIAchievements;
    public GUITutorial GUITutorial;
    public AVGUIMoreCoinsButtons GUIMoreCoins;
    public StoreTextures StoreTextures;
    public StoreIconTextures StoreIconTextures;

    // Runtime state
    protected csTempleRun templeRunobject;
    protected Rect m_ScreenRect;
    protected Texture2D m_FadeTexture;
    protected string m_CoinCountString;
    protected string score;
    /// <summary>
    /// storeTimer and m_UpgradesAvailable are the only int counters; the flags below start false
    /// and the floats at 0 until code sets them.
    /// </summary>
    protected int storeTimer;
    protected int m_UpgradesAvailable;
    protected bool arrowsUp;
    protected bool canBoost;
    protected bool canSuperBoost;
    protected bool highscoreBounceUp;
    protected bool m_AchievementShowing;
    protected bool m_SentFacebookScore;
    protected bool m_WasInStore;
    protected bool DistanceRectDisplaying;
    protected float DistanceRectDisplayTimer;
    protected float DistanceRectDisplayOffset;
    protected float ChavBashRectOffset;
    protected float HUDDisplayedMultiplier;
    protected float m_HighscoreSizeOffset;
    protected float m_ArrowOffset;
    protected float m_ArrowWidth;
    protected float m_ArrowHeight;
    protected float m_ArrowXPos;
    protected float m_UpArrowYPos;
    protected float m_DownArrowYPos;
    protected float m_ButtonXPos;
    protected float m_ButtonWidth;
    protected float m_ButtonHeight;
    protected float m_MainMenuButtonGap;
    protected float m_MainMenuButtonWidth;
    protected float m_MainMenuButtonHeight;
    protected float m_MainMenuButtonXPos;
    protected float m_MainMenuButtonStartHeight;
    /// <summary>
    /// Null until a method is assigned, so a caller must check it before invoking it, or the call
    /// throws.
    /// </summary>
    protected MenuSlideFunction m_MenuSlideFunction;
    /// <summary>
    /// Screen rectangles for HUD and menu elements; Rect is a value type, so each starts as all
    /// zeros (x, y, width, height) until laid out.
    /// </summary>
    protected Rect CoinCountImageRect;
    protected Rect CoinCountTextRect;
    protected Rect HUDChavsBashedTextRect;
    protected Rect HUDChavsBashedRect;
    protected Rect HUDCoinsRect;
    protected Rect HUDCoinsTextureRect;
    protected Rect HUDMultiplierFillRect;
    protected Rect HUDMultiplierGlowRect;
    protected Rect HUDMultiplierRect;
    protected Rect HUDMultiplierTextRect;
    protected Rect HUDPauseButtonRect;
    protected Rect HUDScoreRect;
    protected Rect HUDScoreTextRect;
    protected Rect m_LogoRect;
    protected Rect MoreCoinsTitleRect;
    protected Rect OptionsMusicRect;
    protected Rect OptionsSensitivityRect;
    protected Rect OptionsSoundRect;
    protected Rect OptionsTitleRect;
    protected Rect PauseTitleRect;
    protected Rect StatisticsTitleRect;
    protected Rect StoreTitleRect;
    /// <summary>
    /// GUI control objects, null until created: texture controls, label controls, button controls,
    /// three sliders and, from StoreButtonTimeSlow on, fourteen store buttons, one per store item.
    /// </summary>
    protected GUITextureControl AchievementControl;
    protected GUITextureControl MinusA;
    protected GUITextureControl MinusB;
    protected GUITextureControl MinusC;
    protected GUITextureControl PlusA;
    protected GUITextureControl PlusB;
    protected GUITextureControl PlusC;
    protected GUITextureControl m_GameTitle;
    protected GUITextureControl m_GUIChavsBashedControl;
    protected GUITextureControl m_GUIDistanceControl;
    protected GUITextureControl m_GUIDoubleJumpsRemaining;
    protected GUITextureControl m_GUIResurrectionsRemaining;
    protected GUILabelControl m_GUIChavsBashedTextControl;
    protected GUILabelControl m_GUIDistanceTextControl;
    protected GUILabelControl m_GUIDoubleJumpsText;
    protected GUILabelControl m_GUIResurrectionsText;
    protected GUILabelControl m_CharacterUnlockLabel;
    protected GUIButtonControl m_ControlBackButton;
    protected GUIButtonControl m_GUIMainMenuPlayButton;
    protected GUIButtonControl m_GUIMainMenuStoreButton;
    protected GUIButtonControl m_GUIMainMenuSettingsButton;
    protected GUIButtonControl m_GUIMainMenuStatsButton;
    protected GUIButtonControl m_GUIRemoveAdsButton;
    protected GUIButtonControl m_GUIMainMenuFBButton;
    protected GUISlider m_SensitivitySlider;
    protected GUISlider m_SoundSlider;
    protected GUISlider m_MusicSlider;
    protected GUITouchScrollButton StoreButtonTimeSlow;
    protected GUITouchScrollButton StoreButtonSprint;
    protected GUITouchScrollButton StoreButtonInvincibility;
    protected GUITouchScrollButton StoreButtonCoinMultiplier;
    protected GUITouchScrollButton StoreButtonMagnet;
    protected GUITouchScrollButton StoreButtonTripleValue;
    protected GUITouchScrollButton StoreButtonDoubleJump;
    protected GUITouchScrollButton StoreButtonResurrection;
    protected GUITouchScrollButton StoreButtonSuperResurrection;
    protected GUITouchScrollButton StoreButtonBoost;
    protected GUITouchScrollButton StoreButtonSuperBoost;
    protected GUITouchScrollButton StoreButtonPermaDoubleJump;
    protected GUITouchScrollButton StoreButtonPermaBoost;
    protected GUITouchScrollButton StoreButtonPermaSuperBoost;
}

/// <summary>
/// The gran models shown in the character select.
/// </summary>
[Serializable]
public class Characters
{
    /// <summary>
    /// Back is not in Grans, so Deactivate leaves it as it is.
    /// </summary>
    public GameObject Back;
    public GameObject GranOriginal;
    public GameObject GranDino;
    public GameObject GranWonder;
    public GameObject GranZombie;
    public GameObject GranHippy;
    public GameObject GranBanana;
    public GameObject GranPanda;
    public GameObject GranGirl;
    public GameObject GranNinja;
    public GameObject GranPenguin;

    /// <summary>
    /// Builds a new array on every read, so assigning into it changes no field; the order is fixed,
    /// GranOriginal at index 0 through GranPenguin at 9, and any code that maps an index to a gran
    /// relies on it.
    /// </summary>
    public GameObject[] Grans
    {
        get { return new[] { GranOriginal, GranDino, GranWonder, GranZombie, GranHippy, GranBanana, GranPanda, GranGirl, GranNinja, GranPenguin }; }
    }

    public void Deactivate()
    {
        foreach (GameObject gran in Grans)
        {
            // Hides the gran and its children; a gran field left unassigned makes this call throw.
            gran.SetActiveRecursively(false);
        }
    }
}
