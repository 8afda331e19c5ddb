/*
 * Grades a ship hit. Only Perfect is numbered explicitly (0); Good, Bad and Miss continue
 * implicitly as 1, 2 and 3.
 */
using UnityEngine;

public enum ShipAccuracyGrade
{
    Perfect = 0,
    Good,
    Bad,
    Miss,
}
