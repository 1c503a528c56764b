/*
 * Drives the character selection menu. Start loads the stored primary and secondary choices,
 * spawns a rotating 3D preview and fades the gym backdrop. The navigation buttons move static
 * zero-based indices and call SelectThisPlayer or SelectThisSecondaryPlayer. Those write the
 * choice back one-based through GameConstants and show a buy button for locked characters. Leaving
 * through back, done, OnDestroy or the edit menus persists the last remembered choice, with fixed
 * fallbacks when it is locked.
 */
using UnityEngine;
using Assets.Plugins.SmartLevelsMap.Scripts;

public class playerCustomizationSelectionmenu : MonoBehaviour
{
	
	public UILabel playerName;
	public UISprite playerNationality;
	public GameObject[] Players;
	/// <summary>
	/// Zero-based index of the previewed primary character; GameConstants stores the same choice
	/// one-based, so reads subtract 1 and writes add 1.
	/// </summary>
	public static int playerIndex;
	/// <summary>
	/// Zero-based secondary index; the secondary Next and Previous buttons keep it between
	/// PrefabsContainer.instance.playerLength and Wrestlers.Length - 1.
	/// </summary>
	public static int secPlayerIndex=8;
	GameObject myPlayer;
	public GameObject myPrimaryPlayer;
	public GameObject mySecondaryPlayer;
	public GameObject doneButton;
	public GameObject buyAllPlayerButton;
	public GameObject[] buyButton;
	public UILabel buyPriceLabel;
	public UILabel buySecpriceLabel;

	public UITexture PlayerGymContainer;
	/// <summary>
	/// Fade progress; Update adds Time.deltaTime / timeToFade each frame and ends the fade once it
	/// has reached 1.
	/// </summary>
	private float rate = 0;
	/// <summary>
	/// Alpha written into the backdrop color: starts at 255, pulled toward 0 by Update, and put
	/// back to 255 by ResetFade.
	/// </summary>
	private float startingFade = 255f;
	public float timeToFade = 3f;
	public bool startFade = false;
	private Color fadeColor;
	
	int indexOfTeam;
	/// <summary>
	/// Last choices made on this menu, zero-based; the exit paths persist them plus 1 only if that
	/// character is unlocked.
	/// </summary>
	int realSelectedPlayer;
	int realSecondaryPlayer;
	public int testPrimaryPlayerIndex;
	public int testSecondaryPlayerIndex;
	public static playerCustomizationSelectionmenu instance;
	
	void Awake()
	{
		// Only the first menu to wake registers itself; a later copy leaves the existing reference
		// in place.
		if(instance==null)
		{
			instance = this;
		}
	}

	void Start ()
	{
		if(GameConstants.AllPlayersUnlocked())
			buyAllPlayerButton.gameObject.SetActive(false);

		// Stored selections are one-based, e.g. a stored primary of 3 becomes playerIndex 2.
		playerIndex = GameConstants.GetSelectedPlayer()-1;
		secPlayerIndex = GameConstants.GetSecondaryPlayer()-1;
		
		realSelectedPlayer = playerIndex;
		realSecondaryPlayer = secPlayerIndex;

		// Marks these characters unlocked every time the menu opens, including playerLength + 1,
		// the entry the exit paths fall back to for the secondary slot.
		GameConstants.UnlockPlayer(PrefabsContainer.instance.playerLength+1);
		GameConstants.UnlockPlayer(1);
		GameConstants.UnlockPlayer(0);
		GameConstants.UnlockPlayer(2);
		
		myPlayer = GameObject.FindGameObjectWithTag("MyPlayer");
		GameConstants.loadMySelectedTeam();
		ControllerScript.team1 = GameConstants.mySelectedTeam;
		playerNationality.spriteName = ControllerScript.getTeamNameInt(GameConstants.mySelectedTeam);

		MenuManager.state = MenuManager.MenuState.PLAYER_CUSTOM_MENU;
			playerName.text = ""+GameConstants.getPlayerName();

		// Team at open; doneButtonClicked compares against it to decide whether the two reset
		// methods run.
		indexOfTeam = GameConstants.mySelectedTeam;
		GameObject header  = GameObject.FindGameObjectWithTag("Header");
		if(header!=null)
		{
			// Home and settings stay disabled while this menu is open; doneButtonClicked enables
			// them again.
			header.GetComponent<HeaderMenuListener>().disableHomeButton();
			header.GetComponent<HeaderMenuListener>().disableSettingButton();
		}

		editPlayerMenuListener.customMenuState = editPlayerMenuListener.customPlayerMenuState.MAIN_CUSTOMMENU_STATE;
		
		buyButton[0].SetActive(false);
		buyButton[1].SetActive(false);
		
		
		// Clears preview models already in the scene; only the primary preview is spawned again
		// here.
		GameObject[] myplayers = GameObject.FindGameObjectsWithTag("MenuPlayer");
		foreach (GameObject p in myplayers)
			Destroy(p);
		
		Destroy(myPrimaryPlayer);
		Destroy(mySecondaryPlayer);
		
		
		instantiatePrimaryPlayer();
		// Keeps the backdrop's current color so Update changes only its alpha.
		fadeColor = PlayerGymContainer.color;
		startFade = true;
	}

