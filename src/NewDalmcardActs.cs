/*
 * Drives scene NPCs with Unity animation. NpcMove walks an object along Bezier paths, either all
 * legs in order or one random leg per cycle, and may stop partway to run an NpcAct. An NpcAct
 * cross-fades to an animation and may set a rotation, then after totalTime restores them.
 * NpcMove's Update owns the act: while it executes, only the act is ticked, so movement halts
 * until it completes. NpcIdleAct separately switches between an idle and another animation on
 * fixed timers.
 */
using UnityEngine;

[System.Serializable]
public class NpcAct
{
    [SerializeField]
    public float[] actPathPercents;
    [SerializeField]
    public string anim;
    [SerializeField]
    public string[] endAnims;
    [SerializeField]
    public Vector3 rot;
    [SerializeField]
    public float totalTime;


    float beginExecuteTime;
    float completedTime;

    Vector3 oldRot = Vector3.zero;
    /// <summary>
    /// Clip that was playing on layer 0 before the act, restored when it ends.
    /// </summary>
    string oldAnim = string.Empty;// no npc anim

    Animator animator;
    Transform mTrans;

    /// <summary>
    /// Percent chosen for the current pass; 0 means none chosen yet.
    /// </summary>
    float actPathPercent;
    public bool Completed { get; private set; }
	/// <summary>
	/// Seconds since the act last completed; before any completion completedTime is 0, so this
	/// equals Time.time.
	/// </summary>
	public float CompletedTime
	{
		get { return Time.time - completedTime;}
	}

    public bool Executing { get; private set; }

    /// <summary>
    /// Clears the chosen percent so the next CanExecute draws a fresh one; NpcMove calls this at
    /// the end of each leg.
    /// </summary>
    public void Reset()
    {
        actPathPercent = 0;
        Executing = false;
    }

    public bool CanExecute(float per)
    {
        if (actPathPercents == null || actPathPercents.Length == 0)
        {
            return false;
        }

        // Drawn once per pass, not once per frame.
        if (actPathPercent == 0)
        {
            int ind = RandUtils.Rand(0, actPathPercents.Length);
            actPathPercent = actPathPercents[ind];
        }


        // Needs an exact match and 0.2 s since the last completion, so the act cannot fire again
        // at once while the NPC still reads the same percent on the frames after it ends.
        return actPathPercent > 0 && actPathPercent == per && !Executing && CompletedTime > 0.2f;
    }

    public void DoAct(Transform trans, Animator antor)
    {
        mTrans = trans;
        animator = antor;

        // Without a transform nothing is applied and the act is not marked as executing.
        if (mTrans == null)
        {
            Executing = false;
            Completed = false;
            return;
        }

        beginExecuteTime = Time.time;
        Executing = true;
        Completed = false;

        if (!string.IsNullOrEmpty(anim) && animator != null)
        {
            // Records the current layer-0 clip before cross-fading, so Update can return to it.
            AnimatorClipInfo[] clips = animator.GetCurrentAnimatorClipInfo(0);
            oldAnim = clips[0].clip.name;
            animator.CrossFade(anim, 0.5f);
        }

        // A zero rot means the act leaves rotation alone; otherwise the old local rotation is
        // saved first.
        if (rot != Vector3.zero)
        {
            oldRot = mTrans.localRotation.eulerAngles;
            mTrans.localRotation = Quaternion.Euler(rot);
        }
        
    }

    public void Update()
    {
        float delta = Time.time - beginExecuteTime;
        // The Completed flag makes the restore run once per DoAct.
        if (delta >= totalTime && !Completed)
        {
			completedTime = Time.time;
            Completed = true;

            // reset
            if (!string.IsNullOrEmpty(oldAnim) && animator != null)
            {
                // With no end animations it returns to the recorded clip; otherwise it picks one
                // end animation at random.
                if (endAnims == null || endAnims.Length == 0)
                {
                    animator.CrossFade(oldAnim, 0.5f);
                }
                else
                {
                    string endAnim = endAnims[RandUtils.Rand(0, endAnims.Length)];
                    animator.CrossFade(endAnim, 0.5f);
                }
            }

            if (oldRot != Vector3.zero)
            {
                mTrans.localRotation = Quaternion.Euler(oldRot);
            }
        }


    }
}

/// <summary>
/// npc the acts when doing nothing
/// </summary>
public class NpcIdleAct : MonoBehaviour
{
	public string idleAnim;
	public string anim;
	public float idleTime;
	public float animTime;

	Animator mAnimator;

