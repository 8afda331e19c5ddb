/*
 * Finds the Transform under a character where an effect should attach for an EffectTargetPosType.
 * Foot uses the root itself. The other types are looked up by child name from the first table and,
 * if that finds nothing, from the second table, which differs only in the root bone prefix.
 */
using UnityEngine;

public static class TargetPos
{
    /// <summary>
    /// Indexed by the int value of EffectTargetPosType; entry 0 is empty.
    /// </summary>
    static string[] EffectTargetPos = new string[]{
        string.Empty,   
        "Bip001",       //Foot
        "Blood Point01",//Body
        "Bip001 Prop1", //Head
        "Bip001 Prop2", //LHand
        "Weapon Point01",//RHand
        "Weapon Point02",//LWeapon
    };

    /// <summary>
    /// Fallback names, tried when the first table finds nothing, for rigs whose root bone uses the
    /// shorter prefix.
    /// </summary>
    static string[] EffectTargetPosOther = new string[]{
        string.Empty,   
        "Bip01",       //Foot
        "Blood Point01",//Body
        "Bip01 Prop1", //Head
        "Bip01 Prop2", //LHand
        "Weapon Point01",//RHand
        "Weapon Point02",//LWeapon
    };

    public static Transform GetTargetTransform(GameObject go, EffectTargetPosType posType)
    {
        if (go == null)
        {
            return null;
        }

        return GetTargetTransform(go.transform, posType);
    }

    /// <summary>
    /// Returns null for a null root, for a type not listed in the switch, or when neither name is
    /// found.
    /// </summary>
    public static Transform GetTargetTransform(Transform trans, EffectTargetPosType posType)
    {
        if (trans == null)
        {
            return null;
        }

        Transform t = null;
        switch (posType)
        {
            case EffectTargetPosType.Foot:
                t = trans;
                break;
            case EffectTargetPosType.Body:
            case EffectTargetPosType.Head:
            case EffectTargetPosType.LHand:
            case EffectTargetPosType.RHand:
            case EffectTargetPosType.LWeapon:
            case EffectTargetPosType.RWeapon:
                t = UnityEngineExtends.GetTargetInChildens<Transform>(EffectTargetPos[(int)posType], trans);
                break;
        }

        // Example: for Head on a model whose bone is named "Bip01 Prop1", the first lookup of
        // "Bip001 Prop1" misses and this pass finds it. Body and the weapon points search the same
        // name twice.
        if (t == null)
        {
            switch (posType)
            {
                case EffectTargetPosType.Foot:
                    t = trans;
                    break;
                case EffectTargetPosType.Body:
                case EffectTargetPosType.Head:
                case EffectTargetPosType.LHand:
                case EffectTargetPosType.RHand:
                case EffectTargetPosType.LWeapon:
                case EffectTargetPosType.RWeapon:
                    t = UnityEngineExtends.GetTargetInChildens<Transform>(EffectTargetPosOther[(int)posType], trans);
                    break;
            }
        }
        return t;
    }
}
