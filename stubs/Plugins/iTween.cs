// Stand-in for the iTween plug-in (see README): a tween component that the static calls add to the
// target object. Its Update waits out the delay, takes the start values, then eases position,
// scale, rotation, alpha or a plain value to the end and removes itself.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, spring, easeInExpo, easeOutExpo, easeInOutQuad, easeOutElastic, easeInOutBack }

	enum Kind { MoveTo, MoveFrom, ScaleFrom, FadeTo, FadeFrom, RotateTo, RotateBy, ValueTo }

	Kind kind;
	Hashtable args;
	float duration, delay, elapsed;
	EaseType ease;
	bool unscaled, local, running, done;
	Vector3 from, to;
	string onUpdate;
	readonly List<Component> faded = new List<Component>();
	readonly List<float> fadeFrom = new List<float>(), fadeTo = new List<float>();

	/// <summary>A table of the key, value pairs.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.MoveTo); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.MoveFrom); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.ScaleFrom); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, Kind.FadeTo); }
	public static void FadeFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.FadeFrom); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.RotateTo); }
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, Kind.RotateBy); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, Kind.ValueTo); }

	/// <summary>Stops and removes every tween on the object (not on its children).</summary>
	public static void Stop(GameObject target)
	{
		foreach (iTween t in On(target)) t.Finish();
	}

	static void Launch(GameObject target, Hashtable args, Kind kind)
	{
		if (target == null) throw new System.NullReferenceException("iTween needs a target object.");
		Hashtable table = new Hashtable(System.StringComparer.OrdinalIgnoreCase);
		foreach (DictionaryEntry e in args) table[e.Key] = e.Value;
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = table;
		// Only time sets the length here; iTween can also take it from a speed key, which this
		// stub ignores.
		t.duration = t.Number("time", 1f);
		t.delay = t.Number("delay", 0f);
		t.unscaled = table["ignoretimescale"] != null && System.Convert.ToBoolean(table["ignoretimescale"]);
		t.local = table["islocal"] != null && System.Convert.ToBoolean(table["islocal"]);
		t.onUpdate = table["onupdate"] as string;
		// Other keys, such as oncomplete, oncompletetarget and looptype, have no effect in this
		// stub; iTween sends the completion message and can loop or ping-pong.
		t.ease = EaseType.easeOutExpo;
		object e2 = table["easetype"];
		EaseType parsed;
		if (e2 is EaseType) t.ease = (EaseType)e2;
		else if (e2 != null && System.Enum.TryParse(e2.ToString(), true, out parsed)) t.ease = parsed;
	}

	/// <summary>The live tweens on the object itself.</summary>
	static List<iTween> On(GameObject g)
	{
		List<iTween> list = new List<iTween>();
		foreach (iTween t in g.GetComponentsInChildren<iTween>(true))
			if (t.gameObject == g && !t.done) list.Add(t);
		return list;
	}

	void Update()
	{
		if (done) return;
		elapsed += unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
		if (elapsed + 1e-5f < delay) return;
		if (!running) { Begin(); if (done) return; }
		float t = duration <= 0f ? 1f : (elapsed - delay) / duration;
		if (t >= 1f - 1e-5f)
		{
			Apply(1f);
			Finish();
		}
		else Apply(Ease(t));
	}

	/// <summary>Takes the start and end values, and stops the started tweens of the same kind.</summary>
	void Begin()
	{
		running = true;
		foreach (iTween other in On(gameObject))
			if (other != this && other.running && Group(other.kind) == Group(kind))
			{
				// The same call again (as from an Update each frame) leaves the running tween alone.
				if (other.kind == kind && Same(other.args, args)) { Finish(); return; }
				other.Finish();
			}
		switch (kind)
		{
			case Kind.MoveTo:
			case Kind.MoveFrom:
				Vector3 here = local ? transform.localPosition : transform.position;
				Vector3 there = Axes("position", here, 1f);
				from = kind == Kind.MoveTo ? here : there;
				to = kind == Kind.MoveTo ? there : here;
				break;
			case Kind.ScaleFrom:
				from = Axes("scale", transform.localScale, 1f);
				to = transform.localScale;
				break;
			case Kind.RotateTo:
			case Kind.RotateBy:
				from = local ? transform.localEulerAngles : transform.eulerAngles;
				if (kind == Kind.RotateBy)
					to = from + Axes(null, Vector3.zero, 360f);
				else
				{
					Vector3 aim = Axes("rotation", from, 1f);
					to = new Vector3(from.x + Turn(from.x, aim.x), from.y + Turn(from.y, aim.y), from.z + Turn(from.z, aim.z));
				}
				break;
			case Kind.FadeTo:
			case Kind.FadeFrom:
				float alpha = args.ContainsKey("alpha") ? Number("alpha", 0f) : Number("a", 0f);
				foreach (Component c in gameObject.GetComponentsInChildren<Component>(true))
				{
					if (!(c is GUITexture || c is GUIText || (c is Renderer && ((Renderer)c).material != null))) continue;
					faded.Add(c);
					fadeFrom.Add(kind == Kind.FadeTo ? GetAlpha(c) : alpha);
					fadeTo.Add(kind == Kind.FadeTo ? alpha : GetAlpha(c));
				}
				break;
			case Kind.ValueTo:
				// Only numbers can be tweened here, since Number converts with Convert.ToSingle;
				// iTween's ValueTo also takes Vector3, Color and Rect values.
				from = new Vector3(Number("from", 0f), 0, 0);
				to = new Vector3(Number("to", 0f), 0, 0);
				break;
		}
		if (kind == Kind.MoveFrom || kind == Kind.ScaleFrom || kind == Kind.FadeFrom) Apply(0f);
	}

	void Apply(float f)
	{
		Vector3 v = from + (to - from) * f;
		switch (kind)
		{
			case Kind.MoveTo:
			case Kind.MoveFrom:
				if (local) transform.localPosition = v; else transform.position = v;
				break;
			case Kind.ScaleFrom:
				transform.localScale = v;
				break;
			case Kind.RotateTo:
			case Kind.RotateBy:
				if (local) transform.localEulerAngles = v; else transform.eulerAngles = v;
				break;
			case Kind.FadeTo:
			case Kind.FadeFrom:
				for (int i = 0; i < faded.Count; i++)
					if (faded[i] != null) SetAlpha(faded[i], fadeFrom[i] + (fadeTo[i] - fadeFrom[i]) * f);
				break;
			case Kind.ValueTo:
				// The message always goes to this object; iTween sends it to onupdatetarget when
				// that key is given.
				if (onUpdate != null) gameObject.SendMessage(onUpdate, v.x);
				break;
		}
	}

	void Finish()
	{
		done = true;
		Destroy(this);
	}

	static bool Same(Hashtable a, Hashtable b)
	{
		if (a.Count != b.Count) return false;
		foreach (DictionaryEntry e in a)
			if (!Equals(e.Value, b[e.Key])) return false;
		return true;
	}

	static int Group(Kind k)
	{
		switch (k)
		{
			case Kind.MoveTo: case Kind.MoveFrom: return 0;
			case Kind.ScaleFrom: return 1;
			case Kind.RotateTo: case Kind.RotateBy: return 2;
			case Kind.FadeTo: case Kind.FadeFrom: return 3;
			default: return 4;
		}
	}

	float Number(string key, float fallback)
	{
		object v = args[key];
		return v == null ? fallback : System.Convert.ToSingle(v);
	}

	/// <summary>The vector under the key, else the given x, y, z (times unit) over the base.</summary>
	Vector3 Axes(string key, Vector3 basis, float unit)
	{
		if (key != null && args[key] is Vector3) return (Vector3)args[key];
		return new Vector3(
			args["x"] != null ? Number("x", 0f) * unit : basis.x,
			args["y"] != null ? Number("y", 0f) * unit : basis.y,
			args["z"] != null ? Number("z", 0f) * unit : basis.z);
	}

	/// <summary>The shortest signed turn in degrees from a to b.</summary>
	static float Turn(float a, float b)
	{
		float d = (b - a) % 360f;
		if (d > 180f) d -= 360f;
		if (d < -180f) d += 360f;
		return d;
	}

	static float GetAlpha(Component c)
	{
		if (c is GUITexture) return ((GUITexture)c).color.a;
		if (c is GUIText) return ((GUIText)c).color.a;
		return ((Renderer)c).material.color.a;
	}

	static void SetAlpha(Component c, float a)
	{
		if (c is GUITexture) ((GUITexture)c).color.a = a;
		else if (c is GUIText) ((GUIText)c).color.a = a;
		else ((Renderer)c).material.color.a = a;
	}

	/// <summary>The eased fraction of the way at time fraction t (0 to 1).</summary>
	float Ease(float t)
	{
		switch (ease)
		{
			case EaseType.linear: return t;
			// This is a damped cosine curve, not the curve iTween itself uses for spring.
			case EaseType.spring: return 1f - (float)(System.Math.Cos(2.5 * System.Math.PI * t) * System.Math.Exp(-5.0 * t));
			case EaseType.easeInExpo: return t <= 0f ? 0f : (float)System.Math.Pow(2, 10 * (t - 1));
			case EaseType.easeInOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
			case EaseType.easeOutElastic:
				return t <= 0f ? 0f : (float)(System.Math.Pow(2, -10 * t) * System.Math.Sin((10 * t - 0.75) * 2 * System.Math.PI / 3) + 1);
			case EaseType.easeInOutBack:
				const float s = 1.70158f * 1.525f;
				float u = 2f * t;
				return u < 1f ? u * u * ((s + 1f) * u - s) / 2f : ((u - 2f) * (u - 2f) * ((s + 1f) * (u - 2f) + s) + 2f) / 2f;
			default: return 1f - (float)System.Math.Pow(2, -10 * t);
		}
	}
}
