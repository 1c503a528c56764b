/*
 * Keeps the saved game in PlayerPrefs under fixed keys: coins, unlocked items and fighters, the
 * selected and secondary fighters, the team, the name and the first-play flag. Its static fields
 * carry the chosen mode, the opponents and the enemy values from the menus to the match. Fighters
 * are numbered from 1, so fighter n is saved as "Player_n" and costs PlayerPrice[n - 1].
 */
using UnityEngine;

/// <summary>
/// The saved game, kept in PlayerPrefs, and the values that the menus hand to the match.
/// </summary>
public class GameConstants
{
	public enum GameMode { QUICK_MATCH, TOURNAMENT, MAP_MATCH, CLASHMODE, SUDDEN_DEATH, LEAGUE, WORLDCUP }
	public enum WinStatus { NONE, WIN, LOSE }

	public static GameMode mode;
	public static int MapLevelNo = 1;
	public static WinStatus winStatus;
	public static int mySelectedTeam;
	public static int primEnemyNum;
	public static int subEnemyNum;
	public static int neededCoins;
	public static float ENEMY_DEFENCE_VALUE;
	public static float ENEMY_STAMINA_VALUE;
	public static float ENEMY_STRENGTH_VALUE;
	public static float ENEMY_QUICKNESS_VALUE;
	public static int wcStage;
	public static int suddenDeathRound;
	/// <summary>
	/// Price of each fighter, indexed by fighter number - 1.
	/// </summary>
	public static int[] PlayerPrice = { 0, 0, 800, 1200, 1600, 2000, 2500, 3000, 0, 800, 1200, 1600, 2000, 2500, 3000 };

	/// <summary>
	/// With no Coins key saved yet, the player starts with 1000.
	/// </summary>
	public static int getCoins() { return PlayerPrefs.GetInt("Coins", 1000); }
	public static void updateCoins(int coins) { PlayerPrefs.SetInt("Coins", coins); }
	/// <summary>
	/// A missing key reads as 0, and any stored value other than 1 counts as locked.
	/// </summary>
	public static bool isItemUnlocked(string item) { return PlayerPrefs.GetInt(item) == 1; }
	public static void unlockItem(string item) { PlayerPrefs.SetInt(item, 1); }
	public static bool IsPlayerUnlocked(int player) { return isItemUnlocked("Player_" + player); }
	public static void UnlockPlayer(int player) { unlockItem("Player_" + player); }

	public static void UnlockAllPlayers()
	{
		// The bound follows the price table, so its 15 entries unlock Player_1 to Player_15.
		for (int i = 1; i <= PlayerPrice.Length; i++)
			UnlockPlayer(i);
	}

	public static bool AllPlayersUnlocked()
	{
		// Stops at the first locked fighter; it checks the same 15 keys that UnlockAllPlayers
		// sets.
		for (int i = 1; i <= PlayerPrice.Length; i++)
			if (!IsPlayerUnlocked(i))
				return false;
		return true;
	}

	public static int GetSelectedPlayer() { return PlayerPrefs.GetInt("SelectedPlayer", 1); }
	public static void SetSelectedPlayer(int player) { PlayerPrefs.SetInt("SelectedPlayer", player); }
	// The default secondary is the first of the secondary range.
	public static int GetSecondaryPlayer() { return PlayerPrefs.GetInt("SecondaryPlayer", PrefabsContainer.instance.playerLength + 1); }
	public static void SetSecondaryPlayer(int player) { PlayerPrefs.SetInt("SecondaryPlayer", player); }
	/// <summary>
	/// With no saved team this gives team 0.
	/// </summary>
	public static void loadMySelectedTeam() { mySelectedTeam = PlayerPrefs.GetInt("MySelectedTeam"); }
	public static void saveMySelectedTeam() { PlayerPrefs.SetInt("MySelectedTeam", mySelectedTeam); }
	public static string getPlayerName() { return PlayerPrefs.GetString("PlayerName", "Player"); }

	/// <summary>
	/// 0 until UserPlayed has been called once.
	/// </summary>
	public static int isUserPlayingFirstTime() { return PlayerPrefs.GetInt("UserPlayed"); }
	public static void UserPlayed() { PlayerPrefs.SetInt("UserPlayed", 1); }

	/// <summary>
	/// Resets only the static stage, not anything saved in PlayerPrefs.
	/// </summary>
	public static void wcQuitAndResetStaticVariables() { wcStage = 0; }
	public static void SuddenDeathQuitAndResetStaticVariables() { suddenDeathRound = 0; }
}
