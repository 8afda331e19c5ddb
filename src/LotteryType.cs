/// <summary>
/// Values read under this name (LotteryData.cs), numbered in declaration order.
/// </summary>
public enum LotteryType
{
    LOTTERY_TYPE_DIAMOND = 0,
    LOTTERY_TYPE_PHOTO = 1,
    LOTTERY_TYPE_DIAMOND10 = 2,
}
