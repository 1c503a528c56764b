// Stand-in for the app store's billing: no purchase can be made here, so it answers unpaid. Only a
// test's own call, through the internal answersPaid, makes it answer paid.
using UnityEngine;

public static class AppStore
{
	internal static bool answersPaid;

	public static bool Purchase(string productId)
	{
		Debug.Log("store: " + productId + (answersPaid ? " paid" : " not paid"));
		return answersPaid;
	}
}
