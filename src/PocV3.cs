/*
 * A plain three-float vector whose + and - operators work component by component; for example,
 * (1,2,3) + (4,5,6) gives (5,7,9).
 */
using UnityEngine;

public struct PocV3
{
    public float x;
    public float y;
    public float z;

	public PocV3(float vx, float vy, float vz)
	{
		x = vx;
		y = vy;
		z = vz;
	}

	public static PocV3 operator+(PocV3 v1, PocV3 v2)
	{
		PocV3 sum = new PocV3();
		sum.x = v1.x + v2.x;
		sum.y = v1.y + v2.y;
		sum.z = v1.z + v2.z;
		return sum;
	}

	public static PocV3 operator-(PocV3 v1, PocV3 v2)
	{
		PocV3 difference = new PocV3();
		difference.x = v1.x - v2.x;
		difference.y = v1.y - v2.y;
		difference.z = v1.z - v2.z;
		return difference;
	}
}
