/// <summary>
/// Values read under this name (VipData.ItemsAndMonthCard.cs), numbered in declaration order; the success code is 0, as the server answers 0 for success.
/// </summary>
public enum NetResultCode
{
    Ok = 0,
    Busy = 1,
}
