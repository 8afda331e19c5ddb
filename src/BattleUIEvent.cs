/// <summary>
/// Gives the fellow-get open and close event ids the page names used in battle.
/// </summary>
public class BattleUIEvent
{
    public const int OpenHeroGetPage = GameEventIDs.EID_FELLOW_GET_OPEN;
    public const int CloseHeroGetPage = GameEventIDs.EID_FELLOW_GET_CLOSE;
}
