/// <summary>
/// One string table kind, EST_FreightScoreList, with value 0, the default.
/// </summary>
public enum EStringTableType
{
    EST_FreightScoreList = 0
}
