/// <summary>
/// Values read under this name (EffectUtility.cs): an item's quality, as EnumInfo.VirtualItemQuality numbers it.
/// </summary>
public enum ItemQuality
{
    IQ_Orange = EnumInfo.VirtualItemQuality.Orange,
    IQ_Purple = EnumInfo.VirtualItemQuality.Purple,
}
