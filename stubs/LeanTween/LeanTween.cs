// Replacement for LeanTween (tween library), written from the game's calls: each tween moves one
// property of a GameObject from its value when the tween starts to the target, every frame, on scaled
// time or, with setUseEstimatedTime(true), on unscaled time.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType
{
	linear,
	easeOutBack,
	easeInOutCirc
}

public class LTDescr
{
	internal GameObject target;
	internal Func<Vector3> get;
	internal Action<Vector3> set;
	internal int axis;
	internal bool angle;
	internal Vector3 from;
	internal Vector3 to;
	internal float time;
	internal float delay;
	internal float passed;
	internal bool started;
	internal LeanTweenType ease;
	internal bool pingPong;
	internal bool estimated;
	internal Action onComplete;
	internal object onUpdateParam;

	public LTDescr setDelay(float delay) { this.delay = delay; return this; }
	public LTDescr setEase(LeanTweenType easeType) { ease = easeType; return this; }
	public LTDescr setLoopPingPong() { pingPong = true; return this; }
	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
	public LTDescr setOnUpdateParam(object onUpdateParam) { this.onUpdateParam = onUpdateParam; return this; }
	public LTDescr setUseEstimatedTime(bool useEstimatedTime) { estimated = useEstimatedTime; return this; }

	/// <summary>
	/// Takes the start value; angles start from the equivalent nearest to the target.
	/// </summary>
	internal void begin()
	{
		started = true;
		from = get();
		if (angle)
		{
			for (int a = 0; a < 3; a++)
				from[a] = to[a] - Mathf.DeltaAngle(from[a], to[a]);
		}
	}

	internal void apply(float t)
	{
		Vector3 now = axis < 0 ? Vector3.zero : get();
		Vector3 value = from + (to - from) * t;
		if (axis < 0)
			now = value;
		else
			now[axis] = value[axis];
		set(now);
	}
}

public class LeanTween : MonoBehaviour
{
	static LeanTween runner;
	readonly List<LTDescr> tweens = new List<LTDescr>();

	static LTDescr add(GameObject target, Func<Vector3> get, Action<Vector3> set, int axis, Vector3 to, float time, bool angle)
	{
		if (runner == null)
			runner = new GameObject("LeanTween").AddComponent<LeanTween>();
		// Each call makes a new descriptor, and the list has no size limit. LeanTween instead
		// reuses a fixed pool of descriptors allocated at init and logs an error when all of them
		// are in use.
		LTDescr d = new LTDescr { target = target, get = get, set = set, axis = axis, to = to, time = time, angle = angle };
		runner.tweens.Add(d);
		return d;
	}

	static LTDescr axisTween(GameObject go, int axis, float to, float time, Func<Vector3> get, Action<Vector3> set, bool angle)
	{
		Vector3 target = Vector3.zero;
		target[axis] = to;
		return add(go, get, set, axis, target, time, angle);
	}

	public static LTDescr move(GameObject gameObject, Vector3 to, float time)
	{
		Transform t = gameObject.transform;
		return add(gameObject, () => t.position, v => t.position = v, -1, to, time, false);
	}

	public static LTDescr moveX(GameObject gameObject, float to, float time) { return moveAxis(gameObject, 0, to, time); }
	public static LTDescr moveY(GameObject gameObject, float to, float time) { return moveAxis(gameObject, 1, to, time); }
	public static LTDescr moveZ(GameObject gameObject, float to, float time) { return moveAxis(gameObject, 2, to, time); }

	static LTDescr moveAxis(GameObject go, int axis, float to, float time)
	{
		Transform t = go.transform;
		return axisTween(go, axis, to, time, () => t.position, v => t.position = v, false);
	}

	public static LTDescr moveLocalX(GameObject gameObject, float to, float time) { return moveLocal(gameObject, 0, to, time); }
	public static LTDescr moveLocalY(GameObject gameObject, float to, float time) { return moveLocal(gameObject, 1, to, time); }

