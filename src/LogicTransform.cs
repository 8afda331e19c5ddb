/*
 * Keeps a logical position, facing, scale, layer and hit shape apart from a Unity Transform and
 * pushes them to one on demand. Each SetPosition is stamped into a five-slot ring buffer, and
 * UpdateTransform shows the position as it was interpolate_position_delay seconds earlier until
 * the buffer reports it has caught up; ForceSync snaps instead. mMatrixDirty makes transform
 * queries rebuild the matrices lazily, mGoDirty pushes rotation, scale and layer, and
 * mPositionDirty keeps interpolation going. An optional parent keeps local values that are turned
 * into world values through the parent's matrices.
 */
using UnityEngine;

/// <summary>
/// Init must run before Add or Interpolate, since only Init allocates the array. Records written by
/// Init or Reset carry time 0, so they count as older than any later query.
/// </summary>
public struct InterpolateCache
{
    const int cache_size = 5;
    InterpolateRecord[] records;
    int last;//最后一条记录

    public void Init(Vector3 pos)
    {
        records = new InterpolateRecord[cache_size];
        for (var i = 0; i < cache_size; ++i)
        {
            records[i].pos = pos;
            records[i].time = 0;
        }
        last = 0;
    }

    public void Reset(Vector3 pos)
    {
        for (var i = 0; i < cache_size; ++i)
        {
            records[i].pos = pos;
            records[i].time = 0;
        }
        last = 0;
    }

    public void Add(Vector3 pos)
    {
        // The index advances before writing, so last always holds the newest record and (last + 1)
        // wraps to the oldest.
        last = (last + 1) % cache_size;
        records[last].time = Time.time;
        records[last].pos = pos;
    }

    /// <summary>
    /// 根据current所在时间内插
    /// </summary>
    /// <returns>true表示位置在目标点且不再需要更新</returns>
    public bool Interpolate(float time, out Vector3 pos)
    {
        // Once the query time reaches the newest stamp, within 0.001, the newest position is final
        // and true tells the caller to stop.
        if (records[last].time <= time + 0.001f)
        {
            pos = records[last].pos;
            return true;
        }
        // Walks backward over the other four slots and interpolates from the first record no newer
        // than the query straight to the newest one. Example: a record at 1.0 with the newest at
        // 1.1 and a query of 1.05 gives 0.05 / 0.1 = 0.5. If all are newer, the oldest slot's
        // position is used.
        for (int i = (last + cache_size - 1) % cache_size; i != last; i = (i + cache_size - 1) % cache_size)
        {
            if (records[i].time <= time)
            {
                pos = Vector3.Lerp(records[i].pos, records[last].pos, (time - records[i].time) / (records[last].time - records[i].time));
                return false;
            }
        }
        pos = records[(last + 1) % cache_size].pos;
        return false;
    }
}

public class LogicTransform
{
    private const float interpolate_position_delay = 0.066f;

    private bool mGoDirty;
    private bool mMatrixDirty;
    private bool mPositionDirty;
    private Matrix4x4 mLocalToWorld;
    private Matrix4x4 mWorldToLocal;

    private InterpolateCache mPositionCache;

    private LogicTransform mParent;

    private Vector3 mLocalPosition;
    private Vector3 mLocalForward;

    /// <summary>
    /// Set only while UpdateFromParent writes world values, so SetPosition and LookForward don't
    /// recompute the local values those world values were just derived from.
    /// </summary>
    private bool mIsSettingFromParent;

    #region attributes

    public Vector3 Position { get; private set; }

    public Vector3 Forward { get; private set; }

    public Vector3 Up { get; private set; }

    public Vector3 Right
    {
        get
        {
            return Vector3.Cross(Up, Forward);
        }
    }

    public float Scale { get; private set; }

    private int mLayer;

    public int Layer
    {
        get
        {
            return mLayer;
        }
        set
        {
            mLayer = value;
            mGoDirty = true;
        }
    }

    public string LayerName
    {
        get
        {
            return LayerMask.LayerToName(Layer);
        }
        set
        {
            Layer = LayerMask.NameToLayer(value);
        }
    }

    public Vector3 HitSize { get; set; }

    public LogicTransformHitType HitType { get; set; }

    public float HitHeight
    {
        get
        {
            return HitSize.y;
        }
    }

    public float HitRadius
    {
        get
        {
            return HitSize.x;
        }
    }
    
    public bool KeepHorizontalLook { get; set; }

    /// <summary>
    /// 父结点
    /// </summary>
    public LogicTransform Parent
    {
        get
        {
            return mParent;
        }
    }

    /// <summary>
    /// 局部坐标
    /// </summary>
    public Vector3 LocalPosition
    {
        get
        {
            // Without a parent, local and world values are the same, so the getter returns
            // Position and the setter goes straight to SetPosition.
            return mParent != null ? mLocalPosition : Position;
        }
        set
        {
            if (mParent != null)
            {
                mLocalPosition = value;
                UpdateFromParent();
            }
            else
            {
                SetPosition(value);
            }
        }
    }

