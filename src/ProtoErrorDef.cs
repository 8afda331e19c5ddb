/// <summary>
/// Ids read under this name (UIRelicFightPage.cs). Ids with no GameEventIDs/FunctionID counterpart take numbers from 120001 up, above every existing event and function id, so EventMgr sees no collision.
/// </summary>
public class ProtoErrorDef
{
    public const int RELIC_WAR_STAGE_BATTLE_STOP_NTF = 120236;
    public const int RELIC_WAR_CONTINOUS_KILL_NTF = 120237;
    public const int RELIC_PLAYER_STATUS_CHG_NTF = GameEventIDs.EID_RELIC_FIGHT_BATTLE_ME_OR_ENEMY_DEAD;
    public const int RELIC_REFRESH_RELIVEPOINT_RESULT = 120241;
    public const int RELIC_WAR_STAGE_BUILD_STATUS = GameEventIDs.EID_RELIC_FIGHT_BATTLE_BUILD_SHOW_OCCUPY_EFFECT;
    public const int RELIC_WAR_PLAYER_ATTACK_NTF = GameEventIDs.EID_RELIC_FIGHT_BATTLE_SHIP_SHOOT_EFFECT;
}
