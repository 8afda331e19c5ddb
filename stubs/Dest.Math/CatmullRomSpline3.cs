// Replacement for the Dest.Math spline component CatmullRomSpline3 that PathRouter follows: a
// Catmull-Rom curve through its control points, evaluated over the whole curve by t in [0, 1].
// It sits beside the library's own curve types in src/Dest/Math/SplineTypes.cs.
using System.Collections.Generic;
using UnityEngine;

namespace Dest.Math
{
	public class CatmullRomSpline3 : MonoBehaviour
	{
		/// <summary>The points the curve passes through, in local space (scene data).</summary>
		public List<Vector3> ControlPoints = new List<Vector3>();
		public SplineTypes SplineType = SplineTypes.Open;

		static Vector3 V(float x, float y, float z) { return new Vector3 { x = x, y = y, z = z }; }

		// Picks the segment and the four points around it; u is the position inside the segment.
		void Segment(float t, out Vector3 p0, out Vector3 p1, out Vector3 p2, out Vector3 p3, out float u)
		{
			int count = ControlPoints.Count;
			bool closed = SplineType == SplineTypes.Closed;
			int segments = closed ? count : count - 1;
			float f = System.Math.Max(0f, System.Math.Min(1f, t)) * segments;
			int s = System.Math.Min((int)f, segments - 1);
			u = f - s;
			p0 = Point(s - 1, closed);
			p1 = Point(s, closed);
			p2 = Point(s + 1, closed);
			p3 = Point(s + 2, closed);
		}

		Vector3 Point(int i, bool closed)
		{
			int count = ControlPoints.Count;
			if (closed)
				return ControlPoints[((i % count) + count) % count];
			return ControlPoints[System.Math.Max(0, System.Math.Min(i, count - 1))];
		}

		public Vector3 EvalPosition(float t)
		{
			if (ControlPoints.Count == 0) return default(Vector3);
			if (ControlPoints.Count == 1) return ControlPoints[0];
			Vector3 p0, p1, p2, p3; float u;
			Segment(t, out p0, out p1, out p2, out p3, out u);
			float u2 = u * u, u3 = u2 * u;
			float a = -0.5f * u3 + u2 - 0.5f * u, b = 1.5f * u3 - 2.5f * u2 + 1f, c = -1.5f * u3 + 2f * u2 + 0.5f * u, d = 0.5f * u3 - 0.5f * u2;
			return V(a * p0.x + b * p1.x + c * p2.x + d * p3.x, a * p0.y + b * p1.y + c * p2.y + d * p3.y, a * p0.z + b * p1.z + c * p2.z + d * p3.z);
		}

		/// <summary>The unit direction of travel at t.</summary>
		public Vector3 EvalTangent(float t)
		{
			if (ControlPoints.Count < 2) return default(Vector3);
			Vector3 p0, p1, p2, p3; float u;
			Segment(t, out p0, out p1, out p2, out p3, out u);
			float u2 = u * u;
			float a = -1.5f * u2 + 2f * u - 0.5f, b = 4.5f * u2 - 5f * u, c = -4.5f * u2 + 4f * u + 0.5f, d = 1.5f * u2 - u;
			return Normalized(V(a * p0.x + b * p1.x + c * p2.x + d * p3.x, a * p0.y + b * p1.y + c * p2.y + d * p3.y, a * p0.z + b * p1.z + c * p2.z + d * p3.z));
		}

		public PositionTangent EvalPositionTangent(float t)
		{
			return new PositionTangent { Position = EvalPosition(t), Tangent = EvalTangent(t) };
		}

		/// <summary>Position and tangent, with the binormal across the tangent and world up, and the normal across both.</summary>
		public void EvalFrame(float t, out CurveFrame frame)
		{
			Vector3 tangent = EvalTangent(t);
			Vector3 binormal = Normalized(Cross(tangent, V(0f, 1f, 0f)));
			frame = new CurveFrame { Position = EvalPosition(t), Tangent = tangent, Binormal = binormal, Normal = Cross(binormal, tangent) };
		}

		static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return V(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		static Vector3 Normalized(Vector3 v)
		{
			float len = (float)System.Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);
			return len > 1e-6f ? V(v.x / len, v.y / len, v.z / len) : default(Vector3);
		}
	}
}
