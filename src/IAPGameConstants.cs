/// <summary>
/// In-app purchases: the store's products and what a completed purchase unlocks.
/// </summary>
public class IAPGameConstants
{
	public const string UNLOCK_CHARACTERS = "unlock_all_characters";

	public static void IAP_UnlockCharacters()
	{
		if (AppStore.Purchase(UNLOCK_CHARACTERS))
			playerCustomizationSelectionmenu.instance.IAP_UnlockPlayers_Successful();
	}
}
