/*
 * Value types for spline sampling: a frame of position plus tangent, normal and binormal vectors,
 * a position–tangent pair, the plane a spline lies in, and whether the spline is open or closed.
 */
using UnityEngine;

namespace Dest.Math
{
    public struct CurveFrame
    {
        public Vector3 Position;
        public Vector3 Tangent;
        public Vector3 Normal;
        public Vector3 Binormal;
    }

    public struct PositionTangent
    {
        public Vector3 Position;
        public Vector3 Tangent;
    }

    public enum SplinePlaneTypes
    {
        XZ = 0,
        XY = 1,
        YZ = 2,
    }

    public enum SplineTypes
    {
        Open = 0,
        Closed = 1,
    }
}
