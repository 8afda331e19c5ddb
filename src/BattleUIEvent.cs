public class BattleUIEvent
{
    public const int OpenHeroGetPage = 7310018;
    public const int CloseHeroGetPage = 7310019;
}
