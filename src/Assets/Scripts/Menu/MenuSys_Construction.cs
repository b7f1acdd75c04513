/*
 * Builds the screen rectangles and GUI control trees for the HUD, logo, main menu, coin store,
 * options and pause screens. Rects used by raw drawing are sized in pixels multiplied by
 * DrawingSettings.HeightMultiplier (or WidthMultiplier), so they follow the screen resolution. GUI
 * controls instead take fixed design-unit rects plus an AVScaleType and an Anchor, and are grouped
 * by adding them under a parent through Children or AddChild. Results go into fields and into
 * HUDTextures, GUIMoreCoins and GUIPause members. ConstructMainMenuButtons and
 * ConstructMoreCoinsTextures both read the "removeads" PlayerPrefs flag.
 */
using UnityEngine;
using System;

public partial class MenuSys : MenuSysData
{
	/// <summary>
	/// Sub items of GUI Stuff
	/// </summary>
	private void ConstructHUD()
	{
		// Each HUD button is 140x122 design pixels scaled by height; a multiplier of 2 gives
		// 280x244.
		float width = 140 * DrawingSettings.HeightMultiplier;
		float height = 122 * DrawingSettings.HeightMultiplier;
		// The pause button sits in the bottom-right corner with a 10-unit scaled margin; at width
		// 1920 and multiplier 1, xPos = 1920 - 140 - 10 = 1770.
		float xPos = Screen.width - width - (10*DrawingSettings.HeightMultiplier);
		float yPos = Screen.height - height - (10*DrawingSettings.HeightMultiplier);
		
		HUDPauseButtonRect = new Rect(xPos, yPos, width, height);
		// The three power-up rects stack directly above the pause button at 3, 2 and 1 button
		// heights higher. Because the step equals the button height, they touch with no gap.
		HUDTextures.RectSuperResurrection = new Rect(xPos, yPos - ( 122 * DrawingSettings.HeightMultiplier * 3), width, height);
		HUDTextures.RectBoost = new Rect(xPos, yPos - ( 122 * DrawingSettings.HeightMultiplier * 2), width, height);
		HUDTextures.RectSuperBoost = new Rect(xPos, yPos - ( 122 * DrawingSettings.HeightMultiplier), width, height);
		
		//HUD score texture place holder
		float scoreTextXpos = 10 * DrawingSettings.HeightMultiplier;
		float scoreTextYpos = 12 * DrawingSettings.HeightMultiplier;
		// The size is taken from the score texture's own pixel dimensions, so HUDScoreTexture must
		// be assigned before this runs.
		float scoreTextWidth = HUDTextures.HUDScoreTexture.width * DrawingSettings.HeightMultiplier;
		float scoreTextHeight = HUDTextures.HUDScoreTexture.height * DrawingSettings.HeightMultiplier;
		
		HUDScoreTextRect = new Rect(scoreTextXpos, scoreTextYpos,scoreTextWidth, scoreTextHeight);
		
		//HUD multiplier textures			
		float multiplierRectWidth = 56 * DrawingSettings.HeightMultiplier;
		float multiplierRectHeight = 430 * DrawingSettings.HeightMultiplier;
			
		// Screen.height is an int, so the halving truncates. This centres the 430-tall bar, then
		// shifts it down 10 scaled units; at height 1080 and multiplier 1, the result is 540 - 215
		// + 10 = 335.
		float multiplierRectYPos = (Screen.height / 2) - (multiplierRectHeight/2) + (10 * DrawingSettings.HeightMultiplier);
			
		HUDMultiplierRect = new Rect((15 * DrawingSettings.HeightMultiplier),multiplierRectYPos,multiplierRectWidth,multiplierRectHeight);
		HUDMultiplierTextRect = new Rect(HUDMultiplierRect.x,HUDMultiplierRect.y,(50 * DrawingSettings.HeightMultiplier), (60 * DrawingSettings.HeightMultiplier) );
		
		
		float glowTextureRectWidth = 86 * DrawingSettings.HeightMultiplier;
		float glowTextureRectHeight = 86 * DrawingSettings.HeightMultiplier;
		
		// The glow is 86 wide, which is the bar's 56 plus 15 on each side. Starting 15 up and left
		// of the bar's corner makes it overhang the bar evenly on both sides.
		HUDMultiplierGlowRect = new Rect(HUDMultiplierRect.x - (15 * DrawingSettings.HeightMultiplier), HUDMultiplierRect.y - (15 * DrawingSettings.HeightMultiplier), glowTextureRectWidth, glowTextureRectHeight);
		
		
		//chavs bashed hud display
		HUDChavsBashedRect = new Rect(0f, 80f * DrawingSettings.HeightMultiplier, 142f * DrawingSettings.HeightMultiplier, 30 * DrawingSettings.HeightMultiplier);
		// The text starts 5 scaled units right of the chavs-bashed rect, but its -25 and +50
		// adjustments are unscaled pixels.
		HUDChavsBashedTextRect = new Rect(HUDChavsBashedRect.x + HUDChavsBashedRect.width + 5 * DrawingSettings.HeightMultiplier, HUDChavsBashedRect.y - 25, HUDChavsBashedRect.width, HUDChavsBashedRect.height + 50);
		// CHAVS BASHED
		m_GUIChavsBashedControl = new GUITextureControl(HUDTextures.stChavsBashedBack, new Rect(-15,55,266,132), AVScaleType.Height);
		m_GUIChavsBashedControl.Children.Add(new GUITextureControl(HUDTextures.stChavsBashed, new Rect(50,51,142,30), AVScaleType.Height));
		m_GUIChavsBashedTextControl = new GUILabelControl("0", new Rect(200,0,266,132), StyleCoinsText, AVScaleType.Height);
		m_GUIChavsBashedControl.Children.Add(m_GUIChavsBashedTextControl);
		
		// DISTANCE
		m_GUIDistanceControl = new GUITextureControl(HUDTextures.stChavsBashedBack, new Rect(-15,155,266,132), AVScaleType.Height);
		m_GUIDistanceTextControl = new GUILabelControl("1000m", new Rect(0,0,266,132),StyleDistanceText, AVScaleType.Height);
		
		m_GUIDistanceControl.Children.Add(m_GUIDistanceTextControl);
		
		// Double jump powerup active
		m_GUIDoubleJumpsRemaining = new GUITextureControl(HUDTextures.stDoubleJumpBack,new Rect(113,70,200,64), AVScaleType.Height);
		m_GUIDoubleJumpsRemaining.Anchor = new Vector2(1.0f, 0.0f); // top-right
		m_GUIDoubleJumpsText = new GUILabelControl("0", new Rect(68,0,200,64),StyleCoinsText, AVScaleType.Height);

		m_GUIDoubleJumpsRemaining.Children.Add(m_GUIDoubleJumpsText);
		
		// Resurrection powerup active
		m_GUIResurrectionsRemaining = new GUITextureControl(HUDTextures.stResurrectionBack,new Rect(113,135,200,64), AVScaleType.Height);
		m_GUIResurrectionsRemaining.Anchor = new Vector2(1.0f, 0.0f); // top-right
		m_GUIResurrectionsText = new GUILabelControl("0", new Rect(68,0,200,64),StyleCoinsText, AVScaleType.Height);

		m_GUIResurrectionsRemaining.Children.Add(m_GUIResurrectionsText);
		
		
		// Each panel's texture is copied from its s_Tex wrapper before its pixelInset is set.
		HUDTextures.ScorePanelBack.texture = HUDTextures.s_TexScorePanelBack.Texture;
		HUDTextures.CoinPanelBack.texture = HUDTextures.s_TexCoinPanelBack.Texture;
		
		HUDTextures.ScorePanelBack.pixelInset = new Rect(0,(-69 * DrawingSettings.HeightMultiplier),(320 * DrawingSettings.HeightMultiplier), (64 * DrawingSettings.HeightMultiplier));
		// The coin panel's x of -186 equals its width, so it ends at its origin, while the score
		// panel extends right from its origin.
		HUDTextures.CoinPanelBack.pixelInset = new Rect((-186 * DrawingSettings.HeightMultiplier),(-69 * DrawingSettings.HeightMultiplier),(186 * DrawingSettings.HeightMultiplier), (64 * DrawingSettings.HeightMultiplier));

		
		// Both panels are built but left inactive; they stay hidden until something else activates
		// them.
		HUDTextures.CoinPanelBack.gameObject.active = false;
		HUDTextures.ScorePanelBack.gameObject.active = false;
	}
	
