/// <summary>
/// Event ids for team prefab, adjutant and fellow-detail messages. Five of them reuse GameEventIDs
/// values, and two have numbers of their own, 7310012 and 7310013.
/// </summary>
public class CEvent
{
    public const int PrefabTeamChanged = GameEventIDs.EID_UI_REFRESH_PREFAB_TEAM;
    public const int PrefabTeamSelected = GameEventIDs.EID_UI_SELECT_PREFAB_TEAM;
    public const int REQUEST_ADJUTANT_CHANGE = GameEventIDs.EID_ADJUTANT_FELLOW_CHANGE;
    public const int REQUEST_CABIN_LEVELUP = GameEventIDs.EID_ADJUTANT_CABIN_LEVEL_UP;
    public const int UI_FELLOW_INFORMATION_CLOSE = GameEventIDs.EID_UI_FELLOW_DETAIL_CLOSE;
    public const int REQUEST_CABIN_INTRO_FELLOWHEAD_FRAME = 7310012;
    public const int Game_Battle_Dispose = 7310013;
}
