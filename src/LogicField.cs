/*
 * Models a box-shaped region that can only turn about the world vertical axis, and answers
 * containment, move-clipping, ground-projection and height queries by converting world points into
 * the box's local frame. Position is the box centre, so the local bounds are plus and minus half
 * of Size on each axis. The constructor and SetTransform both rebuild the local-to-world matrix
 * and its cached inverse. SetTransform moves or turns the box but keeps its Size and local bounds.
 */
using UnityEngine;

public class LogicField
{
    private Vector3 mLocalMin;
    private Vector3 mLocalMax;
    private Matrix4x4 mLocalToWorld;
    private Matrix4x4 mWorldToLocal;

    public Vector3 Position { get; private set; }
    public Vector3 Forward { get; private set; }
    public Vector3 Up { get; private set; }
    public Vector3 Right { get; private set; }
    public Vector3 Size{ get; private set; }

    public LogicField(Vector3 pos, Vector3 size, Vector3 forward)
    {
        Position = pos;
        Size = size;
        // Forward is flattened onto the horizontal plane before normalizing, so the box never
        // tilts; Right = Up × Forward gives (1,0,0) for a forward of (0,0,1).
        Forward = forward.SetY(0f).normalized;
        Up = Vector3.up;
        Right = Vector3.Cross(Up, Forward);

        mLocalMin = -0.5f * Size;
        mLocalMax = 0.5f * Size;

        // Vector3 columns widen to Vector4 with w = 0, so with column 3 ending in 1 the bottom row
        // is 0,0,0,1 and the matrix is a rotation plus a translation.
        mLocalToWorld.SetColumn(0, Right);
        mLocalToWorld.SetColumn(1, Up);
        mLocalToWorld.SetColumn(2, Forward);
        mLocalToWorld.SetColumn(3, new Vector4(Position.x, Position.y, Position.z, 1f));
        mWorldToLocal = mLocalToWorld.inverse;
    }

    /// <summary>
    /// 点是否在区域内
    /// </summary>
    public bool IsInField(Vector3 pos)
    {
        var localPos = InverseTransformPoint(pos);
        return PocHelper.IsInRange(localPos, mLocalMin, mLocalMax);
    }

    /// <summary>
    /// 修正从一个点移动到另一个点时只沿着场景内移动
    /// </summary>
    public Vector3 FixMove(Vector3 from, Vector3 to)
    {
        var localFrom = InverseTransformPoint(from);
        // Both endpoints pass through PocHelper.RoundV3 with factor 100000 before the bounds test;
        // a start outside the box, or a target inside it, returns the target unchanged, so only an
        // inside-to-outside move is cut at the boundary.
        localFrom = PocHelper.RoundV3(localFrom, 100000f);
        if (!PocHelper.IsInRange(localFrom, mLocalMin, mLocalMax))
        {
            return to;
        }

        var localTo = InverseTransformPoint(to);
        localTo = PocHelper.RoundV3(localTo, 100000f);
        if (PocHelper.IsInRange(localTo, mLocalMin, mLocalMax))
        {
            return to;
        }

        return TransformPoint(LocalCrossPosition(localFrom, localTo));
    }

    public Vector3 ProjectGround(Vector3 pos)
    {
        // Keeps the local x and z but drops the point to local y = mLocalMin.y, the floor of the
        // box.
        return TransformPoint(InverseTransformPoint(pos).SetY(mLocalMin.y));
    }

    public Vector3 Closest(Vector3 pos)
    {
        var p = InverseTransformPoint(pos);
        p = Vector3.Min(p, mLocalMax);
        p = Vector3.Max(p, mLocalMin);
        return TransformPoint(p);
    }

    public float PositionHeight(Vector3 pos)
    {
        // Height above the box floor: with Size.y = 4 and the box centred at world y 0, a point at
        // world y 1 gives 1 - (-2) = 3.
        return InverseTransformPoint(pos).y - mLocalMin.y;
    }

    public Vector3 TransformPoint(Vector3 v)
    {
        return mLocalToWorld.MultiplyPoint(v);
    }

    public Vector3 InverseTransformPoint(Vector3 v)
    {
        return mWorldToLocal.MultiplyPoint(v);
    }

    public Vector3 TransformDirection(Vector3 d)
    {
        return mLocalToWorld.MultiplyVector(d);
    }

    public Vector3 InverseTransformDirection(Vector3 d)
    {
        return mWorldToLocal.MultiplyVector(d);
    }

    /// <summary>
    /// 点由领域内到领域外的交点
    /// </summary>
    private Vector3 LocalCrossPosition(Vector3 localInside, Vector3 localOutside)
    {
        // Each axis keeps t = 1 unless the outside point passes one of its faces by more than
        // 0.001, in which case t becomes the fraction of the segment where it reaches that face;
        // the smallest t marks the first face hit. Example: x going from 0 to 10 with mLocalMax.x
        // = 5 gives t = 5 / 10 = 0.5, landing on x = 5. When t is 0.999 or more, the outside point
        // is clamped into the box instead.
        var x = 1f;
        var y = 1f;
        var z = 1f;
        if (localOutside.x < mLocalMin.x - 0.001f)
        {
            x = (mLocalMin.x - localInside.x) / (localOutside.x - localInside.x);
        }
        else if (localOutside.x > mLocalMax.x + 0.001f)
        {
            x = (mLocalMax.x - localInside.x) / (localOutside.x - localInside.x);
        }
        if (localOutside.y < mLocalMin.y - 0.001f)
        {
            y = (mLocalMin.y - localInside.y) / (localOutside.y - localInside.y);
        }
        else if (localOutside.y > mLocalMax.y + 0.001f)
        {
            y = (mLocalMax.y - localInside.y) / (localOutside.y - localInside.y);
        }
        if (localOutside.z < mLocalMin.z - 0.001f)
        {
            z = (mLocalMin.z - localInside.z) / (localOutside.z - localInside.z);
        }
        else if (localOutside.z > mLocalMax.z + 0.001f)
        {
            z = (mLocalMax.z - localInside.z) / (localOutside.z - localInside.z);
        }
        var t = Mathf.Min(x, y, z);
        if (t >= 0.999f)
        {
            return PocHelper.ClampPosition(localOutside, mLocalMin, mLocalMax);
        }
        return Vector3.Lerp(localInside, localOutside, t);
    }

    public void SetTransform(Vector3 pos, Vector3 forward)
    {
        Position = pos;
        Forward = forward.SetY(0f).normalized;
        Up = Vector3.up;
        Right = Vector3.Cross(Up, Forward);
        mLocalToWorld.SetColumn(0, Right);
        mLocalToWorld.SetColumn(1, Up);
        mLocalToWorld.SetColumn(2, Forward);
        mLocalToWorld.SetColumn(3, new Vector4(Position.x, Position.y, Position.z, 1f));
        mWorldToLocal = mLocalToWorld.inverse;
    }
}
