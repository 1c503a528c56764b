// The start: opens the first menu, takes each line of standard input as a button press (a
// handler's name and its argument) or as "wait <seconds>" or "distance <metres>", runs the frames,
// and prints what the screen shows. The saved game is kept in playerprefs.txt.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// Setting the file clears the values and reads them from disk, so the saved game is loaded before
// the first menu reads coins or fighters.
PlayerPrefs.file = "playerprefs.txt";
Scenes.Open(args);
Show();
string line;
while ((line = Console.ReadLine()) != null)
{
	// Blank lines are skipped without an echo or a new screen dump.
	var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0) continue;
	Console.WriteLine("> " + line);
	try
	{
		Press(words);
	}
	catch (Exception e)
	{
		// Handlers are called through reflection, which wraps their exceptions, so the inner
		// message is the one shown.
		Console.WriteLine("error: " + (e.InnerException ?? e).Message);
	}
	Show();
}

// A press goes to the newest open script that has a public handler of that name.
static void Press(string[] words)
{
	if (words[0] == "wait")
	{
		// Time is cut into frames of FRAME, so "wait 1" runs round(1 / (1/30)) = 30 frames; this
		// path skips the 0.2 s settle below.
		Scenes.Run(float.Parse(words[1]));
		return;
	}
	if (words[0] == "distance")
		Scenes.Distance(float.Parse(words[1]));
	else
	{
		// The slider's centred child is set before the handler runs, so the handler can read it as
		// the real slider would leave it.
		if (words[0] == "sliderPlayerSelection") UICenterOnChild.clickNumber = int.Parse(words[1]);
		// Only active objects in the scene are searched, and they come in creation order, so
		// Reverse makes the newest script win.
		var script = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().Reverse().FirstOrDefault(m => m.GetType().GetMethod(words[0]) != null)
			?? throw new ArgumentException("no open menu has " + words[0]);
		var handler = script.GetType().GetMethod(words[0]);
		// Each parameter takes the next word: a GameObject parameter gets a new object named after
		// the word and marked as a prefab, so it stays out of the scene; any other gets the
		// string. Too few words fail here and are reported as an error.
		handler.Invoke(script, handler.GetParameters().Select((p, i) => p.ParameterType == typeof(GameObject) ? new GameObject(words[i + 1]) { prefab = true } : (object)words[i + 1]).ToArray());
	}
	// Presses and distance changes run 0.2 / (1/30) = 6 frames, so Start, Update and short Invokes
	// can take effect before the dump.
	Scenes.Run(0.2f);
}

static void Show()
{
	int scene = SceneManager.GetActiveScene().buildIndex;
	Console.WriteLine("scene {0} ({1}); coins {2}; fighters {3} and {4}; team2 {5}; mode {6}", scene, Scenes.names[scene], GameConstants.getCoins(),
		GameConstants.GetSelectedPlayer(), GameConstants.GetSecondaryPlayer(), ControllerScript.team2, GameConstants.mode);
	Console.WriteLine("  opponents {0} and {1}; enemy defence {2}, stamina {3}, strength {4}, quickness {5}", GameConstants.primEnemyNum, GameConstants.subEnemyNum,
		GameConstants.ENEMY_DEFENCE_VALUE, GameConstants.ENEMY_STAMINA_VALUE, GameConstants.ENEMY_STRENGTH_VALUE, GameConstants.ENEMY_QUICKNESS_VALUE);
	foreach (var root in SceneManager.GetActiveScene().GetRootGameObjects()) Tree(root.transform, "  ");
}

// Prints the active objects with what their widgets and fighters show.
static void Tree(Transform t, string indent)
{
	// An inactive object hides its whole subtree from the dump.
	if (!t.gameObject.activeSelf) return;
	string text = indent + t.name;
	// The hips bone also shows its pose, since its position and scale are what a fighter's
	// animation changes.
	if (t.name == "mixamorig:Hips") text += " at " + t.localPosition + " scale " + t.localScale;
	// Every component adds its own text; an Animator with no controller falls through to the empty
	// case.
	foreach (var c in t.gameObject.GetComponents<Component>())
		text += c switch
		{
			UILabel label => " \"" + label.text + "\"",
			UISprite sprite => " sprite " + sprite.spriteName,
			UISlider slider => " slider " + slider.value,
			UITexture texture => " alpha " + texture.color.a.ToString("0.##"),
			iTween => " (tweening)",
			Animator animator when animator.runtimeAnimatorController != null => " controller " + animator.runtimeAnimatorController.name,
			Animation animation => " playing:" + string.Concat(animation.Cast<AnimationState>().Where(s => s.enabled).Select(s => " " + s.name + "@" + s.layer))
				+ "; " + string.Join(", ", animation.Cast<AnimationState>().Select(s => s.name + " layer " + s.layer + " " + s.wrapMode + string.Concat(s.mixingTransforms.Select(m => " from " + m.name)))),
			PlayerAnimationControllerScript => " gloveDistance " + PlayerAnimationControllerScript.gloveDistance.ToString("0.##"),
			EnemyAnimationControllerScript e => " Player layer " + Field(e, "playerLayer") + ", AiAnimation " + (Field(e, "aiAnimation") != null ? "found" : "none"),
			_ => "",
		};
	Console.WriteLine(text);
	for (int i = 0; i < t.childCount; i++) Tree(t.GetChild(i), indent + "  ");
}

// Reads a private instance field by name; a name that does not exist fails with a null reference.
static object Field(object o, string name) { return o.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(o); }
