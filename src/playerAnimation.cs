using UnityEngine;

/// <summary>
/// Plays the player fighter's clips on the Animation of its root.
/// </summary>
public class playerAnimation : MonoBehaviour
{
	public void playIdleAnimation()
	{
		GetComponent<Animation>().CrossFade("idle");
	}
}
