// Stands in for the iTween animation plug-in: MoveTo moves its target over time and sends "oncomplete"; shakes are kept running, nothing shown.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutQuad, easeInBack }
	public enum LoopType { none, pingPong }

	public string type;   // "move", "shakePosition" or "shakeRotation"
	public Hashtable args;
	float elapsed;
	bool moving;
	Vector3 from;

	public static Hashtable Hash(params object[] args)
	{
		var h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "move", args);
	public static void ShakePosition(GameObject target, Hashtable args) => Launch(target, "shakePosition", args);
	public static void ShakeRotation(GameObject target, Hashtable args) => Launch(target, "shakeRotation", args);

	public static void Stop(GameObject target)
	{
		foreach (var t in target.GetComponents<iTween>()) Destroy(t);
	}

	static void Launch(GameObject target, string type, Hashtable args)
	{
		var t = target.AddComponent<iTween>();
		t.type = type;
		t.args = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
	}

	float Get(string key, float byDefault) => args[key] != null ? Convert.ToSingle(args[key]) : byDefault;

	static float Ease(EaseType e, float p) => e switch
	{
		EaseType.easeOutQuad => -p * (p - 2),
		EaseType.easeInBack => p * p * (2.70158f * p - 1.70158f),
		_ => p
	};

	void Update()
	{
		elapsed += args["ignoretimescale"] is true ? Time.unscaledDeltaTime : Time.deltaTime;
		float t = elapsed - Get("delay", 0), time = Get("time", 1);
		if (t < 0) return;
		// Shakes leave the transform untouched in this stub, unlike iTween, which shakes the
		// position or rotation; a looping shake runs until Stop.
		if (type != "move")
		{
			if (t >= time && !(args["looptype"] is LoopType l && l != LoopType.none)) Destroy(this);
			return;
		}
		if (!moving) { moving = true; from = transform.position; }
		float p = time > 0 ? Mathf.Clamp01(t / time) : 1;
		transform.position = from + ((Vector3)args["position"] - from) * Ease(args["easetype"] is EaseType e ? e : EaseType.linear, p);
		if (p < 1) return;
		Destroy(this);
		if (args["oncomplete"] is string m) ((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage(m);
	}
}
