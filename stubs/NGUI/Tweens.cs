// Working replacement for the NGUI tweens (UITweener, TweenPosition, TweenScale, TweenRotation): an
// enabled tween plays from its current factor in its direction over its duration, after its delay;
// Once stops at the end and calls its finished callbacks, Loop wraps, PingPong turns round.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	public Style style = Style.Once;
	public float duration = 1f;
	public float delay;
	float factor;
	int direction = 1;
	bool begun;
	float startTime;
	readonly List<Action> onFinished = new List<Action>();

	public void AddOnFinished(Action callback) { onFinished.Add(callback); }
	public void Play() { PlayForward(); }
	public void PlayForward() { direction = 1; enabled = true; }
	public void PlayReverse() { direction = -1; enabled = true; }

	protected abstract void Sample(float f);

	void Update()
	{
		if (!begun) { begun = true; startTime = Time.time + delay; }
		if (Time.time < startTime - 1e-4f) return;
		factor += direction * (duration > 0f ? Time.deltaTime / duration : 1f);
		if (style == Style.Loop && factor > 1f) factor -= (float)Math.Floor(factor);
		else if (style == Style.PingPong && factor > 1f) { factor = 2f - factor; direction = -1; }
		else if (style == Style.PingPong && factor < 0f) { factor = -factor; direction = 1; }
		if (style == Style.Once && (direction > 0 ? factor >= 1f - 1e-4f : factor <= 1e-4f))
		{
			factor = direction > 0 ? 1f : 0f;
			Sample(factor);
			enabled = false;
			foreach (Action callback in onFinished.ToArray()) callback();
			return;
		}
		Sample(factor);
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Sample(float f) { transform.localPosition = Vector3.Lerp(from, to, f); }
}

public class TweenScale : UITweener
{
	public Vector3 from = new Vector3(1f, 1f, 1f), to = new Vector3(1f, 1f, 1f);
	protected override void Sample(float f) { transform.localScale = Vector3.Lerp(from, to, f); }
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;
	protected override void Sample(float f) { transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, f)); }
}
