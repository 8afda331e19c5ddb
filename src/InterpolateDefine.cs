/// <summary>
/// Defines a position sample with a timestamp, and a serializable path point with smoothing flags
/// and a bound Transform.
/// </summary>
public struct InterpolateRecord
{
    public float time;
    public UnityEngine.Vector3 pos;
}

[System.Serializable]
public struct LinePointInfo
{
    public UnityEngine.Vector3 point;
    public bool smoothIn;
    public bool smoothOut;
    public UnityEngine.Transform bindTrasform;
}
