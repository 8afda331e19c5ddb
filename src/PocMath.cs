/// <summary>
/// Provides minimum and maximum helpers for float or int pairs and for arrays; a null or empty
/// array returns 0, which cannot be told apart from a genuine 0 result. The pair forms return the
/// second argument on ties and whenever a float comparison is false because of NaN.
/// </summary>
public static class PocMath
{
	public static float Min(float v1, float v2)
	{
		return v1 < v2 ? v1 : v2;
	}

	public static int Min(int v1, int v2)
	{
		return v1 < v2 ? v1 : v2;
	}

	public static float Min(float[] vals)
	{
		// Array scans start from element 0 and replace it only on a strict comparison, so a NaN at
		// index 0 is never replaced while later NaNs are skipped.
		if (vals == null || vals.Length == 0)
		{
			return 0;
		}
		float min = vals[0];
		for (int i = 1; i < vals.Length; i++)
		{
			if (min > vals[i])
			{
				min = vals[i];
			}
		}
		return min;
	}

	public static int Min(int[] vals)
	{
		if (vals == null || vals.Length == 0)
		{
			return 0;
		}
		int min = vals[0];
		for (int i = 1; i < vals.Length; i++)
		{
			if (min > vals[i])
			{
				min = vals[i];
			}
		}
		return min;
	}

	public static float Max(float v1, float v2)
	{
		return v1 > v2 ? v1 : v2;
	}

	public static int Max(int v1, int v2)
	{
		return v1 > v2 ? v1 : v2;
	}

	public static float Max(float[] vals)
	{
		if (vals == null || vals.Length == 0)
		{
			return 0;
		}
		float max = vals[0];
		for (int i = 1; i < vals.Length; i++)
		{
			if (max < vals[i])
			{
				max = vals[i];
			}
		}
		return max;
	}

	public static int Max(int[] vals)
	{
		if (vals == null || vals.Length == 0)
		{
			return 0;
		}
		int max = vals[0];
		for (int i = 1; i < vals.Length; i++)
		{
			if (max < vals[i])
			{
				max = vals[i];
			}
		}
		return max;
	}
}
