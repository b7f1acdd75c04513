/*
 * Part of MenuSys that holds the per-frame update routines for the achievements, death, options
 * and store screens and the in-game HUD, plus routines that unload menu textures. The update
 * methods read shared run and profile state from GameData and PlayerData and write the results
 * into GUI labels, rects and controls that are drawn elsewhere. Animation fields such as
 * m_HighscoreSizeOffset, ChavBashRectOffset and DistanceRectDisplayOffset keep their values
 * between frames and move by Time.deltaTime, so the update methods must run once per frame.
 * UpdateDeathMenu shows the store badge from m_UpgradesAvailable, so UpdateNumUpgradesAvailable
 * has to run before it for the badge to be current.
 */
using System;
using UnityEngine;
using Random= UnityEngine.Random;
using AVGame;

#region Menu System Class
public partial class MenuSys : MenuSysData
{
	/// <summary>
	/// Releases each texture used by the achievements screen.
	/// </summary>
	void UnloadAchievements()
	{	
		GUIAchievements.TextureAchievementOff.Unload();
		GUIAchievements.TextureAchievementOn.Unload();
		GUIAchievements.TextureBestScore.Unload();
		GUIAchievements.TextureCoins.Unload();
		GUIAchievements.TextureDivider.Unload();
		GUIAchievements.TextureFarthestDistance.Unload();
		GUIAchievements.TextureMostCoins.Unload();
		GUIAchievements.TextureMultiplier.Unload();
		GUIAchievements.TextureTitle.Unload();
		GUIAchievements.TextureTotalCoins.Unload();		
		GUIAchievements.TextureTotalDistance.Unload();	
	}
	
	void UnloadOptions()
	{			
		m_SliderTexture.Unload();
		m_SliderThumbTexture.Unload();
		
		OptionsHeaderTexture.Unload();
		OptionsSensitivityTexture.Unload();
		OptionsMusicTexture.Unload();
		OptionsSoundTexture.Unload();
		OptionsPlus.Unload();
		OptionsMinus.Unload();
	}
	
	void UnloadStore()
	{
		StoreTextures.UpgradeTextButtonTexture.Unload();
		StoreTextures.UpgradeMoneyIconTexture.Unload();
		StoreTextures.FullyUpgradedTexture.Unload();
		StoreTextures.BuyTextButtonTexture.Unload();
		StoreTextures.QuantityTexture.Unload();
		StoreTextures.StoreEquipTexture.Unload();
		StoreTextures.StoreEquippedTexture.Unload();
		StoreTextures.StoreGoToPackTexture.Unload();
	}
	
	/// <summary>
	/// Releases the logo and every texture group that has its own unload method here, so none of
	/// those screens can draw until their textures are loaded again.
	/// </summary>
	void UnloadUnneededMenuResources()
	{
		m_Logo.Unload();
		
		UnloadAchievements();
		UnloadOptions();
		UnloadStore();
	}
	
	/// <summary>
	/// Resets the score multiplier to 1 before showing it, then fills the statistic labels with
	/// comma-formatted values; the labels are written only when the icon set exists.
	/// </summary>
	public void UpdateAchievements()
	{
		GameData.ScoreMultiplier = 1;
	
		if (GUIAchievements.AchievementIcons != null)
		{
			GUIAchievements.LabelMultiplier.DrawText = GameData.ScoreMultiplier.ToString();
			GUIAchievements.LabelCoins.DrawText = AVUtility.NumberWithCommas(GameData.CoinsToSpend);
			GUIAchievements.LabelBestScore.DrawText = AVUtility.NumberWithCommas(GameData.BestScore);
			GUIAchievements.LabelMostCoins.DrawText = AVUtility.NumberWithCommas(GameData.CoinsMostCollectedOnRun);
			GUIAchievements.LabelFarthestDistance.DrawText = AVUtility.NumberWithCommas(GameData.DistanceMostRun);
			GUIAchievements.LabelTotalCoins.DrawText = AVUtility.NumberWithCommas(GameData.CoinsTotalCollected);
			GUIAchievements.LabelTotalDistance.DrawText = AVUtility.NumberWithCommas(GameData.DistanceTotalRun);
		}
	}
	
	void UpdateButtonText()
	{
	}
	
