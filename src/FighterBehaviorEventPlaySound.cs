/*
 * Adds an audio clip and a repeat flag to the base event.
 */
using UnityEngine;

public class FighterBehaviorEventPlaySound : FighterBehaviorEvent
{
    public AudioClip clip;
    public bool repeat;
}
