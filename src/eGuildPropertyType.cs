/// <summary>
/// Its single member takes its value from GuildItem.SET_TYPE_ICON, so both stay equal.
/// </summary>
public enum eGuildPropertyType
{
    GuildProperty_Icon = GuildItem.SET_TYPE_ICON
}
