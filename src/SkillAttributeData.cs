/// <summary>
/// A skill's numbers at level 1, read from the first item of its skill base table row: damage
/// type and share, extra damage and its growth per level, buff rate growth, cooldowns (the table
/// holds milliseconds), mana and rage costs and gains, and the skill locks (JSON text).
/// valid is false when the row is missing.
/// </summary>
public class SkillAttributeData
{
    public bool valid;

    public Damage_Type damageType;
    public float attackPercent;
    public float additionDamage;
    public float additionDamageGrow;
    public float buffRateGrow;

    public float cd;
    public float globalCd;
    public float initCd;

    public int manaCost;
    public int rageCost;
    public int manaGain;
    public int rageGain;

    public string skillLock = string.Empty;

    public SkillAttributeData(int id)
    {
        SkillBaseTable table = DataTableMgr.Instance.GetSkillBaseTable(id);
        if (table == null || table.Items == null || table.Items.Count == 0)
        {
            return;
        }
        SkillBaseTable.stSkillBaseItem item = table.Items[0];
        damageType = (Damage_Type)item.AttackType;
        // Shares and growth rates are percentages in the table.
        attackPercent = item.Hurt / 100f;
        additionDamage = item.HurtExtra;
        additionDamageGrow = item.HurtExtraAdd / 100f;
        buffRateGrow = item.BuffRateAdd / 100f;
        cd = item.CD / 1000f;
        globalCd = item.GlobalCD / 1000f;
        initCd = item.InitCD / 1000f;
        manaCost = item.CostMP;
        rageCost = item.CostMP2;
        manaGain = item.GainMP;
        rageGain = item.GainMP2;
        skillLock = item.MutexLock;
        valid = true;
    }

    public void Dispose()
    {
        valid = false;
    }
}