	void UpdateCharacterSkin()
	{
		// Re-runs equipping on the current selection so the character shows the chosen skin.
		AttemptToEquipSkin(m_CurrentSelectedSkin);
	}
	
	/// <summary>
	/// Refreshes the spendable total from the saved coin count, then caches its formatted string.
	/// </summary>
	protected void UpdateCoinCount()
	{
		GameData.CoinsToSpend = PlayerData.Coins;
		m_CoinCountString = AVUtility.NumberWithCommas(GameData.CoinsToSpend);
	}
	
	/// <summary>
	/// Formats the existing CoinsToSpend without re-reading PlayerData, then rebuilds the coin
	/// count textures from that string.
	/// </summary>
	public void UpdateCoins()
	{
		m_CoinCountString = AVUtility.NumberWithCommas(GameData.CoinsToSpend);
	
		ConstructCoinCountTextures();
	}
	
	void UpdateDeathMenu()
	{
		// UI Text
		GUIGameover.LabelScoreText.DrawText = AVUtility.NumberWithCommas((int)GameData.ScoreThisRun);
		// Builds the distance label as the comma-formatted distance followed by "m".
		System.Text.StringBuilder stringBuilderDist = new System.Text.StringBuilder(); 
	    stringBuilderDist.Append(AVUtility.NumberWithCommas(GameData.DistanceThisRun));
	    stringBuilderDist.Append("m");
		GUIGameover.LabelDistanceText.DrawText = stringBuilderDist.ToString();
		GUIGameover.LabelCoinsText.DrawText = AVUtility.NumberWithCommas(GameData.CoinsToSpend);
        // Shows the sum of both multipliers with an "x" suffix; for example, 1 and 2 give "3x".
        GUIGameover.LabelMultiplierText.DrawText = (GameData.ScoreMultiplier+GameData.ScoreCoinMultiplier).ToString()+"x";
		
		// Shows the store badge only when at least one upgrade is affordable, using the count from
		// UpdateNumUpgradesAvailable.
		if (m_UpgradesAvailable > 0)
		{
			// Set the text for the upgrades available control then show it
			GUIGameover.LabelStoreCount.DrawText = m_UpgradesAvailable.ToString();
			GUIGameover.LabelStoreCount.Active = true;
			GUIGameover.ControlStoreCount.Active = true;
		}
		else
		{
			// Deactivate the controls now
			GUIGameover.LabelStoreCount.Active = false;
			GUIGameover.ControlStoreCount.Active = false;
		}
						
		GUIGameover.ControlBackPanel.OnUpdate(m_ScreenRect, new Vector2(0.5f, 0f));
		GUIGameover.ButtonStore.OnUpdate(m_ScreenRect);
		
		
		// Highscore animation
		if (highscoreBounceUp)
		{				
			// The offset rises at 60 per second until it passes 0, then falls until it drops below
			// -20, so the star pulses between roughly 20 units smaller than its texture and its
			// full size.
			m_HighscoreSizeOffset += 60f * Time.deltaTime;
			
			if (m_HighscoreSizeOffset > 0f)
			{
				highscoreBounceUp = false;
			}
		}
		else
		{	
			m_HighscoreSizeOffset -= 60f * Time.deltaTime;
			
			if (m_HighscoreSizeOffset < -20f)
			{
				highscoreBounceUp = true;
			}
		}
		
		// Highscore animation rect
		Vector2 highscorePos = new Vector2((Screen.width/2) + 160f * DrawingSettings.HeightMultiplier, 110f * DrawingSettings.HeightMultiplier);
		// Both star dimensions add the offset before scaling; for example, a 100-wide texture at
		// offset -20 with HeightMultiplier 1.5 gives a width of 120, centred on highscorePos.
		float highScoreStarWidth = (GUIGameover.TextureHighScoreStar.width + m_HighscoreSizeOffset) * DrawingSettings.HeightMultiplier;
		float highScoreStarHeight = (GUIGameover.TextureHighScoreStar.height + m_HighscoreSizeOffset) * DrawingSettings.HeightMultiplier;
		float highScoreTextWidth = GUIGameover.TextureHighScoreText.width * DrawingSettings.HeightMultiplier;
		float highScoreTextHeight = GUIGameover.TextureHighScoreText.height * DrawingSettings.HeightMultiplier;
		
		GUIGameover.RectHighScoreStar = new Rect(highscorePos.x - (highScoreStarWidth/2), highscorePos.y - (highScoreStarHeight/2),
													highScoreStarWidth, highScoreStarHeight);
		GUIGameover.RectHighScoreText = new Rect(highscorePos.x - (highScoreTextWidth/2), highscorePos.y - (highScoreTextHeight/2),
													highScoreTextWidth, highScoreTextHeight);
	
		if (Input.GetKeyDown(KeyCode.LeftArrow))
		{
			StartCoroutine(MoveCurrentSkinSelection(m_CurrentSelectedSkin, false, false));
		}
		
		if (Input.GetKeyDown(KeyCode.RightArrow))
		{
			StartCoroutine(MoveCurrentSkinSelection(m_CurrentSelectedSkin, true, false));
		}
		
		if (Input.GetMouseButtonDown(0))
		{
			// Input.mousePosition has its origin at the bottom left, so this band is measured from
			// the bottom of the screen; clicks to the right move to the next skin, clicks to the
			// left move to the previous one, and clicks in the middle gap try to unlock.
			if (Input.mousePosition.y > 420f * DrawingSettings.HeightMultiplier && 
					Input.mousePosition.y < 580f * DrawingSettings.HeightMultiplier)
			{			
				if (Input.mousePosition.x > 440f * DrawingSettings.WidthMultiplier)
				{
					StartCoroutine(MoveCurrentSkinSelection(m_CurrentSelectedSkin, true, false));
				}
				
				if (Input.mousePosition.x < 200f * DrawingSettings.WidthMultiplier)
				{
					StartCoroutine(MoveCurrentSkinSelection(m_CurrentSelectedSkin, false, false));
				}
				
				if (Input.mousePosition.x > 290 * DrawingSettings.WidthMultiplier && 
                    Input.mousePosition.x < 380 * DrawingSettings.WidthMultiplier)
				{	
					OnUnlockCostumePressed();
				}
			}
		}
		// GetKey is true on every frame the key is held, so OnHomePressed runs repeatedly while
		// Escape is down.
		if (Input.GetKey(KeyCode.Escape))
		{
			OnHomePressed();
		}
		
		// The link area is a fixed 113 pixels wide and scales only in height, and it sits against
		// the bottom-right corner in GUI coordinates.
		Rect match3LinkRect = new Rect(Screen.width - (113), Screen.height - (262f * DrawingSettings.HeightMultiplier), 113f, 262f * DrawingSettings.HeightMultiplier);
		
		// Flips y so the mouse position matches the top-left origin used by the Rect above.
		Vector2 pressPos = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		
		if (match3LinkRect.Contains(pressPos)) 
		{
			// The flag is only ever set to true here and is never cleared in this method.
			GUIControl.IsMouseOverLink = true;
			
			if (Input.GetMouseButtonDown(0))
			{
				AVUtility.OpenURL("website"); 
			}
		}
	}
	
