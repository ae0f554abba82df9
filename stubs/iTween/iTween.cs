// Stand-in for the iTween plug-in, written from what the scripts call: a vertical MoveTo tween,
// Stop, and points along a path of nodes.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour {
	float fromY, toY, time, delay, elapsed;
	bool pingPong, easeInOut;

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		tween.fromY = target.transform.position.y;
		tween.toY = Convert.ToSingle(args["y"]);
		tween.time = Convert.ToSingle(args["time"]);
		tween.delay = Convert.ToSingle(args["delay"] ?? 0);
		tween.pingPong = (string)args["loopType"] == "pingPong";
		// Any ease other than easeInOutQuad runs linearly, while iTween's default ease is
		// easeOutExpo.
		tween.easeInOut = (string)args["easeType"] == "easeInOutQuad";
	}

	void Update() {
		elapsed += Time.deltaTime;
		float p = Math.Max(0, elapsed - delay) / time;
		if (pingPong) p = 1 - Math.Abs(p % 2 - 1);
		else if (p >= 1) { p = 1; Destroy(this); }
		if (easeInOut) p = p < 0.5f ? 2 * p * p : 1 - 2 * (1 - p) * (1 - p);
		Vector3 position = transform.position;
		transform.position = new Vector3(position.x, fromY + (toY - fromY) * p, position.z);
	}

	public static void Stop(GameObject target) {
		iTween tween = target.GetComponent<iTween>();
		if (tween) Destroy(tween);
	}

	/// <summary>
	/// Nodes are joined by straight segments, each taking an equal share of percent, unlike iTween,
	/// which follows a smooth curve through the nodes.
	/// </summary>
	public static Vector3 PointOnPath(Vector3[] path, float percent) {
		float at = Math.Clamp(percent, 0, 1) * (path.Length - 1);
		int i = Math.Min((int)at, path.Length - 2);
		return path[i] + (path[i + 1] - path[i]) * (at - i);
	}
	public static Vector3 PointOnPath(Transform[] path, float percent) { return PointOnPath(path.Select(t => t.position).ToArray(), percent); }
	public static void PutOnPath(GameObject target, Vector3[] path, float percent) { target.transform.position = PointOnPath(path, percent); }
	public static void PutOnPath(GameObject target, Transform[] path, float percent) { target.transform.position = PointOnPath(path, percent); }
}
