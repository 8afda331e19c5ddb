using UnityEngine;

/// <summary>
/// 角色倒地待机状态
/// </summary>
public class FighterDownIdleBehavior : FighterBehavior
{
    
}
