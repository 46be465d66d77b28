// Stand-in for iTween (iTween tween library): its Hash-argument calls, run on the same tween engine as DOTween.
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;

public static class iTween
{
	/// <summary>
	/// This enum has fewer names than iTween's, which also has spring, cubic and elastic eases;
	/// through Parse, any name missing here becomes easeOutExpo.
	/// </summary>
	public enum EaseType
	{
		easeInQuad, easeOutQuad, easeInOutQuad, easeInQuart, easeOutQuint, easeInOutQuint, easeInSine, easeOutSine, easeInOutSine,
		easeInExpo, easeOutExpo, easeInOutExpo, easeInCirc, easeOutCirc, linear, easeOutBounce, easeInBack, easeOutBack, punch
	}

	public enum LoopType { none, loop, pingPong }

	/// <summary>
	/// With an odd count, the last unpaired item is dropped here, while iTween logs an error and
	/// returns null.
	/// </summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	#region Arguments
	static float F(Hashtable h, string key, float fallback) { return h.ContainsKey(key) ? Convert.ToSingle(h[key]) : fallback; }
	static bool B(Hashtable h, string key) { return h.ContainsKey(key) && (bool)h[key]; }

	static T Parse<T>(object value, T fallback) where T : struct
	{
		if (value is T t) return t;
		return value != null && Enum.TryParse(value.ToString(), true, out t) ? t : fallback;
	}

	// The vector under key, then any of "x", "y", "z" over it.
	static Vector3 Vec(Hashtable h, string key, Vector3 v)
	{
		if (h[key] is Vector3 v3) v = v3;
		if (h.ContainsKey("x")) v.x = F(h, "x", 0f);
		if (h.ContainsKey("y")) v.y = F(h, "y", 0f);
		if (h.ContainsKey("z")) v.z = F(h, "z", 0f);
		return v;
	}

	static V4 Value(object o) { return o is Color c ? c : Convert.ToSingle(o); }
	static object Unpack(V4 v, object like) { return like is Color ? v.C : v.x; }
	#endregion