	static LTDescr moveLocal(GameObject go, int axis, float to, float time)
	{
		Transform t = go.transform;
		return axisTween(go, axis, to, time, () => t.localPosition, v => t.localPosition = v, false);
	}

	public static LTDescr rotateX(GameObject gameObject, float to, float time) { return rotate(gameObject, 0, to, time); }
	public static LTDescr rotateY(GameObject gameObject, float to, float time) { return rotate(gameObject, 1, to, time); }
	public static LTDescr rotateZ(GameObject gameObject, float to, float time) { return rotate(gameObject, 2, to, time); }

	static LTDescr rotate(GameObject go, int axis, float to, float time)
	{
		Transform t = go.transform;
		return axisTween(go, axis, to, time, () => t.eulerAngles, v => t.eulerAngles = v, true);
	}

	public static LTDescr rotateLocal(GameObject gameObject, Vector3 to, float time)
	{
		Transform t = gameObject.transform;
		return add(gameObject, () => t.localEulerAngles, v => t.localEulerAngles = v, -1, to, time, true);
	}

	public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
	{
		Transform t = gameObject.transform;
		return add(gameObject, () => t.localScale, v => t.localScale = v, -1, to, time, false);
	}

	/// <summary>
	/// Tweens the alpha of the object's SpriteRenderer colour.
	/// </summary>
	public static LTDescr alpha(GameObject gameObject, float to, float time)
	{
		SpriteRenderer sprite = gameObject.GetComponent<SpriteRenderer>();
		return axisTween(gameObject, 0, to, time, () => new Vector3(sprite.color.a, 0, 0), v =>
		{
			Color c = sprite.color;
			c.a = v.x;
			sprite.color = c;
		}, false);
	}

	/// <summary>
	/// Calls the callback each frame with the tweened value and the setOnUpdateParam object.
	/// </summary>
	public static LTDescr value(GameObject gameObject, Action<float, object> callOnUpdate, float from, float to, float time)
	{
		LTDescr d = null;
		d = axisTween(gameObject, 0, to, time, () => new Vector3(from, 0, 0), v => callOnUpdate(v.x, d.onUpdateParam), false);
		return d;
	}

	/// <summary>
	/// Drops the object's tweens without calling their completion.
	/// </summary>
	public static void cancel(GameObject gameObject)
	{
		if (runner != null)
			runner.tweens.RemoveAll(d => d.target == gameObject);
	}

	static float eased(LeanTweenType ease, float t)
	{
		switch (ease)
		{
			case LeanTweenType.easeOutBack:
				float s = 1.70158f, u = t - 1;
				return 1 + (s + 1) * u * u * u + s * u * u;
			case LeanTweenType.easeInOutCirc:
				return t < 0.5f ? (1 - Mathf.Sqrt(1 - 4 * t * t)) / 2 : (Mathf.Sqrt(1 - (2 - 2 * t) * (2 - 2 * t)) + 1) / 2;
			default:
				return t;
		}
	}

	void Update()
	{
		foreach (LTDescr d in tweens.ToArray())
		{
			if (d.target == null)
			{
				tweens.Remove(d);
				continue;
			}
			float dt = d.estimated ? Time.unscaledDeltaTime : Time.deltaTime;
			if (d.delay > 0)
			{
				d.delay -= dt;
				continue;
			}
			if (!d.started)
				d.begin();
			d.passed += dt;
			float t = d.time <= 0 ? 1 : Mathf.Clamp01(d.passed / d.time);
			d.apply(eased(d.ease, t));
			if (t < 1)
				continue;
			if (d.pingPong)
			{
				Vector3 back = d.from;
				d.from = d.to;
				d.to = back;
				d.passed = 0;
			}
			else
			{
				tweens.Remove(d);
				if (d.onComplete != null)
					d.onComplete();
			}
		}
	}
}
