public class CEvent
{
    public const int PrefabTeamChanged = 7310021;
    public const int PrefabTeamSelected = 7310022;
    public const int REQUEST_ADJUTANT_CHANGE = 7310023;
    public const int REQUEST_CABIN_LEVELUP = 7310024;
    public const int UI_FELLOW_INFORMATION_CLOSE = 7310025;
    public const int REQUEST_CABIN_INTRO_FELLOWHEAD_FRAME = 7310026;
    public const int Game_Battle_Fighter_LifeChanged = 7310027;
    public const int Game_Battle_Dispose = 7310028;
    public const int ExitBatttleOk = 7310029;
}
