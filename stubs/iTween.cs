// Stand-in for the iTween animation library: MoveTo moves an object's local x or y to the value given
// over "time" seconds of game time, linearly whatever the ease.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	private Hashtable args;
	private Vector3 from;
	private float elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = (iTween)target.AddComponent(typeof(iTween));
		tween.args = args;
		tween.from = target.transform.localPosition;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = Math.Min(1, elapsed / Convert.ToSingle(args["time"]));
		Vector3 p = transform.localPosition;
		if (args.ContainsKey("x")) p.x = from.x + (Convert.ToSingle(args["x"]) - from.x) * t;
		if (args.ContainsKey("y")) p.y = from.y + (Convert.ToSingle(args["y"]) - from.y) * t;
		transform.localPosition = p;
		if (t >= 1) Destroy(this);
	}
}
