using UnityEngine;

/// <summary>
/// The header over the menus: home and settings buttons and the coin count.
/// </summary>
public class HeaderMenuListener : MonoBehaviour
{
	public GameObject homeButton;
	public GameObject settingButton;
	public UILabel coinsLabel;

	void Start()
	{
		updateCoins();
	}

	public void updateCoins() { coinsLabel.text = "" + GameConstants.getCoins(); }
	public void enableHomeButton() { homeButton.SetActive(true); }
	public void disableHomeButton() { homeButton.SetActive(false); }
	public void enableSettingButton() { settingButton.SetActive(true); }
	public void disableSettingButton() { settingButton.SetActive(false); }
}
