/*
 * Moves this object along a MovePath at moveSpeed units per second. It advances currentDistance
 * each frame and samples the Catmull-Rom curve of the segment that holds that distance. With
 * repeat, it starts again from the first point; without it, the object stays at the last position
 * set.
 */
using UnityEngine;

public class MoveByMovePath : MonoBehaviour
{
	public MovePath movePath;

	public float currentDistance;

	public float moveSpeed = 6f;

	public bool repeat;

	public bool alwaysLookforward = true;

	private void Update()
	{
		if (this.movePath != null)
		{
			if (this.currentDistance < 0f)
			{
				this.currentDistance = 0f;
			}
			float segmentDistance = this.currentDistance;
			int i;
			// Finds the segment that holds currentDistance, leaving segmentDistance as the distance
			// into segment i. For example, lengths {3,4} with distance 5 give i=1 and
			// segmentDistance=2.
			for (i = 0; i < this.movePath.approximateLengths.Length; i++)
			{
				if (segmentDistance <= this.movePath.approximateLengths[i])
				{
					break;
				}
				segmentDistance -= this.movePath.approximateLengths[i];
				if (i == this.movePath.approximateLengths.Length - 1)
				{
					if (!this.repeat)
					{
						return;
					}
					i = 0;
					segmentDistance = 0f;
					this.currentDistance = 0f;
					break;
				}
			}
			int segmentCount = this.movePath.approximateLengths.Length;
			int startPoint = i;
			int endPoint = i + 1;
			// The outer control point is the neighbour only when this point is marked smooth on
			// that side; otherwise the point itself is reused. For example, startPoint 2 without
			// smoothOut gives index 2.
			int index = (startPoint != 0) ? ((!this.movePath.points[startPoint].smoothOut) ? startPoint : (startPoint - 1)) : startPoint;
			// endPoint equals segmentCount only at the final point, which has no later neighbour,
			// so that point is reused.
			int index2 = (endPoint != segmentCount) ? ((!this.movePath.points[endPoint].smoothIn) ? endPoint : (endPoint + 1)) : endPoint;
			Vector3 point = Interpolate.CatmullRom(this.movePath.points[index].point, this.movePath.points[startPoint].point, this.movePath.points[endPoint].point, this.movePath.points[index2].point, segmentDistance, this.movePath.approximateLengths[i]);
			base.transform.position = Interpolate.CatmullRom(this.movePath.points[index].point, this.movePath.points[startPoint].point, this.movePath.points[endPoint].point, this.movePath.points[index2].point, segmentDistance, this.movePath.approximateLengths[i]);
			if (this.alwaysLookforward)
			{
				Vector3 dir = Interpolate.GetDir(this.movePath.points[index].point, this.movePath.points[startPoint].point, this.movePath.points[endPoint].point, this.movePath.points[index2].point, segmentDistance, this.movePath.approximateLengths[i]);
				// The two cross products give an up vector tilted from world up so that it stays
				// at right angles to dir when the path climbs or dips.
				Vector3 rhs = Vector3.Cross(dir, Vector3.up);
				Vector3 upwards = Vector3.Cross(rhs, dir);
				base.transform.LookAt(base.transform.position + dir, upwards);
			}
			this.currentDistance += this.moveSpeed * Time.deltaTime;
		}
	}
}
