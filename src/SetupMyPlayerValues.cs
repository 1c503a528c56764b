using UnityEngine;

/// <summary>
/// Shows the selected fighter's gym values, which the gym saves per fighter.
/// </summary>
public class SetupMyPlayerValues : MonoBehaviour
{
	public static SetupMyPlayerValues share;
	public UILabel staminaVal;
	public UILabel powerVal;
	public UILabel defenseVal;
	public UILabel quicknessVal;

	void Awake()
	{
		share = this;
	}

	public void LoadGymValues()
	{
		int player = GameConstants.GetSelectedPlayer();
		staminaVal.text = "" + PlayerPrefs.GetInt("Stamina" + player);
		powerVal.text = "" + PlayerPrefs.GetInt("Power" + player);
		defenseVal.text = "" + PlayerPrefs.GetInt("Defense" + player);
		quicknessVal.text = "" + PlayerPrefs.GetInt("Quickness" + player);
	}
}
