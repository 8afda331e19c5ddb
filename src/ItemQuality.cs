/// <summary>
/// Values read under this name (EffectUtility.cs), numbered in declaration order.
/// </summary>
public enum ItemQuality
{
    IQ_Orange = 0,
    IQ_Purple = 1,
}