	void ConstructLogoRect()
	{
		// The logo is 615x299 scaled by height. If that is wider than the screen, it is rescaled
		// by the width multiplier instead, and it is always centred horizontally.
		float width = 615 * DrawingSettings.HeightMultiplier;
		float height = 299 * DrawingSettings.HeightMultiplier;
		
		if(width > Screen.width)
		{
			width = 615 * DrawingSettings.WidthMultiplier;
			height = 299 * DrawingSettings.WidthMultiplier;
		}
		
		m_LogoRect = new Rect((Screen.width/2) - (width/2),10 * DrawingSettings.HeightMultiplier,width,height);
		
	}
	
	private void ConstructMainMenuButtons()
	{
		AVScaleType textureScaling = AVScaleType.Width;

		// remember offset for subsequent button
		m_MainMenuButtonGap = 5 * DrawingSettings.HeightMultiplier;
		
		m_MainMenuButtonWidth = ButtonTargetWidth * DrawingSettings.HeightMultiplier;
		m_MainMenuButtonHeight = 122 * DrawingSettings.HeightMultiplier;
		
		m_MainMenuButtonXPos = (Screen.width/2) - (m_MainMenuButtonWidth/2);
		m_MainMenuButtonStartHeight = 300 * DrawingSettings.HeightMultiplier;
			
		
		// M E N U
		m_GUIMainMenuPlayButton = new GUIButtonControl(ButtonStyles.Play, string.Empty, new Rect(0,-135,370,122), OnPlayPressed, textureScaling);
		m_GUIMainMenuPlayButton.Anchor = new Vector2(0.5f, 1.0f);

		m_GUIMainMenuStoreButton  = (GUIButtonControl) m_GUIMainMenuPlayButton.AddChild(new GUIButtonControl(ButtonStyles.Store, string.Empty, new Rect(0,115,370,122), OnMenuStorePressed, textureScaling));

	    // Achievements and Settings mirror each other at -250 and +250 and share Store's y of 115.
	    m_GUIMainMenuStatsButton  = (GUIButtonControl)  m_GUIMainMenuPlayButton.AddChild( new GUIButtonControl(ButtonStyles.Achievements, string.Empty, new Rect(-250,115,140,122), OnAchievementsPressed, textureScaling, new Vector2(0.5f,0.0f)));
		
		
		m_GameTitle = (GUITextureControl) m_GUIMainMenuPlayButton.AddChild( new GUITextureControl(GUIGameover.TextureGameTitle, new Rect(0,-200,370,122), textureScaling));
		
		// activated while the remove ads purchase has not been made
		m_GUIRemoveAdsButton = (GUIButtonControl)  m_GUIMainMenuPlayButton.AddChild( new GUIButtonControl(ButtonStyles.RemoveAdsButton, string.Empty, new Rect(0,-90,230,90), OnRemoveAdsBought, textureScaling, new Vector2(0.5f,0.0f)));
		// The flag defaults to 0 when the key is missing, so the remove-ads button is activated
		// unless the flag is 1. Otherwise Active is left at its default.
		if(PlayerPrefs.GetInt("removeads",0) == 0)
		{
			m_GUIRemoveAdsButton.Active = true;
		}
		
		
		
		m_GUIMainMenuSettingsButton = (GUIButtonControl) m_GUIMainMenuPlayButton.AddChild(new GUIButtonControl(ButtonStyles.Settings, string.Empty, new Rect(+250,115,140,122), OnSettingsPressed, textureScaling, new Vector2(0.5f,0.0f)));
		
		

		
		// S T A T S
		float statsTitleWidth = 344 * DrawingSettings.HeightMultiplier;
		float statsTitleHeight = 72 * DrawingSettings.HeightMultiplier;
		
		// The title is centred horizontally and placed 30 scaled units from the top, the same as
		// the pause title below.
		StatisticsTitleRect = new Rect((Screen.width/2) - (statsTitleWidth/2), 30 * DrawingSettings.HeightMultiplier, statsTitleWidth, statsTitleHeight);
		
		// P A U S E
		float pauseTitleWidth = 235 * DrawingSettings.HeightMultiplier;
		float pauseTitleHeight = 72 * DrawingSettings.HeightMultiplier;
		
		PauseTitleRect = new Rect((Screen.width/2) - (pauseTitleWidth/2), 30 * DrawingSettings.HeightMultiplier, pauseTitleWidth, pauseTitleHeight);
		
		
		AchievementControl = new GUITextureControl(AchievementIcon, new Rect(-10,-150,78,75), AVScaleType.Height,new Vector2(1,1 ));
		

		// The back and more-coins buttons share the (0,1) anchor, with more-coins placed 200 units
		// to the right.
		m_ControlBackButton = new GUIButtonControl(StyleBackButton, string.Empty, new Rect(15,-15,140,122), OnBackPressed, AVScaleType.Width, new Vector2(0.0f,1.0f));
		
		m_BuyMoreCoins = new GUIButtonControl(StyleMoreCoinsButton, string.Empty, new Rect(200,-15,400,122), OnMoreCoinsPressed, AVScaleType.Width, new Vector2(0.0f,1.0f));
		
		
		// An existing character is reactivated rather than spawned again, so repeated calls keep a
		// single instance. The first call instantiates StartChar at StartCharPos's position and
		// rotation.
		if(InstantiatedObject != null)
		{
			InstantiatedObject.SetActive(true);
		}
		else
		{
			InstantiatedObject = (GameObject) Instantiate(StartChar, StartCharPos.position,StartCharPos.rotation);
			InstantiatedObject.SetActive(true);
		}
	}
	