	public void BackButtonClicked()
	{
		
		// Persist the last choice if unlocked, else fall back to character 1 for the primary and
		// playerLength + 1 for the secondary.
		if(GameConstants.IsPlayerUnlocked(realSelectedPlayer+1))
		{
			GameConstants.SetSelectedPlayer(realSelectedPlayer+1);
		}
		else
		{
			GameConstants.SetSelectedPlayer(1);
		}	
		if(GameConstants.IsPlayerUnlocked(realSecondaryPlayer+1))
		{
			GameConstants.SetSecondaryPlayer(realSecondaryPlayer+1);
		}
		else
		{
			GameConstants.SetSecondaryPlayer(PrefabsContainer.instance.playerLength+1);
		}	
		
		Destroy(myPrimaryPlayer);
		Destroy(mySecondaryPlayer);
		// Spawns the gameplay player prefab before DoneButton moves on to the tutorial or the main
		// menu.
		instantiateMainPlayerPrefab();
		if(GameObject.FindGameObjectWithTag("Header")!=null)
			GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
		
		DoneButton();
	}
	void OnDestroy()
	{
		
		// Same persistence as BackButtonClicked, so destroying the menu by any path, such as the
		// edit menus below, stores a choice.
		if(GameConstants.IsPlayerUnlocked(realSelectedPlayer+1))
		{
			GameConstants.SetSelectedPlayer(realSelectedPlayer+1);
		}
		else
		{
			GameConstants.SetSelectedPlayer(1);
		}	
		if(GameConstants.IsPlayerUnlocked(realSecondaryPlayer+1))
		{
			GameConstants.SetSecondaryPlayer(realSecondaryPlayer+1);
		}
		else
		{
			GameConstants.SetSecondaryPlayer(PrefabsContainer.instance.playerLength+1);
		}	
	}
	void Update ()
	{
		// Copies the statics into public instance fields every frame; Unity's Inspector shows
		// those but not static fields.
		testPrimaryPlayerIndex  = playerIndex;
		testSecondaryPlayerIndex = secPlayerIndex;
		if(startFade)
		{
			if (rate < 1f)
			{
				// With timeToFade 3 at 60 fps, rate rises about 0.0056 per frame and reaches 1
				// after about 3 seconds.
				rate += Time.deltaTime / timeToFade;
				rate = Mathf.Clamp (rate,0f,timeToFade);
				// startingFade is lerped from its own previous value, so each frame removes a
				// growing share of what remains: the first step takes 255 to about 253.6.
				// Mathf.Lerp clamps t, so the frame where rate passes 1 sets it to 0.
				startingFade = Mathf.Lerp(startingFade, 0, rate);
				fadeColor.a = startingFade;
				PlayerGymContainer.color = fadeColor;
			}
			else
			{
				// Clearing rate lets the next StartFade run from 0.
				startFade = false;
				rate = 0;
			}
		}
	}

	/// <summary>
	/// Restores alpha 255 and halts any running fade; SelectThisPlayer then schedules StartFade 2
	/// seconds later.
	/// </summary>
	void ResetFade()
	{
		rate = 0;
		startingFade = 255f;
		fadeColor.a = startingFade;
		startFade = false;
		PlayerGymContainer.color = fadeColor;
	}

