/// <summary>
/// Values read under this name (RewardProcess.cs), numbered in declaration order.
/// </summary>
public enum ShareItemType
{
    HeroTicket = 0,
}
