/*
 * Reveals a path's points one after another. GoPath starts a coroutine that calls
 * SetAllActive(false) on every point, then re-enables them in order with three fixed updates
 * between each. mGoPathCor guards against overlapping runs, and mIsGoingPath reports progress.
 * OnDisable restores all points if a run was in flight.
 */
using UnityEngine;
using System.Collections;

public class MapPath : MonoBehaviour 
{
    public bool mIsGoingPath = false;
    private Coroutine mGoPathCor = null;
    public           Transform Begin;
    public           Transform End;
    public           Transform[] Points;

	void Start () 
    {
	
	}
	
	void Update () 
    {
	
	}

    public void GoPath()
    {
        // A second GoPath call while a run is active does nothing.
        if (mGoPathCor == null)
        {
            mIsGoingPath = true;
            mGoPathCor = StartCoroutine(DoPathAnim());
            // The coroutine runs synchronously up to its first yield. With no points, it has
            // already finished and cleared mIsGoingPath by this check, so the handle is dropped
            // and GoPath can run again.
            if (!mIsGoingPath)
                mGoPathCor = null;
        }
    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
        // A run interrupted by disabling would leave later points switched off. This turns them
        // all back on and clears both fields.
        if (mGoPathCor == null)
            return;
        mGoPathCor = null;
        mIsGoingPath = false;
        if (Points == null)
            return;
        for (int i = 0; i < Points.Length; ++i)
        {
            if (Points[i] != null)
                Points[i].SetAllActive(true);
        }
    }

    private IEnumerator DoPathAnim()
    {
        
        if(Points == null || Points.Length <=0)
        {
            mIsGoingPath = false;
            yield break;
        }
        for (int i = 0; i < Points.Length; ++i)
        {
            if (Points[i] != null)
                Points[i].SetAllActive(false);
        }
        // Each point waits three fixed updates before appearing. For example, 5 points at the
        // default 0.02 s fixed step take about 0.3 s.
        for (int i = 0; i < Points.Length; ++i)
        {
            for (int j = 0; j < 3; j++)
            {
                yield return new WaitForFixedUpdate();
            }
            if (Points[i] != null)
                Points[i].SetAllActive(true);
        }
        
        mIsGoingPath = false;
        mGoPathCor = null;
        yield break;       
    }
	
}
