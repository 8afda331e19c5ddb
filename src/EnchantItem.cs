/*
 * Wraps the enchant item with the given id and its EnchantTable row, which is loaded once in the
 * constructor. If that row is missing, each property falls back to 0, null, an empty string or an
 * empty array.
 */
using System;

public class EnchantItem : VirtualItem
{
    private EnchantTable enchantTable;

    public EnchantItem(int id)
        : base(id)
    {
        Type = (int)EItemType.BADGE_ENCHANT_ITEM;
        Count = 1;

        enchantTable = DataTableMgr.Instance.GetEnchantTable(id);
    }

    public int BuffID
    {
        get
        {
            return enchantTable == null ? 0 : enchantTable.BuffID;
        }
    }

    public string EnchantDescribe
    {
        get
        {
            return enchantTable == null ? null : enchantTable.EnchantDescribe;
        }
    }

    public int NeedBadgeStar
    {
        get
        {
            return enchantTable == null ? 0 : enchantTable.NeedBadgeStar;
        }
    }

    public int[][] ConsumeItem
    {
        get
        {
            return enchantTable == null ? new int[0][] : enchantTable.ConsumeItem;
        }
    }

    public string PrefixName
    {
        get
        {
            return enchantTable == null ? string.Empty : enchantTable.PrefixName;
        }
    }
}
