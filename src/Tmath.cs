/*
 * Rounds a float to three or two decimal places by scaling, rounding with Mathf.RoundToInt and
 * dividing back; for example, 1.23456 gives 1.235 and 1.23.
 */
using UnityEngine;

public class Tmath
{
    public static float floatRemoveTail(float f)
    {
        return Mathf.RoundToInt(f * 1000) / 1000f;
    }

    public static float floatChangeTail(float f)
    {
        return Mathf.RoundToInt(f * 100) / 100f;
    }
}
