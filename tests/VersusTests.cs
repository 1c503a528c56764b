/*
 * Opens the versus screen in each game mode and checks what it shows, how browsing and buying
 * opponents behave, and where start and back lead. Menu looks the screen up afresh because scene
 * changes remove it. Press calls a handler and then runs a frame so its effects are visible.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class VersusTests : GameTest
{
	static SelectEnemyPlayerScript Menu() { return Find<SelectEnemyPlayerScript>(); }

	static void Press(System.Action handler)
	{
		handler();
		Frame();
	}

	[Fact]
	public void QuickMatchShowsBothSidesAndTheOpponent()
	{
		// Team 3 and opponent 5 should show on both sides. The opponent's model sits under the
		// screen's first child and shares its animator controller, and enemy stats become 50, 60,
		// 40 and 50.
		PlayerPrefs.SetInt("MySelectedTeam", 3);
		ControllerScript.team2 = 5;
		Scenes.Open("quick_match");
		var menu = Menu();
		Assert.Equal(new[] { "Player", ControllerScript.getTeamNameInt(3) }, new[] { menu.team1Name.text, menu.team1Flag.spriteName });
		Assert.Equal(new[] { ControllerScript.getPlayerNameInt(5), ControllerScript.getTeamNameInt(5), "rank", "5" },
			new[] { menu.team2Name.text, menu.team2Flag.spriteName, menu.RankText.text, menu.RankLabel.text });
		var box = menu.transform.GetChild(0);
		var model = box.GetChild(0).gameObject;
		Assert.Equal("mixamorig:Hips", model.name);
		Assert.NotNull(model.GetComponent<Animator>().runtimeAnimatorController);
		Assert.Same(box.GetComponent<Animator>().runtimeAnimatorController, model.GetComponent<Animator>().runtimeAnimatorController);
		Assert.Equal(5, GameConstants.subEnemyNum);
		Assert.Equal(new[] { 50f, 60f, 40f, 50f }, new[] { GameConstants.ENEMY_DEFENCE_VALUE, GameConstants.ENEMY_STAMINA_VALUE, GameConstants.ENEMY_STRENGTH_VALUE, GameConstants.ENEMY_QUICKNESS_VALUE });
		Assert.Contains(Roots(), g => g.name.StartsWith("HitEffect") && g.layer == 5);
	}

	[Fact]
	public void MapMatchShowsTheLevelWithASubstituteThatIsNeverThePlayersPick()
	{
		// Opening thirty times checks that the substitute stays within 1 to 15 and is never the
		// player's fighter 10.
		GameConstants.SetSelectedPlayer(10);
		for (int i = 0; i < 30; i++)
		{
			Scenes.Open("map_match", "10");
			var menu = Menu();
			Assert.Equal(new[] { ControllerScript.getPlayerNameInt(10), ControllerScript.getTeamNameInt(21), "Level", "10" },
				new[] { menu.team2Name.text, menu.team2Flag.spriteName, menu.RankText.text, menu.RankLabel.text });
			Assert.InRange(GameConstants.subEnemyNum, 1, 15);
			Assert.NotEqual(10, GameConstants.subEnemyNum);
			Assert.Equal(new[] { 50f, 50f, 50f, 35f }, new[] { GameConstants.ENEMY_DEFENCE_VALUE, GameConstants.ENEMY_STAMINA_VALUE, GameConstants.ENEMY_STRENGTH_VALUE, GameConstants.ENEMY_QUICKNESS_VALUE });
			Assert.False(menu.PlayerChangeButtons.activeSelf);
		}
	}

	[Fact]
	public void BrowsingWrapsAndShowsEachOpponentWithItsBuyButton()
	{
		Scenes.Open("quick_match");
		var menu = Menu();
		// Up from opponent 1 wraps to 8 and replaces the model instead of adding one, and stamina
		// 85 shows as slider value 0.85. Down wraps back to 1, priced 250 with a buy button.
		// Unlocking opponent 2 hides that button on the next step.
		Press(menu.buttonUpClicked);
		Assert.Equal(1, menu.transform.childCount);
		Assert.Equal(new[] { ControllerScript.getPlayerNameInt(8), "8", "85", "2000" }, new[] { menu.team2Name.text, menu.RankLabel.text, menu.staminaVal.text, menu.playerPriceLabel.text });
		Assert.Equal(0.85f, menu.staminaSlider.value, 3);
		Assert.False(menu.buyButtonWidget.activeSelf);
		Press(menu.buttonDownClicked);
		Assert.Equal(new[] { "1", "250" }, new[] { menu.RankLabel.text, menu.playerPriceLabel.text });
		Assert.True(menu.buyButtonWidget.activeSelf);
		GameConstants.unlockItem("Opponent_2");
		Press(menu.buttonDownClicked);
		Assert.Equal(1, menu.transform.childCount);
		Assert.False(menu.buyButtonWidget.activeSelf);
	}

	[Fact]
	public void BuyingTakesThePriceOrOpensTheDialogForTheShortfall()
	{
		Scenes.Open("quick_match");
		var menu = Menu();
		// Buying opponent 2 leaves 500 coins, and the header shows them at once.
		Press(menu.buttonDownClicked);
		Press(menu.buyButtonClicked);
		Assert.Equal(500, GameConstants.getCoins());
		Assert.Equal("500", Find<HeaderMenuListener>().coinsLabel.text);
		Assert.True(GameConstants.isItemUnlocked("Opponent_2"));
		Assert.False(menu.buyButtonWidget.activeSelf);

		// Opponent 3 is 250 short of the 500 held, so it costs 750. Pressing buy again after the
		// dialog closes must leave a single confirm handler.
		Press(menu.buttonDownClicked);
		Press(menu.buyButtonClicked);
		var dialog = Find<InsufficientAmountDialogListener>();
		Assert.Equal(new[] { "InSufficient Coins", "250" }, new[] { dialog.descriptionLabel.text, dialog.neededCoinsLabel.text });
		Press(dialog.confirmButtonClicked);
		Assert.Null(Find<InsufficientAmountDialogListener>());
		Press(menu.buyButtonClicked);
		Assert.Single(InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked.GetInvocationList());
		Assert.Equal(500, GameConstants.getCoins());

		// With coins at 1000, the 750 buy leaves 250 even while the header is hidden.
		GameConstants.updateCoins(1000);
		GameObject.FindGameObjectWithTag("Header").SetActive(false);
		Press(menu.buyButtonClicked);
		Assert.Equal(250, GameConstants.getCoins());
		Assert.True(GameConstants.isItemUnlocked("Opponent_3"));
	}

	[Fact]
	public void StartMatchHandsTheShownOpponentToTheFight()
	{
		Scenes.Open("quick_match");
		// Down picks opponent 2, and starting hands it to the fight as both team2 and secTeam2.
		Press(Menu().buttonDownClicked);
		Press(Menu().startMatchButtonClicked);
		Assert.Equal(new[] { 2, 2 }, new[] { ControllerScript.team2, ControllerScript.secTeam2 });
		Assert.Equal(ControllerScript.GAMEPLAY_SCENE, Scene());
		Assert.Null(Menu());
	}

	[Theory]
	[InlineData("tournament", 1, "MainMenu(Clone)")]
	[InlineData("map_match", ControllerScript.MAP_SCENE, "Header")]
	[InlineData("clashmode", 1, "ClashModeMenu(Clone)")]
	[InlineData("sudden_death", 1, "SuddenDeathTournament(Clone)")]
	[InlineData("league", 1, "CountrySelectionMenu(Clone)")]
	[InlineData("worldcup", 1, "wcGroupStage(Clone)")]
	public void BackOpensEachModesMenu(string mode, int scene, string shown)
	{
		Scenes.Open(mode);
		// Setting coins after opening checks that the header on the menu that back leads to shows
		// the new 700.
		GameConstants.updateCoins(700);
		Press(Menu().backButtonClicked);
		Frame();
		Assert.Equal(scene, Scene());
		Assert.True(Shows(shown));
		Assert.Null(Menu());
		Assert.Equal("700", Find<HeaderMenuListener>().coinsLabel.text);
	}
}
