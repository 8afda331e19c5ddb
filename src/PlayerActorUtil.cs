/*
 * Static hero lookups. Quality values become localized colour names with a "+N" suffix, or rank
 * tiers and their base qualities. Attribute values are formatted for display. Role, item and NPC
 * rows are read from DataTableMgr, with fixed fallbacks (0, empty string, white quality) when a
 * row is missing. Soul requirements add up SoulInfo amounts per star.
 */
using System;

public class PlayerActorUtil
{
    /// <summary>
    /// The suffix number is how many steps the quality sits above its colour's base value. For
    /// example, EAQ_BLPP gives the blue name followed by "+" and EAQ_BLPP - EAQ_BL. Base values and
    /// unknown qualities return the bare name.
    /// </summary>
    public static string GetQualityName(int quality)
    {
        string name = string.Empty;
        int extra = 0;
        switch (quality)
        {
            case (int)EActorQuality.EAQ_White:
                name = KeywordsMgr.T("COLOR_NAME_WHITE");
                break;
            case (int)EActorQuality.EAQ_GN:
            case (int)EActorQuality.EAQ_GNP:
                name = KeywordsMgr.T("COLOR_NAME_GREEN");
                extra = quality - (int)EActorQuality.EAQ_GN;
                break;
            case (int)EActorQuality.EAQ_BL:
            case (int)EActorQuality.EAQ_BLP:
            case (int)EActorQuality.EAQ_BLPP:
                name = KeywordsMgr.T("COLOR_NAME_BLUE");
                extra = quality - (int)EActorQuality.EAQ_BL;
                break;
            case (int)EActorQuality.EAQ_PL:
            case (int)EActorQuality.EAQ_PLP:
            case (int)EActorQuality.EAQ_PLPP:
            case (int)EActorQuality.EAQ_PLPPP:
            case (int)EActorQuality.EAQ_PLPPPP:
                name = KeywordsMgr.T("COLOR_NAME_VIOLET");
                extra = quality - (int)EActorQuality.EAQ_PL;
                break;
            case (int)EActorQuality.EAQ_GO:
            case (int)EActorQuality.EAQ_GOP:
            case (int)EActorQuality.EAQ_GOPP:
            case (int)EActorQuality.EAQ_GOPPP:
            case (int)EActorQuality.EAQ_GOPPPP:
            case (int)EActorQuality.EAQ_GOPPPPP:
                name = KeywordsMgr.T("COLOR_NAME_ORANGE");
                extra = quality - (int)EActorQuality.EAQ_GO;
                break;
            case (int)EActorQuality.EAQ_RE:
            case (int)EActorQuality.EAQ_REP:
            case (int)EActorQuality.EAQ_REPP:
            case (int)EActorQuality.EAQ_REPPP:
            case (int)EActorQuality.EAQ_REPPPP:
            case (int)EActorQuality.EAQ_REPPPPP:
            case (int)EActorQuality.EAQ_REPPPPPP:
                name = KeywordsMgr.T("COLOR_NAME_RED");
                extra = quality - (int)EActorQuality.EAQ_RE;
                break;
            default:
                name = KeywordsMgr.T("COLOR_NAME_WHITE");
                break;
        }

        if (extra == 0)
            return name;
        return name + "+" + extra;
    }

    /// <summary>
    /// Returns the part from the first '+', for example "+2", or an empty string when there is no
    /// suffix.
    /// </summary>
    public static string GetQualityNameTail(int quality)
    {
        string name = GetQualityName(quality);
        if (name != string.Empty)
        {
            if (name.IndexOf('+') >= 0)
            {
                return name.Substring(name.IndexOf('+'));
            }
            return string.Empty;
        }
        return string.Empty;
    }

    public static string GetShowFellowResourceName(int fellowId)
    {
        RoleTable roleTable = DataTableMgr.Instance.GetRoleTable(fellowId);
        if (roleTable == null || string.IsNullOrEmpty(roleTable.ShowEnemyBossResource))
            return string.Empty;

        return roleTable.ShowEnemyBossResource;
    }

    /// <summary>
    /// Derives the hero show prefab from the avatar prefab name by replacing "Skin" or "skin" with
    /// "heroshow", for example "Hero01_Skin" becomes "Hero01_heroshow". It returns empty when the
    /// role, its AvatarID or the avatar prefab is missing.
    /// </summary>
    public static string GetHeroShowPrefabName(int fellowid)
    {
        RoleTable roleTable = DataTableMgr.Instance.GetRoleTable(fellowid);
        if (roleTable == null || roleTable.AvatarID == 0)
        {
            return string.Empty;
        }

        AvatarTable aTable = DataTableMgr.Instance.GetAvatarTable(roleTable.AvatarID);
        if (aTable != null && !string.IsNullOrEmpty(aTable.AvatarPrefab))
        {
            string avatarName = aTable.AvatarPrefab;
            return avatarName.Replace("Skin", "heroshow").Replace("skin", "heroshow");
        }
        return string.Empty;
    }

