using UnityEngine;

/// <summary>
/// One waypoint of a TPath, a child of the path's root. Its in and out types say whether the
/// path comes and goes on a straight line or on a curve; TPath fills in the lengths and, for the
/// waypoints after a curve's start, the curve's samples.
/// </summary>
public class TWayPoint : MonoBehaviour
{
    public enum TWayPointType
    {
        Unknown = 0,
        Line = 1,
        Curve = 2,
    }

    /// <summary>
    /// One sample of a path: where it is, which way it faces, the length of the step to it and
    /// its distance from the path's start.
    /// </summary>
    public struct TWayPointItem
    {
        public Vector3 position;
        public Vector3 forward;
        public float length;
        public float lineLength;
    }

    public TWayPointType inType = TWayPointType.Unknown;
    public TWayPointType outType = TWayPointType.Unknown;
    /// <summary>Seconds a curve from this waypoint lasts; it sets how finely the curve is sampled.</summary>
    public float duration = 1f;

    [HideInInspector]
    public TWayPointItem[] WayPoints;
    /// <summary>Length of the step into this waypoint.</summary>
    [HideInInspector]
    public float Length;
    /// <summary>Distance from the path's start to this waypoint.</summary>
    [HideInInspector]
    public float LineLength;
}
