// Replacement for the tween components of the NGUI-style tween library (Tweener and TweenAlpha,
// TweenPosition, TweenRotation, TweenScale, TweenFOV, TweenVolume): each moves its value from
// `from` to `to` over `duration` seconds in the player loop (Update), eased by `method` or
// `animationCurve`, once, looping or ping-ponging, and calls its finished callbacks when a run ends.
using System.Collections.Generic;
using UnityEngine;

public abstract class Tweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut, BounceIn, BounceOut }
	public enum Style { Once, Loop, PingPong }

	public delegate void OnFinished();

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public AnimationCurve animationCurve;
	public float duration = 1f;
	public float delay;
	/// <summary>Loop/PingPong runs stop after this many rounds (a ping-pong round goes there and back); 0 runs on.</summary>
	public int SpringCount;
	public OnFinished onFinished;

	private readonly List<OnFinished> m_Finished = new List<OnFinished>();
	private float m_Factor;
	private float m_Direction = 1f;
	private float m_Delay;
	private int m_Rounds;

	public float tweenFactor { get { return m_Factor; } set { m_Factor = Mathf.Clamp01(value); } }

	/// <summary>Springs current towards target: the larger strength or deltaTime, the closer it gets.</summary>
	public static float SpringLerp(float current, float target, float strength, float deltaTime)
	{
		float t = 1f - (float)System.Math.Exp(-strength * deltaTime);
		return current + (target - current) * t;
	}

	public void SetOnFinished(OnFinished del)
	{
		m_Finished.Clear();
		AddOnFinished(del);
	}

	public void AddOnFinished(OnFinished del)
	{
		if (del != null && !m_Finished.Contains(del))
			m_Finished.Add(del);
	}

	public void RemoveOnFinished(OnFinished del)
	{
		m_Finished.Remove(del);
	}

	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }

	public void Play(bool forward)
	{
		m_Direction = forward ? 1f : -1f;
		m_Delay = delay;
		m_Rounds = 0;
		enabled = true;
	}

	/// <summary>Puts the value back at the start of the current direction.</summary>
	public void ResetToBeginning()
	{
		m_Factor = m_Direction > 0f ? 0f : 1f;
		m_Delay = delay;
		m_Rounds = 0;
		Sample(m_Factor, false);
	}

	protected virtual void Update()
	{
		float delta = Time.deltaTime;
		if (m_Delay > 0f)
		{
			m_Delay -= delta;
			return;
		}
		float step = duration > 0f ? delta / duration : 1f;
		m_Factor += step * m_Direction;
		bool finished = false;

		if (style == Style.Once)
		{
			if (m_Factor >= 1f || m_Factor <= 0f)
			{
				m_Factor = Mathf.Clamp01(m_Factor);
				finished = true;
			}
		}
		else if (style == Style.Loop)
		{
			if (m_Factor > 1f || m_Factor < 0f)
			{
				m_Factor -= Mathf.Floor(m_Factor);
				finished = EndRound();
				if (finished)
					m_Factor = m_Direction > 0f ? 1f : 0f;
			}
		}
		else
		{
			if (m_Factor > 1f)
			{
				m_Factor = 2f - m_Factor;
				m_Direction = -m_Direction;
			}
			else if (m_Factor < 0f)
			{
				m_Factor = -m_Factor;
				m_Direction = -m_Direction;
				finished = EndRound();
				if (finished)
					m_Factor = 0f;
			}
		}

		Sample(m_Factor, finished);
		if (finished)
		{
			enabled = false;
			if (onFinished != null)
				onFinished();
			foreach (OnFinished del in m_Finished.ToArray())
				del();
		}
	}

	bool EndRound()
	{
		return SpringCount > 0 && ++m_Rounds >= SpringCount;
	}

	/// <summary>Applies the eased value for factor (0..1).</summary>
	public void Sample(float factor, bool isFinished)
	{
		float val = Mathf.Clamp01(factor);
		if (animationCurve != null && animationCurve.length > 0)
			val = animationCurve.Evaluate(val);
		else
			val = Ease(val);
		OnUpdate(val, isFinished);
	}

	float Ease(float v)
	{
		switch (method)
		{
			case Method.EaseIn: return 1f - (float)System.Math.Sin(0.5f * System.Math.PI * (1f - v));
			case Method.EaseOut: return (float)System.Math.Sin(0.5f * System.Math.PI * v);
			case Method.EaseInOut: return 0.5f - 0.5f * (float)System.Math.Cos(System.Math.PI * v);
			case Method.BounceIn: return 1f - Bounce(1f - v);
			case Method.BounceOut: return Bounce(v);
			default: return v;
		}
	}

	static float Bounce(float v)
	{
		if (v < 1f / 2.75f) return 7.5625f * v * v;
		if (v < 2f / 2.75f) { v -= 1.5f / 2.75f; return 7.5625f * v * v + 0.75f; }
		if (v < 2.5f / 2.75f) { v -= 2.25f / 2.75f; return 7.5625f * v * v + 0.9375f; }
		v -= 2.625f / 2.75f;
		return 7.5625f * v * v + 0.984375f;
	}

	protected static float Lerp(float a, float b, float t) { return a + (b - a) * t; }

	protected static Vector3 Lerp(Vector3 a, Vector3 b, float t)
	{
		return new Vector3(Lerp(a.x, b.x, t), Lerp(a.y, b.y, t), Lerp(a.z, b.z, t));
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	/// <summary>Adds (or reuses) a tween of type T on go, set to run for duration seconds from now.</summary>
	public static T Begin<T>(GameObject go, float duration) where T : Tweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null)
			comp = go.AddComponent<T>();
		comp.duration = duration;
		comp.m_Factor = 0f;
		comp.m_Direction = 1f;
		comp.m_Delay = 0f;
		comp.m_Rounds = 0;
		comp.style = Style.Once;
		comp.enabled = true;
		return comp;
	}
}