	void UpdateHUD()
	{	
		score = ((int)GameData.ScoreThisRun).ToString();
		
		// The boost flags are refreshed only before distance 30 and while no boost is running;
		// after that, they keep their last value for the rest of the run.
		if (GameData.DistanceThisRun < 30 && GameData.IsBoosting == false && GameData.IsSuperBoosting == false)
		{
			if (GameData.BoostQuantity > 0)
			{
				canBoost = true;
			}
			else
			{
				canBoost = false;
			}
			
			if (GameData.SuperBoostQuantity > 0)
			{
				canSuperBoost = true;
			}
			else
			{
				canSuperBoost = false;
			}
		}
		
		
		HUDScoreRect = new Rect(0f, 5f * DrawingSettings.HeightMultiplier, 320f * DrawingSettings.HeightMultiplier, 64f * DrawingSettings.HeightMultiplier);
		
		// The coin backing slides left by 18 pixels per character of CoinHUDString; for example,
		// "1,234" moves it 90 pixels further left.
		HUDCoinsTextureRect = new Rect(Screen.width - (80f * DrawingSettings.HeightMultiplier) - (GameData.CoinHUDString.Length * 18), 5f * DrawingSettings.HeightMultiplier, 
											HUDTextures.HUDCoinBack.width * DrawingSettings.HeightMultiplier, HUDTextures.HUDCoinBack.height * DrawingSettings.HeightMultiplier);
		// A fixed 500-pixel-wide box ending 10 scaled units from the right edge, used to place the
		// coin text.
		HUDCoinsRect = new Rect(Screen.width - 500 - (10f * DrawingSettings.HeightMultiplier), 5f * DrawingSettings.HeightMultiplier, 500, 
											HUDTextures.HUDCoinBack.height * DrawingSettings.HeightMultiplier);
		
		
		
		// Each frame moves the displayed value halfway to the target, so going from 0 toward 1 it
		// reads 0.5, 0.75, 0.875 and so on.
		HUDDisplayedMultiplier = (HUDDisplayedMultiplier + GameData.MultiplierHeight) / 2f;
		// The fill is 376 scaled units at a multiplier of 1; it is centred horizontally in
		// HUDMultiplierRect and grows upward from 5 units above that rect's bottom.
		float heightFillDraw = 376f * HUDDisplayedMultiplier * DrawingSettings.HeightMultiplier;
		float widthFillDraw = 23f * DrawingSettings.HeightMultiplier;
		HUDMultiplierFillRect = new Rect(HUDMultiplierRect.x + (HUDMultiplierRect.width/2f) - (widthFillDraw/2f), HUDMultiplierRect.height + HUDMultiplierRect.y - heightFillDraw - (5f * DrawingSettings.HeightMultiplier),
											widthFillDraw, heightFillDraw);
		
		// Counts down on every frame with no lower bound, so the value can go negative.
		GameData.MultiplierGlowTime -= Time.deltaTime;
			
			
		if (GameData.PlayerCurrentCell.CellType == enCellType.ChavBash)
		{
			// Shows one less than ChavsHit.
			m_GUIChavsBashedTextControl.DrawText = (GameData.ChavsHit-1).ToString();
			
			// The panel slides in at 700 units per second until its offset reaches 0, and it is
			// clamped there.
			if (ChavBashRectOffset < 0f)
			{
				ChavBashRectOffset += 700f * Time.deltaTime;
				
				if (ChavBashRectOffset > 0f)
					ChavBashRectOffset = 0f;
				
			}
		}
		else
		{
			// Off ChavBash cells, the panel slides back out to -300 scaled units and stops there.
			if (ChavBashRectOffset > (-300f * DrawingSettings.WidthMultiplier))
			{
				ChavBashRectOffset -= 700f * Time.deltaTime;
				
				if (ChavBashRectOffset < (-300f * DrawingSettings.WidthMultiplier))
					ChavBashRectOffset = -300f * DrawingSettings.WidthMultiplier;
			}
		}
		
		m_GUIChavsBashedControl.OnUpdate(new Rect(ChavBashRectOffset, 0f, 0f, 0f));
		
		// Fires on any frame when the distance is a positive multiple of 250; the timer resets to
		// 2 seconds on each such frame, but the sound plays only when the banner is not already
		// showing.
		if ((GameData.DistanceThisRun % 250) == 0 && GameData.DistanceThisRun > 0)
		{
			m_GUIDistanceTextControl.DrawText = AVUtility.NumberWithCommas(GameData.DistanceThisRun) + "m";
		
			if (DistanceRectDisplaying == false)
			{
				AudioManager.PlayDistanceAchieved();
			}
		
			DistanceRectDisplaying = true;
			DistanceRectDisplayTimer = 2f;
		}
		
		// While showing, the banner slides in and its timer counts down; once the timer runs out,
		// it slides back to -300 scaled units.
		if (DistanceRectDisplaying)
		{		
			if (DistanceRectDisplayOffset < 0f)
			{
				DistanceRectDisplayOffset += 700f * Time.deltaTime;
				
				if (DistanceRectDisplayOffset > 0f)
					DistanceRectDisplayOffset = 0f;
				
			}
	
			DistanceRectDisplayTimer -= Time.deltaTime;
			
			if (DistanceRectDisplayTimer <= 0f)
			{
				DistanceRectDisplaying = false;
			}
		}
		else
		{
			if (DistanceRectDisplayOffset > (-300f * DrawingSettings.WidthMultiplier))
			{
				DistanceRectDisplayOffset -= 700f * Time.deltaTime;
				
				if (DistanceRectDisplayOffset < (-300f * DrawingSettings.WidthMultiplier))
					DistanceRectDisplayOffset = -300f * DrawingSettings.WidthMultiplier;
			}
		}
		
		// Pausing is triggered on every frame that Escape or P is held.
		if (Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.P))
		{
			OnApplicationPause();
		}
		
