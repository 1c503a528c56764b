using UnityEngine;

/// <summary>
/// Which menu is open, and the sub-menu that the main menu was left from.
/// </summary>
public class MenuManager : MonoBehaviour
{
	public enum MenuState { MAIN_MENU, PLAYER_CUSTOM_MENU, VERSUS_MENU }
	public enum SubMenuState { NONE, CUSTOMIZATION }

	public static MenuState state;
	public static SubMenuState subState;
}
