// Stands in for iTween, the tween library. A working replacement written from the game's calls:
// each tween is an iTween component added to the tweened object; it waits its delay, then moves
// its value over its time in Update (Time.deltaTime, the engine's frame loop) with the easing
// and loop named, and sends onupdate/oncomplete by name to their target (default: the tweened
// object). A tween that starts stops the running tween of the same kind on the same object.
// Keys are case-insensitive; an unknown easing name eases linearly.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, spring, easeInBack, easeOutBack, easeInCubic, easeOutElastic, easeOutSine }
	public enum LoopType { none, loop, pingPong }

	enum Kind { Move, Scale, Rotate, RotateBy, Fade, Value, Audio, Punch, Shake }

	const float S = 1.70158f;
	static readonly Dictionary<string, Func<float, float>> eases = new Dictionary<string, Func<float, float>>
	{
		{ "linear", t => t },
		{ "spring", t => t + Mathf.Sin(t * Mathf.PI * 2.5f) * (1 - t) * 0.5f },
		{ "easeinback", t => t * t * ((S + 1) * t - S) },
		{ "easeoutback", t => 1 + (t - 1) * (t - 1) * ((S + 1) * (t - 1) + S) },
		{ "easeincubic", t => t * t * t },
		{ "easeoutelastic", t => t <= 0 ? 0 : t >= 1 ? 1 : Mathf.Pow(2, -10 * t) * Mathf.Sin((t * 10 - 0.75f) * 2 * Mathf.PI / 3) + 1 },
		{ "easeoutsine", t => Mathf.Sin(t * Mathf.PI / 2) },
		{ "easeoutbounce", Bounce },
	};

	static readonly List<iTween> running = new List<iTween>();

	Kind kind;
	Hashtable args;
	float delay, time, elapsed;
	Func<float, float> ease;
	LoopType loop;
	bool begun, stopped, reverse, local;
	Vector3 from, to;
	Renderer[] renderers;
	float[] alphas;
	AudioSource source;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) h[(string)args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.Move, args); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.Scale, args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, Kind.Rotate, args); }
	/// <summary>x, y, z in whole turns.</summary>
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, Kind.RotateBy, args); }
	/// <summary>The alpha of the material colour of the object's renderers and its children's.</summary>
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, Kind.Fade, args); }
	/// <summary>from → to; onupdate gets each value (an int when to is an int).</summary>
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, Kind.Value, args); }
	/// <summary>The volume of "audiosource" (default: the object's AudioSource).</summary>
	public static void AudioTo(GameObject target, Hashtable args) { Launch(target, Kind.Audio, args); }
	public static void PunchScale(GameObject target, Vector3 amount, float time) { PunchScale(target, Hash("amount", amount, "time", time)); }
	public static void PunchScale(GameObject target, Hashtable args) { Launch(target, Kind.Punch, args); }
	public static void ShakePosition(GameObject target, Vector3 amount, float time) { Launch(target, Kind.Shake, Hash("amount", amount, "time", time)); }

	/// <summary>Stops every tween of the object where it stands, without callbacks.</summary>
	public static void Stop(GameObject target)
	{
		foreach (iTween t in running.ToArray())
			if (t.gameObject == target) t.Kill();
	}

	static void Launch(GameObject target, Kind kind, Hashtable args)
	{
		running.RemoveAll(x => x == null);
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = args;
		// A speed entry is not read in this stub, so a tween given speed instead of time runs for
		// one second, while iTween derives the time from the speed and the distance.
		t.time = Num("time", 1);
		t.delay = Num("delay", 0);
		object e = args["easetype"];
		if (e == null || !eases.TryGetValue(e.ToString().ToLowerInvariant(), out t.ease)) t.ease = eases["linear"];
		if (args["looptype"] != null) t.loop = (LoopType)args["looptype"];
		t.local = args["islocal"] is bool && (bool)args["islocal"];
		running.Add(t);

		float Num(string key, float def) { return args[key] == null ? def : Convert.ToSingle(args[key]); }
	}

	float Get(string key, float current) { return args[key] == null ? current : Convert.ToSingle(args[key]); }

	Vector3 Axes(Vector3 current)
	{
		return new Vector3(Get("x", current.x), Get("y", current.y), Get("z", current.z));
	}

	Vector3 Position
	{
		get { return local ? transform.localPosition : transform.position; }
		set { if (local) transform.localPosition = value; else transform.position = value; }
	}

	Vector3 Euler
	{
		get { return local || kind == Kind.RotateBy ? transform.localEulerAngles : transform.eulerAngles; }
		set { if (local || kind == Kind.RotateBy) transform.localEulerAngles = value; else transform.eulerAngles = value; }
	}

	// Takes the start values as the tween starts (after its delay).
	void Begin()
	{
		begun = true;
		foreach (iTween t in running.ToArray())
			if (t != this && t.begun && t.kind == kind && kind != Kind.Value && t.gameObject == gameObject) t.Kill();
		switch (kind)
		{
			case Kind.Move:
				from = Position;
				to = args["position"] != null ? (Vector3)args["position"] : Axes(from);
				break;
			case Kind.Scale:
				from = transform.localScale;
				to = args["scale"] != null ? (Vector3)args["scale"] : Axes(from);
				break;
			case Kind.Rotate:
				from = Euler;
				to = Axes(from);
				break;
			case Kind.RotateBy:
				from = Euler;
				to = from + Axes(Vector3.zero) * 360;
				break;
			case Kind.Fade:
				renderers = GetComponentsInChildren<Renderer>(true);
				alphas = new float[renderers.Length];
				for (int i = 0; i < renderers.Length; i++) alphas[i] = renderers[i].material.color.a;
				to.x = Get("alpha", 0);
				break;
			case Kind.Value:
				from.x = Get("from", 0);
				to.x = Get("to", 0);
				break;
			case Kind.Audio:
				source = args["audiosource"] as AudioSource ?? GetComponent<AudioSource>();
				from.x = source.volume;
				to.x = Get("volume", from.x);
				break;
			case Kind.Punch:
				from = transform.localScale;
				to = args["amount"] != null ? (Vector3)args["amount"] : Axes(Vector3.zero);
				break;
			case Kind.Shake:
				from = transform.position;
				to = (Vector3)args["amount"];
				break;
		}
	}

	void Update()
	{
		if (stopped) return;
		float dt = Time.deltaTime;
		if (!begun)
		{
			delay -= dt;
			if (delay > 0) return;
			Begin();
			dt = -delay;
		}
		elapsed += dt;
		float p = time > 0 ? Mathf.Clamp01(elapsed / time) : 1;
		Apply(p);
		if (p < 1) return;
		if (loop != LoopType.none)
		{
			elapsed = 0;
			if (loop == LoopType.pingPong) reverse = !reverse;
			return;
		}
		Kill();
		// The oncomplete message is sent with no argument in this stub, so an oncompleteparams
		// entry is ignored, unlike iTween, which passes it along with the message.
		Callback("oncomplete", "oncompletetarget", null);
	}

	void Apply(float p)
	{
		float e = ease(reverse ? 1 - p : p);
		float f = from.x + (to.x - from.x) * e;
		switch (kind)
		{
			case Kind.Move: Position = from + (to - from) * e; break;
			case Kind.Scale: transform.localScale = from + (to - from) * e; break;
			case Kind.Rotate:
			case Kind.RotateBy: Euler = from + (to - from) * e; break;
			case Kind.Fade:
				for (int i = 0; i < renderers.Length; i++)
				{
					Color c = renderers[i].material.color;
					c.a = alphas[i] + (to.x - alphas[i]) * e;
					renderers[i].material.color = c;
				}
				break;
			case Kind.Value:
				Callback("onupdate", "onupdatetarget", args["to"] is int ? (object)(int)Math.Round(f) : f);
				break;
			case Kind.Audio: source.volume = f; break;
			case Kind.Punch: transform.localScale = from + to * (Mathf.Sin(p * Mathf.PI * 4) * (1 - p)); break;
			case Kind.Shake:
				transform.position = p >= 1 ? from : from + new Vector3(UnityEngine.Random.Range(-to.x, to.x), UnityEngine.Random.Range(-to.y, to.y), UnityEngine.Random.Range(-to.z, to.z)) * (1 - p);
				break;
		}
	}

	void Callback(string key, string targetKey, object value)
	{
		if (args[key] == null) return;
		GameObject target = args[targetKey] as GameObject ?? gameObject;
		target.SendMessage((string)args[key], value);
	}

	void Kill()
	{
		stopped = true;
		running.Remove(this);
		Destroy(this);
	}

	static float Bounce(float t)
	{
		const float n = 7.5625f, d = 2.75f;
		if (t < 1 / d) return n * t * t;
		if (t < 2 / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
		if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
		t -= 2.625f / d;
		return n * t * t + 0.984375f;
	}
}