    /// <summary>
    /// 朝向
    /// </summary>
    public Vector3 LocalForward
    {
        get
        {
            return mParent != null ? mLocalForward : Forward;
        }
        set
        {
            if (mParent != null)
            {
                mLocalForward = value;
                UpdateFromParent();
            }
            else
            {
                LookForward(value);
            }
        }
    }

    #endregion

    #region api

    public LogicTransform()
    {
        Position = Vector3.zero;
        Forward = Vector3.forward;
        Up = Vector3.up;
        KeepHorizontalLook = true;
        Scale = 1f;
        HitSize = new Vector3(0.5f, 1.8f, 0f);
        HitType = LogicTransformHitType.Cylinder;
        mPositionCache.Init(Position);
        mGoDirty = true;
        mPositionDirty = true;
        UpdateMatrix();
    }

    public LogicTransform(Vector3 position, Vector3 forward, LogicTransformHitType hitType = LogicTransformHitType.Box, Vector3 hitSize = new Vector3())
    {
        Position = position;
        Forward = forward;
        Up = Vector3.up;
        KeepHorizontalLook = true;
        Scale = 1f;
        HitSize = hitSize;
        HitType = hitType;
        mPositionCache.Init(Position);
        mGoDirty = true;
        mPositionDirty = true;
        UpdateMatrix();
    }

    public void UpdateTransform(Transform transform)
    {
        if (transform.GetComponent<FixTransform>() != null)
        {
            return;
        }
        if (mPositionDirty)
        {
            Vector3 position;
            // Samples the buffer 0.066 s in the past; mPositionDirty stays set until Interpolate
            // reports the newest record has been reached.
            mPositionDirty = !mPositionCache.Interpolate(Time.time - interpolate_position_delay, out position);
            transform.position = position;
        }
        if (mGoDirty)
        {
            transform.LookAt(transform.position + Forward, Up);
            transform.localScale = Vector3.one * Scale;

            if(transform.gameObject.layer != Layer)
                Common.SetGameObjectLayer(transform.gameObject, Layer);

            mGoDirty = false;
        }
    }

    public void ForceSync(Transform transform)
    {
        if (transform.GetComponent<FixTransform>() != null)
        {
            return;
        }
        transform.position = Position;
        transform.LookAt(transform.position + Forward, Up);
        transform.localScale = Vector3.one * Scale;
        if (transform.gameObject.layer != Layer)
            Common.SetGameObjectLayer(transform.gameObject, Layer);
        // Refilling the buffer with the current position stops any pending interpolation from
        // pulling the object back to older positions.
        mPositionCache.Reset(Position);
        mGoDirty = false;
        mPositionDirty = false;
    }

    public virtual void SetPosition(Vector3 position)
    {
        Position = position;
        mPositionCache.Add(position);
        mPositionDirty = true;
        mMatrixDirty = true;
        if (mParent != null && !mIsSettingFromParent)
        {
            UpdateLocal();
        }
    }

    public virtual void LookForward(Vector3 forward, Vector3 up = new Vector3())
    {
        // With KeepHorizontalLook the vertical part is dropped and Up reset to world up. In both
        // branches a direction within 0.001 of the current Forward returns early without raising
        // any dirty flag.
        if (KeepHorizontalLook)
        {
            Vector3 h = forward.SetY(0f);                                          // 保持水平移动
            forward = h.normalized;

            if (PocHelper.FEqual(forward, Forward, 0.001f))
            {
                return;
            }

            Forward = forward.normalized;
            Up = Vector3.up;
        }
        else
        {
            if (PocHelper.FEqual(forward, Forward, 0.001f))
            {
                return;
            }

            Forward = forward.normalized;
            // A zero up, the default, keeps the current Up; FixUpDir then makes Up perpendicular
            // to the new Forward either way.
            if (up != new Vector3())
            {
                Up = up.normalized;
            }

            FixUpDir();
        }
        
        mGoDirty = true;
        mMatrixDirty = true;
        if (mParent != null && !mIsSettingFromParent)
        {
            UpdateLocal();
        }
    }

    public virtual void SetScale(float s)
    {
        Scale = s;
        mGoDirty = true;
        mMatrixDirty = true;
    }

    public void LookAt(Vector3 lookAt, Vector3 up = new Vector3())
    {
        if(PocHelper.FEqual(lookAt, Position, 0.01f))
        {
            return;
        }

        LookForward((lookAt - Position).normalized, up);
    }

    public Vector3 TransformPoint(Vector3 v)
    {
        if (mMatrixDirty)
        {
            UpdateMatrix();
        }
        return mLocalToWorld.MultiplyPoint(v);
    }

    public Vector3 InverseTransformPoint(Vector3 v)
    {
        if (mMatrixDirty)
        {
            UpdateMatrix();
        }
        return mWorldToLocal.MultiplyPoint(v);
    }

    public Vector3 TransformDirection(Vector3 d)
    {
        if (mMatrixDirty)
        {
            UpdateMatrix();
        }
        return mLocalToWorld.MultiplyVector(d);
    }

    public Vector3 InverseTransformDirection(Vector3 d)
    {
        if (mMatrixDirty)
        {
            UpdateMatrix();
        }
        return mWorldToLocal.MultiplyVector(d);
    }

