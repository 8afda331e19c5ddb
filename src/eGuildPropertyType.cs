public enum eGuildPropertyType
{
    GuildProperty_Icon = 0
}