	void OnFBPressed()
	{
		// The Facebook handler only logs its name.
		print ("OnFBPressed");
	}
	
	public void facebookLogged()
	{
		// m_GUIMainMenuFBButton must be assigned before this is called, or this line throws.
		m_GUIMainMenuFBButton.Active = false;
	}
	
	void ConstructMoreCoinsTextures()
	{
		// Fonts are requested with an empty name at sizes 60, 60 and 35.
		GUIMoreCoins.StyleCoinAmountText.font = AVFontManager.Manager.GetFont(string.Empty , 60);
		GUIMoreCoins.StyleCoinAmountShadowText.font = AVFontManager.Manager.GetFont(string.Empty , 60);
		
		GUIMoreCoins.StyleCoinPriceText.font = AVFontManager.Manager.GetFont(string.Empty , 35);
		
		if(MoreCoinsTitleTexture != null)
		{
			float width = 369 * DrawingSettings.HeightMultiplier;
			float height = 73 * DrawingSettings.HeightMultiplier;
			
			MoreCoinsTitleRect = new Rect((Screen.width / 2) - (width / 2), 11 * DrawingSettings.HeightMultiplier, width, height);	
		}
		
		// yOffset is 105. The first pack sits at 105 + 45 = 150, and each later pack is added as a
		// child of the previous one with a y of 105, forming a chain rather than siblings.
		float yOffset = 150 - 45;
		
		GUIMoreCoins.ButtonCoinPurchaseA = new GUIButtonControl(ButtonStyles.MoreCoinsBronze,string.Empty, new Rect(0,yOffset + 45,338,111), OnCoinAPurchasePressed, AVScaleType.Height, new Vector2(0.5f,0.0f));
		
		GUIButtonControl purchase2 = new GUIButtonControl(ButtonStyles.MoreCoinsSilver,string.Empty, new Rect(0,yOffset,390,111), OnCoinBPurchasePressed, AVScaleType.Height, new Vector2(0.5f,0.0f));
		GUIMoreCoins.ButtonCoinPurchaseA.Children.Add(purchase2);
		
		GUIButtonControl purchase3 = new GUIButtonControl(ButtonStyles.MoreCoinsGold,string.Empty, new Rect(0,yOffset,442,111), OnCoinCPurchasePressed, AVScaleType.Height, new Vector2(0.5f,0.0f));
		purchase2.Children.Add(purchase3);
		
		GUIButtonControl purchase4 = new GUIButtonControl(ButtonStyles.MoreCoinsGoldLarge,string.Empty, new Rect(0,yOffset,493,111), OnCoinEPurchasePressed, AVScaleType.Height, new Vector2(0.5f,0.0f));
		purchase3.Children.Add(purchase4);
		
		// The last pack is 240 tall instead of 111.
		GUIButtonControl purchase5 = new GUIButtonControl(ButtonStyles.MoreCoinsDiamond,string.Empty, new Rect(0,yOffset,494,240), OnCoinDPurchasePressed, AVScaleType.Height, new Vector2(0.5f,0.0f));
		purchase4.Children.Add(purchase5);	
		
		// The Restore button is anchored bottom-right and hidden only when the flag is exactly 1.
		GUIMoreCoins.ButtonRestore = new GUIButtonControl(ButtonStyles.Restore, string.Empty, new Rect(-350, -15, 140, 122) , OnRestorePressed, AVScaleType.Width, new Vector2(1f,1f));
		if(PlayerPrefs.GetInt("removeads",0) == 1)
		{
			GUIMoreCoins.ButtonRestore.Active = false;	
		}
	}
	
