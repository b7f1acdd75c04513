/*
 * Handles the shop side of the menu. This covers a coroutine that slides four character models
 * across the skin carousel, back-button handling, app pause and quit, and purchase handlers for
 * consumables, levelled powerups, one-time perma items and skins. Each purchase charges
 * PlayerData.Coins as the stored balance, then copies it into GameData.CoinsToSpend, the matching
 * store button's level and m_CoinCountString, the formatted balance text. The carousel coroutine
 * shares moving, m_CurrentSelectedSkin and firstAfterDead with the rest of MenuSys. It drives the
 * controls made in ConstructGameOverScreen, so that method must run first.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// MenuSys Class:
/// Controls all the gameobjects and their actions mostly based on the GUIController (The delegate buttons)
/// </summary>
public partial class MenuSys : MenuSysData
{
	/// <summary>
	/// Moves the skins left or right in the store menu
	/// </summary>
	/// <param name='skinFrom'>
	/// The original skin we are bringing it from
	/// </param>
	/// <param name='left'>
	/// This is a horrible way to see if we are moving them left or right
	/// </param>
	/// <param name='forceStop'>
	/// This stops the character from animating
	/// </param>
	IEnumerator MoveCurrentSkinSelection( int skinFrom, bool left, bool forceStop)
	{
		// This ensures only one object is moved at a time //
		if (moving <= 0)
		{
		    // With no move running, this yields one frame before taking the lock; otherwise the
		    // loop polls at end of frame until the running move releases it. Coroutines run on the
		    // main thread, so nothing can slip in between the final check and the increment.
		    yield return true;
		}
		while (moving > 0)
		{
		    yield return new WaitForEndOfFrame();
		}
		
		// Lock it so we cant go too fast //
		moving ++;
		// t runs from 0 to 1. At a timeScale of 5 the slide takes about 0.2 s; at 60 fps, for
		// example, t gains about 0.083 per frame and reaches 1 after 12 frames.
		float t = 0.0f;
		float timeScale = 5.0f;
		
		// Deactivate the characters while we switch between models //
		Characters.Deactivate();
		
		// Temporary character holders till we instantiate the correct ones //
		GameObject skinA = null;
		// Slot roles: A starts on the left, B in the centre and C on the right. D grows in on the
		// side whose model moves to the centre.
		GameObject skinB = null;
		GameObject skinC = null;
		GameObject skinD = null;

		// characterLocked applies to the model arriving in the centre, and previousCharacterLocked
		// to the one leaving it. Either flag replaces full brightness with 0.3 in the fade.
		bool characterLocked = false;
		bool previousCharacterLocked = false;
		
		// We work out where the model is coming form //
		switch( skinFrom )
		{
		// Each case is the currently centred skin. It chooses the neighbour models and the unlock
		// flag to test in each direction. Case 0 never sets previousCharacterLocked, and case 9
		// tests only the rightward move.
		case 0:
			// Check if its locked before we show it in the centre //
			if (left && PlayerData.SkinBUnlocked == 0)
			{
				characterLocked = true;
			}
			else if (!left && PlayerData.SkinGUnlocked == 0)
			{
				characterLocked = true;
			}
			skinA = Characters.GranDino;
			skinB = Characters.GranOriginal;
			skinC = Characters.GranWonder;
			skinD = (!left) ? Characters.GranNinja : Characters.GranZombie;
		break;
		case 1:
			// Check if its locked to see if its locked till we swap positions //
			if (PlayerData.SkinBUnlocked == 0)
			{
				previousCharacterLocked = true;
			}
			// Check if its locked before we show it in the centre //
			if (left && PlayerData.SkinCUnlocked == 0)
			{
				characterLocked = true;
			}	
			skinA = Characters.GranOriginal;
			skinB = Characters.GranWonder;
			skinC = Characters.GranZombie;
			skinD = (!left) ? Characters.GranDino : Characters.GranHippy;
		break;
		case 2:
			// Check if its locked to see if its locked till we swap positions //
			if (PlayerData.SkinCUnlocked == 0)
			{
				previousCharacterLocked = true;
			}
			// Check if its locked before we show it in the centre //
			if (left && PlayerData.SkinDUnlocked == 0)
			{
				characterLocked = true;
			}
			else if (!left && PlayerData.SkinBUnlocked == 0)
			{
				characterLocked = true;
			}			
			skinA = Characters.GranWonder;
			skinB = Characters.GranZombie;
			skinC = Characters.GranHippy;
			skinD = (!left) ? Characters.GranOriginal : Characters.GranBanana;
		break;
		case 3:
			// Check if its locked to see if its locked till we swap positions //
			if (PlayerData.SkinDUnlocked == 0)
			{
				previousCharacterLocked = true;
			}
			// Check if its locked before we show it in the centre //
			if (left && PlayerData.SkinEUnlocked == 0)
			{
				characterLocked = true;
			}
			else if (!left && PlayerData.SkinCUnlocked == 0)
			{
				characterLocked = true;
			}
			skinA = Characters.GranZombie;
			skinB = Characters.GranHippy;
			skinC = Characters.GranBanana;
			skinD = (!left) ? Characters.GranWonder : Characters.GranPanda;
		break;
		case 4:
			// Check if its locked to see if its locked till we swap positions //
			if (PlayerData.SkinEUnlocked == 0)
			{
				previousCharacterLocked = true;
			}
			// Check if its locked before we show it in the centre //
			if (left && PlayerData.SkinHUnlocked == 0)
			{
				characterLocked = true;
			}
			else if (!left && PlayerData.SkinDUnlocked == 0)
			{
				characterLocked = true;
			}
			skinA = Characters.GranHippy;
			skinB = Characters.GranBanana;
			skinC = Characters.GranPanda;
			skinD = (!left) ? Characters.GranZombie : Characters.GranGirl;
			break;
		case 5:
			// Check if its locked to see if its locked till we swap positions //
			if (PlayerData.SkinHUnlocked == 0)
			{
				previousCharacterLocked = true;
			}
			// Check if its locked before we show it in the centre //
			if (left && PlayerData.SkinGirlUnlocked == 0)
			{
				characterLocked = true;
			}
			else if (!left && PlayerData.SkinEUnlocked == 0)
			{
				characterLocked = true;
			}
			skinA = Characters.GranBanana;
			skinB = Characters.GranPanda;
			skinC = Characters.GranGirl;
			skinD = (!left) ? Characters.GranHippy : Characters.GranNinja;
		break;	
		case 6:
			// Check if its locked to see if its locked till we swap positions //
			if (PlayerData.SkinGirlUnlocked == 0)
			{
				previousCharacterLocked = true;
			}
			// Check if its locked before we show it in the centre //
			if (left && PlayerData.SkinNinjaUnlocked == 0)
			{
				characterLocked = true;
			}
			else if (!left && PlayerData.SkinHUnlocked == 0)
			{
				characterLocked = true;
			}
			skinA = Characters.GranPanda;
			skinB = Characters.GranGirl;
			skinC = Characters.GranNinja;
			skinD = (!left) ? Characters.GranBanana : Characters.GranDino;
		break;
		case 7:
			// Check if its locked to see if its locked till we swap positions //
			if (PlayerData.SkinNinjaUnlocked == 0)
			{
				previousCharacterLocked = true;
			}
			// Check if its locked before we show it in the centre //
			if (left && PlayerData.SkinFUnlocked == 0)
			{
				characterLocked = true;
			}
			else if (!left && PlayerData.SkinGirlUnlocked == 0)
			{
				characterLocked = true;
			}
			skinA = Characters.GranGirl;
			skinB = Characters.GranNinja;
			skinC = Characters.GranDino;
			skinD = (!left) ? Characters.GranPanda : Characters.GranOriginal;
		break;
		case 8:
			// Check if its locked to see if its locked till we swap positions //
			if (PlayerData.SkinFUnlocked == 0)
			{
				previousCharacterLocked = true;
			}
			// Check if its locked before we show it in the centre //
			if (left && PlayerData.SkinGUnlocked == 0)
			{
				characterLocked = true;
			}
			else if (!left && PlayerData.SkinFUnlocked == 0)
			{
				characterLocked = true;
			}
			skinA = Characters.GranNinja;
			skinB = Characters.GranDino;
			skinC = Characters.GranOriginal;
			skinD = (!left) ? Characters.GranGirl : Characters.GranWonder;
		break;			
		case 9:
			// Check if its locked to see if its locked till we swap positions //
			if (PlayerData.SkinGUnlocked == 0)
			{
				previousCharacterLocked = true;
			}
			if (!left && PlayerData.SkinFUnlocked == 0)
			{
				characterLocked = true;
			}
			skinA = Characters.GranDino;
			skinB = Characters.GranPenguin;
			skinC = Characters.GranOriginal;
			skinD = (!left) ? Characters.GranNinja : Characters.GranWonder;
		break;
		}

		// This is the four skins involved in the switch //
		SkinnedMeshRenderer rendA = null;
		SkinnedMeshRenderer rendB = null;
		SkinnedMeshRenderer rendC = null;
		SkinnedMeshRenderer rendD = null;
		
		// This starts the arrows going across left and right //
		GUIGameover.ControlTexLeft.Active = true;
		// Both arrows are switched on at the start of every move.
		GUIGameover.ControlTexRight.Active = true;
		
		// This just sorts out all the positions of the skins going across in the move //
		if (skinA != null)
		{
			skinA.SetActiveRecursively( true );
			rendA = skinA.GetComponentInChildren<SkinnedMeshRenderer>();
			// Side slots sit at x = ±0.2 at scale 1; the centre is x = 0 at scale 2.
			skinA.transform.localPosition = new Vector3( -0.2f, -0.1f, 1.0f );
			if (rendA != null)
			{
				rendA.material.color = new Color( 0.2f, 0.2f, 0.2f, 1.0f );
			}
			skinA.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
		}
		if (skinB != null)
		{
			skinB.SetActiveRecursively( true );
			rendB = skinB.GetComponentInChildren<SkinnedMeshRenderer>();
			skinB.transform.localPosition = new Vector3( 0.0f, -0.1f, 1.0f );
			if (rendB != null)
			{
				rendB.material.color = new Color( 1.0f, 1.0f, 1.0f, 1.0f );
			}
			skinB.transform.localScale = new Vector3( 2.0f, 2.0f, 2.0f );
		}
		if (skinC != null)
		{
			skinC.SetActiveRecursively( true );
			rendC = skinC.GetComponentInChildren<SkinnedMeshRenderer>();
			skinC.transform.localPosition = new Vector3( 0.2f, -0.1f, 1.0f );
			if (rendC != null)
			{
				rendC.material.color = new Color( 0.1f, 0.1f, 0.1f, 1.0f );
			}
			skinC.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
		}
		if (skinD != null)
		{
			skinD.SetActiveRecursively( true );
			rendD = skinD.GetComponentInChildren<SkinnedMeshRenderer>();
			skinD.transform.localPosition = new Vector3((!left)?-0.2f:0.2f, -0.1f, 1.0f );
			if (rendD != null)
			{
				rendD.material.color = new Color( 0.1f, 0.2f, 0.2f, 1.0f );
			}
			// The incoming model starts at scale 0, so it is invisible until the lerp grows it.
			skinD.transform.localScale = new Vector3( 0.0f, 0.0f, 0.0f );
		}
		
		// Grey all the skinm dots out and show on the one we are looking at right now //
		for (int i = 0; i < GUIGameover.SelectionDots.Length;i++)
		{
			GUIGameover.SelectionDots[i].DrawTexture = GUIGameover.TextureCharacterDot;
		}
		
		// Turn on the padlock if its locked //
		if (characterLocked)
		{
			GUIGameover.ControlPadlock.Active = true;
		}
		else
		{
			GUIGameover.ControlPadlock.Active = false;
		}
		
		// This holds a couple of checks to see if we hit an edge in the selection //
		if (!firstAfterDead)
		{
			// These exits release the lock and restore the dot for the unchanged selection,
			// without animating. They fire for forceStop, or when no model fills the slot that
			// would move to the centre.
			if (forceStop)
			{
				moving -= 1;
				GUIGameover.SelectionDots[m_CurrentSelectedSkin].DrawTexture = GUIGameover.TextureCharacterDotSelect;
				yield break;
			}
			if (left && skinC == null)
			{
				moving -= 1;
				GUIGameover.SelectionDots[m_CurrentSelectedSkin].DrawTexture = GUIGameover.TextureCharacterDotSelect;
				yield break;
			}
			if (!left && skinA == null)
			{
				moving -= 1;
				GUIGameover.SelectionDots[m_CurrentSelectedSkin].DrawTexture = GUIGameover.TextureCharacterDotSelect;
				yield break;
			}
		}
		// Clearing the flag here means it only bypasses the exits for a single move.
		firstAfterDead = false;

		// Decide what skin should occupy the centre position //
		if (!left)
		{
			// A rightward move (left false) lowers the index; a leftward move raises it.
			m_CurrentSelectedSkin--;
		}
		else
		{
			m_CurrentSelectedSkin++;
		}
		
		// Overflow and underflow checks incase we go over the boundary //
		if (m_CurrentSelectedSkin < 0)
		{
			// Wraps across nine skins. Stepping down from 0 gives 8, and stepping up from 8 gives
			// 0.
			m_CurrentSelectedSkin = 8;
		}
		if (m_CurrentSelectedSkin > 8)
		{
			m_CurrentSelectedSkin = 0;
		}
		
		// Bring the currently selected dot back up //
		GUIGameover.SelectionDots[m_CurrentSelectedSkin].DrawTexture = GUIGameover.TextureCharacterDotSelect;
		
		// Check if its locked and show the image that says how much it costs to unlock //
		DecideUnlockCostumeButton();
		
		bool movingCharacters = true;
		
		// Animation that moves all the models across to their next location //
		while (movingCharacters)
		{

			// Clamps t to 1 but still runs this pass, so the last frame lands exactly on the end
			// positions before the loop stops.
			if (t >= 1.0f)
			{
				t = 1.0f;
				movingCharacters = false;
			}
			
			if (left)
			{
				if (skinA != null)
				{
					float skinAScale = Mathf.Lerp( 1.0f, 0.0f, t );
					skinA.transform.localScale = new Vector3( skinAScale, skinAScale, skinAScale );
				}
				if (skinB != null)
				{
					float skinBScale = Mathf.Lerp( 2.0f, 1.0f, t );
					skinB.transform.localScale = new Vector3( skinBScale, skinBScale, skinBScale );
					float skinBXPos = Mathf.Lerp( 0.0f, -0.2f, t );
					skinB.transform.localPosition = new Vector3(skinBXPos, -0.1f, 1.0f );
					// The leaving centre model fades from 1 (or 0.3 if locked) down to 0.1. For
					// example, at t = 0.5 an unlocked model is at 0.55. Each carousel model needs
					// a SkinnedMeshRenderer among its children for this loop.
					float skinBColor = Mathf.Lerp(( previousCharacterLocked )?0.3f:1.0f, 0.1f, t );  
					foreach (Material mat in rendB.materials)
					{
						mat.color = new Color( skinBColor, skinBColor, skinBColor, 1.0f );
					}
				}
				if (skinC != null)
				{
					float skinCScale = Mathf.Lerp( 1.0f, 2.0f, t );
					skinC.transform.localScale = new Vector3( skinCScale, skinCScale, skinCScale );
					float skinCXPos = Mathf.Lerp( 0.2f, 0.0f, t );
					skinC.transform.localPosition = new Vector3( skinCXPos, -0.1f, 1.0f );
					// The arriving model brightens from 0.1 to 1, or only to 0.3 when it is
					// locked.
					float skinCColor = Mathf.Lerp( 0.1f, ( characterLocked )?0.3f:1.0f, t );  
					foreach (Material mat in rendC.materials)
					{
						mat.color = new Color( skinCColor, skinCColor, skinCColor, 1.0f );
					}
				}
				if (skinD != null)
				{
					float skinDScale = Mathf.Lerp( 0.0f, 1.0f, t );
					skinD.transform.localScale = new Vector3( skinDScale, skinDScale, skinDScale );
					foreach (Material mat in rendD.materials)
					{
						mat.color = new Color( 0.1f, 0.1f, 0.1f, 1.0f );
					}
				}
			}
			else
			{
				if (skinA != null)
				{
					float skinAScale = Mathf.Lerp( 1.0f, 2.0f, t );
					skinA.transform.localScale = new Vector3( skinAScale, skinAScale, skinAScale );
					float skinAXPos = Mathf.Lerp( -0.2f, 0.0f, t );
					skinA.transform.localPosition = new Vector3( skinAXPos, -0.1f, 1.0f );
					float skinAColor = Mathf.Lerp( 0.1f, ( characterLocked )?0.3f:1.0f, t );  
					foreach (Material mat in rendA.materials)
					{
						mat.color = new Color( skinAColor, skinAColor, skinAColor, 1.0f );
					}
				}
				if (skinB != null)
				{
					float skinBScale = Mathf.Lerp( 2.0f, 1.0f, t );
					skinB.transform.localScale = new Vector3( skinBScale, skinBScale, skinBScale );
					float skinBXPos = Mathf.Lerp( 0.0f, 0.2f, t );
					skinB.transform.localPosition = new Vector3( skinBXPos, -0.1f, 1.0f );
					float skinBColor = Mathf.Lerp(( previousCharacterLocked )?0.3f:1.0f, 0.1f, t );  
					foreach (Material mat in rendB.materials)
					{
						mat.color = new Color( skinBColor, skinBColor, skinBColor, 1.0f );
					}
				}
				if (skinC != null)
				{
					float skinCScale = Mathf.Lerp( 1.0f, 0.0f, t );
					skinC.transform.localScale = new Vector3( skinCScale, skinCScale, skinCScale );
				}
				if (skinD != null)
				{
					float skinDScale = Mathf.Lerp( 0.0f, 1.0f, t );
					skinD.transform.localScale = new Vector3( skinDScale, skinDScale, skinDScale );
					foreach (Material mat in rendD.materials)
					{
						mat.color = new Color( 0.1f, 0.1f, 0.1f, 1.0f );
					}
				}			
			}
			// Advances by frame time, so speed does not depend on frame rate. While Time.timeScale
			// is 0, deltaTime is 0 and t does not move.
			t += Time.deltaTime * timeScale;
			yield return new WaitForEndOfFrame();
		}
		// Releases the lock taken before the slide.
		moving -= 1;
	}

	protected void NotEnoughCoins()
	{
	}

	private void OnAchievementsPressed()
	{
		// Opens statistics first, then re-checks the powerup-level achievements.
		OpenStatistics();
		AudioManager.PlayMenuForward();
		CheckForAchievements();
	}

	private void OnAndroidPressed()
	{
		AVUtility.OpenURL("website");
	}

	private void OnApplicationPause()
	{
		// Set on every pause, whatever the game state.
		leftApp = true;
		if( GameData.GameState == GameState.Playing )
		{
			// Freezes an active run by switching to Pause with Time.timeScale 0. The pause labels
			// are then filled from this run's stats.
			GameData.GameState = GameState.Pause;
			Time.timeScale = 0;

			GUIPause.LabelScoreText.DrawText = AVUtility.NumberWithCommas( ( int )GameData.ScoreThisRun );
			GUIPause.LabelDistanceText.DrawText = AVUtility.NumberWithCommas( GameData.DistanceThisRun );
			GUIPause.LabelCoinsText.DrawText = AVUtility.NumberWithCommas( GameData.CoinsCollectedOnRun );
			// Shows the two multipliers summed; for example, 3 and 2 display as 5.
			GUIPause.LabelMultiplierText.DrawText = ( GameData.ScoreMultiplier + GameData.ScoreCoinMultiplier ).ToString();
			
			if ( InstantiatedObject != null )
			{
				InstantiatedObject.SetActive( true );
			}
		}
	}
	
	private void OnApplicationQuit()
	{
		// Same freeze as on pause, but without setting leftApp or showing InstantiatedObject.
		if( GameData.GameState == GameState.Playing )
		{
			GameData.GameState = GameState.Pause;
			Time.timeScale = 0;
			
			GUIPause.LabelScoreText.DrawText = AVUtility.NumberWithCommas( ( int )GameData.ScoreThisRun );
			GUIPause.LabelDistanceText.DrawText = AVUtility.NumberWithCommas( GameData.DistanceThisRun );
			GUIPause.LabelCoinsText.DrawText = AVUtility.NumberWithCommas( GameData.CoinsCollectedOnRun );
			GUIPause.LabelMultiplierText.DrawText = ( GameData.ScoreMultiplier + GameData.ScoreCoinMultiplier ).ToString();
		}
	}

	private void OnBackPressed()
	{
		// Does cleanup for the current state, then falls through to the main menu below.
		switch( GameData.GameState )
		{
		case GameState.MenuStatistics:
			UnloadAchievements();
			break;
		case GameState.MenuOptions:
			// Save the sensitivity on the way out //
			PlayerData.Sensitivity = m_SensitivitySlider.sliderPos;
			PlayerData.Music = m_MusicSlider.sliderPos;
			PlayerData.Sound = m_SoundSlider.sliderPos;
			
			GameData.OptionSensitivity = PlayerData.Sensitivity;
			GameData.OptionMusicVolume = PlayerData.Music;
			GameData.OptionSoundVolume = PlayerData.Sound;

			m_MusicSource.volume = GameData.OptionMusicVolume;
			
			// Leave the menu and return to the main menu and remove all graphics //
			UnloadOptions();
			break;
		case GameState.MenuStore:
			UnloadStore();
			break;
		case GameState.MenuMoreCoins:
			// Coming back from more-coins after visiting the store returns to the store. The early
			// return skips OpenMenu.
			if( m_WasInStore )
			{
				m_WasInStore = false;
				AudioManager.PlayMenuBack();
				m_TouchScroll.gameObject.active = false;
				Characters.Deactivate();
				Characters.Back.SetActiveRecursively( false );
				OnStorePressed();
				return;
			}
			break;
		}
		OpenMenu();
		AudioManager.PlayMenuBack();
		m_TouchScroll.gameObject.active = false;
		Characters.Deactivate();
		Characters.Back.SetActiveRecursively( false );
	}

	protected void OnBuyBoost()
	{
		// Re-reads the stored balance before the check, so a stale CoinsToSpend cannot allow the
		// buy. For example, 1200 coins at a price of 500 leave 700, and Boost rises by 1.
		GameData.CoinsToSpend = PlayerData.Coins;
		if( GameData.CoinsToSpend >= PlayerData.BoostPrice )
		{
			PlayerData.Coins -= PlayerData.BoostPrice;
			PlayerData.Boost++;
			GameData.CoinsToSpend = PlayerData.Coins;
			GameData.BoostQuantity = PlayerData.Boost;
			StoreButtonBoost.Level = PlayerData.Boost;
			PlayUpgrade();
			m_CoinCountString = AVUtility.NumberWithCommas( GameData.CoinsToSpend );
		}
		else
		{
			NotEnoughCoins();
		}
	}
	
	private void PlayUpgrade()
	{
		AudioManager.PlayShopUpgrade();
	}

	protected void OnBuyCoinMultiplier()
	{
		// Levels are bought from 0 up to 5, and each price is looked up by the current level.
		if( GameData.CoinMultiplierLevel < 5 )
		{
			// The gate uses CoinsToSpend, but the charge comes from PlayerData.Coins.
			if( GameData.CoinsToSpend >= PlayerData.CoinMultiplierPrices[ GameData.CoinMultiplierLevel ] )
			{
				// If the stored balance is below the price, the level drops by one (never below 0)
				// and a dialog is shown instead of the upgrade.
				if( PlayerData.Coins < PlayerData.CoinMultiplierPrices[ GameData.CoinMultiplierLevel ] )
				{
					if( PlayerData.CoinMultiplier > 0 )
					{
						PlayerData.CoinMultiplier--;
					}
					AVDialogBox.showConfirmBox( "Crazy Gran  is ANGRY", "Cheating is bad mmkay." );
				}
				else
				{
					PlayerData.CoinMultiplier++;
				}

				// Charges the price of the level held before this purchase, clamping the balance
				// at 0. For example, level 2 at a price of 2000 with 3000 coins ends at level 3
				// with 1000 coins.
				PlayerData.Coins -= PlayerData.CoinMultiplierPrices[ GameData.CoinMultiplierLevel ];
				if( PlayerData.Coins < 0 )
				{
					PlayerData.Coins = 0;
				}
				GameData.CoinsToSpend = PlayerData.Coins;
				GameData.CoinMultiplierLevel = PlayerData.CoinMultiplier;
				StoreButtonCoinMultiplier.Level = PlayerData.CoinMultiplier;
				// Next-price lookup at the new level, so CoinMultiplierPrices needs an entry for
				// index 5.
				StoreButtonCoinMultiplier.MonetaryAmount = PlayerData.CoinMultiplierPrices[ GameData.CoinMultiplierLevel ];
				AudioManager.PlayShopUpgrade();
				m_CoinCountString = AVUtility.NumberWithCommas( GameData.CoinsToSpend );
				CheckForAchievements();
			}
			else
			{
				NotEnoughCoins();
			}
		}
	}

	protected void OnBuyDoubleJump()
	{
		// Same consumable flow as OnBuyBoost, using the double-jump price and count.
		GameData.CoinsToSpend = PlayerData.Coins;
		if( GameData.CoinsToSpend >= PlayerData.DoubleJumpPrice )
		{
			PlayerData.Coins -= PlayerData.DoubleJumpPrice;
			PlayerData.DoubleJump++;
			GameData.CoinsToSpend = PlayerData.Coins;
			GameData.DoubleJumpQuantity = PlayerData.DoubleJump;
			StoreButtonDoubleJump.Level = PlayerData.DoubleJump;
			AudioManager.PlayShopUpgrade();
			m_CoinCountString = AVUtility.NumberWithCommas( GameData.CoinsToSpend );
		}
		else
		{
			NotEnoughCoins();
		}
	}

	protected void OnBuyInvincibility()
	{
		// Same flow as OnBuyCoinMultiplier, with the invincibility prices and level;
		// InvincibilityPrices also needs an entry for level 5.
		if( GameData.InvincibilityLevel < 5 )
		{
			if( GameData.CoinsToSpend >= PlayerData.InvincibilityPrices[ GameData.InvincibilityLevel ] )
			{
				if( PlayerData.Coins < PlayerData.InvincibilityPrices[ GameData.InvincibilityLevel ] )
				{
					if( PlayerData.Invincibility > 0 )
					{
						PlayerData.Invincibility--;
					}
					AVDialogBox.showConfirmBox( "Crazy Gran  is ANGRY", "Cheating is bad mmkay." );
				}
				else
				{
					PlayerData.Invincibility++;
				}
				
				PlayerData.Coins -= PlayerData.InvincibilityPrices[ GameData.InvincibilityLevel ];
				if( PlayerData.Coins < 0 )
				{
					PlayerData.Coins = 0;
				}
				GameData.CoinsToSpend = PlayerData.Coins;
				GameData.InvincibilityLevel = PlayerData.Invincibility;
				StoreButtonInvincibility.Level = PlayerData.Invincibility;
				StoreButtonInvincibility.MonetaryAmount = PlayerData.InvincibilityPrices[ GameData.InvincibilityLevel ];
				AudioManager.PlayShopUpgrade();
				m_CoinCountString = AVUtility.NumberWithCommas( GameData.CoinsToSpend );
				CheckForAchievements();
			}
			else
			{
				NotEnoughCoins();
			}
		}
	}

	protected void OnBuyMagnet()
	{
		// Same flow as OnBuyCoinMultiplier, with the magnet prices and level; MagnetPrices also
		// needs an entry for level 5.
		if( GameData.MagnetLevel < 5 )
		{
			if( GameData.CoinsToSpend >= PlayerData.MagnetPrices[ GameData.MagnetLevel ] )
			{
				if( PlayerData.Coins < PlayerData.MagnetPrices[ GameData.MagnetLevel ] )
				{
					if( PlayerData.Magnet > 0 )
					{
						PlayerData.Magnet--;
					}
					AVDialogBox.showConfirmBox( "Crazy Gran  is ANGRY", "Cheating is bad mmkay." );
				}
				else
				{
					PlayerData.Magnet++;
				}
				PlayerData.Coins -= PlayerData.MagnetPrices[ GameData.MagnetLevel ];
				if( PlayerData.Coins < 0 )
				{
					PlayerData.Coins = 0;
				}
				GameData.CoinsToSpend = PlayerData.Coins;
				GameData.MagnetLevel = PlayerData.Magnet;
				StoreButtonMagnet.Level = PlayerData.Magnet;
				StoreButtonMagnet.MonetaryAmount = PlayerData.MagnetPrices[ GameData.MagnetLevel ];
				AudioManager.PlayShopUpgrade();
				m_CoinCountString = AVUtility.NumberWithCommas( GameData.CoinsToSpend );
				CheckForAchievements();
			}
			else
			{
				NotEnoughCoins();
			}
		}
	}

	protected void OnBuyPermaBoost()
	{
		GameData.CoinsToSpend = PlayerData.Coins;
		// One-time purchase, only possible while the button level is 0. Success sets both the
		// saved flag and the button level to 1, so later presses do nothing.
		if( StoreButtonPermaBoost.Level == 0 )
		{
			if( GameData.CoinsToSpend >= PlayerData.PermaBoostPrice )
			{
				PlayerData.Coins -= PlayerData.PermaBoostPrice;
				GameData.CoinsToSpend = PlayerData.Coins;
				AudioManager.PlayShopUpgrade();
				PlayerData.PermaBoost = 1;
				StoreButtonPermaBoost.Level = 1;
				m_CoinCountString = AVUtility.NumberWithCommas( GameData.CoinsToSpend );
			}
			else
			{
				NotEnoughCoins();
			}
		}
	}
	
	protected void OnBuyPermaDoubleJump()
	{
		GameData.CoinsToSpend = PlayerData.Coins;
		// One-time purchase with the same flow as perma boost, using the perma double-jump price.
		if( StoreButtonPermaDoubleJump.Level == 0 )
		{
			if( GameData.CoinsToSpend >= PlayerData.PermaDoubleJumpPrice )
			{
				PlayerData.Coins -= PlayerData.PermaDoubleJumpPrice;
				GameData.CoinsToSpend = PlayerData.Coins;
				AudioManager.PlayShopUpgrade();
				PlayerData.PermaDoubleJump = 1;
				StoreButtonPermaDoubleJump.Level = 1;
				m_CoinCountString = AVUtility.NumberWithCommas( GameData.CoinsToSpend );
			}
			else
			{
				NotEnoughCoins();
			}
		}
	}

	protected void OnBuyPermaRez()
	{
	}
	
	protected void OnBuyPermaSuperBoost()
	{
		GameData.CoinsToSpend = PlayerData.Coins;
		// One-time purchase with the same flow as perma boost, using the perma super boost price.
		if( StoreButtonPermaSuperBoost.Level == 0 )
		{
			if( GameData.CoinsToSpend >= PlayerData.PermaSuperBoostPrice )
			{
				PlayerData.Coins -= PlayerData.PermaSuperBoostPrice;
				GameData.CoinsToSpend = PlayerData.Coins;
				AudioManager.PlayShopUpgrade();
				PlayerData.PermaSuperBoost = 1;
				StoreButtonPermaSuperBoost.Level = 1;
				m_CoinCountString = AVUtility.NumberWithCommas( GameData.CoinsToSpend );
			}
			else
			{
				NotEnoughCoins();
			}
		}
	}

	protected void OnBuyResurrection()
	{
		GameData.CoinsToSpend = PlayerData.Coins;
		// Consumable with the same flow as OnBuyBoost, using the resurrection price and count.
		if( GameData.CoinsToSpend >= PlayerData.ResurrectionPrice )
		{
			PlayerData.Coins -= PlayerData.ResurrectionPrice;
			PlayerData.Resurrection++;
			GameData.CoinsToSpend = PlayerData.Coins;
			GameData.ResurrectionQuantity = PlayerData.Resurrection;
			
			StoreButtonResurrection.Level = PlayerData.Resurrection;
			AudioManager.PlayShopUpgrade();
			m_CoinCountString = AVUtility.NumberWithCommas( GameData.CoinsToSpend );
			
			AudioManager.PlayShopUpgrade();
		}
		else
		{
			NotEnoughCoins();
		}
	}

	protected void OnBuySkinA()
	{
		// The default skin has no cost or unlock check.
		PlayerData.SkinSelected = 0;
		UpdateSkins();
	}

	protected void OnBuySkinB()
	{
		// An already-unlocked skin is just selected and refreshed, with no charge.
		if( PlayerData.SkinBUnlocked == 1 )
		{
			PlayerData.SkinSelected = 1;
			UpdateSkins();
			return;
		}
		
		GameData.CoinsToSpend = PlayerData.Coins;
		// Costs 2500. For example, 3000 coins leave 500; then the skin is unlocked and selected as
		// index 1.
		if( GameData.CoinsToSpend >= 2500 )
		{
			PlayerData.Coins -= 2500;
			GameData.CoinsToSpend = PlayerData.Coins;
			PlayerData.SkinBUnlocked = 1;
			PlayerData.SkinSelected = 1;
			UpdateSkins();
			m_CoinCountString = AVUtility.NumberWithCommas( GameData.CoinsToSpend );
			AudioManager.PlayShopUpgrade();
		}
		else
		{
			NotEnoughCoins();
		}
	}

	protected void OnBuySkinC()
	{
		if( PlayerData.SkinCUnlocked == 1 )
		{
			PlayerData.SkinSelected = 2;
			UpdateSkins();
			return;
		}
		GameData.CoinsToSpend = PlayerData.Coins;
		// Same flow: costs 2500 and selects index 2.
		if( GameData.CoinsToSpend >= 2500 )
		{
			PlayerData.Coins -= 2500;
			GameData.CoinsToSpend = PlayerData.Coins;
			PlayerData.SkinCUnlocked = 1;
			PlayerData.SkinSelected = 2;
			UpdateSkins();
			m_CoinCountString = AVUtility.NumberWithCommas( GameData.CoinsToSpend );
			AudioManager.PlayShopUpgrade();
		}
		else
		{
			NotEnoughCoins();
		}
	}

	protected void OnBuySkinD()
	{
		if( PlayerData.SkinDUnlocked == 1 )
		{
			PlayerData.SkinSelected = 3;
			UpdateSkins();
			return;
		}
		GameData.CoinsToSpend = PlayerData.Coins;
		// Same flow: costs 2500 and selects index 3.
		if( GameData.CoinsToSpend >= 2500 )
		{
			PlayerData.Coins -= 2500;
			GameData.CoinsToSpend = PlayerData.Coins;
			PlayerData.SkinDUnlocked = 1;
			PlayerData.SkinSelected = 3;
			UpdateSkins();
			m_CoinCountString = AVUtility.NumberWithCommas( GameData.CoinsToSpend );
			AudioManager.PlayShopUpgrade();
		}
		else
		{
			NotEnoughCoins();
		}
	}

	protected void OnBuySkinE()
	{
		if( PlayerData.SkinEUnlocked == 1 )
		{
			PlayerData.SkinSelected = 4;
			UpdateSkins();
			return;
		}
		GameData.CoinsToSpend = PlayerData.Coins;
		// Same flow: costs 2500 and selects index 4.
		if( GameData.CoinsToSpend >= 2500 )
		{
			PlayerData.Coins -= 2500;
			GameData.CoinsToSpend = PlayerData.Coins;
			PlayerData.SkinEUnlocked = 1;
			PlayerData.SkinSelected = 4;
			UpdateSkins();
			m_CoinCountString = AVUtility.NumberWithCommas( GameData.CoinsToSpend );
			AudioManager.PlayShopUpgrade();
		}
		else
		{
			NotEnoughCoins();
		}
	}

	protected void OnBuySkinF()
	{
		if( PlayerData.SkinFUnlocked == 1 )
		{
			PlayerData.SkinSelected = 5;
			UpdateSkins();
			return;
		}
		GameData.CoinsToSpend = PlayerData.Coins;
		// Costs 7500 and selects index 5 when bought.
		if( GameData.CoinsToSpend >= 7500 )
		{
			PlayerData.Coins -= 7500;
			GameData.CoinsToSpend = PlayerData.Coins;
			PlayerData.SkinFUnlocked = 1;
			PlayerData.SkinSelected = 5;
			UpdateSkins();
			m_CoinCountString = AVUtility.NumberWithCommas( GameData.CoinsToSpend );
			AudioManager.PlayShopUpgrade();
		}
		else
		{
			NotEnoughCoins();
		}
	}

	protected void OnBuySkinG()
	{
		if( PlayerData.SkinGUnlocked == 1 )
		{
			PlayerData.SkinSelected = 6;
			UpdateSkins();
			return;
		}
		GameData.CoinsToSpend = PlayerData.Coins;
		// Costs 7500 and selects index 6 when bought.
		if( GameData.CoinsToSpend >= 7500 )
		{
			PlayerData.Coins -= 7500;
			GameData.CoinsToSpend = PlayerData.Coins;
			PlayerData.SkinGUnlocked = 1;
			PlayerData.SkinSelected = 6;
			UpdateSkins();
			m_CoinCountString = AVUtility.NumberWithCommas( GameData.CoinsToSpend );
			AudioManager.PlayShopUpgrade();
		}
		else
		{
			NotEnoughCoins();
		}
	}
	
	protected void OnBuySkinGirl()
	{
		if( PlayerData.SkinGirlUnlocked == 1 )
		{
			PlayerData.SkinSelected = 8;
			UpdateSkins();
			return;
		}
		GameData.CoinsToSpend = PlayerData.Coins;
		// Costs 5000 and selects index 8 when bought.
		if( GameData.CoinsToSpend >= 5000 )
		{
			PlayerData.Coins -= 5000;
			GameData.CoinsToSpend = PlayerData.Coins;
			PlayerData.SkinGirlUnlocked = 1;
			PlayerData.SkinSelected = 8;
			UpdateSkins();
			m_CoinCountString = AVUtility.NumberWithCommas( GameData.CoinsToSpend );
			AudioManager.PlayShopUpgrade();
		}
		else
		{
			NotEnoughCoins();
		}
	}
}