    /// <summary>
    /// Maps a rank tier to its lowest quality, the reverse of GetQualityRank's base values. Ranks
    /// at or below EAQR_1 give white, and any rank not matched below gives red.
    /// </summary>
    public static int GetMinQualityOfRank(int qualityRank)
    {
        if (qualityRank <= (int)EActorQualityRank.EAQR_1)
        {
            return (int)EActorQuality.EAQ_White;
        }
        if (qualityRank == (int)EActorQualityRank.EAQR_2)
        {
            return (int)EActorQuality.EAQ_GN;
        }
        else if (qualityRank == (int)EActorQualityRank.EAQR_3)
        {
            return (int)EActorQuality.EAQ_BL;
        }
        else if (qualityRank == (int)EActorQualityRank.EAQR_4)
        {
            return (int)EActorQuality.EAQ_PL;
        }
        else if (qualityRank == (int)EActorQualityRank.EAQR_5)
        {
            return (int)EActorQuality.EAQ_GO;
        }
        else 
        {
            return (int)EActorQuality.EAQ_RE;
        }
    }

    /// <summary>
    /// Groups every quality of one colour into a tier; unknown values fall back to EAQR_1.
    /// </summary>
    public static int GetQualityRank(int Quality)
    {
        int rank = (int)EActorQualityRank.EAQR_1;
        switch (Quality)
        {
            case (int)EActorQuality.EAQ_White:
                rank = (int)EActorQualityRank.EAQR_1;
                break;
            case (int)EActorQuality.EAQ_GN:
            case (int)EActorQuality.EAQ_GNP:
                rank = (int)EActorQualityRank.EAQR_2;
                break;
            case (int)EActorQuality.EAQ_BL:
            case (int)EActorQuality.EAQ_BLP:
            case (int)EActorQuality.EAQ_BLPP:
                rank = (int)EActorQualityRank.EAQR_3;
                break;
            case (int)EActorQuality.EAQ_PL:
            case (int)EActorQuality.EAQ_PLP:
            case (int)EActorQuality.EAQ_PLPP:
            case (int)EActorQuality.EAQ_PLPPP:
            case (int)EActorQuality.EAQ_PLPPPP:
                rank = (int)EActorQualityRank.EAQR_4;
                break;
            case (int)EActorQuality.EAQ_GO:
            case (int)EActorQuality.EAQ_GOP:
            case (int)EActorQuality.EAQ_GOPP:
            case (int)EActorQuality.EAQ_GOPPP:
            case (int)EActorQuality.EAQ_GOPPPP:
            case (int)EActorQuality.EAQ_GOPPPPP:
                rank = (int)EActorQualityRank.EAQR_5;
                break;
            case (int)EActorQuality.EAQ_RE:
            case (int)EActorQuality.EAQ_REP:
            case (int)EActorQuality.EAQ_REPP:
            case (int)EActorQuality.EAQ_REPPP:
            case (int)EActorQuality.EAQ_REPPPP:
            case (int)EActorQuality.EAQ_REPPPPP:
            case (int)EActorQuality.EAQ_REPPPPPP:
                rank = (int)EActorQualityRank.EAQR_6;
                break;
            default:
                rank = (int)EActorQualityRank.EAQR_1;
                break;
        }
        return rank;
    }

    public static string GetAttrName(int attrId)
    {
        string name = EquipAttributeDate.GetAttrName(attrId);
        return name;
    }
    
    /// <summary>
    /// By default the value is truncated to an integer, so 12.7 shows "12". Ratio attributes show
    /// as percent with one decimal, so 0.125 shows "12.5%". A non-zero modelType overrides both
    /// with value/100 and a percent sign, so 250 shows "2.5%".
    /// </summary>
    [NoToLua]
    public static string GetAttrValueDes(int attrId, float value, int modelType = 0)
    {
        string valueStr = ((int)value).ToString();
        switch (attrId)
        {
            case (int)EAttribute.EA_DEFENCE_RATIO_INCREASE:
            case (int)EAttribute.EA_DEFENCE_RATIO_DECREASE:
            case (int)EAttribute.EA_ATTACK_RATIO_DECREASE:
            case (int)EAttribute.EA_ATTACK_RATIO_INCREASE:
            case (int)EAttribute.EA_SPELL_RATIO:
            case (int)EAttribute.EA_HEALRATIO:
            case (int)EAttribute.EA_SPELL_HEALRATIO:
                valueStr = string.Format("{0:F1}%", value * 100);
                break;
            default:
                break;
        }
        if (modelType != 0)
        {
			valueStr = string.Format("{0}%", value/100);
        }
        return valueStr;
    }

