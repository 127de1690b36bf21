// Stand-in for the LeanTween library (not the library itself): a small tween engine with only the
// calls that src/ makes. Tweens are stepped once a frame in the order made, in game time.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType
{
	linear,
	easeOutCubic,
	easeOutBounce,
	easeInOutBounce,
	easeOutSine,
	easeInSine,
	easeInOutSine
}

/// <summary>One tween: it waits out its delay, takes its start value then and ends on its end value.</summary>
public class LTDescr
{
	internal GameObject target;
	internal float time;
	internal float delay;
	internal LeanTweenType ease;
	internal Func<Action<float>> begin;
	Action<float> apply;
	double elapsed;

	public LTDescr setDelay(float delay)
	{
		this.delay = delay;
		return this;
	}

	public LTDescr setEase(LeanTweenType ease)
	{
		this.ease = ease;
		return this;
	}

	// Returns true once the tween has reached its end.
	internal bool Step(float dt)
	{
		elapsed += dt;
		if (elapsed < delay)
			return false;
		apply ??= begin();
		float t = time <= 0 ? 1 : (float)Math.Min(1, (elapsed - delay) / time);
		apply(Ease(ease, t));
		return t >= 1;
	}

	static float Ease(LeanTweenType ease, float t)
	{
		switch (ease)
		{
			case LeanTweenType.easeOutCubic: return 1 - (1 - t) * (1 - t) * (1 - t);
			case LeanTweenType.easeOutBounce: return Bounce(t);
			case LeanTweenType.easeInOutBounce: return t < 0.5f ? (1 - Bounce(1 - 2 * t)) / 2 : (1 + Bounce(2 * t - 1)) / 2;
			case LeanTweenType.easeOutSine: return (float)Math.Sin(t * Math.PI / 2);
			case LeanTweenType.easeInSine: return 1 - (float)Math.Cos(t * Math.PI / 2);
			case LeanTweenType.easeInOutSine: return (1 - (float)Math.Cos(t * Math.PI)) / 2;
			default: return t;
		}
	}

	static float Bounce(float t)
	{
		const float n = 7.5625f, d = 2.75f;
		if (t < 1 / d)
			return n * t * t;
		if (t < 2 / d)
			return n * (t -= 1.5f / d) * t + 0.75f;
		if (t < 2.5f / d)
			return n * (t -= 2.25f / d) * t + 0.9375f;
		return n * (t -= 2.625f / d) * t + 0.984375f;
	}
}

public static class LeanTween
{
	static readonly List<LTDescr> tweens = new List<LTDescr>();

	static LeanTween()
	{
		Engine.Stepped += Update;
		Engine.Unloaded += tweens.Clear;
	}

	/// <summary>
	/// The argument is ignored in this stub; LeanTween's init sets aside room for that many tweens.
	/// </summary>
	public static void init(int maxSimultaneousTweens) { }

	static void Update()
	{
		foreach (LTDescr tween in tweens.ToArray())
			if (tween.target.destroyed || tween.Step(Time.deltaTime))
				tweens.Remove(tween);
	}

	static LTDescr Add(GameObject target, float time, Func<Action<float>> begin)
	{
		LTDescr tween = new LTDescr { target = target, time = time, begin = begin };
		tweens.Add(tween);
		return tween;
	}

	static float Lerp(float a, float b, float t) => a + (b - a) * t;
	static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * t;

	// The alpha of the object's renderer material colour.
	public static LTDescr alpha(GameObject gameObject, float to, float time) => Add(gameObject, time, () =>
	{
		Material material = gameObject.GetComponent<Renderer>().material;
		float from = material.color.a;
		return t => material.color.a = Lerp(from, to, t);
	});

	public static LTDescr move(GameObject gameObject, Vector3 to, float time) => Add(gameObject, time, () =>
	{
		Vector3 from = gameObject.transform.position;
		return t => gameObject.transform.position = Lerp(from, to, t);
	});

	public static LTDescr moveX(GameObject gameObject, float to, float time) => Add(gameObject, time, () =>
	{
		float from = gameObject.transform.position.x;
		return t => { Vector3 p = gameObject.transform.position; p.x = Lerp(from, to, t); gameObject.transform.position = p; };
	});

	public static LTDescr moveY(GameObject gameObject, float to, float time) => Add(gameObject, time, () =>
	{
		float from = gameObject.transform.position.y;
		return t => { Vector3 p = gameObject.transform.position; p.y = Lerp(from, to, t); gameObject.transform.position = p; };
	});

	public static LTDescr scale(GameObject gameObject, Vector3 to, float time) => Add(gameObject, time, () =>
	{
		Vector3 from = gameObject.transform.localScale;
		return t => gameObject.transform.localScale = Lerp(from, to, t);
	});

	// To the given euler angles, each angle moving on its own.
	public static LTDescr rotate(GameObject gameObject, Vector3 to, float time) => Add(gameObject, time, () =>
	{
		Vector3 from = gameObject.transform.eulerAngles;
		return t => gameObject.transform.eulerAngles = Lerp(from, to, t);
	});

	public static LTDescr rotateZ(GameObject gameObject, float to, float time) => Add(gameObject, time, () =>
	{
		Vector3 from = gameObject.transform.eulerAngles;
		float fromZ = from.z > 180 ? from.z - 360 : from.z;
		return t => gameObject.transform.eulerAngles = new Vector3(from.x, from.y, Lerp(fromZ, to, t));
	});

	public static LTDescr rotateAround(GameObject gameObject, Vector3 axis, float add, float time) => Add(gameObject, time, () =>
	{
		Quaternion from = gameObject.transform.rotation;
		return t => gameObject.transform.rotation = Quaternion.AngleAxis(add * t, axis) * from;
	});
}