    public bool CheckHitBox(Vector3 pos, Vector3 dir, Vector3 size)
    {
        // Both box tests treat pos as the centre of a box of the given size facing dir, and this
        // object as standing on Position with its middle HitHeight / 2 above it. An axis passes
        // when the centres are within the summed half-extents: vertically along Up, lengthwise
        // along dir with HitRadius added to size.z / 2, sideways along Up × dir with HitRadius
        // added to size.x / 2. Example: size.z 4 and HitRadius 0.5 accept a lengthwise gap up to
        // 2.5.
        var hitDir = Position - pos;
        if (Mathf.Abs(Vector3.Dot(hitDir, Up) + 0.5f * HitHeight) > 0.5f * (size.y + HitHeight))
        {
            return false;
        }
        if (Mathf.Abs(Vector3.Dot(hitDir, dir)) > 0.5f * size.z + HitRadius)
        {
            return false;
        }
        return Mathf.Abs(Vector3.Dot(hitDir, Vector3.Cross(Up, dir))) <= 0.5f * size.x + HitRadius;
    }

    public bool CheckHitBoxUnscrict(Vector3 pos, Vector3 dir, Vector3 size)
    {
        var hitDir = Position - pos;
        // Same test with each side scaled by 100000 and rounded to an integer, so sides differing
        // by less than about 0.00001 compare equal and borderline contacts count as hits.
        if (Mathf.RoundToInt(Mathf.Abs(Vector3.Dot(hitDir, Up) + 0.5f * HitHeight) * 100000) > Mathf.RoundToInt(0.5f * (size.y + HitHeight) * 100000))
        {
            return false;
        }
        if (Mathf.RoundToInt(Mathf.Abs(Vector3.Dot(hitDir, dir)) * 100000) > Mathf.RoundToInt((0.5f * size.z + HitRadius) * 100000))
        {
            return false;
        }
        return Mathf.RoundToInt(Mathf.Abs(Vector3.Dot(hitDir, Vector3.Cross(Up, dir))) * 100000) <= Mathf.RoundToInt((0.5f * size.x + HitRadius) * 100000);
    }

    public bool CheckHitCylinder(Vector3 pos, float radius, float height)
    {
        var hitDir = Position - pos;
        // Uses the world y axis rather than Up: horizontal distance against the summed radii, then
        // the same centre-to-centre vertical check as the box tests.
        if (hitDir.SetY(0f).sqrMagnitude > (radius + HitRadius) * (radius + HitRadius))
        {
            return false;
        }
        return Mathf.Abs(hitDir.y + 0.5f * HitHeight) <= 0.5f * (height + HitHeight);
    }

    #endregion

    #region internal function

    public void SetParent(LogicTransform parent, bool keepWorldTransform = false)
    {
        mParent = parent;
        if (mParent != null)
        {
            // keepWorldTransform leaves the object where it is and derives local values; otherwise
            // the object snaps to the parent's origin facing the parent's forward.
            if (keepWorldTransform)
            {
                UpdateLocal();
            }
            else
            {
                LocalPosition = Vector3.zero;
                LocalForward = Vector3.forward;
            }
        }
    }
    
    void UpdateLocal()
    {
        mLocalPosition = mParent.InverseTransformPoint(Position);
        mLocalForward = mParent.InverseTransformDirection(Forward);
    }

    protected void UpdateFromParent()
    {
        mIsSettingFromParent = true;
        SetPosition(mParent.TransformPoint(mLocalPosition));
        LookForward(mParent.TransformDirection(mLocalForward));
        mIsSettingFromParent = false;
    }

    void UpdateMatrix()
    {
        // Axis columns carry Scale, so InverseTransformPoint also divides distances by Scale.
        mLocalToWorld.SetColumn(0, Right * Scale);
        mLocalToWorld.SetColumn(1, Up * Scale);
        mLocalToWorld.SetColumn(2, Forward * Scale);
        mLocalToWorld.SetColumn(3, new Vector4(Position.x, Position.y, Position.z, 1f));
        mWorldToLocal = mLocalToWorld.inverse;

        mMatrixDirty = false;
    }

    void FixUpDir()
    {
        // If Forward and Up are almost parallel, Up is rebuilt from world axes: a forward of
        // straight up gives Forward × right = (0,0,-1), any other uses Forward × (world up ×
        // Forward). Otherwise, unless already perpendicular, Forward × (Up × Forward) strips Up's
        // component along the unit Forward.
        float cos = Mathf.Abs(Vector3.Dot(Forward, Up));
        if (cos > 0.9999f)
        {
            if (PocHelper.FEqual(Forward, Vector3.up, 1e-05f) || PocHelper.FEqual(Forward, Vector3.down, 1e-05f))
            {
                Up = Vector3.Cross(Forward, Vector3.right).normalized;
            }
            else
            {
                Up = Vector3.Cross(Forward, Vector3.Cross(Vector3.up, Forward)).normalized;
            }
        }
        else if (cos > Mathf.Epsilon)
        {
            Up = Vector3.Cross(Forward, Vector3.Cross(Up, Forward)).normalized;
        }
    }

    #endregion

}
