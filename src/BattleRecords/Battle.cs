namespace BattleRecords
{
    /// <summary>
    /// 战斗场次
    /// </summary>
    public class Battle
    {
    }
}
