// Stand-in for NGUI, the UI plug-in: the widgets' values that the menus set, and Localization with
// no language data loaded, so every key shows as itself.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UITexture : MonoBehaviour
{
	public Color color = Color.white;
}

public class TweenRotation : MonoBehaviour
{
	public Vector3 to;
}

public class UICenterOnChild : MonoBehaviour
{
	/// <summary>The index of the child that the slider last centred on.</summary>
	public static int clickNumber;
}

/// <summary>Translates the key of a label that carries it.</summary>
public class UILocalize : MonoBehaviour
{
	public string key;
}

public static class Localization
{
	public static string language = "English";
	public static readonly Dictionary<string, string> dictionary = new Dictionary<string, string>();

	public static string Get(string key)
	{
		string value;
		return dictionary.TryGetValue(key, out value) ? value : key;
	}

	/// <summary>Selects the language and relabels every UILocalize label in the scene.</summary>
	public static void LoadAndSelect(string value)
	{
		language = value;
		foreach (var localize in Object.FindObjectsOfType<UILocalize>())
		{
			var label = localize.GetComponent<UILabel>();
			if (label != null) label.text = Get(localize.key);
		}
	}
}
