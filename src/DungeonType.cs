public class DungeonType
{
    public const int Challenge = 0;
    public const int Arena = 1;
    public const int RouteFind = 2;
    public const int Pvp = 3;
    public const int Elite = 4;
    public const int MoneyTemple = 5;
    public const int TreasureSearch = 6;
    public const int Normal = 7;
    public const int RiceBall = 8;
    public const int CURNORMAL = 9;
}
