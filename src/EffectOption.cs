/*
 * Holds two inspector flags for an effect and has no behaviour of its own.
 */
using UnityEngine;

public class EffectOption : MonoBehaviour
{
    //是否显示地面
    public bool forceGround = false;

    //开大时隐藏此特效
    public bool hideOnUltraSkill = false;
}
