/*
 * Each Count call adds Time.deltaTime and returns true once the total reaches time, then restarts
 * from zero and drops any overshoot.
 */
using UnityEngine;

public class Ticker
{
    private float mTime = 0.0f;
    public bool Count(float time)
    {
        mTime += Time.deltaTime;
        if (mTime >= time)
        {
            mTime = 0.0f;
            return true;
        }
        return false;
    }

    public void Reset()
    {
        mTime = 0;
    }
}
