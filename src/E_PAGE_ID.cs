public class E_PAGE_ID
{
    public const int TreasureOtherBox = 7320004;
    public const int SeaBattlePlayScreen = 7320005;
    public const int SucaiPause = 7320006;
}
