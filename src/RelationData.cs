/*
 * Builds and holds every bond of one fellow: RelationItem entries from the hero relation table,
 * sorted by priority, plus extra bonuses keyed by how many bonds are active.
 * GetRelationAttributeValue sums flat bonuses and GetRelationAttributeScale scaled ones. Both
 * count the activated items, then add each extra bonus whose key that count reaches. The
 * IsChange*Relation setters mark the items of one item type so that their next IsCanActivated read
 * recomputes. Assigning ActivedRelationItemIDs switches matching items on. Dispose releases the
 * items and extra bonuses, after which none of these members may be used.
 */
using System.Collections.Generic;
/// <summary>
/// The constructor reads the tables at once, so the fellow's ID must already be set when it is
/// built.
/// </summary>
public class RelationData
{
    /// <summary>
    /// Kept in ascending SortValue order; the indexer and the sums walk it in that order.
    /// </summary>
    List<RelationItem> mCurRelationItems;

    /// <summary>
    /// Bond ids reported as active; read only by SetActiveRelation when the list is assigned.
    /// </summary>
    List<int> mActivedRelationItemIDs = new List<int>();

    const float Factor = 800.0f; //血量，物攻，魔攻，物防，法抗，暴击，闪避 属性换算
    PlayerActor mCurFellow;
    /// <summary>
    /// Keyed by the number of activated bonds needed; each value is a condition type 1 item with
    /// item id 0.
    /// </summary>
    Dictionary<int, RelationAttributeItem> mExtraRelationAttribute;

    public RelationData(PlayerActor fellow)
    {
        mCurFellow = fellow;
        ConfigRelationData();
    }

    bool mbDisposed = false;

    public List<RelationItem> CurRelationItems
    {
        get { return mCurRelationItems; }
    }

    //激活羁绊ID
    public List<int> ActivedRelationItemIDs
    {
        get
        {
            return mActivedRelationItemIDs;
        }
        set
        {
            // Replacing the list only turns on matching items; ids missing from the new list leave
            // their items as they were, since SetActiveRelation never sets false.
            mActivedRelationItemIDs = value;
            SetActiveRelation();
        }
    }

    //设置更改羁绊
    public bool IsChangeFellowRelation
    {
        set
        {
            mIsChangeFellowRelation = value;
            if (mIsChangeFellowRelation)
            {
                for (int i = 0; i < mCurRelationItems.Count; i++)
                {
                    RelationItem item = mCurRelationItems[i];
                    ItemTable table = DataTableMgr.Instance.GetItemTable(item.RelationItemID);
                    if (table != null)
                    {
                        if (table.ItemType == (int)EItemType.FELLOW)
                        {
                            item.IsChangeRelation = true;
                        }
                    }
                }
            }
        }
    }
    bool mIsChangeFellowRelation = true;

    //设置更改羁绊
    public bool IsChangeGemRelation
    {
        set
        {
            mIsChangeGemRelation = value;
            if (mIsChangeGemRelation)
            {
                for (int i = 0; i < mCurRelationItems.Count; i++)
                {
                    RelationItem item = mCurRelationItems[i];
                    ItemTable table = DataTableMgr.Instance.GetItemTable(item.RelationItemID);
                    if (table != null)
                    {
                        if (table.ItemType == (int)EItemType.GEM)
                        {
                            item.IsChangeRelation = true;
                        }
                    }
                }
            }
        }
    }
    bool mIsChangeGemRelation = true;

    //设置更改羁绊
    public bool IsChangeShipRelation
    {
        set
        {
            mIsChangeShipRelation = value;
            if (mIsChangeShipRelation)
            {
                for (int i = 0; i < mCurRelationItems.Count; i++)
                {
                    RelationItem item = mCurRelationItems[i];
                    ItemTable table = DataTableMgr.Instance.GetItemTable(item.RelationItemID);
                    if (table != null)
                    {
                        if (table.ItemType == (int)EItemType.SHIP)
                        {
                            item.IsChangeRelation = true;
                        }
                    }
                }
            }
        }
    }
    bool mIsChangeShipRelation = true;

