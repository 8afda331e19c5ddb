/// <summary>
/// Values read under this name (InventoryData.cs), numbered in declaration order.
/// </summary>
public class RewardType
{
    public const int REWARD_ITEM_HONORCRYSTAL = 0;
    public const int REWARD_ITEM_FOOD = 3;
    public const int REWARD_ITEM_PARAM = 4;
}
