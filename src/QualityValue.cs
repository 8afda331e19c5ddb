/// <summary>
/// Values read under this name (UILotteryBarViewPage.cs), numbered in declaration order.
/// </summary>
public enum QualityValue
{
    BLUE = 0,
    PURPLE = 1,
    ORANGE = 2,
}
