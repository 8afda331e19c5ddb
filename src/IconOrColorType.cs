/// <summary>
/// The entry types of alliance_icon_and_color rows (GuildData.cs), as FillAlliance reads them: 1 a logo, 2 a colour.
/// </summary>
public enum IconOrColorType
{
    ICON = 1,
    COLOR = 2,
}
