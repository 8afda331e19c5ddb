using UnityEngine;

/// <summary>
/// 角色复活
/// </summary>
public class FighterResurrectionBehavior : FighterBehavior
{
}
