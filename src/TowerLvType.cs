/// <summary>
/// Values read under this name (TowerManager.cs), numbered in declaration order.
/// </summary>
public enum TowerLvType
{
    TowerLvType_Top = 0,
    TowerLvType_Normal = 1,
    TowerLvType_Broken = 2,
}
