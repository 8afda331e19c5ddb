/*
 * Animates a Text's integer value. When the text is set to a new number, the shown value counts
 * toward it in steps every intervalTime, with the audio playing while it counts. Step writes each
 * value back to the text, so its own updates do not restart the count.
 */
using UnityEngine;
using UnityEngine.UI;

public class NumTextJump : MonoBehaviour
{
	public AudioSource audio;

	public float intervalTime;

	public float maxJumpTime;

	private Text t;

	private int currentJumpValue;

	private int jumpTargetValue;

	private float jumpCd;

	private int stepValue;

	private void Start()
	{
		this.t = base.GetComponent<Text>();
	}

	private void Update()
	{
		int parsed = 0;
		if (int.TryParse(this.t.text, out parsed) && parsed != this.currentJumpValue)
		{
			this.jumpTargetValue = parsed;
			if (this.intervalTime < Time.deltaTime)
			{
				this.intervalTime = Time.deltaTime;
			}
			if (this.maxJumpTime < this.intervalTime * 5f)
			{
				this.maxJumpTime = this.intervalTime * 5f;
			}
			// The step size makes the count take about maxJumpTime/intervalTime steps. For
			// example, going from 0 to 100 with interval 0.05 and maxJumpTime 1 gives 20 steps of
			// 5. FloorToInt rounds down, so -2.5 becomes -3.
			this.stepValue = Mathf.FloorToInt((float)(this.jumpTargetValue - this.currentJumpValue) / (this.maxJumpTime / this.intervalTime));
			if (this.stepValue == 0)
			{
				this.stepValue = ((this.jumpTargetValue < this.currentJumpValue) ? -1 : 1);
			}
		}
		this.jumpCd += Time.deltaTime;
		if (this.jumpCd > this.intervalTime)
		{
			this.Step();
			this.jumpCd = 0f;
		}
	}

	private void Step()
	{
		if (this.stepValue == 0)
		{
			return;
		}
		// A step that would overshoot lands on the target instead.
		if (this.currentJumpValue < this.jumpTargetValue && this.currentJumpValue + this.stepValue > this.jumpTargetValue)
		{
			this.currentJumpValue = this.jumpTargetValue;
		}
		else if (this.currentJumpValue > this.jumpTargetValue && this.currentJumpValue + this.stepValue < this.jumpTargetValue)
		{
			this.currentJumpValue = this.jumpTargetValue;
		}
		else
		{
			this.currentJumpValue += this.stepValue;
		}
		this.t.text = this.currentJumpValue.ToString();
		if (this.currentJumpValue == this.jumpTargetValue)
		{
			this.stepValue = 0;
			this.StopAudio();
		}
		else
		{
			this.PlayAudio();
		}
	}

	private void PlayAudio()
	{
		if (this.audio != null && !this.audio.isPlaying)
		{
			this.audio.Play();
		}
	}

	private void StopAudio()
	{
		if (this.audio != null && this.audio.isPlaying)
		{
			this.audio.Stop();
		}
	}
}
