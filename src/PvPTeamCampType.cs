/// <summary>
/// Values read under this name (SeaBattleManager.cs): the "to" the sea battle hands the loading screen.
/// UILoadingScreen loads the land battle for 0 and opens the world map (through Lua) for any other
/// value; 2 is the world map in the loading screens' "to" (BattleSystem.QuitToWorldMap).
/// </summary>
public enum PvPTeamCampType
{
    SeaBattleCamp = 2,
}
