/*
 * Moves LogicTransform targets along a path of LinePointInfo points, with one coroutine per target
 * kept in moveCoroutines. approximateLengths holds one length per segment and is used both to step
 * distance each frame and to sample the Catmull-Rom curve; UpdateApproximateLengths rebuilds it. A
 * sideways offset shifts every point at right angles to the path before the move starts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class MovePath : MonoBehaviour
{
	public int id;

	public float[] approximateLengths;

	public LinePointInfo[] points = new LinePointInfo[0];

	public int slices = 10;

	private Dictionary<LogicTransform, Coroutine> moveCoroutines = new Dictionary<LogicTransform, Coroutine>();

	public void StartMoveTarget(LogicTransform target, float speed, bool hasStartMove, bool lookAtForward, Vector3 offset)
	{
		// Starting a target that is already moving stops its old coroutine first, so each target
		// has at most one.
		if (this.moveCoroutines.ContainsKey(target))
		{
			base.StopCoroutine(this.moveCoroutines[target]);
			this.moveCoroutines.Remove(target);
		}
		this.moveCoroutines.Add(target, base.StartCoroutine(this.DoMoveTarget(target, speed, hasStartMove, lookAtForward, offset)));
	}

	private IEnumerator DoMoveTarget(LogicTransform target, float speed, bool hasStartMove, bool lookAtForward, Vector3 offset)
	{
		LinePointInfo[] offsetPoints = this.GetOffsetPoints(offset.x);
		if (offsetPoints == null)
		{
			yield break;
		}
		int currentSegmentIdx = 0;
		float distanceInCurrentSegment = 0f;
		bool moveEnd = false;
		Vector3 startPosition = offsetPoints[0].point;
		// With hasStartMove, the target first walks in a straight line to the path's start, facing
		// it, before the curve begins.
		if (hasStartMove && !PocHelper.FEqual(target.Position, startPosition, 0.01f))
		{
			target.LookAt(startPosition, default(Vector3));
			while (!PocHelper.FEqual(target.Position, startPosition, 0.01f))
			{
				yield return 1;
				target.SetPosition(Vector3.MoveTowards(target.Position, startPosition, speed * Time.deltaTime));
			}
		}
		target.SetPosition(startPosition);
		while (!moveEnd)
		{
			// Each pass yields before advancing, so the first step along the curve comes on the
			// frame after the target is placed at the start.
			yield return 1;
			distanceInCurrentSegment += Time.deltaTime * speed;
			// Extra distance carries into later segments. Past the last segment it is clamped to
			// that segment's end, so the final frame lands on the end point before the loop exits.
			while (distanceInCurrentSegment > this.approximateLengths[currentSegmentIdx])
			{
				if (currentSegmentIdx >= this.approximateLengths.Length - 1)
				{
					distanceInCurrentSegment = this.approximateLengths[currentSegmentIdx];
					moveEnd = true;
					break;
				}
				distanceInCurrentSegment -= this.approximateLengths[currentSegmentIdx];
				currentSegmentIdx++;
			}
			int last = this.approximateLengths.Length;
			int start = currentSegmentIdx;
			int end = currentSegmentIdx + 1;
			// Smoothing flags come from points while positions come from offsetPoints; both arrays
			// have the same length, so the indices match.
			int prev = (start != 0) ? ((!this.points[start].smoothOut) ? start : (start - 1)) : start;
			int next = (end != last) ? ((!this.points[end].smoothIn) ? end : (end + 1)) : end;
			Vector3 position = Interpolate.CatmullRom(offsetPoints[prev].point, offsetPoints[start].point, offsetPoints[end].point, offsetPoints[next].point, distanceInCurrentSegment, this.approximateLengths[currentSegmentIdx]);
			target.SetPosition(position);
			if (lookAtForward)
			{
				Vector3 dir = Interpolate.GetDir(offsetPoints[prev].point, offsetPoints[start].point, offsetPoints[end].point, offsetPoints[next].point, distanceInCurrentSegment, this.approximateLengths[currentSegmentIdx]);
				Vector3 rhs = Vector3.Cross(dir, Vector3.up);
				Vector3 upwards = Vector3.Cross(rhs, dir);
				target.LookForward(dir, upwards);
			}
		}
		this.moveCoroutines.Remove(target);
		yield break;
	}

	public void StopMoveTarget(LogicTransform target)
	{
		if (this.moveCoroutines.ContainsKey(target))
		{
			base.StopCoroutine(this.moveCoroutines[target]);
			this.moveCoroutines.Remove(target);
		}
	}

	public bool IsTargetMove(LogicTransform target)
	{
		return this.moveCoroutines.ContainsKey(target);
	}

	public bool HasTargetMove
	{
		get
		{
			return this.moveCoroutines.Count > 0;
		}
	}

	public Vector3 GetEndPositionWithOffset(Vector3 offset)
	{
		if (this.points == null || this.points.Length == 0)
		{
			return Vector3.zero;
		}
		if (this.points.Length == 1)
		{
			return this.points[0].point;
		}
		// Uses the same sideways shift as the last point in GetOffsetPoints, so the result matches
		// where a move with this offset ends.
		return this.points[this.points.Length - 1].point + UnityEngineExtends.SetY(Vector3.Cross(this.points[this.points.Length - 1].point - this.points[this.points.Length - 2].point, Vector3.up), 0f).normalized * offset.x;
	}

	private LinePointInfo[] GetOffsetPoints(float offsetValue)
	{
		if (this.points == null || this.points.Length == 0)
		{
			return null;
		}
		if (this.points.Length == 1)
		{
			return new LinePointInfo[]
			{
				this.points[0]
			};
		}
		LinePointInfo[] shifted = new LinePointInfo[this.points.Length];
		this.points.CopyTo(shifted, 0);
		// Each point moves along the horizontal perpendicular of the chord from its previous point
		// to its next; the first point uses the chord to its next. For example, chord (0,0,4)
		// crosses with up to give (-1,0,0) after normalizing, so offsetValue 2 shifts the point by
		// (-2,0,0).
		for (int i = 0; i < shifted.Length - 1; i++)
		{
			int pointIndex = i;
			int nextIndex = pointIndex + 1;
			int prevIndex = (pointIndex != 0) ? (pointIndex - 1) : pointIndex;
			Vector3 chord = this.points[nextIndex].point - this.points[prevIndex].point;
			Vector3 side = UnityEngineExtends.SetY(Vector3.Cross(chord, Vector3.up), 0f).normalized;
			shifted[pointIndex].point = this.points[pointIndex].point + side * offsetValue;
		}
		// The last point has no next point, so it uses the direction of its final segment.
		shifted[shifted.Length - 1].point = this.points[shifted.Length - 1].point + UnityEngineExtends.SetY(Vector3.Cross(this.points[shifted.Length - 1].point - this.points[shifted.Length - 2].point, Vector3.up), 0f).normalized * offsetValue;
		return shifted;
	}

	private void UpdateApproximateLengths()
	{
		if (this.points.Length < 2)
		{
			return;
		}
		if (this.approximateLengths == null || this.approximateLengths.Length != this.points.Length - 1)
		{
			this.approximateLengths = new float[this.points.Length - 1];
		}
		for (int i = 0; i < this.approximateLengths.Length; i++)
		{
			this.approximateLengths[i] = 0f;
		}
		IEnumerator<Vector3> enumerator = Interpolate.NewCatmullRomByPointInfo(this.points, this.slices, false).GetEnumerator();
		Vector3 previous = Vector3.zero;
		bool hasPrevious = false;
		int sampleIndex = 0;
		while (enumerator.MoveNext())
		{
			if (hasPrevious)
			{
				// Step lengths are grouped by sample index. With slices 10, the steps ending at
				// samples 1 to 11 add to segment 0, and those ending at samples 12 to 22 add to
				// segment 1.
				this.approximateLengths[(sampleIndex - 1) / (this.slices + 1)] += Vector3.Distance(previous, enumerator.Current);
			}
			previous = enumerator.Current;
			hasPrevious = true;
			sampleIndex++;
		}
	}
}
