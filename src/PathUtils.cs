/*
 * Shared static state for path picking: the two PathMgr slots, and a gate allowing one random pick
 * per second.
 */
using UnityEngine;


public class PathUtils
{
    public static PathMgr s_MinePathMgr;
    public static PathMgr s_OtherPathMgr;


    public static float s_LastRandomPathTime = 0.0f;
	public static bool CanRandomPath()
	{

		float nowTime = Time.time;

		float offset = nowTime - s_LastRandomPathTime;

		// With the last pick at 3.0, a call at 3.6 returns false; one at 4.0 returns true and
		// moves the mark.
		if(offset >=1.0f)
		{
			s_LastRandomPathTime = nowTime;

			return true;	
		}

		return false;
	}
};
