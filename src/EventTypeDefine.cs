/// <summary>
/// Holds one fixed event id for the activity lottery rank retrieval.
/// </summary>
public class EventTypeDefine
{
    public const int ActLotteryRankget = 7310310;
}
