/// <summary>
/// Values read under this name (UIBattleDataPage.cs, UIBattleLosePage.cs, UIBattlePausePage.cs, UITreasureShipGame.cs), numbered in declaration order.
/// </summary>
public class GameConstant
{
    public enum DungeonType
    {
        Arena = 0,
        Tower = 1,
        Escort = 2,
        Wild = 3,
        Common = 4,
        Opensky = 5,
        VIP = 6,
    }
    public class OpponentId
    {
        public const int BOSS = 0;
    }
}