    public Dictionary<int, RelationAttributeItem> ExtraRelationAttribute
    {
        get { return mExtraRelationAttribute; }
    }

    public RelationItem this[int index]
    {
        get 
        {
            // An index at or past Count returns null after logging; a negative index is not
            // checked here, so List throws. The setter does no range check at all.
            if (index < mCurRelationItems.Count)
            {
                return mCurRelationItems[index];
            }
            else
            {
                Log.oe("超出引用羁绊下标！Index: " + index);
                return null;
            }
        }
        set { mCurRelationItems[index] = value; }
    }

    /// <summary>
    /// A second call returns at once; the first disposes each item and extra bonus, then empties
    /// and nulls the collections.
    /// </summary>
    public void Dispose()
    {
        if (mbDisposed)
        {
            return;
        }

        mCurFellow = null;

        if (mCurRelationItems != null)
        {
            for (int i = 0; i < mCurRelationItems.Count; i++)
            {
                if (mCurRelationItems[i] != null)
                {
                    mCurRelationItems[i].Dispose();
                    mCurRelationItems[i] = null;
                }
            }
            mCurRelationItems.Clear();
            mCurRelationItems = null;
        }

        if (mExtraRelationAttribute != null)
        {
            var e = mExtraRelationAttribute.GetEnumerator();
            while (e.MoveNext())
            {
                if (e.Current.Value != null)
                {
                    e.Current.Value.Dispose();
                }
            }
            mExtraRelationAttribute.Clear();
            mExtraRelationAttribute = null;
        }

        if (mActivedRelationItemIDs != null)
        {
            mActivedRelationItemIDs.Clear();
            mActivedRelationItemIDs = null;
        }

        mbDisposed = true;
    }