	void ConstructOptions()
	{
		// The title rects must be built first; after that, the sliders, button text and stored
		// values are set.
		ConstructOptionsTextures();

		// Only the horizontal centring uses the width multiplier. The slider rects themselves are
		// an unscaled 387x35 at y 300, 500 and 700; at width 1920 and multiplier 1, x = 960 -
		// 193.5 = 766.5.
		float sliderScale = 387 * DrawingSettings.WidthMultiplier;
		
		m_SensitivitySlider = new GUISlider(m_SliderTexture,m_SliderThumbTexture,new Rect((Screen.width/2) - (sliderScale/2),300,(387), 35));
		
		m_SoundSlider = new GUISlider(m_SliderTexture,m_SliderThumbTexture,new Rect((Screen.width/2) - (sliderScale/2),500,(387), 35));
		
		m_MusicSlider = new GUISlider(m_SliderTexture,m_SliderThumbTexture,new Rect((Screen.width/2) - (sliderScale/2),700,(387), 35));
		
		UpdateButtonText();
		
		// Each chained assignment copies the saved PlayerData value into GameData and into the
		// slider position in one step.
		m_SensitivitySlider.sliderPos = GameData.OptionSensitivity = (PlayerData.Sensitivity);
		m_MusicSlider.sliderPos = GameData.OptionMusicVolume = (PlayerData.Music);
		m_SoundSlider.sliderPos = GameData.OptionSoundVolume = (PlayerData.Sound);
	}
	