	/// <summary>
	/// Time of the last switch; PlayAnim sets it even for an empty name, so the cycle keeps
	/// running.
	/// </summary>
	float fSwitchAnimTime;
	bool bIdle;

	void Start()
	{
		mAnimator = GetComponentInChildren<Animator>();
		PlayAnim (idleAnim);
		bIdle = true;
	}
	

	void Update () 
	{
		if (mAnimator == null)
		{
			return;
		}

		float delta = Time.time - fSwitchAnimTime;
		// Stays idle for idleTime, plays anim for animTime, then repeats.
		if (bIdle)
		{
			if (delta >= idleTime)
			{
				PlayAnim(anim);
				bIdle = false;
			}
		}
		else
		{
			if (delta >= animTime)
			{
				PlayAnim(idleAnim);
				bIdle = true;
			}
		}

	}
	
	void PlayAnim(string anim)
	{
		if (mAnimator == null)
		{
			return;
		}

		if (!string.IsNullOrEmpty (anim))
		{
			mAnimator.CrossFade(anim, 0.5f);
		}
		fSwitchAnimTime = Time.time;
	}
}

public class NpcMove : MonoBehaviour
{

	/// <summary>
	/// One leg of the route: its curve, the animations at its start and end, candidate acts, and
	/// whether and when to hide after finishing.
	/// </summary>
	[System.Serializable]
	public struct stPathParam
	{
		public PathBezier path;
		public string startAnim;
		public string endAnim;
		public NpcAct[] acts;
		public bool disappear;
		public float beginDisappear;
	}

	public bool loop = true;
	/// <summary>
	/// Seconds to wait after a cycle ends before it restarts.
	/// </summary>
	public float internalTime = 2.0f;

	public stPathParam[] paths;
	/// <summary>
	/// While true, Start and Update do nothing; it defaults to true.
	/// </summary>
	public bool forbid = true;
    public bool adjustRot = true;
	/// <summary>
	/// When set, each cycle runs one randomly chosen leg instead of every leg in order.
	/// </summary>
	public bool onlyOne = false;


    bool bFinished = false;
    float finishTime = 0;
    float mPercentage = 0;
    int curIndex = 0;
    stPathParam curPathParam;

    Animator mAnimator;
    SkinnedMeshRenderer[]avatarSMR;

    NpcAct mCurNpcAct = null;
	bool bSMRVis = true;

    bool hasPaused = false;


	void Start()
	{
        if (forbid)
        {
            return;
        }

        // Only setup for onlyOne plays the start animation; in ordered mode the first leg begins
        // without one.
        mAnimator = GetComponent<Animator>();
		avatarSMR = gameObject.transform.GetComponentsInChildren<SkinnedMeshRenderer>();

		if (paths != null && paths.Length > 0)
		{
			if (onlyOne)
			{
				curIndex = RandUtils.Rand(0, paths.Length);
				curPathParam = paths[curIndex];
				PlayAnim(curPathParam.startAnim);
			}
			else
			{
				curPathParam = paths [0];
			}

			if (curPathParam.acts != null && curPathParam.acts.Length > 0)
			{
				mCurNpcAct = curPathParam.acts [RandUtils.Rand (0, curPathParam.acts.Length)];
			}
			else
			{
				mCurNpcAct = null;
			}
		}

	}

	void Update()
	{
        if (forbid)
        {
            return;
        }

        if (paths == null || paths.Length == 0)
		{
			return;
		}

		// A running act freezes movement for the whole frame.
		if (mCurNpcAct != null && mCurNpcAct.Executing && !mCurNpcAct.Completed)
		{
			mCurNpcAct.Update();
			return;
		}

		if (bFinished)
        {
            float delta = Time.time - finishTime;

			// Hides the renderers beginDisappear seconds after finishing; they are shown again
			// when the next cycle starts.
			if(curPathParam.disappear && delta >= curPathParam.beginDisappear && bSMRVis)
			{
				SetVisibleState(false);
			}

            if (!loop)
            {
                return;
            }

            if (delta < internalTime)
                return;

            bFinished = false;
            mPercentage = 0;

			if(onlyOne)
			{
				curIndex = RandUtils.Rand(0, paths.Length);
				curPathParam = paths[curIndex];
				
				PlayAnim(curPathParam.startAnim);

				if (curPathParam.acts != null && curPathParam.acts.Length > 0)
				{
					mCurNpcAct = curPathParam.acts [RandUtils.Rand (0, curPathParam.acts.Length)];
				}
				else
				{
					mCurNpcAct = null;
				}

                hasPaused = false;
			}
			else
			{
            	curIndex = 0;
			}
            
            curPathParam = paths[curIndex];
			if (curPathParam.acts != null && curPathParam.acts.Length > 0)
			{
				mCurNpcAct = curPathParam.acts[RandUtils.Rand(0, curPathParam.acts.Length)];
			}
			else
			{
				mCurNpcAct = null;
			}

			if(!bSMRVis)
			{
				SetVisibleState(true);
			}
        }


		float diffper = 0;
		// Progress grows by deltaTime / PathTime, so a 4 s PathTime at 60 fps adds about 0.0042 a
		// frame and finishes in about 4 s.
		mPercentage += Time.deltaTime * (1.0f / curPathParam.path.PathTime);
		mPercentage = Mathf.Clamp01(mPercentage);
		diffper = RecalculatePercentage(mPercentage);
        // Taken before the move, the offset is the direction of travel; y is zeroed so the NPC
        // only turns about the vertical axis.
        Vector3 offset = curPathParam.path.GetPathPosition(diffper) - transform.position;
        Vector3 pos = curPathParam.path.GetPathPosition(diffper);
		transform.position = pos;
        if (offset != Vector3.zero && adjustRot)
        {
            offset.y = 0;
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(offset), Time.deltaTime * 15);
        }