    void ConfigRelationData()
    {
        // Each key in the fellow's relation table becomes one RelationItem; with no table the list
        // stays empty.
        mCurRelationItems = new List<RelationItem>();

        HeroRelationTable heroRelationTable = DataTableMgr.Instance.GetHeroRelationTable(mCurFellow.ID);
        if(heroRelationTable != null)
        {
            var e = heroRelationTable.data.GetEnumerator();
            while (e.MoveNext())
            {
                RelationItem item = new RelationItem(mCurFellow, e.Current.Key);
                mCurRelationItems.Add(item);
            }
        }

        SortCurRelationItems();

        mExtraRelationAttribute = new Dictionary<int, RelationAttributeItem>();
        HeroRelationExtraAttrTable tableData = DataTableMgr.Instance.GetHeroRelationExtraAttrTable(mCurFellow.ID);

        if (tableData != null)
        {
            var e = tableData.heroRelationExtraAttrData.GetEnumerator();
            while (e.MoveNext())
            {
                // Only the first row of each extra entry is read, and only if it holds at least
                // three numbers: attribute id, kind, value. The entry key serves as both
                // dictionary key and condition value, so a duplicate key would make Add throw.
                var triples = e.Current.Value.HeroRelationExtraAttrList;
                if (triples.Count > 0)
                {
                    var triple = triples[0];
                    if (triple.Count > 2)
                    {
                        RelationAttributeItem extraRAItem = new RelationAttributeItem(triple[0], triple[1], triple[2], mCurFellow, 0, e.Current.Key, 1);
                        mExtraRelationAttribute.Add(e.Current.Key, extraRAItem);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Exchange sort: each outer pass puts the smallest remaining SortValue at position i, e.g.
    /// priorities 3,1,2 become 1,2,3. Equal priorities may change their relative order.
    /// </summary>
    void SortCurRelationItems()
    {
        for (int i = 0; i < mCurRelationItems.Count - 1; i++)
        {
            for (int j = i + 1; j < mCurRelationItems.Count; j++)
            {
                RelationItem one, two;
                one = mCurRelationItems[i];
                two = mCurRelationItems[j];
                if (one.SortValue > two.SortValue)
                {
                    RelationItem temp = one;
                    mCurRelationItems[i] = two;
                    mCurRelationItems[j] = temp;
                }
            }
        }
    }

    /// <summary>
    /// Sums the flat (kind 0) bonuses of activated items for one attribute id. For the seven
    /// attributes named in the Factor comment, each value is divided by 800 first, so a stored 1600
    /// adds 2.
    /// </summary>
    public float GetRelationAttributeValue(int attributeType)
    {
        float outValue = 0;

        int actRelationNum = 0;

        for (int i = 0; i < mCurRelationItems.Count; i++)
        {
            RelationItem item = mCurRelationItems[i];
            // IsActivated also requires IsCanActivated, which may recompute conditions and, for
            // non-fellow bonds, send a server request.
            if (item.IsActivated)
            {
                actRelationNum++;

                // CurrentRelationAttribute re-evaluates the tier on each access, so this reads the
                // highest tier whose condition currently holds.
                float value = item.CurrentRelationAttribute.GetAttribute(attributeType, 0);
                if (attributeType == PlayerActor.Attr_Life
                    || attributeType == PlayerActor.Attr_Attack
                    || attributeType == PlayerActor.Attr_MagicAttack
                    || attributeType == PlayerActor.Attr_Defense
                    || attributeType == PlayerActor.Attr_MagicDefense
                    || attributeType == PlayerActor.Attr_Crit
                    || attributeType == PlayerActor.Attr_Dodge)
                {
                    value /= Factor;
                }
                outValue += value;
            }
        }

        // The active count must be complete before this loop. With 3 active bonds, extras keyed 2
        // and 3 are added but 4 is not.
        foreach (KeyValuePair<int, RelationAttributeItem> kv in mExtraRelationAttribute)
        {
            RelationAttributeItem item = kv.Value;
            if (actRelationNum >= kv.Key)
            {
                float value = item.GetAttribute(attributeType, 0);
                if (attributeType == PlayerActor.Attr_Life
                    || attributeType == PlayerActor.Attr_Attack
                    || attributeType == PlayerActor.Attr_MagicAttack
                    || attributeType == PlayerActor.Attr_Defense
                    || attributeType == PlayerActor.Attr_MagicDefense
                    || attributeType == PlayerActor.Attr_Crit
                    || attributeType == PlayerActor.Attr_Dodge)
                {
                    value /= Factor;
                }
                outValue += value;
            }
        }

        return outValue;
    }

    /// <summary>
    /// Same walk as GetRelationAttributeValue, but for kind 1 bonuses, which GetAttribute already
    /// divides by 10000, so no Factor applies; two active bonds holding 500 and 1000 give 0.15.
    /// </summary>
    public float GetRelationAttributeScale(int attributeType)
    {
        float outValue = 0;

        int actRelationNum = 0;

        for (int i = 0; i < mCurRelationItems.Count; i++)
        {
            RelationItem item = mCurRelationItems[i];
            if (item.IsActivated)
            {
                actRelationNum++;

                float value = item.CurrentRelationAttribute.GetAttribute(attributeType, 1);
                outValue += value;
            }
        }

        foreach (KeyValuePair<int, RelationAttributeItem> kv in mExtraRelationAttribute)
        {
            RelationAttributeItem item = kv.Value;
            if (actRelationNum >= kv.Key)
            {
                float value = item.GetAttribute(attributeType, 1);
                outValue += value;
            }
        }

        return outValue;
    }


    /// <summary>
    /// Linear search by bond id; returns null after Dispose or when no item matches.
    /// </summary>
    public RelationItem GetRelationItemById(int relationItemId)
    {
        if (mCurRelationItems == null)
        {
            return null;
        }

        for (int i = 0; i < mCurRelationItems.Count; i++)
        {
            RelationItem item = mCurRelationItems[i];
            if (item.RelationItemID == relationItemId)
            {
                return item;
            }
        }
        return null;
    }

    void SetActiveRelation()
    {
        // Only turns items on; each assignment to IsActivated also marks the local player's fight
        // power dirty.
        for (int i = 0; i < mCurRelationItems.Count; i++)
        {
            RelationItem item = mCurRelationItems[i];
            if (mActivedRelationItemIDs.Contains(item.RelationItemID))
            {
                item.IsActivated = true;
            }
        }
    }
}
