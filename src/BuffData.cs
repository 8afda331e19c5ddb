using System.Collections.Generic;

/// <summary>
/// A buff's settings from the role buff tables (BattlePrecacheManager caches them by id): the row
/// of RoleBuffTable and the functions of RoleBuffFunctionTable. Function values are in ten-thousandths
/// where they are rates (Fighter.GetBuffPercentValue scales them).
/// </summary>
public class BuffData
{
    public class BuffFunction
    {
        public Buff_Function_Type functionType;
        public int value;
        /// <summary>Added to value for each buff level above the first.</summary>
        public int addPercent;
    }

    public int buffID;
    public int buffType;
    /// <summary>Whom the buff goes to, as Target_Team_Type: 0 self, 1 enemy, 2 own team, 3 all.</summary>
    public int buffTarget;
    /// <summary>Duration in milliseconds at level 1, and its growth a level.</summary>
    public int time;
    public int timeGrow;
    /// <summary>Chance to apply, 0..1; 0 always applies.</summary>
    public float rate;
    public bool followSkill;
    public int[] selectRules = new int[0];
    public int[] filterRules = new int[0];
    public int sortValue;
    public int effectID;
    public int stopBuffEffectID;
    public int availablePeriod;
    /// <summary>Pairs of (Buff_Limitation, value) read from the row's Limitation text.</summary>
    public List<int[]> limitations = new List<int[]>();
    public List<BuffFunction> buffFunctions;

    public BuffData(int id)
    {
        RoleBuffTable row = DataTableMgr.Instance.GetRoleBuffTable(id);
        if (row == null)
        {
            return;
        }
        buffID = id;
        buffType = row.BuffType;
        buffTarget = row.BuffTarget;
        time = row.BuffTime;
        timeGrow = row.BuffTimeDe;
        rate = row.Rate * 0.0001f;
        followSkill = row.FollowSkill;
        selectRules = row.SelectTargetRule ?? new int[0];
        filterRules = row.FilterTargetRule ?? new int[0];
        sortValue = row.SortValue;
        effectID = row.EffectID;
        availablePeriod = row.AvilablePeriod;
        ParseLimitation(row.Limitation);

        RoleBuffFunctionTable functions = DataTableMgr.Instance.GetRoleBuffFunTable(id);
        buffFunctions = new List<BuffFunction>();
        if (functions != null && functions.data != null)
        {
            for (int i = 0; i < functions.data.Count; i++)
            {
                BuffFunction f = new BuffFunction();
                f.functionType = (Buff_Function_Type)functions.data[i].BuffFuctionType;
                f.value = functions.data[i].Value;
                f.addPercent = functions.data[i].AddPercent;
                buffFunctions.Add(f);
            }
        }
    }

    /// <summary>The text holds numbers in pairs, type then value, with any separators ("5,3000;14,0").</summary>
    private void ParseLimitation(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return;
        }
        List<int> numbers = new List<int>();
        foreach (string part in text.Split(new char[] { ',', ';', '|', ':', ' ', '_' }, System.StringSplitOptions.RemoveEmptyEntries))
        {
            int n;
            if (int.TryParse(part, out n))
            {
                numbers.Add(n);
            }
        }
        for (int i = 0; i + 1 < numbers.Count; i += 2)
        {
            limitations.Add(new int[] { numbers[i], numbers[i + 1] });
        }
        if (numbers.Count % 2 == 1)
        {
            limitations.Add(new int[] { numbers[numbers.Count - 1], 0 });
        }
    }

    public bool HasLimitation(Buff_Limitation limit)
    {
        for (int i = 0; i < limitations.Count; i++)
        {
            if (limitations[i][0] == (int)limit)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>Every limitation of the row must hold for the buff to go on.</summary>
    public bool PreCheckLimitations(Fighter caster, Fighter target, BaseSkill skill)
    {
        for (int i = 0; i < limitations.Count; i++)
        {
            if (!CheckLimitation((Buff_Limitation)limitations[i][0], limitations[i][1], caster, target, skill))
            {
                return false;
            }
        }
        return true;
    }

    private static float LifeRate(Fighter f)
    {
        return f == null || f.MaxLife <= 0 ? 0f : f.Life * 10000f / f.MaxLife;
    }

    private static bool CheckLimitation(Buff_Limitation limit, int value, Fighter caster, Fighter target, BaseSkill skill)
    {
        switch (limit)
        {
            case Buff_Limitation.Buff_Limit_Attacher_SSkill:
                return skill != null && skill.IsManualSkill;
            case Buff_Limitation.Buff_Limit_Attacher_NoSSkill:
                return skill == null || !skill.IsManualSkill;
            case Buff_Limitation.Buff_Limit_Eneymy_SSkill:
                return target != null && target.CurrentSkill != null && target.CurrentSkill.IsManualSkill;
            case Buff_Limitation.Buff_Limit_Eneymy_NoSSkill:
                return target == null || target.CurrentSkill == null || !target.CurrentSkill.IsManualSkill;
            case Buff_Limitation.Buff_Limit_Attacher_Life_More_Than_Percent:
                return caster != null && LifeRate(caster) >= value;
            case Buff_Limitation.Buff_Limit_Attacher_Life_Less_Than_Percent:
                return caster != null && LifeRate(caster) <= value;
            case Buff_Limitation.Buff_Limit_AttackTarget_Life_More_Than_Percent:
                return target != null && LifeRate(target) >= value;
            case Buff_Limitation.Buff_Limit_AttackTarget_Life_Less_Than_Percent:
                return target != null && LifeRate(target) <= value;
            case Buff_Limitation.Buff_Limit_AttackTarget_BuffType:
                return target != null && target.HaveBuffType(value);
            case Buff_Limitation.Buff_Limit_MyTeam_Captain:
            case Buff_Limitation.PreCheck_Buff_Limit_MyTeam_Captain:
                return target != null && target.IsCaptain;
            default:
                return true;
        }
    }
}
