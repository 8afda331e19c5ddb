/*
 * Serializable record pairing an event type with the frame number it belongs to.
 */
using UnityEngine;

[System.Serializable]
public class FighterAnimationEvent
{
    public FighterAnimationEventType type;
    public int frame;
}
