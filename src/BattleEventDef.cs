public class BattleEventDef
{
    public const int Battle_UI_Show = 7310011;
    public const int Battle_UI_Hide = 7310012;
    public const int Battle_Disposed = 7310013;
    public const int Battle_Restart = 7310014;
    public const int Misc_FighterLifeChanged = 7310015;
    public const int Misc_FighterDispose = 7310016;
    public const int BattleNotify_ShowSSkill = 7310017;
}
