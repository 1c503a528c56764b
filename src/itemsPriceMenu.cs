using UnityEngine;

/// <summary>
/// Prices of the items that the menus sell.
/// </summary>
public class itemsPriceMenu : MonoBehaviour
{
	/// <summary>
	/// Unlock price of each opponent by its number; the versus screen browses 1 to 8.
	/// </summary>
	public static int[] unlockEnemyPrice = { 0, 250, 500, 750, 1000, 1250, 1500, 1750, 2000 };
}