		m_GUIDistanceControl.OnUpdate(new Rect(DistanceRectDisplayOffset, 0, 0, 0));
		
		// Shifts each counter left by 13 pixels per character of its string, so longer counts stay
		// aligned on the right.
		m_GUIDoubleJumpsRemaining.OnUpdate(new Rect((GameData.DoubleJumpHUDString.Length * -13f), 0, Screen.width, Screen.height));
		m_GUIDoubleJumpsText.DrawText = GameData.DoubleJumpHUDString;
		
		m_GUIResurrectionsRemaining.OnUpdate(new Rect((GameData.ResurrectionHUDString.Length * -13f), 0, Screen.width, Screen.height));
		m_GUIResurrectionsText.DrawText = GameData.ResurrectionHUDString;
		
		GUITutorial.ControlChavBashTexture.OnUpdate(m_ScreenRect);
		
		// After a stage's 2.5 seconds, alpha drops by 1.25 per second, so a full fade from 1 takes
		// 0.8 seconds; at 0, every tutorial control is hidden together.
		if (m_TutorialDisplayTime <= 0)
		{
			GUITutorial.TutorialAlpha -= 1.25f * Time.deltaTime;
			
			if (GUITutorial.TutorialAlpha <= 0)
			{
				GUITutorial.ControlChavBashTexture.Active = false;
				
				// Jump
				GUITutorial.ControlJumpTexture.Active = false;
				
				// Slide
				GUITutorial.ControlSlideTexture.Active = false;
				
				// Corners
				GUITutorial.ControlCornerTexture.Active = false;
				
				// Tilt
				GUITutorial.ControlTiltTexture.Active = false;
				
				// Multiplier
				GUITutorial.ControlMultiplierTexture.Active = false;
			}
  		}
		else
		{
			m_TutorialDisplayTime -= Time.deltaTime;
		}
		
