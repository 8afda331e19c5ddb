using UnityEngine;

/// <summary>
/// 角色硬直
/// </summary>
public class FighterStarkBehavior : FighterBehavior
{
}
