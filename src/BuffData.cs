/*
 * Builds a buff's settings from its table rows and decides, before the buff is applied, whether
 * its limitation pairs allow it on a target. The constructor reads one RoleBuffTable row by id,
 * copies and rescales the columns, splits the Limitation text into {type, argument} pairs, and
 * turns each role_buff_function entry into a BuffFunction. PreCheckLimitations later walks those
 * pairs in stored order against the caster, the target and the skill, and stops at the first pair
 * that fails.
 */
using System.Collections.Generic;

/// <summary>
/// A buff's settings from the role buff tables (BattlePrecacheManager caches them by id): the
/// role_buff row and its role_buff_function entries. Times are in milliseconds as the table holds
/// them; rate and the function values keep the table's 1/10000 scale (Fighter.GetBuffPercentValue).
/// </summary>
public class BuffData
{
    /// <summary>
    /// One role_buff_function entry: the effect kind cast from BuffFuctionType, plus the entry's
    /// Value and AddPercent columns copied unchanged.
    /// </summary>
    public class BuffFunction
    {
        public Buff_Function_Type functionType;
        public int value;
        public int addPercent;
    }

    public int buffID;
    public string name;
    public int buffType;
    public float rate;
    public bool followSkill;
    public int[] filterRules;
    public int[] selectRules;
    public int buffTarget;
    public int availablePeriod;
    public int buffTime;
    public int buffTimeDe;
    public int effectID;
    // No column of role_buff holds a stop effect; 0 plays none.
    public int stopBuffEffectID;
    public int sortValue;
    /// <summary>
    /// Each entry is {type, argument}. Only pairs whose type parses to a number other than 0 are
    /// stored, and the argument is 0 when the text gives none.
    /// </summary>
    public List<int[]> limitations = new List<int[]>();
    /// <summary>
    /// Stays null when the function table or its data list is missing, so any reader must check it
    /// for null before looping over it.
    /// </summary>
    public List<BuffFunction> buffFunctions;

    public BuffData(int id)
    {
        RoleBuffTable table = DataTableMgr.Instance.GetRoleBuffTable(id);
        // When no row exists, the object keeps its defaults: buffID 0, a null name, null rule
        // arrays, an empty limitations list and a null buffFunctions.
        if (table == null)
        {
            Log.E("读取Buff数据 {0} 出错", new object[] { id });
            return;
        }
        buffID = id;
        name = table.Name;
        buffType = table.BuffType;
        // Example: a Rate column of 2500 becomes 0.25f.
        rate = table.Rate * 0.0001f;
        followSkill = table.FollowSkill;
        // Null rule columns become empty arrays, so these fields are never null once a row has
        // been found.
        filterRules = table.FilterTargetRule ?? new int[0];
        selectRules = table.SelectTargetRule ?? new int[0];
        buffTarget = table.BuffTarget;
        availablePeriod = table.AvilablePeriod;
        buffTime = table.BuffTime;
        buffTimeDe = table.BuffTimeDe;
        effectID = table.EffectID;
        sortValue = table.SortValue;
        // Limitation holds "type,argument" pairs; any non-digit separates the numbers.
        if (!string.IsNullOrEmpty(table.Limitation))
        {
            // Example: "3,5000;7,2" splits into 3, 5000, 7 and 2, which gives {3,5000} and {7,2}.
            // The minus sign is kept inside the character class, so negative numbers survive the
            // split.
            string[] parts = System.Text.RegularExpressions.Regex.Split(table.Limitation.Trim(), "[^0-9-]+");
            // Steps by two, reading parts[i] as the type and parts[i+1] as its argument.
            for (int i = 0; i < parts.Length; i += 2)
            {
                int type, arg = 0;
                // A part that is not a number, or a type of 0, drops the whole pair.
                if (int.TryParse(parts[i], out type) && type != 0)
                {
                    // With an odd number of parts, the last type has no partner. Its argument
                    // stays 0, and a failed parse also leaves 0.
                    if (i + 1 < parts.Length) int.TryParse(parts[i + 1], out arg);
                    limitations.Add(new int[] { type, arg });
                }
            }
        }
        RoleBuffFunctionTable funTable = DataTableMgr.Instance.GetRoleBuffFunTable(id);
        if (funTable != null && funTable.data != null)
        {
            // ConvertAll keeps row order, so buffFunctions[k] comes from funTable.data[k].
            buffFunctions = funTable.data.ConvertAll(a => new BuffFunction { functionType = (Buff_Function_Type)a.BuffFuctionType, value = a.Value, addPercent = a.AddPercent });
        }
    }

