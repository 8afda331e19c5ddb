/// <summary>
/// Values read under this name (InventoryData.cs), numbered in declaration order.
/// </summary>
public class RewardType
{
    public const int REWARD_ITEM_HONORCRYSTAL = 0;
    public const int REWARD_ITEM_BASE = 1;
    public const int REWARD_ITEM_EXP = 2;
    public const int REWARD_ITEM_FOOD = 3;
    public const int REWARD_ITEM_PARAM = 4;
    public const int REWARD_ITEM_SOUL = 5;
    public const int REWARD_ITEM_EQUIPMENT = 6;
    public const int REWARD_ITEM_HERO = 7;
    public const int REWARD_ITEM_CHEST = 8;
    public const int REWARD_ITEM_GEM = 9;
    public const int REWARD_ITEM_BADGE = 10;
}
