/// <summary>
/// Pairs an icon name with a colour that is held as a string.
/// </summary>
public struct GuildFlagItem
{
    public string IconName;
    public string Color;
}
