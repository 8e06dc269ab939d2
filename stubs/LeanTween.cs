// LeanTween replacement: own tweening code, written from the calls that the scripts make (no registry
// serves LeanTween). Tweens run on scaled frame time, advanced by the Update of a "~LeanTween" object
// like any script, and are dropped with their object or with the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear, easeShake, easeSpring, punch }

public class LTRect
{
	public float x, y, width, height;

	public LTRect(float x, float y, float width, float height)
	{
		this.x = x;
		this.y = y;
		this.width = width;
		this.height = height;
	}

	public Rect rect { get { return new Rect(x, y, width, height); } }
}

public class LTDescr
{
	internal GameObject target;
	internal float time;
	// Reads the start values when the tween starts, and returns what sets the eased fraction.
	internal Func<Action<float>> start;
	Action<float> apply;
	float delay, passed;
	LeanTweenType ease;
	bool loop;
	int repeat = 1;

	public LTDescr setEase(LeanTweenType type) { ease = type; return this; }
	public LTDescr setLoopClamp() { loop = true; return this; }
	public LTDescr setRepeat(int count) { repeat = count; return this; }
	public LTDescr setDelay(float seconds) { delay = seconds; return this; }

	// Moves the tween on; false once it is done.
	internal bool Advance(float deltaTime)
	{
		if (delay > 0) { delay -= deltaTime; return true; }
		if (apply == null) apply = start();
		passed += deltaTime;
		float t = Math.Min(passed / time, 1f);
		apply(Ease(t));
		if (t < 1) return true;
		// A clamped loop starts again from the start values; a repeat of -1 never ends.
		if (!loop || repeat == 1) return false;
		if (repeat > 0) repeat--;
		passed = 0;
		return true;
	}

	float Ease(float t)
	{
		switch (ease)
		{
			case LeanTweenType.easeSpring: return 1 - (1 - t) * (float)Math.Cos(3 * Math.PI * t);
			case LeanTweenType.punch: return Swing(t, 3);
			case LeanTweenType.easeShake: return Swing(t, 6);
			default: return t;
		}
	}

	// Swings out and back n half-times, dying away to where it started.
	static float Swing(float t, int n) { return (1 - t) * (float)Math.Sin(n * Math.PI * t); }
}

public class LeanTween : MonoBehaviour
{
	static LeanTween driver;
	readonly List<LTDescr> tweens = new List<LTDescr>();

	void Update()
	{
		foreach (var tween in tweens.ToArray())
			if ((tween.target != null && tween.target.destroyed) || !tween.Advance(Time.deltaTime)) tweens.Remove(tween);
	}

	static LTDescr Add(GameObject target, float time, Func<Action<float>> start)
	{
		if (driver == null || driver.gameObject.destroyed) driver = new GameObject("~LeanTween").AddComponent<LeanTween>();
		var tween = new LTDescr { target = target, time = time, start = start };
		driver.tweens.Add(tween);
		return tween;
	}

	static LTDescr With(LTDescr tween, Hashtable options)
	{
		if (options["delay"] != null) tween.setDelay(Convert.ToSingle(options["delay"]));
		return tween;
	}

	public static LTDescr move(GameObject obj, Vector3 to, float time)
	{
		return Add(obj, time, () => { var from = obj.transform.position; return f => obj.transform.position = from + (to - from) * f; });
	}

	// Options come in pairs of name and value.
	public static LTDescr move(GameObject obj, Vector3 to, float time, object[] options)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < options.Length; i += 2) table[options[i]] = options[i + 1];
		return With(move(obj, to, time), table);
	}

	public static LTDescr scale(GameObject obj, Vector3 to, float time)
	{
		return Add(obj, time, () => { var from = obj.transform.localScale; return f => obj.transform.localScale = from + (to - from) * f; });
	}

	public static LTDescr scale(LTRect rect, Vector2 to, float time)
	{
		return Add(null, time, () =>
		{
			float width = rect.width, height = rect.height;
			return f => { rect.width = width + (to.x - width) * f; rect.height = height + (to.y - height) * f; };
		});
	}

	// Turns the euler angles to the given ones.
	public static LTDescr rotate(GameObject obj, Vector3 to, float time)
	{
		return Add(obj, time, () => { var from = obj.transform.eulerAngles; return f => obj.transform.eulerAngles = from + (to - from) * f; });
	}

	public static LTDescr rotateAround(GameObject obj, Vector3 axis, float degrees, float time)
	{
		// Adds only its own turn, so that turns about other axes can run at the same time.
		float turned = 0;
		return Add(obj, time, () => f =>
		{
			obj.transform.eulerAngles = obj.transform.eulerAngles + axis * (degrees * f - turned);
			turned = degrees * f;
		});
	}

	public static LTDescr rotateAround(GameObject obj, Vector3 axis, float degrees, float time, Hashtable options)
	{
		return With(rotateAround(obj, axis, degrees, time), options);
	}

	// Fades the alpha of the renderer's material colour.
	public static LTDescr alpha(GameObject obj, float to, float time)
	{
		return Add(obj, time, () =>
		{
			var material = obj.renderer.material;
			float from = material.color.a;
			return f => material.color.a = from + (to - from) * f;
		});
	}
}
