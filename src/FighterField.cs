/*
 * Defines a box in this object's local space. It spans size.x and size.z centred on the origin,
 * and runs from 0 up to size.y. IsInField tests points against it, ClosestPosition clamps points
 * into it, and FixMovePosition clips a move that leaves it at the point where it crosses the edge.
 * The bounds are set in Start, so queries made before Start see zero bounds.
 */
using UnityEngine;

/// <summary>
/// 站位
/// </summary>
public class FighterField : MonoBehaviour
{
    private const float CompareDeviation = 0.00001f;

    public Vector3 size = new Vector3(10, 5, 20);

    Vector3 localMin;

    Vector3 localMax;

    private void Start()
    {
        // With the default size (10, 5, 20), the bounds are min (-5, 0, -10) and max (5, 5, 10).
        localMin = new Vector3(-size.x * 0.5f, 0, -size.z * 0.5f);
        localMax = new Vector3(size.x * 0.5f, size.y, size.z * 0.5f);
    }

    /// <summary>
    /// 是否在站位范围内
    /// </summary>
    /// <param name="position"></param>
    /// <returns></returns>
    public bool IsInField(Vector3 position)
    {
        Vector3 localPos = transform.InverseTransformPoint(position);
        return PocHelper.IsInRange(localPos, localMin, localMax, CompareDeviation);
    }

    public Vector3 FixMovePosition(Vector3 from, Vector3 to)
    {
        Vector3 localFrom = transform.InverseTransformPoint(from);
        // A move that starts outside the box is returned unchanged.
        if (!PocHelper.IsInRange(localFrom, localMin, localMax, CompareDeviation))
        {
            return to;
        }

        // The start point is clamped so that a point inside only by the tolerance lies exactly on
        // the box before the crossing is computed.
        localFrom = PocHelper.ClampPosition(localFrom, localMin, localMax);
        Vector3 localTo = transform.InverseTransformPoint(to);
        if (PocHelper.IsInRange(localTo, localMin, localMax))
        {
            return to;
        }

        // Finds the crossing point in local space and converts it back to world space.
        return transform.TransformPoint(LocalCrossPosition(localFrom, localTo));
    }

    Vector3 LocalCrossPosition(Vector3 localInside, Vector3 localOutside)
    {
        // For each axis where the end point is more than 0.001 past a face, this works out the
        // fraction of the segment at which that face is reached, and the smallest fraction wins.
        // For example, min.x -5, inside x 0 and outside x -10 give xSpeed 0.5, so Lerp returns x
        // -5.
        float xSpeed = 1;
        float ySpeed = 1;
        float zSpeed = 1;
        const float deviationDistance = 0.001f;
        if (localOutside.x < localMin.x - deviationDistance)
        {
            xSpeed = (localMin.x - localInside.x) / (localOutside.x - localInside.x);
        }
        else if (localOutside.x > localMax.x + deviationDistance)
        {
            xSpeed = (localMax.x - localInside.x) / (localOutside.x - localInside.x);
        }

        if (localOutside.y < localMin.y - deviationDistance)
        {
            ySpeed = (localMin.y - localInside.y) / (localOutside.y - localInside.y);
        }
        else if (localOutside.y > localMax.y + deviationDistance)
        {
            ySpeed = (localMax.y - localInside.y) / (localOutside.y - localInside.y);
        }

        if (localOutside.z < localMin.z - deviationDistance)
        {
            zSpeed = (localMin.z - localInside.z) / (localOutside.z - localInside.z);
        }
        else if (localOutside.z > localMax.z + deviationDistance)
        {
            zSpeed = (localMax.z - localInside.z) / (localOutside.z - localInside.z);
        }     

        float speed = Mathf.Min(xSpeed, ySpeed, zSpeed);
        // A fraction this close to 1 means no axis limited the move, so the end point is clamped
        // to the box instead.
        if (speed >= 0.99999f)
        {
            return PocHelper.ClampPosition(localOutside, localMin, localMax);
        }
        return Vector3.Lerp(localInside, localOutside, speed);
    }

    public Vector3 ClosestPosition(Vector3 position)
    {
        Vector3 localPos = transform.InverseTransformPoint(position);
        // Clamps each axis on its own, giving the nearest point inside the box.
        localPos = Vector3.Min(localPos, localMax);
        localPos = Vector3.Max(localPos, localMin);
        return transform.TransformPoint(localPos);
    }

    public Vector3 Forward
    {
        get
        {
            return transform.forward;
        }
    }

    public Vector3 Up
    {
        get
        {
            return transform.up;
        }
    }

    public Vector3 Right
    {
        get
        {
            return transform.right;
        }
    }

    public Vector3 Position
    {
        get
        {
            return transform.position;
        }
    }

    public float PositionHeight(Vector3 position)
    {
        // The local y value, which is the height above the box floor. It is negative below the
        // floor.
        return transform.InverseTransformPoint(position).y;
    }
}
