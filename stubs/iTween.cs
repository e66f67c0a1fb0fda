// Stand-in for iTween (an outside library), written from its callers in src/: moves a GameObject along points, or turns it,
// over frames, with the keys that src/ passes, and sends "oncomplete" to the object when the tween ends.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInSine, easeInOutSine }
	public enum LoopType { none, pingPong }
	Hashtable args;
	Vector3[] points;
	Vector3 turn;
	Quaternion from;
	float duration, t;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) hash[((string)args[i]).ToLower()] = args[i + 1];
		return hash;
	}
	public static void MoveTo(GameObject target, Vector3 position, float time) => MoveTo(target, Hash("position", position, "time", time));
	public static void MoveBy(GameObject target, Vector3 amount, float time) => MoveBy(target, Hash("amount", amount, "time", time));
	public static void MoveBy(GameObject target, Hashtable args) => MoveTo(target, args, (Vector3)args["amount"] + target.transform.position);
	public static void MoveTo(GameObject target, Hashtable args, Vector3? to = null)
	{
		var start = args["islocal"] is true ? target.transform.localPosition : target.transform.position;
		var path = args["path"] as Vector3[] ?? new[] { to ?? (args["x"] == null ? (Vector3)args["position"] : new Vector3(Value(args, "x"), start.y, start.z)) };
		Add(target, args, new[] { start }.Concat(path).ToArray(), Vector3.zero);
	}
	// x, y and z are whole turns.
	public static void RotateBy(GameObject target, Hashtable args) => Add(target, args, null, new Vector3(Value(args, "x"), Value(args, "y"), Value(args, "z")) * 360);
	public static void Stop(GameObject target)
	{
		foreach (var tween in target.components.OfType<iTween>())
		{
			tween.enabled = false;
			Destroy(tween);
		}
	}

	static float Value(Hashtable args, string key) => Convert.ToSingle(args[key] ?? 0);
	static void Add(GameObject target, Hashtable args, Vector3[] points, Vector3 turn)
	{
		var tween = target.AddComponent<iTween>();
		float length = turn.magnitude;
		for (int i = 1; points != null && i < points.Length; i++) length += (points[i] - points[i - 1]).magnitude;
		// iTween falls back to one second when neither time nor speed is given. Here a missing
		// speed reads as 0, giving a duration that is not finite.
		tween.duration = args["time"] != null ? Value(args, "time") : length / Value(args, "speed");
		tween.args = args;
		tween.points = points;
		tween.turn = turn;
		tween.from = target.transform.rotation;
	}

	void Update()
	{
		t = Math.Min(t + Time.deltaTime / duration, 1);
		var ease = args["easetype"];
		// A missing or unlisted ease type is linear here, whereas iTween's default is easeOutExpo.
		float e = ease is EaseType.easeInSine ? 1 - MathF.Cos(t * MathF.PI / 2) : ease is EaseType.easeInOutSine ? (1 - MathF.Cos(t * MathF.PI)) / 2 : t;
		if (points == null) transform.rotation = from * Quaternion.Euler(turn * e);
		else
		{
			float s = e * (points.Length - 1);
			int i = Math.Min((int)s, points.Length - 2);
			// Paths are straight segments here, whereas iTween curves through the path points.
			var p = points[i] + (points[i + 1] - points[i]) * (s - i);
			if (args["islocal"] is true) transform.localPosition = p; else transform.position = p;
		}
		if (t < 1) return;
		if (args["looptype"] is LoopType.pingPong)
		{
			Array.Reverse(points);
			t = 0;
			return;
		}
		Stop(gameObject);
		if (args["oncomplete"] is string message) gameObject.SendMessage(message);
	}
}
