/*
 * Groups the menu's fields into classes that have fields and no methods. [Serializable] lets Unity
 * store each group as a nested block when a serialized component holds it as a field.
 * SmartTexture2D fields are read through their Texture property at draw time, as GUITextureControl
 * and GUITouchScrollButton do, while Texture2D fields are used as they are. Fields typed as GUI
 * controls hold objects built in code, which the menus then update and draw.
 */
using System;
using UnityEngine;

// The grouped Inspector fields of MenuSysData: art and styles the scene fills, controls the menu builds.

[Serializable]
public class ButtonStyles
{
    /// <summary>
    /// Styles handed to the buttons; GUIButtonControl uses the skin's button style only when its
    /// style is null.
    /// </summary>
    public GUIStyle Play;
    public GUIStyle Store;
    public GUIStyle Achievements;
    public GUIStyle Settings;
    public GUIStyle RemoveAdsButton;
    public GUIStyle MoreCoinsBronze;
    public GUIStyle MoreCoinsSilver;
    public GUIStyle MoreCoinsGold;
    public GUIStyle MoreCoinsGoldLarge;
    public GUIStyle MoreCoinsDiamond;
    public GUIStyle Restore;
    public GUIStyle RunAgain;
    public GUIStyle UnlockCostume;
    public GUIStyle Home;
}

[Serializable]
public class HUDTextures
{
    /// <summary>
    /// Each style is paired with the Rect of the same suffix below.
    /// </summary>
    public GUIStyle ButtonBoost;
    public GUIStyle ButtonSuperBoost;
    public GUIStyle ButtonSuperResurrection;
    public Rect RectBoost;
    public Rect RectSuperBoost;
    public Rect RectSuperResurrection;
    public GUITexture CoinPanelBack;
    public GUITexture ScorePanelBack;
    public SmartTexture2D s_TexCoinPanelBack;
    public SmartTexture2D s_TexScorePanelBack;
    public Texture2D HUDCoinBack;
    public Texture2D HUDScoreTexture;
    public Texture2D HUDMultiplierFill;
    public Texture2D HUDMultiplierGlow;
    public Texture2D HUDMultiplierTexture;
    public Texture2D stChavsBashed;
    public Texture2D stChavsBashedBack;
    public Texture2D stDoubleJumpBack;
    public Texture2D stResurrectionBack;
}

[Serializable]
public class GUIGameover
{
    /// <summary>
    /// Controls, labels and buttons of the game-over screen; the Texture2D and GUIStyle fields
    /// below hold the art and text styles they can be built from.
    /// </summary>
    public GUITextureControl ControlBackPanel;
    public GUITextureControl ControlScoreTitle;
    public GUITextureControl ControlStoreCount;
    public GUITextureControl ControlTexLeft;
    public GUITextureControl ControlTexRight;
    public GUITextureControl ControlPadlock;
    /// <summary>
    /// An array, so its length sets how many dots there are; the dot and selected-dot textures are
    /// further down.
    /// </summary>
    public GUITextureControl[] SelectionDots;
    public GUIButtonControl ButtonStore;
    public GUIButtonControl ControlRunAgainButton;
    public GUIButtonControl ControlUnlockCostumeButton;
    public GUIButtonControl ControlPad;
    public GUILabelControl LabelScoreText;
    public GUILabelControl LabelDistanceText;
    public GUILabelControl LabelCoinsText;
    public GUILabelControl LabelMultiplierText;
    public GUILabelControl LabelStoreCount;
    public Rect RectHighScoreStar;
    public Rect RectHighScoreText;
    public GUIStyle StyleScoreText;
    public GUIStyle StyleStatsText;
    public GUIStyle StyleDeathReasonText;
    public GUIStyle StyleStoreCounterText;
    public Texture2D TextureHighScoreStar;
    public Texture2D TextureHighScoreText;
    public Texture2D TexturePanel;
    public Texture2D TextureScore;
    public Texture2D TextureDistance;
    public Texture2D TextureCoins;
    public Texture2D TextureMultiplier;
    public Texture2D TextureStoreCount;
    public Texture2D TextureLeftArrow;
    public Texture2D TextureRightArrow;
    public Texture2D TextureCharacterDot;
    public Texture2D TextureCharacterDotSelect;
    public Texture2D TexturePadlock;
    public Texture2D TextureGameTitle;
}

[Serializable]
public class GUIPause
{
    /// <summary>
    /// A smaller set of the same control kinds as the game-over group, for the pause screen.
    /// </summary>
    public GUITextureControl ControlBackPanel;
    public GUITextureControl ControlScoreTitle;
    public GUILabelControl LabelScoreText;
    public GUILabelControl LabelDistanceText;
    public GUILabelControl LabelCoinsText;
    public GUILabelControl LabelMultiplierText;
}

