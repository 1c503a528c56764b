using UnityEngine;

/// <summary>
/// Settings of the next alert dialog.
/// </summary>
public class AlertDialogManager : MonoBehaviour
{
	public static bool enableCloseButton;
}
