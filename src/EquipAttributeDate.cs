/// <summary>
/// 装备属性数值单元
/// </summary>
public class EquipAttributeDate
{
    /// <summary>
    /// Divisor for ratio attributes: a stored 800 becomes 1.0, which GetAttr shows as 100%.
    /// </summary>
    private const float Factor = 800f;

    /// <summary>
    /// 名称顺序对应ots_const里的PlayerActor_xxx的顺序
    /// </summary>
    private static string[] mEquipAttrNames;

    /// <summary>
    /// Slot id - 1 holds attribute id, for ids 1 to 23, matching the order of mEquipAttrNames.
    /// </summary>
    private float[] mEquipAttrs = new float[23];

    public EquipAttributeDate()
    {

    }

    /// <summary>
    /// The instance must not be used afterwards, since every accessor reads mEquipAttrs.Length.
    /// </summary>
    public void Dispose()
    {
        if (mEquipAttrs != null)
        {
            mEquipAttrs = null;
        }
    }

    public void SetAttr(int id, int value)
    {
        // Ids outside 1 to 23 are ignored without error.
        if (id < 1 || id > mEquipAttrs.Length)
        {
            return;
        }

        // Ids 10 to 14 (crit through accuracy), 16 (heal) and 17 (counter) are ratios divided by
        // Factor, so 400 stores 0.5; every other id stores the raw integer.
        if ((id >= 10 && id <= 14) || id == 16 || id == 17)
        {
            mEquipAttrs[id - 1] = value / Factor;
        }
        else
        {
            mEquipAttrs[id - 1] = value;
        }
    }

    public float GetAttrVal(int id)
    {
        if (id < 1 || id > mEquipAttrs.Length)
        {
            // Out-of-range ids read as 0.
            return 0;
        }
        return mEquipAttrs[id - 1];
    }

    public void GetAttr(int id, out float value, out string Des, out string fill)
    {
        value = 0;
        Des = string.Empty;
        fill = string.Empty;
        if (id < 1 || id > mEquipAttrs.Length)
        {
            return;
        }

        Des = GetAttrName(id);
        value = mEquipAttrs[id - 1];

        // Same id set as SetAttr, and the two must stay in step: a stored 0.5 comes back as 50
        // with fill "%".
        if ((id >= 10 && id <= 14) || id == 16 || id == 17)
        {
            value = value * 100;
            fill = "%";
        }
    }

    public static string GetAttrName(int id)
    {
        // Names are localized on the first call and cached in a static array shared by all
        // instances, so a later language change is not picked up.
        if (mEquipAttrNames == null)
        {
            mEquipAttrNames = new string[23];
            mEquipAttrNames[0] = KeywordsMgr.T("MSG_PLAYERACTOR_Power");//力量
            mEquipAttrNames[1] = KeywordsMgr.T("MSG_PLAYERACTOR_Agility");//敏捷
            mEquipAttrNames[2] = KeywordsMgr.T("MSG_PLAYERACTOR_Intelligence");//智力
            mEquipAttrNames[3] = KeywordsMgr.T("MSG_PLAYERACTOR_Life");//生命
            mEquipAttrNames[4] = KeywordsMgr.T("MSG_PLAYERACTOR_Attack");//物理攻击
            mEquipAttrNames[5] = KeywordsMgr.T("MSG_PLAYERACTOR_MagicAttack");//魔法攻击
            mEquipAttrNames[6] = KeywordsMgr.T("MSG_PLAYERACTOR_Defense");//物理防御
            mEquipAttrNames[7] = KeywordsMgr.T("MSG_PLAYERACTOR_MagicDefense");//魔法防御
            mEquipAttrNames[8] = KeywordsMgr.T("MSG_PLAYERACTOR_ArmorPenetration");//穿甲
            mEquipAttrNames[9] = KeywordsMgr.T("MSG_PLAYERACTOR_Crit");//暴击
            mEquipAttrNames[10] = KeywordsMgr.T("MSG_PLAYERACTOR_MagicCrit");//魔法暴击
            mEquipAttrNames[11] = KeywordsMgr.T("MSG_PLAYERACTOR_CritResistance");//防暴
            mEquipAttrNames[12] = KeywordsMgr.T("MSG_PLAYERACTOR_Dodge");//躲避
            mEquipAttrNames[13] = KeywordsMgr.T("MSG_PLAYERACTOR_Accuracy");//命中
            mEquipAttrNames[14] = KeywordsMgr.T("MSG_PLAYERACTOR_Lifesteal");//吸血
            mEquipAttrNames[15] = KeywordsMgr.T("MSG_PLAYERACTOR_Heal");//治疗
            mEquipAttrNames[16] = KeywordsMgr.T("MSG_PLAYERACTOR_Counter");//反击
            mEquipAttrNames[17] = KeywordsMgr.T("MSG_PLAYERACTOR_ManaRegeneration");//怒气回复
            mEquipAttrNames[18] = KeywordsMgr.T("MSG_PLAYERACTOR_RageRegeneration");//怒气击打回复
            mEquipAttrNames[19] = KeywordsMgr.T("MSG_PLAYERACTOR_SkillLvUp");//技能等级
            mEquipAttrNames[20] = KeywordsMgr.T("MSG_PLAYERACTOR_MagicPenetration");//魔法穿透
            mEquipAttrNames[21] = KeywordsMgr.T("MSG_PLAYERACTOR_Physique");//体质
            mEquipAttrNames[22] = KeywordsMgr.T("MSG_PLAYERACTOR_Perception");//感知
        }

        if (id < 1 || id > mEquipAttrNames.Length)
        {
            return string.Empty;
        }
        return mEquipAttrNames[id - 1];
    }
}
