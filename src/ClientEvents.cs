/// <summary>
/// Battle event ids for skill entry, buff cast, buff add and hit-fly, each set to its GameEventIDs
/// value.
/// </summary>
public class ClientEvents
{
    public const int FighterEnterSkill = GameEventIDs.EID_BATTLE_NEW_ENTER_SKILL;
    public const int FighterCastBuff = GameEventIDs.EID_BATTLE_NEW_CAST_BUFF;
    public const int FighterAddBuff = GameEventIDs.EID_BATTLE_NEW_ADD_BUFF;
    public const int FighterHitFly = GameEventIDs.EID_BATTLE_NEW_HIT_FLY;
}
