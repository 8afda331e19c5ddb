using UnityEngine;

/// <summary>
/// Plain mutable value type; the operators return new copies and never change their operands.
/// </summary>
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

	/// <summary>
	/// Component-wise sum; (1,2,3)+(4,5,6) = (5,7,9).
	/// </summary>
	public static PocV3 operator+(PocV3 v1, PocV3 v2)
	{
		PocV3 v = new PocV3();
		v.x = v1.x + v2.x;
		v.y = v1.y + v2.y;
		v.z = v1.z + v2.z;
		return v;
	}

	public static PocV3 operator-(PocV3 v1, PocV3 v2)
	{
		PocV3 v = new PocV3();
		v.x = v1.x - v2.x;
		v.y = v1.y - v2.y;
		v.z = v1.z - v2.z;
		return v;
	}
}