	void StartFade()
	{
		startFade = true;
	}

	public void OpenPlayerEditMenu()
	{

		Instantiate(Resources.Load("Menus/PostCustomizationMenu"));
		// Destroying the menu root also runs OnDestroy, which persists the current selection.
		Destroy(transform.root.gameObject);
	}
		
	public	void PlayerNameEditMenu()
	{

		Instantiate(Resources.Load("Menus/PlayerProfileMenu"));
		Destroy(transform.root.gameObject);
	}
	
	public void DoneButton()
	{
		// A result of 0 marks a first run: the user is flagged as played and the tutorial shown,
		// without this method destroying the menu.
		if(GameConstants.isUserPlayingFirstTime()==0)
		{
			GameConstants.UserPlayed();
			ControllerScript.displayTutorial();
		}
		else
		{	
			Instantiate(Resources.Load("Menus/MainMenu"));
			Destroy(transform.root.gameObject);
		}
	}


	public void doneButtonClicked()
	{
		Debug.Log ("donebuttonClicked...");
		if(GameConstants.IsPlayerUnlocked(realSelectedPlayer+1))
		{
			// PlayerNumber is read from GetSelectedPlayer before SetSelectedPlayer runs, so it
			// receives the value stored before this call.
			PlayerPrefsMapProgressManager.PlayerNumber = GameConstants.GetSelectedPlayer();
			GameConstants.SetSelectedPlayer(realSelectedPlayer+1);
		}
		else
		{
			GameConstants.SetSelectedPlayer(1);
			
		}
		if(GameConstants.IsPlayerUnlocked(realSecondaryPlayer+1))
		{
			GameConstants.SetSecondaryPlayer(realSecondaryPlayer+1);
		}
		else
		{
			
			GameConstants.SetSecondaryPlayer(PrefabsContainer.instance.playerLength+1);
		}	

		Destroy (myPrimaryPlayer);
		Destroy (mySecondaryPlayer);

		instantiateMainPlayerPrefab();
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		GameConstants.mode = GameConstants.GameMode.QUICK_MATCH;

		// Both arms of this check do the same: with no sub-state set the versus menu opens,
		// otherwise the main menu.
		if(GameConstants.isItemUnlocked("Tutorial"))
		{
			if(MenuManager.subState == MenuManager.SubMenuState.NONE)
			{
				Instantiate(Resources.Load("SubMenus/VersusMenu3d"));
				Destroy(transform.root.gameObject);
			}
			else
			{
				MenuManager.state = MenuManager.MenuState.MAIN_MENU;
				Instantiate(Resources.Load("Menus/MainMenu"));
				Destroy (transform.root.gameObject);
			}
		}
		else
		{
			if(MenuManager.subState == MenuManager.SubMenuState.NONE)
			{
				Instantiate(Resources.Load("SubMenus/VersusMenu3d"));
				Destroy(transform.root.gameObject);
			}
			else
			{
				MenuManager.state = MenuManager.MenuState.MAIN_MENU;
				Instantiate(Resources.Load("Menus/MainMenu"));
				Destroy (transform.root.gameObject);
			}
		}
		// Unity defers Destroy to the end of the frame, so the steps below still run after the
		// menu root was destroyed above.
		GameConstants.saveMySelectedTeam ();
		if(indexOfTeam!=GameConstants.mySelectedTeam)
		{
			GameConstants.wcQuitAndResetStaticVariables();
			GameConstants.SuddenDeathQuitAndResetStaticVariables();
		}
		GameObject header  = GameObject.FindGameObjectWithTag("Header");
		if(header!=null)
		{
			HeaderMenuListener head = header.GetComponent<HeaderMenuListener>();
			head.updateCoins();
			head.enableHomeButton();
			head.enableSettingButton();
		}
	}

	void OnClick()
	{
		if(gameObject.name.Equals("buttonName"))
		{

		}
	}

	void instantiateMainPlayerPrefab()
	{
		Instantiate(PrefabsContainer.instance.mainPlayerPrefab);
		
	}


