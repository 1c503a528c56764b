using UnityEngine;

/// <summary>
/// The state of the fighter customization menus.
/// </summary>
public class editPlayerMenuListener : MonoBehaviour
{
	public enum customPlayerMenuState { MAIN_CUSTOMMENU_STATE }

	public static customPlayerMenuState customMenuState;
}
