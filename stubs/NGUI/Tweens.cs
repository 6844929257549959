// Replacement for NGUI's tweens and event delegates: a tween moves its factor over duration while enabled.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	Callback callback;

	public static void Add(List<EventDelegate> list, Callback callback) { list.Add(new EventDelegate { callback = callback }); }

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate d in list.ToArray()) d.callback();
	}
}

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float factor, direction = 1f;

	public void Play() { direction = 1f; enabled = true; }
	public void PlayReverse() { direction = -1f; enabled = true; }

	protected void Update()
	{
		// Unlike NGUI's tweener, there is no delay, curve or loop style: factor moves linearly by
		// deltaTime/duration and stops at either end.
		factor += direction * Time.deltaTime / duration;
		bool finished = direction > 0 ? factor >= 1f : factor <= 0f;
		factor = factor < 0f ? 0f : factor > 1f ? 1f : factor;
		Apply(factor);
		if (finished)
		{
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}

	protected abstract void Apply(float factor);
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;

	protected override void Apply(float factor)
	{
		UI2DSprite sprite = GetComponent<UI2DSprite>();
		Color color = sprite.color;
		color.a = from + (to - from) * factor;
		sprite.color = color;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Apply(float factor) { transform.localPosition = from + (to - from) * factor; }
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;
	protected override void Apply(float factor) { transform.localEulerAngles = from + (to - from) * factor; }
}
