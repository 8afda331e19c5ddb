/// <summary>
/// Screen ids read under this name (UISeaBattleActivity.cs). The main screen is the Lua side's: its callers open it
/// with the loading screen's parameters (to/from/music), so it is screen 603, which UIProtocol registers with the
/// loading screen's creator, as the battle's way back opens it.
/// </summary>
public enum eUIID
{
    UIScreenMainPage = 603
}