        // The leg counts as done at 0.99 rather than exactly 1.
        if (mPercentage >= 0.99f)
        {
			if(onlyOne)
			{
				bFinished = true;
				finishTime = Time.time;
				PlayAnim(curPathParam.endAnim);
                hasPaused = false;
			}
			else
			{
	            // In ordered mode only the last leg ends the cycle; earlier legs hand over at once
	            // with a freshly drawn act.
	            if (curIndex == paths.Length - 1)
	            {
	                bFinished = true;
	                finishTime = Time.time;
	            }
	            else
	            {
	                curIndex++;
	                mPercentage = 0;
	                curPathParam = paths[curIndex];

	                if (curPathParam.acts != null && curPathParam.acts.Length > 0)
	                {
	                    mCurNpcAct = curPathParam.acts[RandUtils.Rand(0, curPathParam.acts.Length)];
	                }
	                else
	                {
	                    mCurNpcAct = null;
	                }
	            }
			}

			// Resets whichever act is now current so it draws a new trigger percent.
			if(mCurNpcAct != null)
			{
				mCurNpcAct.Reset();
			}
        }
		// do acts
		else if (mCurNpcAct != null)
		{
			// Truncates progress, so 0.457 gives 45; the act fires only on the frame this equals
			// its chosen percent.
			int per = (int)(diffper * 100);
			if (mCurNpcAct.CanExecute(per))
				mCurNpcAct.DoAct(transform, mAnimator);
		}

	}

	/// <summary>
	/// Remaps overall progress through the current curve's easing. With 4 curves, normalized 0.6
	/// falls in curve 2 at local 0.4 and returns Curve.Evaluate(0.4) / 4 + 0.5. With no control
	/// points, or no easing on that curve, the input comes back unchanged.
	/// </summary>
	float RecalculatePercentage(float percentage)
	{
		if(curPathParam.path.numberOfControlPoints == 0)
		{
			return percentage;
		}
		float percentPerCurve = 1 / (float)curPathParam.path.numberOfCurves;
		float nPer = curPathParam.path.GetNormalisedT(percentage);
		
		int curveIndex = Mathf.FloorToInt(nPer / percentPerCurve);
		float localPercentage = Mathf.Clamp01((nPer - (curveIndex * percentPerCurve)) * curPathParam.path.numberOfCurves);
		
		if (curPathParam.path.controlPoints[curveIndex].Curve != null)
			return (curPathParam.path.controlPoints[curveIndex].Curve.Evaluate(localPercentage) /
				curPathParam.path.numberOfCurves) + (curveIndex * percentPerCurve);

		return percentage;
	}


	void PlayAnim(string act)
	{
		if (mAnimator == null || string.IsNullOrEmpty(act))
			return;
		
		mAnimator.CrossFade(act, 0.4f);

	}

	/// <summary>
	/// Switches every skinned renderer and records the state in bSMRVis, so hiding and showing each
	/// happen once per cycle.
	/// </summary>
	void SetVisibleState(bool bVis)
	{
		if (avatarSMR != null)
		{
			for (int ind = 0; ind < avatarSMR.Length; ind++)
			{
				SkinnedMeshRenderer smr = avatarSMR[ind];
				if (smr != null)
				{
					smr.enabled = bVis;
				}
			}
		}
		bSMRVis = bVis;
	}

}
