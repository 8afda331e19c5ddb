/*
 * Serializable pairing of a battle buff type with the Unity Sprite configured for it.
 */
using UnityEngine;

[System.Serializable]
public struct BuffUIFlagCfg
{
    public BattleBuffType buffType;
    public Sprite sprite;
}