[Serializable]
public class GUIAchievements
{
    /// <summary>
    /// Despite its name this is a scroll view control, not a Rect; the achievement rows are its
    /// children.
    /// </summary>
    public GUIScrollViewControl RectAchievements;
    public GUITextureControl TextureControlTitle;
    /// <summary>
    /// One icon control for each achievement; TextureAchievementOff and TextureAchievementOn are
    /// the two textures defined for them.
    /// </summary>
    public GUITextureControl[] AchievementIcons;
    public GUILabelControl LabelMultiplier;
    public GUILabelControl LabelCoins;
    public GUILabelControl LabelBestScore;
    public GUILabelControl LabelMostCoins;
    public GUILabelControl LabelFarthestDistance;
    public GUILabelControl LabelTotalCoins;
    public GUILabelControl LabelTotalDistance;
    public GUIStyle StyleAchievementTitleText;
    public GUIStyle StyleAchievementStatText;
    public GUIStyle StyleAchievementDescriptionText;
    public SmartTexture2D TextureAchievementOff;
    public SmartTexture2D TextureAchievementOn;
    public SmartTexture2D TextureBestScore;
    public SmartTexture2D TextureCoins;
    public SmartTexture2D TextureDivider;
    public SmartTexture2D TextureFarthestDistance;
    public SmartTexture2D TextureMostCoins;
    public SmartTexture2D TextureMultiplier;
    public SmartTexture2D TextureTitle;
    public SmartTexture2D TextureTotalCoins;
    public SmartTexture2D TextureTotalDistance;
}

[Serializable]
public class GUITutorial
{
    public float TutorialAlpha;
    /// <summary>
    /// Each control has a texture field of matching name further down.
    /// </summary>
    public GUITextureControl ControlChavBashTexture;
    public GUITextureControl ControlJumpTexture;
    public GUITextureControl ControlSlideTexture;
    public GUITextureControl ControlCornerTexture;
    public GUITextureControl ControlTiltTexture;
    public GUITextureControl ControlMultiplierTexture;
    public GUITextureControl ControlUpArrow;
    public GUITextureControl ControlDownArrow;
    public GUITextureControl ControlLeftArrow;
    public GUITextureControl ControlRightArrow;
    public Texture2D ChavBashTex;
    public Texture2D JumpTex;
    public Texture2D SlideTex;
    public Texture2D CornerTex;
    public Texture2D TiltTex;
    public Texture2D MultiplierTex;
    public Texture2D TexUpArrow;
    public Texture2D TexDownArrow;
    public Texture2D TexLeftArrow;
    public Texture2D TexRightArrow;
}

[Serializable]
public class StoreTextures
{
    public bool Constructed;
    public SmartTexture2D StoreTitleTexture;
    // One bar texture for each upgrade level, 0 to 5.
    public Texture2D[] UpgradeLevelTextures = new Texture2D[6];
    /// <summary>
    /// These SmartTexture2D fields match GUITouchScrollButton's static textures one to one by name,
    /// and UpgradeLevelTextures has as many entries as the levels 0 to 5 that LevelBars[Level] can
    /// index.
    /// </summary>
    public SmartTexture2D UpgradeTextButtonTexture;
    public SmartTexture2D UpgradeMoneyIconTexture;
    public SmartTexture2D FullyUpgradedTexture;
    public SmartTexture2D BuyTextButtonTexture;
    public SmartTexture2D QuantityTexture;
    public SmartTexture2D StoreEquipTexture;
    public SmartTexture2D StoreEquippedTexture;
    public SmartTexture2D StoreGoToPackTexture;
}

[Serializable]
public class StoreIconTextures
{
    /// <summary>
    /// Plain Texture2D, the type GUITouchScrollButton.SetIcon takes.
    /// </summary>
    public Texture2D SlowTimeIcon;
    public Texture2D SprintIcon;
    public Texture2D InvincibleIcon;
    public Texture2D CoinMultiplierIcon;
    public Texture2D MagnetIcon;
    public Texture2D TripleValueIcon;
    public Texture2D DoubleJumpIcon;
    public Texture2D ResurrectionIcon;
    public Texture2D OrangeResurrectionIcon;
    public Texture2D BoostIcon;
    public Texture2D DoubleBoostIcon;
    public Texture2D PermaDoubleJump;
    public Texture2D PermaBoost;
    public Texture2D PermaSuperBoost;
}
