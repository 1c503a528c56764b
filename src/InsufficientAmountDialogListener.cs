using UnityEngine;

/// <summary>
/// The dialog for too few coins: its text, the coins needed, and a confirm button that tells the
/// subscribed menus and closes the dialog.
/// </summary>
public class InsufficientAmountDialogListener : MonoBehaviour
{
	public delegate void OnClickEvent();
	public static OnClickEvent AlertDialogConfirmButtonClicked;
	public static string descriptionText;
	public UILabel descriptionLabel;
	public UILabel neededCoinsLabel;

	void Awake()
	{
		descriptionLabel.text = descriptionText;
		neededCoinsLabel.text = "" + GameConstants.neededCoins;
	}

	public void confirmButtonClicked()
	{
		if (AlertDialogConfirmButtonClicked != null)
			AlertDialogConfirmButtonClicked();
		Destroy(gameObject);
	}
}