    public static int GetRoleMarkById(int itemId)
    {
        RoleTable roleTable = DataTableMgr.Instance.GetRoleTable(itemId);
        if (roleTable == null)
            return 0;
        return roleTable.FellowABS;
    }

    public static int GetRoleCharacterType(int id)
    {
        RoleTable roleTable = DataTableMgr.Instance.GetRoleTable(id);
        if (null != roleTable)
        {
            return roleTable.CharacterType;
        }
        return 0;
    }

    public static int GetRoleStar(int id)
    {
        RoleTable roleTable = DataTableMgr.Instance.GetRoleTable(id);
        if (null != roleTable)
        {
            return roleTable.Star;
        }
        return 0;
    }

    public static int GetRoleMaxStar(int id)
    {
        RoleTable roleTable = DataTableMgr.Instance.GetRoleTable(id);
        if (null != roleTable)
        {
            return roleTable.StarLimit;
        }
        return 0;
    }

    public static string GetRoleName(int id)
    {
        RoleTable roleTable = DataTableMgr.Instance.GetRoleTable(id);
        if (null != roleTable)
        {
            return roleTable.Name;
        }
        return string.Empty;
    }

    /// <summary>
    /// True when the held quantity of item 10000 + id covers the souls summed over stars 0 to Star
    /// - 1. Star is at least 1 and the total at least 1. For example, Star 3 with souls 10, 20 and
    /// 30 needs 60.
    /// </summary>
    public static bool CanAddFellow(int id)
    {
        RoleTable roleTable = DataTableMgr.Instance.GetRoleTable(id);
        if (roleTable == null)
            return false;

        int have = GameMgr.Instance.LocalPlayerInfo.Inventory.GetItemQuantity(10000 + id);
        int star = roleTable.Star > 0 ? roleTable.Star : 1;
        int need = 0;
        for (int i = 0; i < star; ++i)
        {
            need += SoulInfo.Instance.GetSoul(id, i); 
        }
        if (need == 0)
            need = 1;
        
        return have >= need;
    }

    /// <summary>
    /// Same sum as CanAddFellow; a missing role or a zero total gives 1.
    /// </summary>
    public static int GetSoulToFellow(int id)
    {
        RoleTable roleTable = DataTableMgr.Instance.GetRoleTable(id);
        if (roleTable == null)
            return 1;

        int star = roleTable.Star > 0 ? roleTable.Star : 1;
        int need = 0;
        for (int i = 0; i < star; ++i)
        {
            need += SoulInfo.Instance.GetSoul(id, i); 
        }
        if (need == 0)
            need = 1;

        return need;
    }

    public static int GetRoleMainAttrType(int id)
    {
        RoleTable roleTable = DataTableMgr.Instance.GetRoleTable(id);
        if (null != roleTable)
        {
            return (int)roleTable.MainAttr;
        }
        return 0;
    }

    public static string GetRoleDescription(int id)
    {
        RoleTable roleTable = DataTableMgr.Instance.GetRoleTable(id);
        if (null != roleTable)
        {
            return roleTable.Description;
        }
        return string.Empty;
    }
    /// <summary>
    /// 获取伙伴品质
    /// </summary>
    public static int GetRoleQuality(int id)
    {
        // Reads the quality from the item table, not the role table, and defaults to white item
        // quality.
        ItemTable roleTable = DataTableMgr.Instance.GetItemTable(id);
        if (null != roleTable)
        {
            return roleTable.Quality;
        }
        return (int)EItemQualityType.ITEM_QUALITY_WHITE;
    }

    /// <summary>
    /// The mark comes from the role's FellowABS; an unknown mark leaves just "Fellow_".
    /// </summary>
    public static string GetRoleMarkImgUrl(int id)
    {
        string url = "Fellow_" + GetMark(GetRoleMarkById(id));
        return url;
    }

    /// <summary>
    /// True only when the item row exists and its Location is non-null and non-empty.
    /// </summary>
    public static bool HasLocation(int id)
    {
        ItemTable itemTable = DataTableMgr.Instance.GetItemTable(id);
        if (null != itemTable)
        {
            return (null != itemTable.Location && 0 < itemTable.Location.Length);
        }
        return false;
    }

    public static int GetNpcLevel(int npcId)
    {
        NpcTable table = DataTableMgr.Instance.GetNpcTable(npcId);
        if (null != table)
        {
            return table.Level;
        }
        return 0;
    }
    /// <summary>
    /// 获取伙伴品阶标识
    /// </summary>
    public static string GetMark(int type)
    {
        // Marks 1 to 5 map to A, S, S+, SS and SS+; any other value gives an empty string.
        string name = string.Empty;
        switch (type)
        {
            case 1:
                name = "A";
                break;
            case 2:
                name = "S";
                break;
            case 3:
                name = "S+";
                break;
            case 4:
                name = "SS";
                break;
            case 5:
                name = "SS+";
                break;
            default:
                break;
        }
        return name;
    }
}
