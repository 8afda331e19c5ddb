/// <summary>
/// Values read under this name (LotteryData.cs): the diamond draws are LotteryData's TypeDiamondOne and TypeDiamondTen,
/// which its draw reply compares with (the ten-draw's report key is "lottery_type_4"); nothing fixes the photo draw's.
/// </summary>
public enum LotteryType
{
    LOTTERY_TYPE_DIAMOND = LotteryData.TypeDiamondOne,
    LOTTERY_TYPE_PHOTO = 1,
    LOTTERY_TYPE_DIAMOND10 = LotteryData.TypeDiamondTen,
}
