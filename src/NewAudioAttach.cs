/*
 * Plays a named clip through AudioProxy after delayTime. It plays either once or repeatedly, at
 * random intervals between minInterval and maxInterval, up to countLimit plays. CheckSound does
 * the timing each frame. The sound is cancelled by clip name on disable or destroy unless
 * continuePlayAfterDestroy is set.
 */
using System;
using UnityEngine;

public class NewAudioAttach : MonoBehaviour
{
	public static bool ProxyMode;

	public string clipName;

	public string clipPackageName;

	public bool repeat;

	public float delayTime;

	public float minInterval;

	public float maxInterval;

	public int countLimit;

	public bool playOnAwake;

	public bool continuePlayAfterDestroy;

	private float timeFromEnable;

	private float nextInterval;

	private int playCount;

	private ulong mClipOrder;

	private bool playedOnAwake;

	private void Awake()
	{
		if (string.IsNullOrEmpty(this.clipName))
		{
			base.enabled = false;
			return;
		}
		this.clipName = this.clipName.Trim();
		this.clipPackageName = this.clipPackageName.Trim();
		if (this.playOnAwake)
		{
			this.CheckSound();
			// When playOnAwake actually played the clip, the OnEnable that follows Awake keeps the
			// counters instead of resetting them, so the clip does not start twice.
			this.playedOnAwake = this.playCount > 0;
		}
	}

	private void OnEnable()
	{
		if (this.playedOnAwake)
		{
			this.playedOnAwake = false;
			return;
		}
		this.timeFromEnable = 0f;
		this.timeFromEnable = 0f;
		this.nextInterval = 0f;
		this.playCount = 0;
	}

	private void OnDisable()
	{
		this.ReleaseSound();
	}

	private bool MultiPlay
	{
		get
		{
			return this.maxInterval > 0f || this.minInterval > 0f;
		}
	}

	private void Update()
	{
		this.CheckSound();
	}

	private void CheckSound()
	{
		if (string.IsNullOrEmpty(this.clipName))
		{
			return;
		}
		if (this.timeFromEnable < this.delayTime)
		{
			this.timeFromEnable += Time.deltaTime;
			return;
		}
		// Single play stops after one play. Repeated play stops at countLimit, and a countLimit of
		// zero means no limit.
		if (!this.MultiPlay)
		{
			if (this.playCount > 0)
			{
				return;
			}
		}
		else if (this.countLimit > 0 && this.playCount >= this.countLimit)
		{
			return;
		}
		if (this.nextInterval <= 0f)
		{
			this.PlaySound();
			this.playCount++;
			if (this.minInterval < this.maxInterval)
			{
				this.nextInterval = UnityEngine.Random.Range(this.minInterval, this.maxInterval);
			}
			else if (this.minInterval > 0f)
			{
				this.nextInterval = this.minInterval;
			}
		}
		else
		{
			this.nextInterval -= Time.deltaTime;
		}
	}

	private void PlaySound()
	{
		// AudioProxy loops the clip itself only in single-play mode, because repeated play
		// restarts the clip on each interval.
		this.mClipOrder = AudioProxy.Instance.Add(this.clipName, this.clipPackageName, this.repeat && !this.MultiPlay);
	}

	private void OnDestroy()
	{
		this.ReleaseSound();
	}

	private void ReleaseSound()
	{
		if (!this.continuePlayAfterDestroy)
		{
			AudioProxy.Instance.Cancel(this.clipName);
		}
	}
}
