/// <summary>
/// Values read under this name (TowerManager.cs). The top is 3, the type TowerData.SortTowerItem gives
/// the last level; the others are numbered in declaration order.
/// </summary>
public enum TowerLvType
{
    TowerLvType_Top = 3,
    TowerLvType_Normal = 1,
    TowerLvType_Broken = 2,
}
