using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Catmull-Rom splines through path points. A segment runs from p1 to p2 with p0 and p3 as its
/// outer control points; it is sampled at slices + 1 points (t = 0, 1/slices, ... 1), segment after
/// segment, which is the layout MovePath sums its segment lengths from.
/// </summary>
public class Interpolate
{
    /// <summary>
    /// The point at elapsed / duration along the segment from p1 to p2 (p1 when duration is 0).
    /// </summary>
    public static Vector3 CatmullRom(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float elapsed, float duration)
    {
        float t = duration > 0f ? elapsed / duration : 0f;
        float t2 = t * t;
        float t3 = t2 * t;
        return 0.5f * (2f * p1 + (p2 - p0) * t + (2f * p0 - 5f * p1 + 4f * p2 - p3) * t2 + (3f * p1 - p0 - 3f * p2 + p3) * t3);
    }

    /// <summary>
    /// The unit direction of travel at elapsed / duration along the segment.
    /// </summary>
    public static Vector3 GetDir(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float elapsed, float duration)
    {
        float t = duration > 0f ? elapsed / duration : 0f;
        Vector3 d = 0.5f * ((p2 - p0) + 2f * t * (2f * p0 - 5f * p1 + 4f * p2 - p3) + 3f * t * t * (3f * p1 - p0 - 3f * p2 + p3));
        return d.normalized;
    }

    /// <summary>
    /// Samples the spline through the nodes; the end nodes are their own outer control points, and
    /// with loop the path closes back to the first node.
    /// </summary>
    public static IEnumerable<Vector3> NewCatmullRom(Vector3[] nodes, int slices, bool loop)
    {
        int n = nodes.Length;
        if (n < 2)
        {
            if (n == 1)
            {
                yield return nodes[0];
            }
            yield break;
        }
        int segments = loop ? n : n - 1;
        for (int i = 0; i < segments; i++)
        {
            int i1 = i;
            int i2 = (i + 1) % n;
            int i0 = i1 > 0 ? i1 - 1 : (loop ? n - 1 : i1);
            int i3 = i2 + 1 < n ? i2 + 1 : (loop ? (i2 + 1) % n : i2);
            foreach (Vector3 p in Sample(nodes[i0], nodes[i1], nodes[i2], nodes[i3], slices))
            {
                yield return p;
            }
        }
    }

    /// <summary>
    /// Samples the spline through the points' positions; a point's neighbour is an outer control
    /// point only where the point is marked smooth (smoothOut at a segment's start, smoothIn at its
    /// end), as MovePath picks them.
    /// </summary>
    public static IEnumerable<Vector3> NewCatmullRomByPointInfo(LinePointInfo[] points, int slices, bool loop)
    {
        int n = points.Length;
        if (n < 2)
        {
            if (n == 1)
            {
                yield return points[0].point;
            }
            yield break;
        }
        int last = n - 1;
        int segments = loop ? n : n - 1;
        for (int i = 0; i < segments; i++)
        {
            int start = i;
            int end = (i + 1) % n;
            int prev = points[start].smoothOut ? (start != 0 ? start - 1 : (loop ? last : start)) : start;
            int next = points[end].smoothIn ? (end != last ? end + 1 : (loop ? 0 : end)) : end;
            foreach (Vector3 p in Sample(points[prev].point, points[start].point, points[end].point, points[next].point, slices))
            {
                yield return p;
            }
        }
    }

    static IEnumerable<Vector3> Sample(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, int slices)
    {
        int steps = slices > 0 ? slices : 1;
        for (int j = 0; j <= steps; j++)
        {
            yield return CatmullRom(p0, p1, p2, p3, j, steps);
        }
    }
}