	void reInstantiatePrimaryPlayer()
	{
		Destroy(myPrimaryPlayer);
		// Destroy only takes effect at the end of the frame; spawning 0.1 s later through Invoke
		// means the old preview is already gone.
		Invoke("instantiatePrimaryPlayer",0.1f);
	}
	void instantiatePrimaryPlayer()
	{
		myPrimaryPlayer = (GameObject)Instantiate(PrefabsContainer.instance.Player_MenuPrefab);
		myPrimaryPlayer.transform.position = new Vector3(-2.0f,1.1f,-1.5f);
		myPrimaryPlayer.transform.localScale = new Vector3(1.4f,1.4f,1.4f);
		// Spins the model 380 degrees about y over 4 seconds.
		iTween.RotateAdd (myPrimaryPlayer, 
		                     iTween.Hash ("y", 380, 
		             "Time", 4f));
		// Cancels any other pending spawn: two clicks within 0.1 s schedule two calls, and the
		// first to run cancels the second, so one preview is created.
		CancelInvoke("instantiatePrimaryPlayer");
	}

	void reInstantiateSecondaryPlayer()
	{

		Destroy(mySecondaryPlayer);
		Invoke("instantiateSecondaryPlayer",0.1f);
	}
	void instantiateSecondaryPlayer()
	{
			mySecondaryPlayer = (GameObject)Instantiate(PrefabsContainer.instance.Sec_Player_MenuPrefab);
		mySecondaryPlayer.transform.position = new Vector3(-0.4f,-0.3f,-3.45f);
		iTween.RotateAdd (mySecondaryPlayer, 
		                  iTween.Hash ("y", 360.0f, 
		             "Time", 4f));
		
		CancelInvoke("instantiateSecondaryPlayer");
	}

	public void BuyButtonClicked()
	{
		// Prices are indexed by the stored one-based choice minus 1; updateCoins receives the new
		// balance, e.g. 500 coins and a price of 300 give updateCoins(200).
		if(GameConstants.getCoins() >= GameConstants.PlayerPrice[GameConstants.GetSelectedPlayer()-1])
		{
			int toDecrement = GameConstants.getCoins();
			int decrementValue = GameConstants.PlayerPrice[GameConstants.GetSelectedPlayer()-1];
			toDecrement -= decrementValue;
			GameConstants.updateCoins(toDecrement);
			// Now unlocked, so SelectThisPlayer hides the buy button.
			GameConstants.UnlockPlayer(GameConstants.GetSelectedPlayer());
			SelectThisPlayer();
		}
		else
		{
			// neededCoins receives the full price, not the difference from the balance.
			GameConstants.neededCoins = GameConstants.PlayerPrice[GameConstants.GetSelectedPlayer()-1];
			Instantiate(PrefabsContainer.instance.InsufficientAmountDialogue);
		}
	}

	/// <summary>
	/// Same purchase flow for the secondary slot, ending in SelectThisSecondaryPlayer.
	/// </summary>
	public void BuySecondaryButtonClicked()
	{
		if(GameConstants.getCoins() >= GameConstants.PlayerPrice[GameConstants.GetSecondaryPlayer()-1])
		{
			int toDecrement = GameConstants.getCoins();
			int decrementValue = GameConstants.PlayerPrice[GameConstants.GetSecondaryPlayer()-1];
			toDecrement -= decrementValue;
			GameConstants.updateCoins(toDecrement);
			GameConstants.UnlockPlayer(GameConstants.GetSecondaryPlayer());
			SelectThisSecondaryPlayer();
		}
		else
		{
			GameConstants.neededCoins = GameConstants.PlayerPrice[GameConstants.GetSecondaryPlayer()-1];
			Instantiate(PrefabsContainer.instance.InsufficientAmountDialogue);
		}
	}
	/// <summary>
	/// Applies playerIndex: respawns the preview, stores it one-based, toggles buyButton[0] with
	/// the price of a locked character, reloads gym values and restarts the backdrop fade after 2
	/// seconds.
	/// </summary>
	public void SelectThisPlayer()
	{

		reInstantiatePrimaryPlayer();

		GameConstants.SetSelectedPlayer(playerIndex+1);
		if(GameConstants.IsPlayerUnlocked(playerIndex+1))
		{
			
			PlayerPrefsMapProgressManager.PlayerNumber = GameConstants.GetSelectedPlayer();
			buyButton[0].SetActive(false);
		}
		else
		{
			buyButton[0].SetActive(true);
			buyPriceLabel.text = GameConstants.PlayerPrice[GameConstants.GetSelectedPlayer()-1].ToString();

		}

		SetupMyPlayerValues.share.LoadGymValues();
		ResetFade();
		Invoke("StartFade",2);
	}
	/// <summary>
	/// Secondary counterpart without the fade; when unlocked it sets PlayerNumber to the secondary
	/// choice, replacing any primary value written earlier.
	/// </summary>
	public void SelectThisSecondaryPlayer()
	{
		reInstantiateSecondaryPlayer();
		GameConstants.SetSecondaryPlayer(secPlayerIndex+1);
		
		if(GameConstants.IsPlayerUnlocked(secPlayerIndex+1))
		{
			PlayerPrefsMapProgressManager.PlayerNumber = GameConstants.GetSecondaryPlayer();
			buyButton[1].SetActive(false);
		}
		else
		{
			buyButton[1].SetActive(true);
			buySecpriceLabel.text = GameConstants.PlayerPrice[GameConstants.GetSecondaryPlayer()-1].ToString();
		}
		SetupMyPlayerValues.share.LoadGymValues();
	}
	