	void ConstructOptionsTextures()
	{
		// Each label rect is recomputed only when its texture is assigned; otherwise the previous
		// rect stays. The y values 30, 230, 430 and 630 are scaled, whereas the sliders' 200-unit
		// spacing is not.
		if(OptionsHeaderTexture != null)
		{
			float width = 258 * DrawingSettings.HeightMultiplier;
			float height = 72 * DrawingSettings.HeightMultiplier;
			
			OptionsTitleRect = new Rect((Screen.width / 2) - (width / 2), 30 * DrawingSettings.HeightMultiplier, width, height);	
		}
		
		if(OptionsSensitivityTexture != null)
		{
			float width = 248 * DrawingSettings.HeightMultiplier;
			float height = 72 * DrawingSettings.HeightMultiplier;
			
			OptionsSensitivityRect = new Rect((Screen.width / 2) - (width / 2), 230 * DrawingSettings.HeightMultiplier, width, height);	
		}
		
		if(OptionsSoundTexture != null)
		{
			float width = 144 * DrawingSettings.HeightMultiplier;
			float height = 58 * DrawingSettings.HeightMultiplier;
			
			OptionsSoundRect = new Rect((Screen.width / 2) - (width / 2), 430 * DrawingSettings.HeightMultiplier, width, height);	
		}
			
		if(OptionsMusicTexture != null)
		{
			float width = 137 * DrawingSettings.HeightMultiplier;
			float height = 56 * DrawingSettings.HeightMultiplier;
			
			OptionsMusicRect = new Rect((Screen.width / 2) - (width / 2), 630 * DrawingSettings.HeightMultiplier, width, height);	
		}

		// PLUS AND MINUS BUTTONS FOR THE OPTION SCREEN
		MinusA = new GUITextureControl(OptionsMinus.Texture, new Rect(-250, 315, 26,15), AVScaleType.Height, new Vector2(0.5f,0.0f));
		MinusB = new GUITextureControl(OptionsMinus.Texture, new Rect(-250, 515, 26,15), AVScaleType.Height, new Vector2(0.5f,0.0f));
		MinusC = new GUITextureControl(OptionsMinus.Texture, new Rect(-250, 715, 26,15), AVScaleType.Height, new Vector2(0.5f,0.0f));
		
		PlusA = new GUITextureControl(OptionsPlus.Texture, new Rect(250, 300, 40,41), AVScaleType.Height, new Vector2(0.5f,0.0f));
		PlusB = new GUITextureControl(OptionsPlus.Texture, new Rect(250, 500, 40,41), AVScaleType.Height, new Vector2(0.5f,0.0f));
		PlusC = new GUITextureControl(OptionsPlus.Texture, new Rect(250, 700, 40,41), AVScaleType.Height, new Vector2(0.5f,0.0f));
	}
	
