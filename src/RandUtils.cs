/*
 * Seeds Unity's random generator from the time of day; draws are integers with exclusive upper
 * bounds.
 */
using UnityEngine;

public class RandUtils
{
    public static void Initialize()
    {
        Random.seed = (int)System.DateTime.Now.TimeOfDay.TotalSeconds;
    }

    public static int Rand()
    {
        return Random.Range(1, 10000);
    }

    public static int Rand(int Min, int Max)
    {
        return Random.Range(Min, Max);
    }
}
