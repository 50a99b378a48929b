// Stands in for iTween, the tweening plugin: MoveTo slides an object to the "x"/"z" given over "time"
// seconds, eased in and out along a sine, as a component that removes itself at the end.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInOutSine }

	Vector3 from, to;
	float time, elapsed;

	/// <summary>Key/value pairs in a row, as a Hashtable.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	/// <summary>Moves target to the "x"/"z" of args (others kept) over args "time" seconds (1 if not given).</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween old = target.GetComponent<iTween>();
		if (old)
			Destroy(old);
		iTween tween = target.AddComponent<iTween>();
		tween.from = tween.to = target.transform.position;
		if (args.ContainsKey("x")) tween.to.x = Convert.ToSingle(args["x"]);
		if (args.ContainsKey("z")) tween.to.z = Convert.ToSingle(args["z"]);
		tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = time > 0 ? Mathf.Clamp01(elapsed / time) : 1f;
		transform.position = Vector3.Lerp(from, to, (1f - Mathf.Cos(Mathf.PI * t)) / 2f);
		if (t >= 1f)
			Destroy(this);
	}
}