		// Stages unlock at distances 50, 175, 350, 525, 725 and 1000; once past a threshold, its
		// control copies the shared alpha every frame so it follows the fade.
		if (GameData.IsInTutorial)
		{					
			if (GameData.DistanceThisRun >= 50f)
			{ 
				// Each stage's Shown flag makes its setup run once per run; setup restarts the
				// 2.5-second hold and resets the alpha to 1.
				GUITutorial.ControlChavBashTexture.Alpha = GUITutorial.TutorialAlpha;
				if (m_TutorialChavBashShown == false)
				{
					GUITutorial.ControlChavBashTexture.Active = true;
					m_TutorialDisplayTime = 2.5f;
					
					m_TutorialChavBashShown = true;
					
					GUITutorial.TutorialAlpha = 1f;
				}
			}
			
			if (GameData.DistanceThisRun >= 175f)
			{
				GUITutorial.ControlJumpTexture.Alpha = GUITutorial.TutorialAlpha;
				// The first time this stage is reached, three coroutines on the up-arrow control
				// start, with the same start and end points and increasing second arguments.
				if (m_TutorialJumpShown == false)
				{
					// Show the swipes
					StartCoroutine(ShowTutorialArrow(GUITutorial.ControlUpArrow, 225f, 0.1f,
							new Vector2(Screen.width/2, (Screen.height/2) + 100),
							new Vector2(Screen.width/2, (Screen.height/2) - 100)));
					
					StartCoroutine(ShowTutorialArrow(GUITutorial.ControlUpArrow, 275f, 0.1f,
							new Vector2(Screen.width/2, (Screen.height/2) + 100),
							new Vector2(Screen.width/2, (Screen.height/2) - 100)));
					
					StartCoroutine(ShowTutorialArrow(GUITutorial.ControlUpArrow, 325f, 0.1f,
							new Vector2(Screen.width/2, (Screen.height/2) + 100),
							new Vector2(Screen.width/2, (Screen.height/2) - 100)));
					
					GUITutorial.ControlJumpTexture.Active = true;
					m_TutorialDisplayTime = 2.5f;
					
					m_TutorialJumpShown = true;
					
					GUITutorial.TutorialAlpha = 1f;
				}
			}
			
			
			if (GameData.DistanceThisRun >= 350f)
			{	
				GUITutorial.ControlSlideTexture.Alpha = GUITutorial.TutorialAlpha;
				if (m_TutorialSlideShown == false)
				{

					// Same pattern as the jump stage, using the down-arrow control with its start
					// and end points swapped.
					StartCoroutine(ShowTutorialArrow(GUITutorial.ControlDownArrow, 400f, 0.1f,
							new Vector2(Screen.width/2, (Screen.height/2) - 100),
							new Vector2(Screen.width/2, (Screen.height/2) + 100)));
					
					StartCoroutine(ShowTutorialArrow(GUITutorial.ControlDownArrow, 450f, 0.1f,
							new Vector2(Screen.width/2, (Screen.height/2) - 100),
							new Vector2(Screen.width/2, (Screen.height/2) + 100)));
					
					StartCoroutine(ShowTutorialArrow(GUITutorial.ControlDownArrow, 500f, 0.1f,
							new Vector2(Screen.width/2, (Screen.height/2) - 100),
							new Vector2(Screen.width/2, (Screen.height/2) + 100)));
					
					GUITutorial.ControlSlideTexture.Active = true;
					m_TutorialDisplayTime = 2.5f;
					
					m_TutorialSlideShown = true;
					
					GUITutorial.TutorialAlpha = 1f;
					
				}
			}
			
			
			if (GameData.DistanceThisRun >= 525f)
			{
				GUITutorial.ControlCornerTexture.Alpha = GUITutorial.TutorialAlpha;
				if (m_TutorialCornersShown == false)
				{
					// Alternates the left and right arrow controls horizontally across the screen
					// centre.
					StartCoroutine(ShowTutorialArrow(GUITutorial.ControlLeftArrow, 600f, 0.1f,
							new Vector2(Screen.width/2 + 100, (Screen.height/2)),
							new Vector2(Screen.width/2 - 100, (Screen.height/2))));
					
					StartCoroutine(ShowTutorialArrow(GUITutorial.ControlRightArrow, 650f, 0.1f,
							new Vector2(Screen.width/2 - 100, (Screen.height/2)),
							new Vector2(Screen.width/2 + 100, (Screen.height/2))));
					
					StartCoroutine(ShowTutorialArrow(GUITutorial.ControlLeftArrow, 700f, 0.1f,
							new Vector2(Screen.width/2 + 100, (Screen.height/2)),
							new Vector2(Screen.width/2 - 100, (Screen.height/2))));
					
					GUITutorial.ControlCornerTexture.Active = true;
					m_TutorialDisplayTime = 2.5f;
					
					m_TutorialCornersShown = true;
					
					GUITutorial.TutorialAlpha = 1f;
				}
			}
			
			
			if (GameData.DistanceThisRun >= 725f)
			{
				GUITutorial.ControlTiltTexture.Alpha = GUITutorial.TutorialAlpha;
				if (m_TutorialLeanShown == false)
				{
					GUITutorial.ControlTiltTexture.Active = true;
					m_TutorialDisplayTime = 2.5f;
					m_TutorialLeanShown = true;
				
					GUITutorial.TutorialAlpha = 1f;
				}
			}
			
			
			if (GameData.DistanceThisRun >= 1000f)
			{
				GUITutorial.ControlMultiplierTexture.Alpha = GUITutorial.TutorialAlpha;
				if (m_TutorialMultiplierShown == false)
				{
					GUITutorial.ControlMultiplierTexture.Active = true;
					m_TutorialDisplayTime = 2.5f;
					m_TutorialMultiplierShown = true;
					
					GUITutorial.TutorialAlpha = 1f;
				}
			}
		}
	}
	
	/// <summary>
	/// Counts each of the six upgrades whose next level is affordable on its own, not the total
	/// that could be bought together; for example, Sprint at level 2 is compared with
	/// SprintPrices[2].
	/// </summary>
	public void UpdateNumUpgradesAvailable()
	{
		// Count the number of upgrades that can be purchased
		m_UpgradesAvailable = 0;
		
		// The level check runs first, so the price array is never read at index 5 or above; each
		// array needs at least five entries.
		if (PlayerData.TimeSlow < 5 && GameData.CoinsToSpend >= PlayerData.TimeSlowPrices[PlayerData.TimeSlow])
			m_UpgradesAvailable++;
		
		if (PlayerData.Sprint < 5 && GameData.CoinsToSpend >= PlayerData.SprintPrices[PlayerData.Sprint])
			m_UpgradesAvailable++;
		
		if (PlayerData.Invincibility < 5 && GameData.CoinsToSpend >= PlayerData.InvincibilityPrices[PlayerData.Invincibility])
			m_UpgradesAvailable++;
		
		if (PlayerData.CoinMultiplier < 5 && GameData.CoinsToSpend >= PlayerData.CoinMultiplierPrices[PlayerData.CoinMultiplier])
			m_UpgradesAvailable++;
		
		if (PlayerData.Magnet < 5 && GameData.CoinsToSpend >= PlayerData.MagnetPrices[PlayerData.Magnet])
			m_UpgradesAvailable++;
		
		if (PlayerData.TripleValue < 5 && GameData.CoinsToSpend >= PlayerData.TripleValuePrices[PlayerData.TripleValue])
			m_UpgradesAvailable++;
	}
	
	void UpdateOptions()
	{		
		// While the button is held, all three sliders receive the pointer with y flipped to GUI
		// coordinates.
		if (Input.GetMouseButton(0))
		{
			m_SensitivitySlider.UpdateSlider(new Vector2(Input.mousePosition.x, -Input.mousePosition.y + Screen.height));
			m_SoundSlider.UpdateSlider(new Vector2(Input.mousePosition.x, -Input.mousePosition.y + Screen.height));
			m_MusicSlider.UpdateSlider(new Vector2(Input.mousePosition.x, -Input.mousePosition.y + Screen.height));
		}
		
		
		// Music volume follows the music slider and is written only when the two values differ.
		if (m_MusicSource.volume != m_MusicSlider.sliderPos)
		{
			m_MusicSource.volume = m_MusicSlider.sliderPos;
		}
		
		MinusA.OnUpdate(m_ScreenRect);
		MinusB.OnUpdate(m_ScreenRect);
		MinusC.OnUpdate(m_ScreenRect);
		PlusA.OnUpdate(m_ScreenRect);
		PlusB.OnUpdate(m_ScreenRect);
		PlusC.OnUpdate(m_ScreenRect);
	}
	
	void UpdateScrollArrows()
	{
		// The arrow offset bounces between 0 and 5 at 50 units per second and is clamped at each
		// end, so one full cycle takes 0.2 seconds.
		if (arrowsUp)
		{			
			m_ArrowOffset += 50f * Time.deltaTime;
			
			if (m_ArrowOffset > 5f)
			{
				m_ArrowOffset = 5f;
				arrowsUp = false;
			}
		}
		else
		{	
			m_ArrowOffset -= 50f * Time.deltaTime;
			
			if (m_ArrowOffset < 0f)
			{
				m_ArrowOffset = 0f;
				arrowsUp = true;
			}
		}
	}
	
	/// <summary>
	/// Runs only after the store textures have been constructed.
	/// </summary>
	void UpdateSkins()
	{
		if (StoreTextures.Constructed)
		{
			int NumberSkinsBought = 0;
			
			// Counts how many of the nine skin unlock flags are positive.
			if (PlayerData.SkinBUnlocked > 0) NumberSkinsBought++;
			if (PlayerData.SkinCUnlocked > 0) NumberSkinsBought++;
			if (PlayerData.SkinDUnlocked > 0) NumberSkinsBought++;
			if (PlayerData.SkinEUnlocked > 0) NumberSkinsBought++;
			if (PlayerData.SkinFUnlocked > 0) NumberSkinsBought++;
			if (PlayerData.SkinGUnlocked > 0) NumberSkinsBought++;
			if (PlayerData.SkinHUnlocked > 0) NumberSkinsBought++;
			if (PlayerData.SkinGirlUnlocked > 0) NumberSkinsBought++;
			if (PlayerData.SkinNinjaUnlocked > 0) NumberSkinsBought++;
			
			// One or more skins sets achievement 26, two or more sets 29, and four or more sets
			// 30; progress is set to 1 and is never lowered here.
			if (NumberSkinsBought > 0)
				AchievementData.Achievements[26].Progress = 1;
			
			if (NumberSkinsBought > 1)
				AchievementData.Achievements[29].Progress = 1;
			
			if (NumberSkinsBought > 3)
				AchievementData.Achievements[30].Progress = 1;
		}
	}
}
#endregion
