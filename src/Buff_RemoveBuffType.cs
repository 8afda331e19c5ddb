public enum Buff_RemoveBuffType
{
    // FighterBuffManager.RemoveBuffByRemoveType: 202 removes one harmful buff at random
    // (BattleBuffDataMgr.IsMatchType); RemoveNegativeBuff passes this.
    RemoveRandom = 202
}
