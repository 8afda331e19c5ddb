using System.Collections.Generic;

/// <summary>
/// A skill's description at a level: the skill table's text with its numbers filled in
/// ({0} the attack share in percent, {1} the extra damage, {2} the buff rate growth in percent),
/// and what one more level adds, "&amp;"-separated as the level-up effect shows it part by part.
/// Results are kept by skill and level. An unknown skill gives string.Empty (callers then show the
/// skill's own text).
/// </summary>
public class SkillDesMgr
{
    private static SkillDesMgr mInstance;
    private readonly Dictionary<long, KeyValuePair<string, string>> mCache = new Dictionary<long, KeyValuePair<string, string>>();

    public static SkillDesMgr Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new SkillDesMgr();
            }
            return mInstance;
        }
    }

    public static float ExtraDamageAt(SkillAttributeData attr, int level)
    {
        return attr.additionDamage * (1f + attr.additionDamageGrow * (level - 1));
    }

    public string GetSkillDes(int skillId, int level, out string addDes)
    {
        long key = ((long)skillId << 16) | (uint)(level & 0xffff);
        KeyValuePair<string, string> cached;
        if (mCache.TryGetValue(key, out cached))
        {
            addDes = cached.Value;
            return cached.Key;
        }
        addDes = string.Empty;
        RoleSkillTable table = DataTableMgr.Instance.GetRoleSkillTable(skillId);
        if (table == null || string.IsNullOrEmpty(table.SkillDesc))
        {
            return string.Empty;
        }
        SkillAttributeData attr = new SkillAttributeData(skillId);
        string des = table.SkillDesc;
        if (attr.valid)
        {
            float extra = ExtraDamageAt(attr, level);
            if (des.Contains("{0}"))
            {
                des = string.Format(des, (int)(attr.attackPercent * 100), (int)extra, (int)(attr.buffRateGrow * 100));
            }
            List<string> parts = new List<string>();
            int extraUp = (int)(ExtraDamageAt(attr, level + 1) - extra);
            if (extraUp > 0)
            {
                parts.Add("+" + extraUp);
            }
            if (attr.buffRateGrow > 0)
            {
                parts.Add("+" + (int)(attr.buffRateGrow * 100) + "%");
            }
            addDes = string.Join("&", parts.ToArray());
        }
        mCache[key] = new KeyValuePair<string, string>(des, addDes);
        return des;
    }

    public void Clear()
    {
        mCache.Clear();
    }
}
