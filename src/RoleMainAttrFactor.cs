/// <summary>
/// Holds five ratios that convert main attributes into derived stats. The static constructor reads
/// them once from the battle config table before any member is first used. Each table value is in
/// ten-thousandths, so 8000 gives 0.8. If the config table is missing, every ratio stays 0 for the
/// rest of the run.
/// </summary>
public static class RoleMainAttrFactor
{
    static float mIntelligence2MagicAttack;
    static float mPower2Life;
    static float mAgility2PhysicAttack;
    static float mPhysique2PhysicDefence;
    static float mPerception2MagicDefence;
    static RoleMainAttrFactor()
    {
        BattleConfigTable battleConfig = DataTableMgr.Instance.GetBattleConfigTable();
        if (battleConfig != null)
        {
            mIntelligence2MagicAttack = battleConfig.Intelligence2MagicAttack / 10000f;
            mPower2Life = battleConfig.Power2Life / 10000f;
            mAgility2PhysicAttack = battleConfig.Agility2PhysicAttack / 10000f;
            mPhysique2PhysicDefence = battleConfig.Physique2PhysicDefence / 10000f;
            mPerception2MagicDefence = battleConfig.Perception2MagicDefence / 10000f;
        }
    }

    public static float Intelligence2MagicAttack => mIntelligence2MagicAttack;

    public static float Power2Life => mPower2Life;

    public static float Agility2PhysicAttack => mAgility2PhysicAttack;

    public static float Physique2PhysicDefence => mPhysique2PhysicDefence;

    public static float Perception2MagicDefence => mPerception2MagicDefence;
}
