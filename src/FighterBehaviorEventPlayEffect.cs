/*
 * Adds an effect object and a start position code to the base event.
 */
using UnityEngine;

public class FighterBehaviorEventPlayEffect : FighterBehaviorEvent
{
    public GameObject go;
    public int startPositionType;
}
