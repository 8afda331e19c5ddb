public class ClientEvents
{
    public const int FighterEnterSkill = 7310014;
    public const int FighterCastBuff = 7310015;
    public const int FighterAddBuff = 7310016;
    public const int FighterHitFly = 7310017;
}
