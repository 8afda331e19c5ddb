public class BattleUIEvent
{
    public const int OpenHeroGetPage = 7310004;
    public const int CloseHeroGetPage = 7310005;
}
