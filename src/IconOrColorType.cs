/// <summary>
/// Values read under this name (GuildData.cs), numbered in declaration order.
/// </summary>
public enum IconOrColorType
{
    ICON = 0,
    COLOR = 1,
}
