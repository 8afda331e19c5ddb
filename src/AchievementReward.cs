/// <summary>
/// Pairs an achievement type and score with an array of reward items; Dispose nulls every array
/// slot before dropping the array, and does nothing when the array is null.
/// </summary>
public struct AchievementReward
{
    public int AchievementType;

    public int Score;

    public ItemData[] RewardItemList;

    public void Dispose()
    {
        if (RewardItemList != null)
        {
            for (int i = 0; i < RewardItemList.Length; ++i)
            {
                RewardItemList[i] = null;
            }
            RewardItemList = null;
        }
    }
}