	void ConstructPauseScreen()
	{
		// The pause panel reuses the game-over textures. The score label is a child of the score
		// title, which in turn is a child of the top-centre-anchored back panel.
		GUIPause.ControlBackPanel = new GUITextureControl(GUIGameover.TexturePanel, new Rect(0, 90, 596, 616), AVScaleType.Height);
		GUIPause.ControlBackPanel.Anchor = new Vector2(0.5f, 0);

		GUIPause.ControlScoreTitle = new GUITextureControl(GUIGameover.TextureScore, new Rect(214, 65, 169, 71), AVScaleType.Height);
		GUIPause.ControlBackPanel.Children.Add(GUIPause.ControlScoreTitle);
		
		// Setting this font changes the shared GUIGameover style, so the game-over screen's score
		// text is affected too.
		GUIGameover.StyleScoreText.font = AVFontManager.Manager.GetFont(string.Empty , 70);
		GUIPause.LabelScoreText = new GUILabelControl("0", new Rect(0, 80, 300,200), GUIGameover.StyleScoreText, AVScaleType.Height);
		GUIPause.LabelScoreText.Anchor = new Vector2(0.5f, 0);
		GUIPause.ControlScoreTitle.Children.Add(GUIPause.LabelScoreText);
		
		// Row icons are anchored at their left-middle at x 150, while value labels are anchored at
		// their right-middle at x -150, for rows at y 10, 63 or 65, and 120. The label strings are
		// only initial text.
		GUIPause.ControlBackPanel.Children.Add(new GUITextureControl(GUIGameover.TextureDistance, new Rect(150, 10, 143, 38), AVScaleType.Height, new Vector2(0, 0.5f)));
		GUIPause.ControlBackPanel.Children.Add(new GUITextureControl(GUIGameover.TextureCoins, new Rect(150, 63, 142, 48), AVScaleType.Height, new Vector2(0, 0.5f)));
		GUIPause.ControlBackPanel.Children.Add(new GUITextureControl(GUIGameover.TextureMultiplier, new Rect(150, 120, 163, 48), AVScaleType.Height, new Vector2(0, 0.5f)));
		
		GUIGameover.StyleStatsText.font = AVFontManager.Manager.GetFont(string.Empty , 41);
		GUIPause.LabelDistanceText = new GUILabelControl("9,999m", new Rect(-150, 10, 200,200), GUIGameover.StyleStatsText, AVScaleType.Height);
		GUIPause.LabelDistanceText.Anchor = new Vector2(1.0f, 0.5f);
		GUIPause.ControlBackPanel.Children.Add(GUIPause.LabelDistanceText);			
		
		GUIPause.LabelCoinsText = new GUILabelControl("5127", new Rect(-150,65,200,200), GUIGameover.StyleStatsText, AVScaleType.Height);
		GUIPause.LabelCoinsText.Anchor = new Vector2(1.0f, 0.5f);
		GUIPause.ControlBackPanel.Children.Add(GUIPause.LabelCoinsText);
		
		GUIPause.LabelMultiplierText = new GUILabelControl("11x", new Rect(-150,120,200,200), GUIGameover.StyleStatsText, AVScaleType.Height);
		GUIPause.LabelMultiplierText.Anchor = new Vector2(1.0f, 0.5f);
		GUIPause.ControlBackPanel.Children.Add(GUIPause.LabelMultiplierText);
		
		// Resume and main menu are centred 120 units apart, each 122 tall.
		GUIPause.ControlBackPanel.Children.Add(new GUIButtonControl(StylePauseResumeButton, string.Empty, new Rect(0, 610, 370, 122), OnResumePressed, AVScaleType.Height, new Vector2(0.5f,0)));
		GUIPause.ControlBackPanel.Children.Add(new GUIButtonControl(StyleMainMenuButton, string.Empty, new Rect(0, 730, 370, 122), OnQuitToMenu, AVScaleType.Height, new Vector2(0.5f,0)));
	}
}
