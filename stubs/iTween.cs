// Stand-in of iTween (not the library): MoveTo slides an object to the given x, y and z over the
// given time of the game clock; axes not given stay.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from, to;
	bool local, done;
	float start, time;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	/// <summary>A new move replaces the object's move under way.</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		tween.local = args["islocal"] is bool l && l;
		tween.from = tween.local ? target.transform.localPosition : target.transform.position;
		tween.to = new Vector3(Axis(args, "x", tween.from.x), Axis(args, "y", tween.from.y), Axis(args, "z", tween.from.z));
		tween.time = args["time"] == null ? 1 : Convert.ToSingle(args["time"]);
		tween.start = Time.time;
		tween.done = false;
	}

	static float Axis(Hashtable args, string axis, float current)
	{
		return args[axis] == null ? current : Convert.ToSingle(args[axis]);
	}

	void Update()
	{
		if (done) return;
		float t = time <= 0 ? 1 : Math.Min(1, (Time.time - start) / time);
		Vector3 p = from + (to - from) * t;
		if (local) transform.localPosition = p;
		else transform.position = p;
		done = t >= 1;
	}
}