	// Sends the message to every script on the object, as SendMessage without a required receiver.
	static void Send(GameObject go, string method, params object[] args)
	{
		if (!go) return;
		foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>()) Messages.Send(mb, method, args);
	}

	// Makes the engine tween for one iTween call: time or speed, delay, easetype, looptype, ignoretimescale and the callbacks.
	static Tweener Launch(GameObject go, Hashtable h, string kind, Func<V4> get, Action<V4> set, Func<V4, V4> end, bool blend = false, Func<object> value = null)
	{
		Tweener t = new Tweener(go, get, set, end, h.ContainsKey("speed") ? F(h, "speed", 1f) : F(h, "time", 1f));
		t.m_ITween = true;
		t.m_Kind = kind;
		t.m_Args = h;
		t.m_Blend = blend;
		t.m_SpeedBased = h.ContainsKey("speed");
		t.m_Delay = F(h, "delay", 0f);
		t.m_Unscaled = B(h, "ignoretimescale");
		EaseType ease = Parse(h["easetype"], EaseType.easeOutExpo);
		t.m_Ease = EaseCurves.Get(ease.ToString());
		LoopType loop = Parse(h["looptype"], LoopType.none);
		if (loop != LoopType.none) t.SetLoops(-1, loop == LoopType.loop ? DG.Tweening.LoopType.Restart : DG.Tweening.LoopType.Yoyo);
		t.m_OnStart = () => Conflict(t);
		GameObject updateTarget = h["onupdatetarget"] as GameObject ?? go, completeTarget = h["oncompletetarget"] as GameObject ?? go;
		string onUpdate = h["onupdate"] as string, onComplete = h["oncomplete"] as string;
		if (onUpdate != null) t.m_OnUpdate = () => Send(updateTarget, onUpdate, value == null ? new object[0] : new[] { value() });
		// The onstart, onupdateparams and oncompleteparams keys that iTween uses are read nowhere
		// here, so oncomplete is always sent without arguments.
		if (onComplete != null) t.m_OnStepComplete = () => Send(completeTarget, onComplete);
		return t;
	}

	// A move, scale or rotate that starts replaces the running one of its kind on the object (or yields to an identical one).
	static void Conflict(Tweener t)
	{
		if (t.m_Kind != "move" && t.m_Kind != "scale" && t.m_Kind != "rotate") return;
		foreach (Tween o in TweenManager.Running())
		{
			if (o == t || !o.m_ITween || !o.m_Started || o.m_Killed || o.m_Kind != t.m_Kind || !ReferenceEquals(o.m_Target, t.m_Target)) continue;
			if (SameArgs(o.m_Args, t.m_Args)) { t.Kill(); return; }
			o.Kill();
		}
	}

	static bool SameArgs(Hashtable a, Hashtable b)
	{
		if (a.Count != b.Count) return false;
		foreach (DictionaryEntry e in a) if (!b.ContainsKey(e.Key) || !Equals(b[e.Key], e.Value)) return false;
		return true;
	}

	#region Position
	static Vector3 Pos(Transform t, bool local) { return local ? t.localPosition : t.position; }
	static void SetPos(Transform t, bool local, Vector3 p) { if (local) t.localPosition = p; else t.position = p; }

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		bool local = B(args, "islocal");
		// MoveTo's path, looktarget and orienttopath keys, which iTween reads, are ignored here.
		Launch(target, args, "move", () => Pos(t, local), v => SetPos(t, local, v.V3), s => Vec(args, "position", s.V3));
	}

	public static void MoveFrom(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		bool local = B(args, "islocal");
		Vector3 home = Pos(t, local);
		SetPos(t, local, Vec(args, "position", home));
		Launch(target, args, "move", () => Pos(t, local), v => SetPos(t, local, v.V3), s => home);
	}

	// Moves by the amount along the object's own axes.
	public static void MoveBy(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		Vector3 amount = Vec(args, "amount", Vector3.zero);
		// Any space key is ignored here, unlike iTween, which moves along world axes when it is
		// Space.World.
		Launch(target, args, "move", () => default(V4), d => t.Translate(d.V3, Space.Self), s => amount, true);
	}
	#endregion

	#region Scale and rotation
	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		Launch(target, args, "scale", () => t.localScale, v => t.localScale = v.V3, s => Vec(args, "scale", s.V3));
	}

	public static void ScaleBy(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		Vector3 factor = Vec(args, "amount", Vector3.one);
		Launch(target, args, "scale", () => t.localScale, v => t.localScale = v.V3, s => V4.Scale(s, factor));
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		bool local = B(args, "islocal");
		Launch(target, args, "rotate", () => local ? t.localEulerAngles : t.eulerAngles,
			v => { if (local) t.localEulerAngles = v.V3; else t.eulerAngles = v.V3; },
			s => ShortcutExtensions.Shortest(s, Vec(args, "rotation", s.V3)));
	}

	// RotateBy's amounts are whole turns; RotateAdd's are degrees. Both turn about the object's own axes.
	public static void RotateBy(GameObject target, Hashtable args) { Turn(target, args, 360f); }
	public static void RotateAdd(GameObject target, Hashtable args) { Turn(target, args, 1f); }

	static void Turn(GameObject target, Hashtable args, float unit)
	{
		Transform t = target.transform;
		Vector3 amount = Vec(args, "amount", Vector3.zero) * unit;
		// As in MoveBy, a space key is ignored here.
		Launch(target, args, "rotate", () => default(V4), d => t.Rotate(d.V3, Space.Self), s => amount, true);
	}

	public static void PunchScale(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		Vector3 amount = Vec(args, "amount", Vector3.zero);
		Tweener tw = Launch(target, args, "punch", () => t.localScale, v => t.localScale = v.V3, s => s);
		tw.m_Ease = EaseCurves.Get("linear");
		tw.m_Offset = e => (V4)amount * EaseCurves.Punch(e);
	}

	public static void ShakeScale(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		Vector3 amount = Vec(args, "amount", Vector3.zero);
		Tweener tw = Launch(target, args, "shake", () => t.localScale, v => t.localScale = v.V3, s => s);
		tw.m_Ease = EaseCurves.Get("linear");
		tw.m_Offset = e => V4.Scale(amount, new V4(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f))) * (1f - e);
	}
	#endregion

	#region Colour and values
	// Fades the alpha of the sprites, text meshes and other renderers' materials on the object and its children.
	public static void FadeTo(GameObject target, Hashtable args)
	{
		// Only the alpha key is read here, while iTween also takes the level from amount; and
		// iTween leaves the children alone when includechildren is false, which this stub never
		// does.
		float alpha = F(args, "alpha", 0f);
		foreach (Component c in target.GetComponentsInChildren<Component>(true))
		{
			Func<Color> get;
			Action<Color> set;
			if (c is SpriteRenderer sr) { get = () => sr.color; set = k => sr.color = k; }
			else if (c is TextMesh tm) { get = () => tm.color; set = k => tm.color = k; }
			else if (c is Renderer r) { get = () => r.material.color; set = k => r.material.color = k; }
			else continue;
			Launch(target, args, "color", () => get().a, v => { Color k = get(); k.a = v.x; set(k); }, s => alpha);
		}
	}

	// Tweens a float, vector or colour from "from" to "to", sending each value to the "onupdate" method.
	public static void ValueTo(GameObject target, Hashtable args)
	{
		object from = args["from"];
		V4 start = Value(from), end = Value(args["to"]);
		object current = from;
		Launch(target, args, "value", () => start, v => current = Unpack(v, from), s => end, false, () => current);
	}
	#endregion

	#region Control
	public static void Stop(GameObject target) { Stop(target, false); }

	public static void Stop(GameObject target, bool includechildren)
	{
		TweenManager.Each(true, t => ReferenceEquals(t.m_Target, target), t => t.Kill());
		if (includechildren) foreach (Transform child in target.transform) Stop(child.gameObject, true);
	}

	public static void Pause(GameObject target) { TweenManager.Each(true, t => ReferenceEquals(t.m_Target, target), t => t.Pause()); }
	public static void Resume(GameObject target) { TweenManager.Each(true, t => ReferenceEquals(t.m_Target, target), t => t.Play()); }
	#endregion
}
