/*
 * Runs the versus screen that shows the opponent boxer before a match. Awake reads shared state
 * from GameConstants and ControllerScript, picks the opponent number (at random in map matches,
 * from ControllerScript.team2 otherwise) and builds it through InstantiateSubstituteEnemy. The up
 * and down buttons later replace it through InstantiateEnemy. Both builders spawn a parent box
 * under this object, load the opponent prefab by number, fill the labels and flag, write the enemy
 * stats into GameConstants through setupEnemy and replay the slide-in tween. The start button
 * hands the current number to ControllerScript, and the buy and back buttons spend coins or return
 * to the menu for the current mode.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SelectEnemyPlayerScript : MonoBehaviour
{
	/// <summary>
	/// Current opponent number: it selects the prefab "Prefabs/Opponent/Opponent_N", the price
	/// entry and the unlock key. Awake overwrites the default 8 in every mode.
	/// </summary>
	public int playerNum = 8;
	private GameObject myPlayer;
	private GameObject opponentPlayer;
	/// <summary>
	/// Home positions of the two scene players, captured in Awake. transformPlayers always tweens
	/// back to these, so repeated calls do not drift.
	/// </summary>
	private Vector3 player;
	private Vector3 aiPlayer;
	public UILabel team1Name;
	public UILabel team2Name;
	public Avatar oppAvatar;
	public Avatar oldAvatar;
	public RuntimeAnimatorController rac;
	public GameObject buyButtonWidget;
	public UILabel playerPriceLabel;
	public UISprite team1Flag;
	public UISprite team2Flag;
	public UILabel RankLabel;
	public UILabel RankText;
	public UISlider staminaSlider;
	public UISlider powerSlider;
	public UISlider defenseSlider;
	public UISlider quicknessSlider;
	public UILabel staminaVal;
	public UILabel powerVal;
	public UILabel defenseVal;
	public UILabel quicknessVal;
	private int randomAnimationCount;
	private int playerPrice;
	public AudioClip swipeSound;
	public GameObject nextButton;
	public GameObject PlayerChangeButtons;
	public Material opponentsShortsMaterial;
	private GameObject parentBox;
	/// <summary>
	/// Last instance to run Awake, reachable from other scripts without a scene search.
	/// </summary>
	public static SelectEnemyPlayerScript Share;
	private int MapNoPlayer;
	private GameObject enemy;
	/// <summary>
	/// Set once the map-match opponents have been picked, so the random selection in Awake is not
	/// repeated for this instance.
	/// </summary>
	private bool enemyinstantiated;

	private void Awake()
	{
		Share = this;
		// The selected team must be loaded before it is copied into ControllerScript.team1 below.
		GameConstants.loadMySelectedTeam();
		// The Animator on this object is stored here; CopyComponent destroys this object's
		// Animator.
		oldAvatar = base.gameObject.GetComponent<Animator>().avatar;
		this.buyButtonWidget.SetActive(false);
		if(GameObject.FindGameObjectWithTag("Header") != null)
		{
				GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().disableSettingButton();
		}
		myPlayer = GameObject.FindGameObjectWithTag("MenuPlayer");
		if (myPlayer)
		{
			player = myPlayer.transform.position;
		}
		opponentPlayer = GameObject.FindGameObjectWithTag("OponentTeam");
		aiPlayer = opponentPlayer.transform.position;
		// The state is set before InstantiateSubstituteEnemy runs, because that method chooses the
		// VERSUS_MENU placement from it.
		MenuManager.state = MenuManager.MenuState.VERSUS_MENU;
		ControllerScript.team1 = GameConstants.mySelectedTeam;
			Debug.Log("Team:" + ControllerScript.team2);
		if(GameConstants.mode == GameConstants.GameMode.MAP_MATCH && !this.enemyinstantiated)
		{
			PlayerChangeButtons.SetActive(false);
			// Map match: the primary pick sets the name, rank and flag shown here.
			// randomSecondaryEnemy then overwrites playerNum, and the secondary opponent is the
			// one spawned and stored as subEnemyNum. InstantiateSubstituteEnemy rewrites RankLabel
			// and team2Flag for map mode, so only team2Name keeps the primary pick.
			randomPrimaryEnemy();
			enemyinstantiated = true;
			PlayerChangeButtons.SetActive(false);
		
			team2Name.text = ControllerScript.getPlayerNameInt(GameConstants.MapLevelNo);
			RankLabel.text=" " +playerNum;
			team2Flag.spriteName = ControllerScript.getTeamNameInt(playerNum);
			randomSecondaryEnemy();
			InstantiateSubstituteEnemy();
		} else
		{
			// Outside map matches the opponent comes from whatever ControllerScript.team2 holds.
			playerNum = ControllerScript.team2;
			InstantiateSubstituteEnemy();
		}
		team1Name.text = GameConstants.getPlayerName();
		team1Flag.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team1);
		playerEffects();
	}

		/// <summary>
		/// Derives the opponent from the map level, cycling every 15 levels. Level 17 gives 17 % 15
		/// = 2; levels 15 and 30 give 0 and fall to a random pick. Random.Range with int bounds
		/// excludes the maximum, so picks are 1 to 15. Any result equal to the player's own boxer
		/// is rerolled until it differs.
		/// </summary>
		private void randomPrimaryEnemy()
		{
			if(GameConstants.MapLevelNo%15 != 0)
			{
			playerNum = GameConstants.MapLevelNo%15;
			if(playerNum == GameConstants.GetSelectedPlayer())
			{
					int i=  UnityEngine.Random.Range(1, 16);
					while(i == GameConstants.GetSelectedPlayer())
					{
						i = UnityEngine.Random.Range(1, 16);
					}
					playerNum = i;
				}
			} else{
			int i=  UnityEngine.Random.Range(1, 16);

					while(i == GameConstants.GetSelectedPlayer())
					{
						i = UnityEngine.Random.Range(1, 16);
					}
					playerNum = i;
			}

		}

		/// <summary>
		/// Same exclusion rule as randomPrimaryEnemy, but the level only decides the branch: both
		/// branches draw a random 1 to 15 that is not the player's own boxer.
		/// </summary>
		private void randomSecondaryEnemy()
		{
			if(GameConstants.MapLevelNo%15 != 0)
			{
		 playerNum = UnityEngine.Random.Range(1, 16);
			if(playerNum == GameConstants.GetSelectedPlayer())
			{
				int i=  UnityEngine.Random.Range(1, 16);

					while(i == GameConstants.GetSelectedPlayer())
					{
						i = UnityEngine.Random.Range(1, 16);
					}
					playerNum = i;
				}
				Debug.Log("subplayer:" + playerNum);
			} else{
			int i=  UnityEngine.Random.Range(1, 16);
					while(i == GameConstants.GetSelectedPlayer())
					{
						i = UnityEngine.Random.Range(1, 16);
					}
					playerNum = i;
			}
		}

	private void Start()
	{
		// Restores normal time so the tweens and animators on this screen advance even if
		// timeScale was changed before.
		Time.timeScale = 1;
	}

	/// <summary>
	/// If an iTween component is still on this object, it is disabled and the slide-in is started
	/// again from the offset positions.
	/// </summary>
	private void checkTweening()
	{
		if (base.GetComponent<iTween>())
		{
			base.GetComponent<iTween>().enabled = false;
			transformPlayers();
		}
	}

	/// <summary>
	/// Builds the opponent picked with the up and down buttons. Unlike the substitute path, it
	/// always uses the map-style placement, records primEnemyNum and fills the stat sliders.
	/// </summary>
	private void InstantiateEnemy()
	{
		parentBox = (GameObject)Instantiate(PrefabsContainer.instance.ParentBoxerPrefab);
		this.parentBox.transform.parent = base.gameObject.transform;
		this.parentBox.transform.localScale = new Vector3(0.9f,0.9f,1f);
		this.parentBox.transform.localPosition = new Vector3(0.35f,0.61f,-.01f);
		this.parentBox.transform.eulerAngles = new Vector3(0f,0f,0f);
		// Resources.Load returns null if no prefab exists for this number, so playerNum must stay
		// within the range that has prefabs.
		enemy = (GameObject)Instantiate(Resources.Load("Prefabs/Opponent/Opponent_" + playerNum));
		GameConstants.primEnemyNum = playerNum;
		// After renaming and reparenting, the parent box's Animator is given the same controller
		// and rebound (below), so its bindings are resolved again against the new child.
		enemy.name = "mixamorig:Hips";
		this.enemy.transform.parent = this.parentBox.transform;
		this.enemy.transform.localScale = new Vector3(0.8372937f,0.8372937f,0.8372937f);
		this.enemy.transform.localPosition = new Vector3(0f,1.11f,0f);
		this.enemy.transform.eulerAngles = new Vector3(0f,0.0001f,0f);
		if (GameConstants.mode == GameConstants.GameMode.MAP_MATCH)
		{
			this.RankText.text = "Level";
			this.RankLabel.text = "" + GameConstants.MapLevelNo;
			// The flag index counts down from the level: level 1 shows flag 30 and level 30 shows
			// flag 1.
			team2Flag.spriteName = ControllerScript.getTeamNameInt(31 - GameConstants.MapLevelNo);
		}
		else
		{
			this.RankText.text = "rank";
			this.RankLabel.text = "" + playerNum;
			team2Flag.spriteName = ControllerScript.getTeamNameInt(playerNum);
			team2Name.text = ControllerScript.getPlayerNameInt(playerNum);
		}
		setupEnemy(playerNum);
		// The label text doubles as the localization key, and reloading the current language makes
		// UILocalize translate "Level" or "rank".
		this.RankText.GetComponent<UILocalize>().key = RankText.text;
		Localization.LoadAndSelect(Localization.language);
		staminaVal.text = "" + GameConstants.ENEMY_STAMINA_VALUE;
		powerVal.text = "" + GameConstants.ENEMY_STRENGTH_VALUE;
		defenseVal.text = "" + GameConstants.ENEMY_DEFENCE_VALUE;
		quicknessVal.text = "" + GameConstants.ENEMY_QUICKNESS_VALUE;
		// The stats are 0 to 100 and the sliders take 0 to 1, so a stat of 50 gives 0.5.
		staminaSlider.value = GameConstants.ENEMY_STAMINA_VALUE/100;
		powerSlider.value = GameConstants.ENEMY_STRENGTH_VALUE/100;
		defenseSlider.value = GameConstants.ENEMY_DEFENCE_VALUE/100;
		quicknessSlider.value = GameConstants.ENEMY_QUICKNESS_VALUE/100;
		this.enemy.GetComponent<Animator>().runtimeAnimatorController = parentBox.GetComponent<Animator>().runtimeAnimatorController;
		this.parentBox.GetComponent<Animator>().Rebind();
		transformPlayers();
	}
	/// <summary>
	/// Like InstantiateEnemy, but the placement depends on the menu state and on whether the map
	/// scene is active. It stores the opponent as the substitute enemy and does not touch the
	/// sliders.
	/// </summary>
	private void InstantiateSubstituteEnemy()
	{
		// Spawns the opponent and stores it as the substitute enemy. The placement depends on the
		// menu state and on whether the map scene is active.
		parentBox = (GameObject)Instantiate(PrefabsContainer.instance.ParentBoxerPrefab);
		this.parentBox.transform.parent = base.gameObject.transform;
		if (MenuManager.state == MenuManager.MenuState.VERSUS_MENU)
		{
			if (SceneManager.GetActiveScene().buildIndex != ControllerScript.MAP_SCENE)
			{
				this.parentBox.transform.localPosition = new Vector3(1.84f, 0.87f, -.3f);
				this.parentBox.transform.eulerAngles = new Vector3(0, -90, 0);
				this.parentBox.transform.localScale = new Vector3(0.95f, 0.95f, 0.95f);
				this.parentBox.GetComponent<TweenRotation>().to = new Vector3(0, -90f, 0);
			}
			else
			{
				this.parentBox.transform.localPosition = new Vector3(-0.05f, 0.61f, -.21f);
				this.parentBox.transform.eulerAngles = new Vector3(0f, 0f, 0f);
				this.parentBox.transform.localScale = new Vector3(0.9f, 0.9f, 1f);

			}
		}
		else
		{
			this.parentBox.transform.localPosition = new Vector3(-0.05f, 0.61f, -.21f);
			this.parentBox.transform.eulerAngles = new Vector3(0f, 0f, 0f);
			this.parentBox.transform.localScale = new Vector3(0.9f, 0.9f, 1f);
		}
		Debug.Log("playerNum:" + playerNum);

		enemy = (GameObject)Instantiate(Resources.Load("Prefabs/Opponent/Opponent_" + playerNum));
		// Only subEnemyNum is written here; primEnemyNum is set only by InstantiateEnemy.
		GameConstants.subEnemyNum = playerNum;
		enemy.name = "mixamorig:Hips";
		this.enemy.transform.parent = this.parentBox.transform;
		if (MenuManager.state == MenuManager.MenuState.VERSUS_MENU)
		{
			this.enemy.transform.localPosition = new Vector3(0f,0f,0f);
			this.enemy.transform.eulerAngles = new Vector3(0f,0f,0f);
			this.enemy.transform.localScale = new Vector3(1f,1f,1f);
		}
		else
		{
			this.enemy.transform.localScale = new Vector3(0.8372937f, 0.8372937f, 0.8372937f);
			this.enemy.transform.localPosition = new Vector3(0f,1.11f,0f);
			this.enemy.transform.eulerAngles = new Vector3(0f,0.0001f,0f); 
		}
		if (GameConstants.mode == GameConstants.GameMode.MAP_MATCH)
		{
			this.RankText.text = "Level";
			this.RankLabel.text = "" + GameConstants.MapLevelNo;
			team2Flag.spriteName = ControllerScript.getTeamNameInt(31 - GameConstants.MapLevelNo);
		}
		else
		{
			this.RankText.text = "rank";
			this.RankLabel.text = "" + playerNum;
			team2Flag.spriteName = ControllerScript.getTeamNameInt(playerNum);
			team2Name.text = ControllerScript.getPlayerNameInt(playerNum);
		}
		setupEnemy(playerNum);
		this.RankText.GetComponent<UILocalize>().key = RankText.text;
		Localization.LoadAndSelect(Localization.language);
		this.enemy.GetComponent<Animator>().runtimeAnimatorController = parentBox.GetComponent<Animator>().runtimeAnimatorController;
		this.parentBox.GetComponent<Animator>().Rebind();
		transformPlayers();
	}

	private void Update()
	{
	}

	/// <summary>
	/// Writes the enemy stats into GameConstants for the versus screen and the match. In map
	/// matches they grow with the level: level 10 gives 30 + 10 * 2 = 50 for defence, stamina and
	/// strength, and 15 + 20 = 35 for quickness. Otherwise a fixed table covers numbers 0 to 15.
	/// Any other number leaves the previous values unchanged.
	/// </summary>
	private void setupEnemy(int OpponentNumber)
	{
		if (GameConstants.mode == GameConstants.GameMode.MAP_MATCH)
		{
			GameConstants.ENEMY_DEFENCE_VALUE = 30f + GameConstants.MapLevelNo * 2f;
			GameConstants.ENEMY_STAMINA_VALUE = 30f + GameConstants.MapLevelNo * 2f;
			GameConstants.ENEMY_STRENGTH_VALUE = 30f + GameConstants.MapLevelNo * 2f;
			GameConstants.ENEMY_QUICKNESS_VALUE = 15f + GameConstants.MapLevelNo * 2f;
		}
		else
		{
			Debug.Log("//setupEnemy*******:" + OpponentNumber);
			switch (OpponentNumber)
			{
			case 15:
				{
					GameConstants.ENEMY_DEFENCE_VALUE = 90f;
					GameConstants.ENEMY_STAMINA_VALUE = 85f;
					GameConstants.ENEMY_STRENGTH_VALUE = 90f;
					GameConstants.ENEMY_QUICKNESS_VALUE = 75f;
					break;
				}

			case 14:
				{
					GameConstants.ENEMY_DEFENCE_VALUE = 90f;
					GameConstants.ENEMY_STAMINA_VALUE = 85f;
					GameConstants.ENEMY_STRENGTH_VALUE = 90f;
					GameConstants.ENEMY_QUICKNESS_VALUE = 75f;
					break;
				}

			case 13:
				{
					GameConstants.ENEMY_DEFENCE_VALUE = 75f;
					GameConstants.ENEMY_STAMINA_VALUE = 85f;
					GameConstants.ENEMY_STRENGTH_VALUE = 75f;
					GameConstants.ENEMY_QUICKNESS_VALUE = 70f;
					break;
				}

			case 12:
				{
					GameConstants.ENEMY_DEFENCE_VALUE = 75f;
					GameConstants.ENEMY_STAMINA_VALUE = 85f;
					GameConstants.ENEMY_STRENGTH_VALUE = 75f;
					GameConstants.ENEMY_QUICKNESS_VALUE = 70f;
					break;
				}

			case 11:
				{
					GameConstants.ENEMY_DEFENCE_VALUE = 60f;
					GameConstants.ENEMY_STAMINA_VALUE = 70f;
					GameConstants.ENEMY_STRENGTH_VALUE = 50f;
					GameConstants.ENEMY_QUICKNESS_VALUE = 55f;
					break;
				}

			case 10:
				{
					GameConstants.ENEMY_DEFENCE_VALUE = 80f;
					GameConstants.ENEMY_STAMINA_VALUE = 75f;
					GameConstants.ENEMY_STRENGTH_VALUE = 80f;
					GameConstants.ENEMY_QUICKNESS_VALUE = 75f;
					break;
				}

			case 9:
				{
					GameConstants.ENEMY_DEFENCE_VALUE = 72f;
					GameConstants.ENEMY_STAMINA_VALUE = 70f;
					GameConstants.ENEMY_STRENGTH_VALUE = 65f;
					GameConstants.ENEMY_QUICKNESS_VALUE = 67f;
					break;
				}

			case 8:
				{
					GameConstants.ENEMY_DEFENCE_VALUE = 75f;
					GameConstants.ENEMY_STAMINA_VALUE = 85f;
					GameConstants.ENEMY_STRENGTH_VALUE = 75f;
					GameConstants.ENEMY_QUICKNESS_VALUE = 70f;
					break;
				}

			case 7:
				{
					GameConstants.ENEMY_DEFENCE_VALUE = 70f;
					GameConstants.ENEMY_STAMINA_VALUE = 80f;
					GameConstants.ENEMY_STRENGTH_VALUE = 60f;
					GameConstants.ENEMY_QUICKNESS_VALUE = 60f;
					break;
				}

			case 6:
				{
					GameConstants.ENEMY_DEFENCE_VALUE = 65f;
					GameConstants.ENEMY_STAMINA_VALUE = 65f;
					GameConstants.ENEMY_STRENGTH_VALUE = 60f;
					GameConstants.ENEMY_QUICKNESS_VALUE = 60f;
					break;
				}

			case 5:
				{
					GameConstants.ENEMY_DEFENCE_VALUE = 50f;
					GameConstants.ENEMY_STAMINA_VALUE = 60f;
					GameConstants.ENEMY_STRENGTH_VALUE = 40f;
					GameConstants.ENEMY_QUICKNESS_VALUE = 50f;
					break;
				}

			case 4:
				{
					GameConstants.ENEMY_DEFENCE_VALUE = 45f;
					GameConstants.ENEMY_STAMINA_VALUE = 40f;
					GameConstants.ENEMY_STRENGTH_VALUE = 30f;
					GameConstants.ENEMY_QUICKNESS_VALUE = 45f;
					break;
				}

			case 3:
				{
					GameConstants.ENEMY_DEFENCE_VALUE = 40f;
					GameConstants.ENEMY_STAMINA_VALUE = 30f;
					GameConstants.ENEMY_STRENGTH_VALUE = 25f;
					GameConstants.ENEMY_QUICKNESS_VALUE = 40f;
					break;
				}

			case 2:
				{
					GameConstants.ENEMY_DEFENCE_VALUE = 30f;
					GameConstants.ENEMY_STAMINA_VALUE = 40f;
					GameConstants.ENEMY_STRENGTH_VALUE = 35f;
					GameConstants.ENEMY_QUICKNESS_VALUE = 40f;
					break;
				}

			case 1:
				{
					GameConstants.ENEMY_DEFENCE_VALUE = 40f;
					GameConstants.ENEMY_STAMINA_VALUE = 30f;
					GameConstants.ENEMY_STRENGTH_VALUE = 25f;
					GameConstants.ENEMY_QUICKNESS_VALUE = 40f;
					break;
				}

			case 0:
				{
					GameConstants.ENEMY_DEFENCE_VALUE = 40f;
					GameConstants.ENEMY_STAMINA_VALUE = 30f;
					GameConstants.ENEMY_STRENGTH_VALUE = 25f;
					GameConstants.ENEMY_QUICKNESS_VALUE = 40f;
					break;
				}
			}
		}
	}

	/// <summary>
	/// Steps to the previous opponent and wraps from 1 to playerLength. The old parent box is taken
	/// to be child 0 of this object. Destroy takes effect at the end of the frame, so the new box
	/// is added before the old one is gone.
	/// </summary>
	public void buttonUpClicked()
	{
		if (playerNum > 1)
		{
			UnityEngine.Object.Destroy(base.gameObject.transform.GetChild(0).gameObject);
			playerNum--;
			InstantiateEnemy();
			updateEnemyPrice();
			updateLanguage();
		}
		else
		{
			playerNum = PrefabsContainer.instance.playerLength;
			updateEnemyPrice();
			UnityEngine.Object.Destroy(base.gameObject.transform.GetChild(0).gameObject);
			InstantiateEnemy();
			updateLanguage();
		}

		
		// The buy button shows only for a locked opponent, keyed "Opponent_N". It stays hidden for
		// the number equal to playerLength.
		if (playerNum != PrefabsContainer.instance.playerLength)
		{
			if (GameConstants.isItemUnlocked("Opponent_" + this.playerNum))
			{
				this.buyButtonWidget.SetActive(false);
			}
			else
			{
				this.buyButtonWidget.SetActive(true);
			}
		}
		else
		{
			this.buyButtonWidget.SetActive(false);
		}
		playerEffects();
	}

	/// <summary>
	/// Snaps each player to an offset (mine 2 right and 4 back, the opponent 12 left and 3 back)
	/// and tweens x and z back to the stored home position in 0.175 s with an ease-in-out sine
	/// curve.
	/// </summary>
	private void transformPlayers()
	{
		if (myPlayer)
		{
			myPlayer.transform.position = new Vector3(player.x + 2, player.y, player.z - 4);
			iTween.MoveTo(myPlayer, iTween.Hash(new object[] { "x", player.x, "z", player.z, "easetype", iTween.EaseType.easeInOutSine, "time", 0.175f }));
		}
		if (opponentPlayer)
		{
			opponentPlayer.transform.position = new Vector3(aiPlayer.x - 12, aiPlayer.y, aiPlayer.z - 3);
			iTween.MoveTo(opponentPlayer, iTween.Hash(new object[] { "x", aiPlayer.x, "z", aiPlayer.z, "easetype", iTween.EaseType.easeInOutSine, "time", 0.175f }));
		}
	}
	/// <summary>
	/// Steps to the next opponent; after 8 it wraps back to 1. Here the buy button stays hidden for
	/// number 8.
	/// </summary>
	public void buttonDownClicked()
	{
		if (this.playerNum < 8)
		{
			UnityEngine.Object.Destroy(base.gameObject.transform.GetChild(0).gameObject);
			this.playerNum++;
			InstantiateEnemy();
			updateEnemyPrice();
			updateLanguage();
		}
		else
		{
			this.playerNum = 1;
			updateEnemyPrice();
			UnityEngine.Object.Destroy(base.gameObject.transform.GetChild(0).gameObject);
			InstantiateEnemy();
			updateLanguage();
		}

		if (this.playerNum != 8)
		{
			if (GameConstants.isItemUnlocked("Opponent_" + this.playerNum))
			{
				this.buyButtonWidget.SetActive(false);
			}
			else
			{
				this.buyButtonWidget.SetActive(true);
			}
		}
		else
		{
			this.buyButtonWidget.SetActive(false);
		}
		playerEffects();
	}

	public void startMatchButtonClicked()
	{
		 // The same number is written as both the main and the secondary opponent before the
		 // gameplay scene loads. Then the whole menu hierarchy is destroyed.
		 ControllerScript.team2 = playerNum;
		 ControllerScript.secTeam2 = playerNum;
		ControllerScript.LoadGamePlayScene();
		UnityEngine.Object.Destroy(base.transform.root.gameObject);
	}

	/// <summary>
	/// Reopens the menu for the current mode. TOURNAMENT and MAP_MATCH are checked on their own,
	/// outside the else-if chain, and the root of this menu is destroyed after that.
	/// </summary>
	public void backButtonClicked()
	{
		if (GameConstants.mode == GameConstants.GameMode.TOURNAMENT)
		{
			UnityEngine.Object.Instantiate(PrefabsContainer.instance.MainMenuPrefab);
		}

		if(GameConstants.mode == GameConstants.GameMode.MAP_MATCH)
		{
			ControllerScript.loadMapScene();
		}


		if(GameConstants.mode == GameConstants.GameMode.CLASHMODE)
		{
			UnityEngine.Object.Instantiate(PrefabsContainer.instance.clashModeMenu);
		} else if(GameConstants.mode == GameConstants.GameMode.SUDDEN_DEATH)
		{
			UnityEngine.Object.Instantiate(Resources.Load("Menus/SuddenDeathTournament"));
		}else if(GameConstants.mode == GameConstants.GameMode.LEAGUE)
		{
			UnityEngine.Object.Instantiate(Resources.Load("Menus/CountrySelectionMenu"));
		} else if(GameConstants.mode == GameConstants.GameMode.WORLDCUP)
		{
			UnityEngine.Object.Instantiate(Resources.Load("Menus/wcGroupStage"));
		}
		UnityEngine.Object.Destroy(base.transform.root.gameObject);

		// The header may be absent, so the coin refresh is guarded.
		if(GameObject.FindGameObjectWithTag("Header") != null)
		{

			GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();

		}

	}

	/// <summary>
	/// With enough coins, the price is deducted and the opponent unlocked: 500 coins and a price of
	/// 300 leave 200. Otherwise the shortfall goes to neededCoins (100 coins against 300 gives 200)
	/// and the insufficient-coins dialog opens.
	/// </summary>
	public void buyButtonClicked()
	{

		if (GameConstants.getCoins() >= playerPrice)
		{

			GameConstants.updateCoins(GameConstants.getCoins() - playerPrice);
			if(GameObject.FindGameObjectWithTag("Header") != null)
				GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
			GameConstants.unlockItem("Opponent_" + this.playerNum);
			buyButtonWidget.SetActive(false);
		}
		else
		{
			GameConstants.neededCoins = playerPrice - GameConstants.getCoins();
			// Each failed attempt adds one subscription; AlertDialogConfirmButtonClicked removes
			// one when the dialog is confirmed.
			InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked += new InsufficientAmountDialogListener.OnClickEvent(AlertDialogConfirmButtonClicked);
			InsufficientAmountDialogListener.descriptionText = "InSufficient Coins";
			AlertDialogManager.enableCloseButton = true;
			UnityEngine.Object.Instantiate(PrefabsContainer.instance.InsufficientAmountDialogue);
		}
	}

	private void AlertDialogConfirmButtonClicked()
	{
		InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked -= new InsufficientAmountDialogListener.OnClickEvent(AlertDialogConfirmButtonClicked);
	}

	private void updateEnemyPrice()
	{
		// The price array is indexed directly by opponent number, so it needs an entry for every
		// number the buttons can reach.
		playerPrice = itemsPriceMenu.unlockEnemyPrice[playerNum];
		playerPriceLabel.text = "" + playerPrice;
	}

	private void updateLanguage()
	{
	}

	/// <summary>
	/// Adds a component of the same runtime type to the destination and copies its public fields by
	/// reflection; properties are not copied. It also destroys this object's Animator, at the end
	/// of the frame.
	/// </summary>
	private Component CopyComponent(Component original, GameObject destination)
	{
		System.Type type = original.GetType();
		Destroy(base.gameObject.GetComponent<Animator>());
		Component copy = destination.AddComponent(type);
		System.Reflection.FieldInfo[] fields = type.GetFields();
		for (int i = 0; i < fields.Length; i++)
		{
			System.Reflection.FieldInfo field = fields[i];
			field.SetValue(copy, field.GetValue(original));
		}
		return copy;
	}

	private void playerEffects()
	{
		// Range(0, 8) yields 0 to 7, and 2 to 5 fold into 1. Effect 1 appears 5 times in 8, and
		// effects 0, 6 and 7 once in 8 each.
		int effectNumber = UnityEngine.Random.Range(0, 8);
		if (effectNumber > 1 && effectNumber < 6)
		{
			effectNumber = 1;
		}
		GameObject playerEffects = (GameObject)Instantiate(Resources.Load("Effects/HitEffect" + effectNumber));
		// Layer 5 is Unity's built-in UI layer. The effect is placed half a unit right of and
		// above the change buttons, and one unit nearer the camera.
		playerEffects.layer = 5;
		playerEffects.transform.position = new Vector3(PlayerChangeButtons.transform.position.x + 0.5f, PlayerChangeButtons.transform.position.y + 0.5f, PlayerChangeButtons.transform.position.z - 1f);
	}
}
