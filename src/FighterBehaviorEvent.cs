/*
 * Base event record holding the frame it fires on and a numeric event type.
 */
using UnityEngine;

public class FighterBehaviorEvent
{
    public int frame;
    public int evType;
}