	public void PlayerButton(GameObject p_number)
	{ 
		int number;
		// The button object's name is the one-based character number: "3" selects index 2, while a
		// name that is not an integer parses as 0, giving index -1.
		int.TryParse(p_number.name,out number);	
		playerIndex = number-1 ;	
		realSelectedPlayer = playerIndex;
		SelectThisPlayer();
	}

	public void NextPlayerButton()
	{
		// Wraps forward, e.g. with 10 wrestlers index 9 goes to 0.
		if(playerIndex<PrefabsContainer.instance.Wrestlers.Length-1)
		{
			playerIndex++;
		}
		else
		{
			playerIndex = 0;
		}
		realSelectedPlayer = playerIndex;
		SelectThisPlayer();
	}
	
	public void PreviousPlayerButton()
	{
		if(playerIndex>0)
		{
			playerIndex--;
		}
		else
		{
			// Wraps backward from 0 to the last wrestler.
			playerIndex = PrefabsContainer.instance.Wrestlers.Length-1;
		}
		realSelectedPlayer = playerIndex;
		SelectThisPlayer();
	}

	public void NextSecondaryPlayerButton()
	{
		
		// Secondary cycling stays within playerLength to Wrestlers.Length - 1: with playerLength 8
		// and 12 wrestlers, 11 wraps forward to 8 and 8 wraps back to 11.
		if(secPlayerIndex<PrefabsContainer.instance.Wrestlers.Length-1)
		{
			secPlayerIndex++;
		}
		else
		{
			secPlayerIndex=PrefabsContainer.instance.playerLength;
		}
		realSecondaryPlayer = secPlayerIndex;
		SelectThisSecondaryPlayer();
	}
	
	public void PreviousSecondaryPlayerButton()
	{
		if(secPlayerIndex>PrefabsContainer.instance.playerLength)
		{
			secPlayerIndex--;
		}
		else
		{
			secPlayerIndex=PrefabsContainer.instance.Wrestlers.Length-1;
		}
		realSecondaryPlayer = secPlayerIndex;
		SelectThisSecondaryPlayer();
	}





	public void IAP_Btn_UnlockAllCharacters()
	{
		Debug.Log ("////////////////// 0");
		// Unlocks nothing itself; IAP_UnlockPlayers_Successful below unlocks all characters and
		// refreshes both previews.
		IAPGameConstants.IAP_UnlockCharacters();
	}
	public void IAP_UnlockPlayers_Successful()
	{
		Debug.Log ("////////////////// 1");
		GameConstants.UnlockAllPlayers();
		SelectThisPlayer();
		SelectThisSecondaryPlayer();
		buyAllPlayerButton.gameObject.SetActive(false);
	}


	public void sliderPlayerSelection()
	{
		// A clickNumber below 10 is shifted up by one, e.g. 3 gives playerIndex 4; 10 or more
		// gives 0.
		playerIndex = UICenterOnChild.clickNumber;
		Debug.Log (playerIndex);
		if(playerIndex<10)
		{
			playerIndex++;
		}
		else
		{
			playerIndex = 0;
		}
		realSelectedPlayer = playerIndex;
		SelectThisPlayer();
	}
}
