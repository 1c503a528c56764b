using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The teams of the coming match, the fighters' names and flags, and the scene changes.
/// </summary>
public class ControllerScript : MonoBehaviour
{
	public const int GAMEPLAY_SCENE = 2;
	public const int TUTORIAL_SCENE = 3;
	public const int MAP_SCENE = 5;
	public static int team1;
	/// <summary>
	/// The opponent, counted from 1.
	/// </summary>
	public static int team2 = 1;
	public static int secTeam2 = 1;
	static string[] playerNames = { "Rocco", "Ivan", "Diego", "Malik", "Kenji", "Tomas", "Viktor", "Andre", "Bruno", "Hector", "Samir", "Dmitri", "Marcus", "Lukas", "Omar" };
	static string[] teamNames = { "USA", "MEX", "BRA", "ARG", "GBR", "IRL", "FRA", "GER", "ITA", "ESP", "RUS", "UKR", "POL", "TUR", "EGY", "NGA",
		"GHA", "RSA", "KEN", "IND", "PAK", "CHN", "JPN", "KOR", "PHI", "THA", "AUS", "NZL", "CAN", "CUB", "PUR" };

	/// <summary>
	/// Fighter names by number from 1; map levels past the last fighter cycle through them again.
	/// </summary>
	public static string getPlayerNameInt(int number) { return playerNames[(number - 1) % playerNames.Length]; }

	/// <summary>
	/// The flag sprite of a team, 0 to 30.
	/// </summary>
	public static string getTeamNameInt(int team) { return teamNames[team]; }

	public static void LoadGamePlayScene() { SceneManager.LoadScene(GAMEPLAY_SCENE); }
	public static void loadMapScene() { SceneManager.LoadScene(MAP_SCENE); }
	public static void displayTutorial() { SceneManager.LoadScene(TUTORIAL_SCENE); }
}