/// <summary>Fades a CanvasGroup on the object.</summary>
public class TweenAlpha : Tweener
{
	public float from = 1f;
	public float to = 1f;

	public float value
	{
		get { CanvasGroup g = GetComponent<CanvasGroup>(); return g != null ? g.alpha : 1f; }
		set { CanvasGroup g = GetComponent<CanvasGroup>(); if (g != null) g.alpha = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = Lerp(from, to, factor); }
}

public class TweenPosition : Tweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor, bool isFinished) { transform.localPosition = Lerp(from, to, factor); }
}

/// <summary>Turns the object between two sets of local Euler angles.</summary>
public class TweenRotation : Tweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor, bool isFinished) { transform.localEulerAngles = Lerp(from, to, factor); }
}

public class TweenScale : Tweener
{
	public Vector3 from = new Vector3(1f, 1f, 1f);
	public Vector3 to = new Vector3(1f, 1f, 1f);

	protected override void OnUpdate(float factor, bool isFinished) { transform.localScale = Lerp(from, to, factor); }

	/// <summary>Sets the scales and the time of the next run.</summary>
	public void SetTweenScale(Vector3 from, Vector3 to, float duration)
	{
		this.from = from;
		this.to = to;
		this.duration = duration;
	}
}

/// <summary>Changes the field of view of the Camera on the object.</summary>
public class TweenFOV : Tweener
{
	public float from = 45f;
	public float to = 45f;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		Camera cam = GetComponent<Camera>();
		if (cam != null)
			cam.fieldOfView = Lerp(from, to, factor);
	}
}

/// <summary>Changes the volume of the AudioSource on the object.</summary>
public class TweenVolume : Tweener
{
	public float from = 1f;
	public float to = 1f;

	public float value
	{
		get { AudioSource src = GetComponent<AudioSource>(); return src != null ? src.volume : 0f; }
		set { AudioSource src = GetComponent<AudioSource>(); if (src != null) src.volume = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = Lerp(from, to, factor); }

	/// <summary>Fades the object's audio from its present volume to targetVolume over duration seconds.</summary>
	public static TweenVolume Begin(GameObject go, float duration, float targetVolume)
	{
		TweenVolume comp = Begin<TweenVolume>(go, duration);
		comp.from = comp.value;
		comp.to = targetVolume;
		return comp;
	}
}
