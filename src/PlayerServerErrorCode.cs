/// <summary>
/// Values read under this name (GuildBuildingItem.cs, GuildData.cs), numbered in declaration order; the success code is 0, as the server answers 0 for success.
/// </summary>
public enum PlayerServerErrorCode
{
    OK = 0,
    BUILDING_LEVEL_MAX = 1,
}
