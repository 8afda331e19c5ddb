public class ClientEvents
{
    public const int UIShow = 7310030;
    public const int UIHide = 7310031;
    public const int BattleScreenShow = 7310032;
    public const int BattleScreenHide = 7310033;
    public const int AddRageValue = 7310034;
    public const int FighterLifeChange = 7310035;
    public const int FighterManaChange = 7310036;
    public const int FighterEnterSkill = 7310037;
    public const int FighterCastBuff = 7310038;
    public const int FighterAddBuff = 7310039;
    public const int FighterHitFly = 7310040;
}
