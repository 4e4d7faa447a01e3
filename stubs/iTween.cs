// Working replacement for the iTween tweening library: MoveTo, ScaleTo and RotateTo with "time"
// (default 1 s), "delay", "islocal" and "easetype" (linear, easeInOutSine); other keys are ignored.
// Each tween is a component on its target that moves it over the time and removes itself at the end.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutSine }

	enum Kind { Move, Scale, Rotate }

	Kind kind;
	Hashtable args;
	bool isLocal, begun, done;
	float time = 1f;
	double startTime;
	EaseType ease;
	Vector3 from, to;

	/// <summary>Keys are case-insensitive.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.Move, args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.Scale, args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, Kind.Rotate, args); }

	/// <summary>The tweens running (or waiting on their delay) on the object.</summary>
	public static int Count(GameObject target)
	{
		return target.GetComponentsInChildren<iTween>().Count(t => t.gameObject == target && !t.done);
	}

	static float Number(Hashtable args, string key, float fallback)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	/// <summary>A new tween of the same kind on the same object replaces the running one.</summary>
	static void Launch(GameObject target, Kind kind, Hashtable args)
	{
		foreach (iTween old in target.GetComponentsInChildren<iTween>().Where(t => t.gameObject == target && t.kind == kind && !t.done))
		{
			old.done = true;
			Destroy(old);
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.time = Number(args, "time", 1f);
		tween.isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
		tween.ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
		tween.startTime = Time.time + Number(args, "delay", 0f);
	}

	Vector3 Current()
	{
		if (kind == Kind.Scale) return transform.localScale;
		if (kind == Kind.Move) return isLocal ? transform.localPosition : transform.position;
		return isLocal ? transform.localRotation.eulerAngles : transform.eulerAngles;
	}

	Vector3 Target()
	{
		if (kind == Kind.Move) return (Vector3)args["position"];
		if (kind == Kind.Scale) return (Vector3)args["scale"];
		// Each axis turns the short way round to its target angle.
		return new Vector3(from.x + Mathf.DeltaAngle(from.x, Number(args, "x", from.x)),
			from.y + Mathf.DeltaAngle(from.y, Number(args, "y", from.y)),
			from.z + Mathf.DeltaAngle(from.z, Number(args, "z", from.z)));
	}

	void Apply(Vector3 value)
	{
		if (kind == Kind.Scale) transform.localScale = value;
		else if (kind == Kind.Move && isLocal) transform.localPosition = value;
		else if (kind == Kind.Move) transform.position = value;
		else if (isLocal) transform.localRotation = Quaternion.Euler(value);
		else transform.eulerAngles = value;
	}

	void Update()
	{
		if (done || Time.time < startTime - 1e-4) return;
		if (!begun)
		{
			begun = true;
			from = Current();
			to = Target();
		}
		float t = time <= 0f ? 1f : Mathf.Clamp01((float)((Time.time - startTime) / time));
		float eased = ease == EaseType.easeInOutSine ? -0.5f * ((float)Math.Cos(Math.PI * t) - 1f) : t;
		Apply(Vector3.Lerp(from, to, eased));
		if (t >= 1f - 1e-4f)
		{
			Apply(to);
			done = true;
			Destroy(this);
		}
	}
}
