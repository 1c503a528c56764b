// The engine's part that the editor's assets and scenes would play: blank placeholder prefabs and
// scenes holding just the objects, components and tags that the game's scripts read, and the
// frame loop. Missing art stays blank.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Scenes
{
	public const int MENU_SCENE = 1;
	public const float FRAME = 1f / 30;
	public static readonly string[] names = { "", "menu", "gameplay", "tutorial", "", "map" };
	public static GameObject selectionMenu, player, enemy;
	static readonly GameObject[] wrestlers = new GameObject[15], entranceWrestlers = new GameObject[15];
	static readonly GameObject parentBox = Asset("ParentBox"), dialog = Asset("InsufficientAmountDialogue"), mainPlayer = Asset("MainPlayer"),
		preview = Asset("PlayerPreview"), secondaryPreview = Asset("SecondaryPlayerPreview"), clashModeMenu = Asset("ClashModeMenu");

	static Scenes()
	{
		LayerMask.names[12] = "Player";
		LayerMask.names[13] = "Enemy";
		for (int i = 0; i < 15; i++)
		{
			wrestlers[i] = Asset("Wrestler_" + (i + 1));
			entranceWrestlers[i] = Asset("EntranceWrestler_" + (i + 1));
			Asset("Opponent_" + (i + 1), "Prefabs/Opponent/Opponent_" + (i + 1)).AddComponent<Animator>();
		}
		for (int i = 0; i < 8; i++) Asset("HitEffect" + i, "Effects/HitEffect" + i);
		foreach (var menu in new[] { "MainMenu", "SuddenDeathTournament", "CountrySelectionMenu", "wcGroupStage", "PostCustomizationMenu", "PlayerProfileMenu" })
			Asset(menu, "Menus/" + menu);
		mainPlayer.tag = "MenuPlayer";
		parentBox.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController { name = "BoxerController" };
		parentBox.AddComponent<TweenRotation>();
		Widgets<InsufficientAmountDialogListener>(dialog, dialog);

		var versus = Asset("VersusMenu3d", "SubMenus/VersusMenu3d");
		var script = Child(versus, "Versus");
		script.AddComponent<Animator>();
		Widgets<SelectEnemyPlayerScript>(script, versus).RankText.gameObject.AddComponent<UILocalize>();

		selectionMenu = Asset("PlayerSelectionMenu");
		var selection = Widgets<playerCustomizationSelectionmenu>(selectionMenu, selectionMenu);
		selection.buyButton = new[] { Child(selectionMenu, "buyButton"), Child(selectionMenu, "buySecondaryButton") };
		Widgets<SetupMyPlayerValues>(selectionMenu, selectionMenu);
		SceneManager.sceneLoaded += (scene, mode) => Build(scene.buildIndex);
	}

	static GameObject Asset(string name, string path = null)
	{
		var asset = new GameObject(name) { prefab = true };
		if (path != null) Resources.assets[path] = asset;
		return asset;
	}

	static GameObject Child(GameObject parent, string name)
	{
		var child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	/// <summary>Adds the script, and a blank child under the menu for each of its public widget
	/// and object fields, named after the field.</summary>
	static T Widgets<T>(GameObject go, GameObject menu) where T : Component
	{
		var script = go.AddComponent<T>();
		foreach (var field in typeof(T).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
			if (field.FieldType == typeof(GameObject))
				field.SetValue(script, Child(menu, field.Name));
			else if (field.FieldType.IsSubclassOf(typeof(MonoBehaviour)))
				field.SetValue(script, Child(menu, field.Name).AddComponent(field.FieldType));
		return script;
	}

	/// <summary>Builds a scene once it has loaded: the prefab container in every one, the header
	/// and the menu fighters in the menu and map scenes, the fighters in the gameplay scene.</summary>
	static void Build(int scene)
	{
		var prefabs = new GameObject("PrefabsContainer").AddComponent<PrefabsContainer>();
		prefabs.playerLength = 8;
		prefabs.Wrestlers = wrestlers;
		prefabs.EntranceWrestlers = entranceWrestlers;
		prefabs.mainPlayerPrefab = mainPlayer;
		prefabs.Player_MenuPrefab = preview;
		prefabs.Sec_Player_MenuPrefab = secondaryPreview;
		prefabs.ParentBoxerPrefab = parentBox;
		prefabs.MainMenuPrefab = (GameObject)Resources.Load("Menus/MainMenu");
		prefabs.clashModeMenu = clashModeMenu;
		prefabs.InsufficientAmountDialogue = dialog;
		if (scene == ControllerScript.GAMEPLAY_SCENE)
			Fight();
		else if (scene != ControllerScript.TUTORIAL_SCENE)
		{
			var header = new GameObject("Header") { tag = "Header" };
			Widgets<HeaderMenuListener>(header, header);
			new GameObject("MenuPlayer") { tag = "MenuPlayer" };
			new GameObject("Opponent") { tag = "OponentTeam" }.transform.position = new Vector3(3, 0, 0);
		}
	}

	static void Fight()
	{
		new GameObject("HUD") { tag = "HUD" };
		new GameObject("Entrance").AddComponent<EntranceEnemyInstantiate>();
		player = new GameObject("Player") { layer = LayerMask.NameToLayer("Player") };
		player.AddComponent<SphereCollider>();
		var animation = player.AddComponent<Animation>();
		foreach (var clip in new[] { "standard_walk_inPlace", "cross", "running_inPlace", "box_walk", "idle" })
			animation.AddClip(new AnimationClip(), clip);
		player.AddComponent<AnimationMixer>().shoulder = Child(player, "shoulder").transform;
		player.AddComponent<playerAnimation>();
		var eyes = Child(player, "Eyes");
		eyes.AddComponent<PlayerAnimationControllerScript>();
		enemy = new GameObject("Enemy") { layer = LayerMask.NameToLayer("Enemy") };
		enemy.AddComponent<SphereCollider>();
		enemy.AddComponent<Animation>().AddClip(new AnimationClip(), "idle_1");
		enemy.AddComponent<AiAnimation>();
		var controller = Child(enemy, "Controller");
		controller.AddComponent<EnemyAnimationControllerScript>();
		controller.AddComponent<RaycasterScript>();
		enemy.transform.eulerAngles = new Vector3(0, 180, 0);
		Distance(3);
	}

	/// <summary>Stands in for the fight's movement: the player walks until the enemy is this far.</summary>
	public static void Distance(float distance)
	{
		enemy.transform.position = new Vector3(0, 0, distance);
		player.GetComponent<Animation>().CrossFade("standard_walk_inPlace");
	}

	/// <summary>Opens the fighter selection menu, as the main menu's play button would; with a
	/// game mode (and a map level), the versus screen in the menu or the map scene.</summary>
	public static void Open(params string[] args)
	{
		if (args.Length > 0) GameConstants.mode = Enum.Parse<GameConstants.GameMode>(args[0], true);
		if (args.Length > 1) GameConstants.MapLevelNo = int.Parse(args[1]);
		SceneManager.LoadScene(args.Length > 0 && GameConstants.mode == GameConstants.GameMode.MAP_MATCH ? ControllerScript.MAP_SCENE : MENU_SCENE);
		Run(FRAME);
		UnityEngine.Object.Instantiate(args.Length > 0 ? Resources.Load("SubMenus/VersusMenu3d") : selectionMenu);
		Run(FRAME);
	}

	public static void Run(float seconds)
	{
		for (int i = 0; i < Math.Max(1, Math.Round(seconds / FRAME)); i++)
			Engine.Frame(FRAME);
	}
}
