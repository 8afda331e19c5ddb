/*
 * Keeps a single shared list of touch positions. The z component acts as each point's key when
 * points are updated or removed.
 */
using UnityEngine;
using System.Collections.Generic;

public class InputAgent
{
    #region properties
    public Vector3[] TouchPoints
    {
        // Returns a new array on every read, so later changes to the list do not affect arrays
        // already handed out.
        get { return mTouchPoints.ToArray(); }
    }

    #endregion

    #region methods
    public void PushPoint(Vector3 point)
    {
        mTouchPoints.Add(point);
    }

    /// <summary>
    /// Removes only the first point whose z matches. If nothing matches, the list is unchanged.
    /// </summary>
    public void PopPoint(Vector3 point)
    {
        for (int i = 0; i < mTouchPoints.Count; i++)
        {
            if (mTouchPoints[i].z == point.z)
            {
                mTouchPoints.RemoveAt(i);
                break;
            }
        }
    }

    /// <summary>
    /// Replaces the first point with a matching z; points that were never pushed are ignored.
    /// </summary>
    public void RefreshPoint(Vector3 point)
    {
        for (int i = 0; i < mTouchPoints.Count; i++)
        {
            if (mTouchPoints[i].z == point.z)
            {
                mTouchPoints[i] = point;
                break;
            }
        }
    }
    #endregion

    protected InputAgent() { }
    //单件实例
    private static InputAgent s_Instance; //单件实例
    public static InputAgent Instance
    {
        get
        {
            if (s_Instance == null)
                s_Instance = new InputAgent();
            return s_Instance;
        }
    }

    private List<Vector3> mTouchPoints = new List<Vector3>();
}
