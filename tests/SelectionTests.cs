/*
 * Opens the fighter selection menu with fighter 3's power stored as 70. It checks browsing,
 * pricing and buying of primary and secondary fighters, and where the done, back and edit buttons
 * lead. Picks that are still locked come back as 1 and 9 when the menu is left.
 */
using Assets.Plugins.SmartLevelsMap.Scripts;
using UnityEngine;
using Xunit;

public class SelectionTests : GameTest
{
	readonly playerCustomizationSelectionmenu menu;

	public SelectionTests()
	{
		// The value must be stored before Scenes.Open for fighter 3's gym values to read 70.
		PlayerPrefs.SetInt("Power3", 70);
		Scenes.Open();
		menu = Find<playerCustomizationSelectionmenu>();
	}

	[Fact]
	public void OpeningUnlocksTheDefaultsAndFadesTheGymPicture()
	{
		Assert.True(GameConstants.IsPlayerUnlocked(1) && GameConstants.IsPlayerUnlocked(2) && GameConstants.IsPlayerUnlocked(9));
		Assert.Equal(new[] { 0, 8 }, new[] { playerCustomizationSelectionmenu.playerIndex, playerCustomizationSelectionmenu.secPlayerIndex });
		Assert.Equal("Player", menu.playerName.text);
		var header = Find<HeaderMenuListener>();
		Assert.False(header.homeButton.activeSelf || header.settingButton.activeSelf);
		Assert.Empty(GameObject.FindGameObjectsWithTag("MenuPlayer"));
		// The gym picture starts above alpha 1, on the 255 scale seen later. After 3.1 s it has
		// faded to at most 0.1 and startFade is cleared.
		Assert.NotNull(Find<iTween>());
		Assert.True(Shows("PlayerPreview(Clone)"));
		Assert.True(menu.PlayerGymContainer.color.a > 1);
		Scenes.Run(3.1f);
		Assert.InRange(menu.PlayerGymContainer.color.a, 0, 0.1f);
		Assert.False(menu.startFade);
	}

	[Fact]
	public void PickingAFighterRespawnsThePreviewAndShowsItsGymValues()
	{
		// The button's GameObject name carries the fighter number. The preview is gone after one
		// frame and returns only after another 0.1 s.
		menu.PlayerButton(new GameObject("3"));
		Frame();
		Assert.False(Shows("PlayerPreview(Clone)"));
		Scenes.Run(0.1f);
		Assert.True(Shows("PlayerPreview(Clone)"));
		Assert.Equal(3, GameConstants.GetSelectedPlayer());
		Assert.True(menu.buyButton[0].activeSelf);
		Assert.Equal("800", menu.buyPriceLabel.text);
		Assert.Equal("70", Find<SetupMyPlayerValues>().powerVal.text);
		Assert.Equal(255, menu.PlayerGymContainer.color.a);
		Scenes.Run(2);
		Assert.True(menu.startFade);
	}

	[Fact]
	public void PrimaryBrowsingWrapsAndTheSliderCountsFromOne()
	{
		// Back from 1 wraps to 15, and forward from 15 wraps to the unlocked fighter 1, whose buy
		// button hides. Slider click numbers 1 and 10 select fighters 3 and 1.
		menu.PreviousPlayerButton();
		Assert.Equal(15, GameConstants.GetSelectedPlayer());
		menu.NextPlayerButton();
		Assert.Equal(1, GameConstants.GetSelectedPlayer());
		Assert.False(menu.buyButton[0].activeSelf);
		UICenterOnChild.clickNumber = 1;
		menu.sliderPlayerSelection();
		Assert.Equal(3, GameConstants.GetSelectedPlayer());
		UICenterOnChild.clickNumber = 10;
		menu.sliderPlayerSelection();
		Assert.Equal(1, GameConstants.GetSelectedPlayer());
	}

	[Fact]
	public void SecondaryBrowsingWrapsWithinTheSecondaryRange()
	{
		// The secondary range starts at 9: back from 9 wraps to 15, and forward from 15 wraps to
		// 9. The next step is the locked fighter 10, whose buy button and preview show after 0.2
		// s.
		menu.PreviousSecondaryPlayerButton();
		Assert.Equal(15, GameConstants.GetSecondaryPlayer());
		Assert.Equal("3000", menu.buySecpriceLabel.text);
		menu.NextSecondaryPlayerButton();
		Assert.Equal(9, GameConstants.GetSecondaryPlayer());
		Assert.False(menu.buyButton[1].activeSelf);
		Assert.Equal(9, PlayerPrefsMapProgressManager.PlayerNumber);
		menu.NextSecondaryPlayerButton();
		Scenes.Run(0.2f);
		Assert.Equal(10, GameConstants.GetSecondaryPlayer());
		Assert.True(menu.buyButton[1].activeSelf);
		Assert.True(Shows("SecondaryPlayerPreview(Clone)"));
	}

