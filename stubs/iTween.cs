// Stand-in for iTween, the tweening plug-in: MoveTo and RotateAdd carried out over time by a
// component that the frame loop updates. Argument names are read regardless of case.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutSine }

	Hashtable args;
	bool move;
	Vector3 from;
	float elapsed;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	/// <summary>Moves to the given x, y and z.</summary>
	public static void MoveTo(GameObject target, Hashtable args) { Add(target, args, true); }

	/// <summary>Turns by the given x, y and z degrees.</summary>
	public static void RotateAdd(GameObject target, Hashtable args) { Add(target, args, false); }

	static void Add(GameObject target, Hashtable args, bool move)
	{
		var tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.move = move;
		tween.from = target.transform.position;
	}

	float Arg(string key, float fallback) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback; }

	float Eased()
	{
		float t = elapsed / Arg("time", 1);
		return Equals(args["easetype"], EaseType.easeInOutSine) ? 0.5f * (1 - (float)Math.Cos(Math.PI * t)) : t;
	}

	void Update()
	{
		float before = Eased();
		elapsed = Math.Min(elapsed + Time.deltaTime, Arg("time", 1));
		float now = Eased();
		if (move)
			transform.position = new Vector3(Mathf.Lerp(from.x, Arg("x", from.x), now), Mathf.Lerp(from.y, Arg("y", from.y), now), Mathf.Lerp(from.z, Arg("z", from.z), now));
		else
			transform.Rotate(new Vector3(Arg("x", 0), Arg("y", 0), Arg("z", 0)) * (now - before));
		if (elapsed >= Arg("time", 1)) Destroy(this);
	}
}
