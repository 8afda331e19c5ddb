/*
 * Every half second, writes three values to labView: the number of active particle systems, their
 * total live particles, and the highest total seen.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ParticleReview : MonoBehaviour
{
	public Text labView;

	private float mInternalUpdate;

	private int mParticleSystemCount;

	private int mCurParticleCount;

	private int mMaxParticleCount;

	private void Start()
	{
	}

	private void Update()
	{
		// The timer starts at zero and the check is strict, so the first refresh comes on the
		// second frame. The timer keeps counting down while labView is unset.
		if (this.mInternalUpdate < 0f && this.labView)
		{
			this.mInternalUpdate = 0.5f;
			ParticleSystem[] particleSystems = UnityEngine.Object.FindObjectsOfType<ParticleSystem>();
			this.mParticleSystemCount = particleSystems.Length;
			this.mCurParticleCount = 0;
			for (int i = 0; i < particleSystems.Length; i++)
			{
				ParticleSystem particleSystem = particleSystems[i];
				this.mCurParticleCount += particleSystem.particleCount;
			}
			if (this.mCurParticleCount > this.mMaxParticleCount)
			{
				this.mMaxParticleCount = this.mCurParticleCount;
			}
			this.labView.text = string.Format("PS: {0} Particles: {1}, max: {2}", this.mParticleSystemCount, this.mCurParticleCount, this.mMaxParticleCount);
		}
		this.mInternalUpdate -= Time.deltaTime;
	}
}
