/// <summary>
/// Holds one tier of a bond's bonus: an attribute id, a value kind (0 flat, 1 scaled) and a value,
/// plus the condition that unlocks it. The condition is judged through the owning PlayerActor's
/// CheckRelationCondition. RelationItem creates one per tier row, with condition type 0 and the
/// tier number as condition value. RelationData creates extra ones with condition type 1, keyed by
/// a count of activated bonds. Callers read the bonus through GetAttribute and build UI text from
/// GetConditionDes and GetAttributeAddDes. CheckCondition needs the fellow, so it must not be
/// called after Dispose.
/// </summary>
public class RelationAttributeItem
{
    public const int TYPE_FELLOW_STAR = 0;     //羁绊达到星级条件
    public const int TYPE_ACTIVE_NUM = 1;      //激活数量条件
    public const int CONDITION_TYPE_FELLOW = TYPE_FELLOW_STAR; //条件为英雄 (HeroPlayerActor)

    // The attribute ids a bond raises (HeroPlayerActor reads them under these names): PlayerActor's Attr_* ids.
    public const int ATTR_FORCE = PlayerActor.Attr_Power;
    public const int ATTR_AGILITY = PlayerActor.Attr_Agility;
    public const int ATTR_INTELLIGENCE = PlayerActor.Attr_Intelligence;
    public const int ATTR_LIFE = PlayerActor.Attr_Life;
    public const int ATTR_ATTACK = PlayerActor.Attr_Attack;
    public const int ATTR_MAGICATTACK = PlayerActor.Attr_MagicAttack;
    public const int ATTR_DEFENCE = PlayerActor.Attr_Defense;
    public const int ATTR_MAGIC_DEFENCE = PlayerActor.Attr_MagicDefense;
    public const int ATTR_ARMOR_PENETRATION = PlayerActor.Attr_ArmorPenetration;
    public const int ATTR_CRIT = PlayerActor.Attr_Crit;
    public const int ATTR_MAGIC_CRIT = PlayerActor.Attr_MagicCrit;
    public const int ATTR_CRITRESISTANCE = PlayerActor.Attr_CritResistance;
    public const int ATTR_DODGE = PlayerActor.Attr_Dodge;
    public const int ATTR_ACCURACY = PlayerActor.Attr_Accuracy;
    public const int ATTR_LIFE_STEAL = PlayerActor.Attr_Lifesteal;
    public const int ATTR_HEAL = PlayerActor.Attr_Heal;
    public const int ATTR_COUNTER = PlayerActor.Attr_Counter;
    public const int ATTR_MANA_REGENERATION = PlayerActor.Attr_ManaRegeneration;
    public const int ATTR_RAGE_REGENERATION = PlayerActor.Attr_RageRegeneration;
    public const int ATTR_CHAPTER_EXP = PlayerActor.Attr_SkillLvUp;
    public const int ATTR_MAGIC_PENETRATION = PlayerActor.Attr_MagicPenetration;
    public const int ATTR_PHYSIQUE = PlayerActor.Attr_Physique;
    public const int ATTR_PERCEPTION = PlayerActor.Attr_Perception;

    /// <summary>
    /// Owner whose CheckRelationCondition decides CheckCondition; Dispose sets it to null.
    /// </summary>
    PlayerActor mFellow;

    /// <summary>
    /// Item id tested by the condition; Star looks up its type, and RelationData's extra bonuses
    /// pass 0 here.
    /// </summary>
    int mVirtualItemID;
    int mConditionType;
    int mConditionValue;

    /// <summary>
    /// mAttributeType selects the scale: 0 means mAttributeValue is a flat amount, 1 means it is in
    /// hundredths of a percent (GetAttribute divides it by 10000, GetAttributeAddDes by 100).
    /// </summary>
    int mAttributeID;
    int mAttributeType;
    int mAttributeValue;

    bool mbDisposed = false;

    public RelationAttributeItem(int aID, int aType, int aValue, PlayerActor fellow, int itemID, int cValue, int cType = 0)
    {
        mFellow = fellow;

        mVirtualItemID = itemID;
        mConditionType = cType;
        mConditionValue = cValue;

        mAttributeID = aID;
        mAttributeType = aType;
        mAttributeValue = aValue;
    }

    public int Star
    {
        get
        {
            // A VirtualItem is created from the id on every read, only to read its Type; the star
            // count is returned only for a star condition on a fellow-type item, and any other
            // combination yields 0.
            VirtualItem vItem = VirtualItem.Creator(mVirtualItemID);
            if (mConditionType == TYPE_FELLOW_STAR && vItem.Type == (int)EItemType.FELLOW)
            {
                return mConditionValue;
            }
            return 0;
        }
    }

    public void Dispose()
    {
        if (mbDisposed)
        {
            return;
        }

        mFellow = null;

        mbDisposed = true;
    }

    public int ConditionType
    {
        get
        {
            return mConditionType;
        }
    }

    public int ConditionItemId
    {
        get
        {
            return mVirtualItemID;
        }
    }

    public int ConditionValue
    {
        get
        {
            return mConditionValue;
        }
    }


    public bool CheckCondition()
    {
        // The three stored condition fields are passed on unchanged, so the fellow alone decides
        // whether this tier holds.
        return mFellow.CheckRelationCondition(mConditionType, mVirtualItemID, mConditionValue);
    }

    public string GetConditionDes()
    {
        string des = string.Empty;
        // Any type other than star, such as TYPE_ACTIVE_NUM, gets the fixed active-number text and
        // does not use mConditionValue.
        if (mConditionType == TYPE_FELLOW_STAR)
        {
            des = string.Format(KeywordsMgr.T("MSG_RELATION_BY_FELLOW_STAR"), mConditionValue);
        }
        else
        {
            des = KeywordsMgr.T("MSG_RELATION_ACTIVE_NUM");
        }
        return des;
    }

    public string GetAttributeTypeDes()
    {
        string des = EquipAttributeDate.GetAttrName(mAttributeID);
        return des;
    }

    public string GetAttributeAddDes()
    {
        string des = "+" + mAttributeValue;
        // Scaled values are integer-divided by 100, so 1550 shows as "+15%" and the remainder is
        // dropped.
        if (mAttributeType == 1)
        {
            des = "+" + (mAttributeValue/100)+"%";
        }
        else
        {
            // For these seven flat attributes the text shows value/8 as a percent, e.g. 40 shows
            // "+5%"; other flat attributes keep the raw "+40" set above.
            if(mAttributeID == PlayerActor.Attr_Life 
                || mAttributeID == PlayerActor.Attr_Attack 
                || mAttributeID == PlayerActor.Attr_MagicAttack 
                || mAttributeID == PlayerActor.Attr_Defense
                || mAttributeID == PlayerActor.Attr_MagicDefense
                || mAttributeID == PlayerActor.Attr_Crit
                || mAttributeID == PlayerActor.Attr_Dodge)
            {
                des = "+" + ((float)mAttributeValue/8)+"%";
            }
        }
        return des;
    }

    /// <summary>
    /// Returns 0 unless both id and kind match, so summing over many items picks out only the
    /// matching bonus. Kind 0 returns the raw value; any other kind returns value/10000, e.g. 1500
    /// becomes 0.15.
    /// </summary>
    public float GetAttribute(int attrID, int attrType)
    {
        float value = 0;
        if (attrID == mAttributeID && attrType == mAttributeType)
        {
            if (attrType == 0)
            {
                value = mAttributeValue;
            }
            else
            {
                value = (float)mAttributeValue / 10000;
            }
        }
        return value;
    }
}
