// Stand-in for the iTween tweening library: MoveTo and MoveBy only, moving the target in a straight
// line over the time on game time. A newer move on an object replaces the older one; destroying the
// component stops the move.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from;
	Vector3 to;
	float time;
	float elapsed;

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		DestroyImmediate(target.GetComponent<iTween>());
		iTween tween = target.AddComponent<iTween>();
		tween.from = target.transform.position;
		tween.to = position;
		tween.time = time;
	}

	/// <summary>
	/// Keys x, y, z (the move) and time.
	/// </summary>
	public static void MoveBy(GameObject target, Hashtable args)
	{
		Vector3 by = new Vector3(Get(args, "x", 0f), Get(args, "y", 0f), Get(args, "z", 0f));
		MoveTo(target, target.transform.position + by, Get(args, "time", 1f));
	}

	static float Get(Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : otherwise;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		transform.position = Vector3.Lerp(from, to, time <= 0f ? 1f : elapsed / time);
		if (elapsed >= time) Destroy(this);
	}
}
