/// <summary>
/// Plain record pairing a reward type and ID with a rank span and item rewards.
/// </summary>
public class AllianceRewardInfo
{
    public int rewardType;
    public int rewardId;
    public int minRank;
    public int maxRank;
    public ItemData[] rewards;
}
