// Stand-in for the iTween tweening plug-in: MoveTo, FadeTo and PunchScale, each run by an
// iTween component added to the target that works over scaled time and removes itself when done.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInQuart, easeOutQuart, easeOutExpo }

	enum Kind { Move, Fade, Punch }

	// Tweens still running, so a new MoveTo/FadeTo/PunchScale can replace the one of its kind.
	static readonly List<iTween> running = new List<iTween>();

	Kind kind;
	GameObject target;
	float time, delay, elapsed;
	EaseType ease;
	bool started, done;

	float?[] to = new float?[3]; // MoveTo: wanted x, y, z (null = axis left alone)
	Vector3 start;               // MoveTo: start position; PunchScale: old scale
	Vector3 punch;               // PunchScale: amounts
	float fromAlpha, toAlpha;    // FadeTo

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tw = Begin(target, args, Kind.Move);
		if (tw == null) return;
		tw.to[0] = Num(args, "x");
		tw.to[1] = Num(args, "y");
		tw.to[2] = Num(args, "z");
	}

	public static void FadeTo(GameObject target, Hashtable args)
	{
		iTween tw = Begin(target, args, Kind.Fade);
		if (tw == null) return;
		tw.toAlpha = Num(args, "alpha") ?? 0f;
	}

	public static void PunchScale(GameObject target, Hashtable args)
	{
		iTween tw = Begin(target, args, Kind.Punch);
		if (tw == null) return;
		tw.punch = new Vector3(Num(args, "x") ?? 0f, Num(args, "y") ?? 0f, Num(args, "z") ?? 0f);
	}

	static iTween Begin(GameObject target, Hashtable args, Kind kind)
	{
		if (target == null || args == null) return null;

		// A running tween of the same kind on this object is replaced; a replaced punch hands
		// over the scale it would have gone back to.
		Vector3? punchBase = null;
		for (int i = running.Count - 1; i >= 0; i--)
		{
			iTween old = running[i];
			if (old == null || old.done) { running.RemoveAt(i); continue; }
			if ((object)old.target != (object)target || old.kind != kind) continue;
			if (kind == Kind.Punch) punchBase = old.started ? old.start : target.transform.localScale;
			old.Stop();
		}

		iTween tw = target.AddComponent<iTween>();
		tw.kind = kind;
		tw.target = target;
		tw.time = Num(args, "time") ?? 1f;
		tw.delay = Num(args, "delay") ?? 0f;
		tw.ease = Ease(args);
		if (punchBase.HasValue) { tw.start = punchBase.Value; tw.started = true; }
		running.Add(tw);
		return tw;
	}

	void Update()
	{
		if (done) return;
		if (target == null) { Stop(); return; }
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!started) { Capture(); started = true; }

		float t = time <= 0f ? 1f : Mathf.Clamp01((elapsed - delay) / time);
		Apply(t);
		if (t >= 1f) Stop();
	}

	void Capture()
	{
		if (kind == Kind.Move) start = transform.position;
		else if (kind == Kind.Punch) start = transform.localScale;
		else fromAlpha = GetAlpha();
	}

	void Apply(float t)
	{
		if (kind == Kind.Move)
		{
			float e = t >= 1f ? 1f : Eased(ease, t);
			Vector3 p = transform.position;
			if (to[0].HasValue) p.x = start.x + (to[0].Value - start.x) * e;
			if (to[1].HasValue) p.y = start.y + (to[1].Value - start.y) * e;
			if (to[2].HasValue) p.z = start.z + (to[2].Value - start.z) * e;
			transform.position = p;
		}
		else if (kind == Kind.Fade)
		{
			float e = t >= 1f ? 1f : Eased(ease, t);
			SetAlpha(fromAlpha + (toAlpha - fromAlpha) * e);
		}
		else
		{
			// Out by the full amount at half time, back to the old scale exactly at the end.
			float k = t >= 1f ? 0f : (float)Math.Sin(Math.PI * t);
			transform.localScale = start + punch * k;
		}
	}

	void Stop()
	{
		done = true;
		running.Remove(this);
		Destroy(this);
	}

	float GetAlpha()
	{
		GUITexture tex = GetComponent<GUITexture>();
		if (tex != null) return tex.color.a;
		GUIText text = GetComponent<GUIText>();
		if (text != null) return text.color.a;
		Renderer r = GetComponent<Renderer>();
		if (r != null) return r.material.color.a;
		return toAlpha;
	}

	void SetAlpha(float a)
	{
		GUITexture tex = GetComponent<GUITexture>();
		if (tex != null) { Color c = tex.color; c.a = a; tex.color = c; return; }
		GUIText text = GetComponent<GUIText>();
		if (text != null) { Color c = text.color; c.a = a; text.color = c; return; }
		Renderer r = GetComponent<Renderer>();
		if (r != null) { Color c = r.material.color; c.a = a; r.material.color = c; }
	}

	static float Eased(EaseType ease, float t)
	{
		switch (ease)
		{
			case EaseType.linear: return t;
			case EaseType.easeInQuart: return t * t * t * t;
			case EaseType.easeOutQuart: { float u = 1f - t; return 1f - u * u * u * u; }
			default: return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t); // easeOutExpo
		}
	}

	// Looks a key up without regard to case.
	static object Arg(Hashtable args, string key)
	{
		foreach (DictionaryEntry e in args)
			if (e.Key is string k && string.Equals(k, key, StringComparison.OrdinalIgnoreCase))
				return e.Value;
		return null;
	}

	static float? Num(Hashtable args, string key)
	{
		object v = Arg(args, key);
		if (v == null) return null;
		return Convert.ToSingle(v, System.Globalization.CultureInfo.InvariantCulture);
	}

	// An EaseType value or its name as a string; missing or unknown means easeOutExpo.
	static EaseType Ease(Hashtable args)
	{
		object v = Arg(args, "easetype");
		if (v is EaseType et) return et;
		if (v is string s && Enum.TryParse(s, true, out EaseType parsed)) return parsed;
		return EaseType.easeOutExpo;
	}
}