	[Fact]
	public void BuyingAFighterTakesItsPriceOrOpensTheDialog()
	{
		// Fighter 3 costs 800 and leaves 200 coins. Secondary 10 cannot be paid, so after a frame
		// a dialog shows 800 needed, and coins and lock stay unchanged.
		menu.PlayerButton(new GameObject("3"));
		menu.BuyButtonClicked();
		Assert.Equal(200, GameConstants.getCoins());
		Assert.True(GameConstants.IsPlayerUnlocked(3));
		Assert.False(menu.buyButton[0].activeSelf);
		menu.NextSecondaryPlayerButton();
		menu.BuySecondaryButtonClicked();
		Frame();
		Assert.Equal(800, GameConstants.neededCoins);
		Assert.NotNull(Find<InsufficientAmountDialogListener>());
		Assert.False(GameConstants.IsPlayerUnlocked(10));
		Assert.Equal(200, GameConstants.getCoins());
	}

	[Fact]
	public void DoneReplacesLockedPicksAndOpensTheVersusScreen()
	{
		// Fighters 4 and 10 are locked, so done swaps them for 1 and 9, stores team 0 and opens
		// the versus screen.
		menu.PlayerButton(new GameObject("4"));
		menu.NextSecondaryPlayerButton();
		menu.doneButtonClicked();
		Frame();
		Assert.Equal(new[] { 1, 9 }, new[] { GameConstants.GetSelectedPlayer(), GameConstants.GetSecondaryPlayer() });
		Assert.Equal(GameConstants.GameMode.QUICK_MATCH, GameConstants.mode);
		Assert.NotNull(Find<SelectEnemyPlayerScript>());
		Assert.Null(Find<playerCustomizationSelectionmenu>());
		Assert.True(Shows("MainPlayer(Clone)"));
		Assert.Equal(0, PlayerPrefs.GetInt("MySelectedTeam", -1));
		Assert.True(Find<HeaderMenuListener>().homeButton.activeSelf);
	}

	[Fact]
	public void DoneKeepsUnlockedPicksAndOpensTheMainMenuFromASubMenu()
	{
		// With a sub-menu state set, done opens the main menu instead. Fighter 2 is kept because
		// it is unlocked.
		MenuManager.subState = MenuManager.SubMenuState.CUSTOMIZATION;
		menu.PlayerButton(new GameObject("2"));
		menu.doneButtonClicked();
		Frame();
		Assert.Equal(new[] { 2, 9 }, new[] { GameConstants.GetSelectedPlayer(), GameConstants.GetSecondaryPlayer() });
		Assert.True(Shows("MainMenu(Clone)"));
		Assert.Null(Find<SelectEnemyPlayerScript>());
	}

	[Fact]
	public void BackOpensTheTutorialOnlyOnTheFirstPlay()
	{
		// On a fresh profile, back opens the tutorial and resets the pick to 1. Once reopened,
		// back leads to the main menu scene.
		menu.PlayerButton(new GameObject("4"));
		menu.BackButtonClicked();
		Frame();
		Assert.Equal(ControllerScript.TUTORIAL_SCENE, Scene());
		Assert.Equal(1, GameConstants.GetSelectedPlayer());
		Assert.Equal(1, GameConstants.isUserPlayingFirstTime());
		Scenes.Open();
		Find<playerCustomizationSelectionmenu>().BackButtonClicked();
		Frame();
		Assert.Equal(Scenes.MENU_SCENE, Scene());
		Assert.True(Shows("MainMenu(Clone)"));
		Assert.Null(Find<playerCustomizationSelectionmenu>());
	}

	[Theory]
	[InlineData("OpenPlayerEditMenu", "PostCustomizationMenu(Clone)")]
	[InlineData("PlayerNameEditMenu", "PlayerProfileMenu(Clone)")]
	public void EditMenusCloseThisOneAndLeaveAValidPick(string handler, string opened)
	{
		menu.PlayerButton(new GameObject("4"));
		menu.NextSecondaryPlayerButton();
		// Each handler is found by name and invoked, and either one closes this menu.
		typeof(playerCustomizationSelectionmenu).GetMethod(handler).Invoke(menu, null);
		Frame();
		Assert.True(Shows(opened));
		Assert.Null(Find<playerCustomizationSelectionmenu>());
		Assert.Equal(new[] { 1, 9 }, new[] { GameConstants.GetSelectedPlayer(), GameConstants.GetSecondaryPlayer() });
	}

	[Fact]
	public void UnlockAllGoesThroughTheStore()
	{
		// Nothing unlocks until AppStore answers paid. After that, the button stays hidden even on
		// reopening.
		menu.IAP_Btn_UnlockAllCharacters();
		Assert.False(GameConstants.IsPlayerUnlocked(4));
		Assert.True(menu.buyAllPlayerButton.activeSelf);
		AppStore.answersPaid = true;
		menu.IAP_Btn_UnlockAllCharacters();
		Assert.True(GameConstants.AllPlayersUnlocked());
		Assert.False(menu.buyAllPlayerButton.activeSelf);
		Scenes.Open();
		Assert.False(Find<playerCustomizationSelectionmenu>().buyAllPlayerButton.activeSelf);
	}
}
