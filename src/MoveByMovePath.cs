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
			// A negative distance is clamped to zero, so the segment search always starts on the
			// first segment.
			if (this.currentDistance < 0f)
			{
				this.currentDistance = 0f;
			}
			float num = this.currentDistance;
			int i;
			// Finds the segment that holds currentDistance, leaving num as the distance into
			// segment i. For example, lengths {3,4} with distance 5 give i=1 and num=2.
			for (i = 0; i < this.movePath.approximateLengths.Length; i++)
			{
				if (num <= this.movePath.approximateLengths[i])
				{
					break;
				}
				num -= this.movePath.approximateLengths[i];
				if (i == this.movePath.approximateLengths.Length - 1)
				{
					// Past the end of the path, the object stays where it is unless repeat
					// restarts it at distance zero.
					if (!this.repeat)
					{
						return;
					}
					i = 0;
					num = 0f;
					this.currentDistance = 0f;
					break;
				}
			}
			int num2 = this.movePath.approximateLengths.Length;
			int num3 = i;
			int num4 = i + 1;
			// The outer Catmull-Rom control points come from neighbours only when the point is
			// marked smooth; otherwise the segment's own end is reused.
			int index = (num3 != 0) ? ((!this.movePath.points[num3].smoothOut) ? num3 : (num3 - 1)) : num3;
			int index2 = (num4 != num2) ? ((!this.movePath.points[num4].smoothIn) ? num4 : (num4 + 1)) : num4;
			Vector3 point = Interpolate.CatmullRom(this.movePath.points[index].point, this.movePath.points[num3].point, this.movePath.points[num4].point, this.movePath.points[index2].point, num, this.movePath.approximateLengths[i]);
			base.transform.position = Interpolate.CatmullRom(this.movePath.points[index].point, this.movePath.points[num3].point, this.movePath.points[num4].point, this.movePath.points[index2].point, num, this.movePath.approximateLengths[i]);
			if (this.alwaysLookforward)
			{
				Vector3 dir = Interpolate.GetDir(this.movePath.points[index].point, this.movePath.points[num3].point, this.movePath.points[num4].point, this.movePath.points[index2].point, num, this.movePath.approximateLengths[i]);
				Vector3 rhs = Vector3.Cross(dir, Vector3.up);
				Vector3 upwards = Vector3.Cross(rhs, dir);
				base.transform.LookAt(base.transform.position + dir, upwards);
			}
			this.currentDistance += this.moveSpeed * Time.deltaTime;
		}
	}
}
