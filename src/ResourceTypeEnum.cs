/// <summary>
/// Values read under this name (FourthWeekActivityData.cs). CREDIT is the diamond currency, item id 2
/// (LocalPlayerInfoData.SetBaseData sets Credit from id 2).
/// </summary>
public enum ResourceTypeEnum
{
    CREDIT = 2,
}
