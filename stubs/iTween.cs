// A small working replacement for the iTween tween library: MoveTo in a straight line, frame by frame.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum LoopType { none }
	Vector3 from, to;
	float time, elapsed;

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		Vector3 p = tween.from = target.transform.position;
		tween.to = new Vector3(Convert.ToSingle(args["x"] ?? p.x), Convert.ToSingle(args["y"] ?? p.y), Convert.ToSingle(args["z"] ?? p.z));
		tween.time = Convert.ToSingle(args["time"]);
	}

	void Update() {
		elapsed += Time.deltaTime;
		transform.position = Vector3.Lerp(from, to, elapsed / time);
	}
}
