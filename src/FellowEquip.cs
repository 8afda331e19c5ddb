/*
 * Two small types live here. FellowGuideInfo is a holder of guide flags whose Dispose drops the
 * equip array. FellowEquip is an EquipItemNew bound to one fellow and one slot sequence, and it
 * keeps a level-up condition built from its ID and current level. Both its constructor and
 * LevelUpTo rebuild that condition after the base level is set.
 */
using UnityEngine;
using LuaInterface;
using Stopwatch = System.Diagnostics.Stopwatch;

public class FellowGuideInfo
{
    public bool[] equip;
    public bool upstage;
    public bool upstar;

    public FellowGuideInfo()
    {
    }


    public void Dispose( )
    {
        equip = null;
    }
}

/// <summary>
/// 武将装备管理。每个武将实例对应一个实例个装备管理
/// </summary>
public class FellowEquip : EquipItemNew
{
    private int mFellowId;
    private EquipItemNew mNextEquip;
    private EquipLevelUpCondition mCondition;

    public FellowEquip(int fellowID,  int id, int level, int seq)
        : base(id, level)
    {
        mFellowId = fellowID;
        EquipSeq = seq;
        GetNextEquip(level);
        mCondition = new EquipLevelUpCondition(ID, level);
    }

    public EquipLevelUpCondition LevelUpCondition
    {
        get { return mCondition; }
    }

    public EquipItemNew NextEquip
    {
        get { return mNextEquip; }
    }

    /// <summary>
    /// Declared with new rather than override, so a caller holding the object through an
    /// EquipItemNew reference runs the base method and the condition is not rebuilt.
    /// </summary>
    public new void LevelUpTo(int level )
    {
        base.LevelUpTo(level);
        GetNextEquip(level);

        mCondition = new EquipLevelUpCondition(ID, level);
    }

    private void GetNextEquip(int level)
    {
    }
}
