// Replacement for the iTween tween library: MoveTo and Hash only. The tween is a script on the object it moves,
// so it goes with the scene; it moves the position linearly from where it was to "x" and "y" in game time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Hashtable args;
	Vector3 from;
	float elapsed;

	public static Hashtable Hash (params object[] args)
	{
		var hash = new Hashtable ();
		for (int i = 0; i < args.Length; i += 2)
			hash [args [i]] = args [i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		var tween = target.AddComponent<iTween> ();
		tween.args = args;
		tween.from = target.transform.position;
	}

	void Update ()
	{
		float delay = Number ("delay", 0), time = Number ("time", 0);
		elapsed += Time.deltaTime;
		if (elapsed < delay)
			return;
		float part = time > 0 ? Math.Min (1, (elapsed - delay) / time) : 1;
		transform.position = new Vector3 (from.x + (Number ("x", from.x) - from.x) * part, from.y + (Number ("y", from.y) - from.y) * part, from.z);
		if (part >= 1)
			Destroy (this);
	}

	float Number (string key, float otherwise)
	{
		return args.Contains (key) ? Convert.ToSingle (args [key]) : otherwise;
	}
}
