using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a new game with the menus' shared values at their start.</summary>
public abstract class GameTest
{
	protected GameTest()
	{
		PlayerPrefs.DeleteAll();
		AppStore.answersPaid = false;
		GameConstants.mode = GameConstants.GameMode.QUICK_MATCH;
		GameConstants.winStatus = GameConstants.WinStatus.NONE;
		MenuManager.subState = MenuManager.SubMenuState.NONE;
		ControllerScript.team2 = 1;
		InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked = null;
	}

	protected static T Find<T>() where T : Object { return Object.FindObjectsOfType<T>().FirstOrDefault(); }
	protected static void Frame() { Scenes.Run(Scenes.FRAME); }
	protected static int Scene() { return SceneManager.GetActiveScene().buildIndex; }
	protected static GameObject[] Roots() { return SceneManager.GetActiveScene().GetRootGameObjects(); }
	protected static bool Shows(string name) { return Roots().Any(g => g.name == name); }
	protected static object Private(object o, string field) { return o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o); }
}
