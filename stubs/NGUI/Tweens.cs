// Stand-in for NGUI's tweens: UITweener (time runs only while enabled), TweenTransform and TweenAlpha.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }
	public Style style = Style.Once;
	public float delay;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	public float tweenFactor { get; private set; }
	double elapsed;
	bool started;

	protected void Update()
	{
		if (!started) Restart();
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		double t = duration > 0f ? (elapsed - delay) / duration : 1.0;
		if (style == Style.Loop) t %= 1.0;
		else if (style == Style.PingPong) { t %= 2.0; if (t > 1.0) t = 2.0 - t; }
		tweenFactor = (float)System.Math.Min(t, 1.0);
		bool done = style == Style.Once && t >= 1.0;
		OnUpdate(tweenFactor, done);
		if (!done) return;
		// Disabled before the callbacks, so one of them may restart it with Begin.
		enabled = false;
		EventDelegate.Execute(onFinished);
	}

	void Restart()
	{
		started = true;
		elapsed = 0;
		tweenFactor = 0f;
		OnRestart();
	}

	protected virtual void OnRestart() { }
	protected abstract void OnUpdate(float factor, bool isFinished);

	// Reuses the object's tween (keeping onFinished and delay) or adds one, and plays it from the start.
	protected static T Begin<T>(GameObject go, float duration) where T : UITweener, new()
	{
		T tw = go.GetComponent<T>();
		if (tw == null) tw = go.AddComponent<T>();
		tw.duration = duration;
		tw.style = Style.Once;
		tw.Restart();
		tw.enabled = true;
		return tw;
	}
}

public class TweenTransform : UITweener
{
	public Transform from, to;
	Vector3 startPos;
	Quaternion startRot = Quaternion.identity;

	// Where the object stood when the tween (re)started: the start when `from` is null.
	protected override void OnRestart()
	{
		startPos = transform.position;
		startRot = transform.rotation;
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		if (!to) return;
		transform.position = Vector3.Lerp(from ? from.position : startPos, to.position, factor);
		transform.rotation = Quaternion.Slerp(from ? from.rotation : startRot, to.rotation, factor);
	}

	public static TweenTransform Begin(GameObject go, float duration, Transform to) => Begin(go, duration, null, to);

	public static TweenTransform Begin(GameObject go, float duration, Transform from, Transform to)
	{
		var tw = Begin<TweenTransform>(go, duration);
		tw.from = from;
		tw.to = to;
		return tw;
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;

	public float value
	{
		get { var r = GetComponent<UIRect>(); return r ? r.alpha : 1f; }
		set { var r = GetComponent<UIRect>(); if (r) r.alpha = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished) => value = Mathf.Lerp(from, to, factor);

	// Fades from the current alpha to `alpha`.
	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		var tw = Begin<TweenAlpha>(go, duration);
		tw.from = tw.value;
		tw.to = alpha;
		return tw;
	}
}
