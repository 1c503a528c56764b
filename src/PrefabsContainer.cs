using UnityEngine;

/// <summary>
/// Scene object that holds the prefabs that the menus and the fight spawn.
/// </summary>
public class PrefabsContainer : MonoBehaviour
{
	public static PrefabsContainer instance;
	/// <summary>
	/// Fighters from 1 to playerLength are primaries; the rest of Wrestlers are secondaries.
	/// </summary>
	public int playerLength;
	public GameObject[] Wrestlers;
	public GameObject[] EntranceWrestlers;
	public GameObject mainPlayerPrefab;
	public GameObject Player_MenuPrefab;
	public GameObject Sec_Player_MenuPrefab;
	public GameObject ParentBoxerPrefab;
	public GameObject MainMenuPrefab;
	public GameObject clashModeMenu;
	public GameObject InsufficientAmountDialogue;

	void Awake()
	{
		instance = this;
	}
}
