using System;
using UnityEngine;

/// <summary>
/// A path of cubic Bezier curves through its control points (world positions with in and out
/// handles). Walkers go along it from 0 to 1 in PathTime seconds; GetNormalisedT turns a share of
/// the path's length into the curve parameter, and each control point's Curve eases the walk
/// along the curve that starts at it.
/// </summary>
public class PathBezier : MonoBehaviour
{
    [Serializable]
    public class ControlPoint
    {
        public Vector3 position;
        public Vector3 handleIn;
        public Vector3 handleOut;
        public AnimationCurve Curve;
    }

    private const int SamplesPerCurve = 20;

    public ControlPoint[] controlPoints = new ControlPoint[0];
    /// <summary>Seconds a walk along the whole path takes.</summary>
    public float PathTime = 6f;
    public float SpeedFactor = 1f;

    private float[] m_Lengths;

    public int numberOfControlPoints
    {
        get { return controlPoints == null ? 0 : controlPoints.Length; }
    }

    public int numberOfCurves
    {
        get { return Mathf.Max(0, numberOfControlPoints - 1); }
    }

    public Vector3 StartPos
    {
        get { return numberOfControlPoints == 0 ? transform.position : controlPoints[0].position; }
    }

    public Vector3 EndPos
    {
        get { return numberOfControlPoints == 0 ? transform.position : controlPoints[numberOfControlPoints - 1].position; }
    }

    /// <summary>
    /// The point at curve parameter t, 0 to 1 over the whole path, each curve taking an equal share.
    /// </summary>
    public Vector3 GetPathPosition(float t)
    {
        if (numberOfCurves == 0)
        {
            return StartPos;
        }
        t = Mathf.Clamp01(t) * numberOfCurves;
        int i = Mathf.Min(Mathf.FloorToInt(t), numberOfCurves - 1);
        return Bezier(controlPoints[i], controlPoints[i + 1], t - i);
    }

    /// <summary>
    /// The curve parameter of the point that lies the share t of the path's length from its start.
    /// </summary>
    public float GetNormalisedT(float t)
    {
        if (numberOfCurves == 0)
        {
            return Mathf.Clamp01(t);
        }
        float[] lengths = Lengths();
        float total = lengths[lengths.Length - 1];
        if (total <= 0f)
        {
            return Mathf.Clamp01(t);
        }
        float target = Mathf.Clamp01(t) * total;
        for (int i = 1; i < lengths.Length; i++)
        {
            if (lengths[i] >= target)
            {
                float step = lengths[i] - lengths[i - 1];
                float part = step > 0f ? (target - lengths[i - 1]) / step : 0f;
                return (i - 1 + part) / (lengths.Length - 1);
            }
        }
        return 1f;
    }

    /// <summary>
    /// Running length at evenly spaced curve parameters, worked out once.
    /// </summary>
    private float[] Lengths()
    {
        int count = numberOfCurves * SamplesPerCurve;
        if (m_Lengths != null && m_Lengths.Length == count + 1)
        {
            return m_Lengths;
        }
        m_Lengths = new float[count + 1];
        Vector3 last = GetPathPosition(0f);
        for (int i = 1; i <= count; i++)
        {
            Vector3 p = GetPathPosition((float)i / count);
            m_Lengths[i] = m_Lengths[i - 1] + Vector3.Distance(last, p);
            last = p;
        }
        return m_Lengths;
    }

    private static Vector3 Bezier(ControlPoint a, ControlPoint b, float t)
    {
        Vector3 p0 = a.position;
        Vector3 p1 = a.position + a.handleOut;
        Vector3 p2 = b.position + b.handleIn;
        Vector3 p3 = b.position;
        float u = 1f - t;
        return u * u * u * p0 + 3f * u * u * t * p1 + 3f * u * t * t * p2 + t * t * t * p3;
    }
}