    /// <summary>
    /// The checks that decide before adding whether the buff may land on target at all; a
    /// limitation that one of target's buffs disables (Disable_Buff_Limit) is skipped.
    /// </summary>
    public bool PreCheckLimitations(Fighter caster, Fighter target, BaseSkill skill)
    {
        // Every stored limitation must pass. The first failure returns false, and an empty list
        // returns true. target is dereferenced at once, so it must not be null.
        for (int i = 0; i < limitations.Count; i++)
        {
            Buff_Limitation type = (Buff_Limitation)limitations[i][0];
            int arg = limitations[i][1];
            if (target.IsDisableLimit(type))
                continue;
            // A type with no case below leaves ok true, so an unlisted limitation type never
            // blocks the buff.
            bool ok = true;
            switch (type)
            {
                case Buff_Limitation.Buff_Limit_Attacher_SSkill:
                    // Passes only when the adding skill is an Ultra skill; a null skill fails. The
                    // NoSSkill case below is its exact opposite, and null passes there.
                    ok = skill != null && skill.SkillTypeID == SkillType.Ultra; break;
                case Buff_Limitation.Buff_Limit_Attacher_NoSSkill:
                    ok = skill == null || skill.SkillTypeID != SkillType.Ultra; break;
                case Buff_Limitation.Buff_Limit_Eneymy_SSkill:
                    // Reads the target's CurrentSkill rather than the adding skill. A target that
                    // is not casting fails here and passes the next case.
                    ok = target.CurrentSkill != null && target.CurrentSkill.SkillTypeID == SkillType.Ultra; break;
                case Buff_Limitation.Buff_Limit_Eneymy_NoSSkill:
                    ok = target.CurrentSkill == null || target.CurrentSkill.SkillTypeID != SkillType.Ultra; break;
                case Buff_Limitation.Buff_Limit_Attacher_Life_More_Than_Percent:
                    // arg is a share of MaxLife in 1/10000 units, and the long math keeps
                    // Life*10000 from overflowing int. Example: arg 3000 and MaxLife 50000 need
                    // 10000*Life >= 150000000, so Life >= 15000. A null caster passes.
                    ok = caster == null || caster.Life * 10000L >= (long)caster.MaxLife * arg; break;
                case Buff_Limitation.Buff_Limit_Attacher_Life_Less_Than_Percent:
                    // Uses the same scale but passes at or below the threshold. At exactly the
                    // threshold, both this check and the previous one pass.
                    ok = caster == null || caster.Life * 10000L <= (long)caster.MaxLife * arg; break;
                case Buff_Limitation.Buff_Limit_AttackTarget_Life_More_Than_Percent:
                    // The target checks use the same 1/10000 scale but have no null guard, since
                    // target is already required to be non-null.
                    ok = target.Life * 10000L >= (long)target.MaxLife * arg; break;
                case Buff_Limitation.Buff_Limit_AttackTarget_Life_Less_Than_Percent:
                    ok = target.Life * 10000L <= (long)target.MaxLife * arg; break;
                case Buff_Limitation.Buff_Limit_AttackTarget_BuffType:
                    // Here arg is a buff type to look for on the target, not a percentage.
                    ok = target.BuffMgr.HasBuffType(arg); break;
                case Buff_Limitation.Buff_Limit_MyTeam_Captain:
                // Both captain types share one test on the target; arg is not read.
                case Buff_Limitation.PreCheck_Buff_Limit_MyTeam_Captain:
                    ok = target.IsCaptain; break;
            }
            if (!ok)
                return false;
        }
        return true;
    }
}
