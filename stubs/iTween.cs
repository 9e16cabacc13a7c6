// Stand-in of the iTween animation library, not its code: a small tween written from the game's calls.
// Each static call adds (or reuses) a tween on the animated object, one per kind (move, scale, rotate);
// the frame loop advances it, and at the end the exact target is set and oncomplete is sent.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, spring }

	public enum LoopType { none, pingPong }

	enum Kind { Move, Scale, Rotate }

	Kind kind;
	bool isLocal;
	Vector3 from;
	Vector3 to;
	float time;
	float elapsed;
	EaseType easeType;
	LoopType loopType;
	string onComplete;

	/// <summary>Key/value pairs, in turn.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>Keys: position, time, islocal, easetype, oncomplete, looptype.</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = Begin(target, Kind.Move, args["islocal"] is bool && (bool)args["islocal"], (Vector3)args["position"], Convert.ToSingle(args["time"]));
		tween.easeType = args["easetype"] is EaseType ? (EaseType)args["easetype"] : EaseType.linear;
		tween.loopType = args["looptype"] is LoopType ? (LoopType)args["looptype"] : LoopType.none;
		tween.onComplete = args["oncomplete"] as string;
	}

	/// <summary>Moves in world space.</summary>
	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		Begin(target, Kind.Move, false, position, time);
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time)
	{
		Begin(target, Kind.Scale, true, scale, time);
	}

	public static void RotateTo(GameObject target, Vector3 eulerAngles, float time)
	{
		Begin(target, Kind.Rotate, false, eulerAngles, time);
	}

	/// <summary>A new tween of the same kind on the same object replaces the running one.</summary>
	static iTween Begin(GameObject target, Kind kind, bool isLocal, Vector3 to, float time)
	{
		iTween tween = Array.Find(target.GetComponents<iTween>(), t => t.kind == kind) ?? target.AddComponent<iTween>();
		tween.kind = kind;
		tween.isLocal = isLocal;
		tween.from = tween.Value;
		tween.to = to;
		tween.time = time;
		tween.elapsed = 0f;
		tween.easeType = EaseType.linear;
		tween.loopType = LoopType.none;
		tween.onComplete = null;
		tween.enabled = true;
		return tween;
	}

	Vector3 Value
	{
		get
		{
			if (kind == Kind.Scale)
				return transform.localScale;
			if (kind == Kind.Rotate)
				return transform.eulerAngles;
			return isLocal ? transform.localPosition : transform.position;
		}
		set
		{
			if (kind == Kind.Scale)
				transform.localScale = value;
			else if (kind == Kind.Rotate)
				transform.eulerAngles = value;
			else if (isLocal)
				transform.localPosition = value;
			else
				transform.position = value;
		}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < time - 0.0001f)
		{
			float t = elapsed / time;
			// spring: overshoots the target and settles on it exactly at the end.
			float eased = easeType == EaseType.spring ? 1f - (float)(Math.Cos(t * Math.PI * 2.5) * (1 - t) * (1 - t)) : t;
			Value = from + (to - from) * eased;
			return;
		}
		Value = to;
		elapsed = 0f;
		if (loopType == LoopType.pingPong)
		{
			to = from;
			from = Value;
			return;
		}
		enabled = false;
		if (onComplete != null)
			gameObject.SendMessage(onComplete);
	}
}
