/*
 * Describes one ship built from the data tables: its unlock rules, parts, skills, level-up costs,
 * base weight and speed, model name, and an attribute bonus list covering every level.
 * Construction fills all of this through ConfigShipItem, using the ship table and two tables keyed
 * by level. Setting ShipLevel refreshes the level-dependent values through ConfigShip and unlocks
 * attribute entries up to that level. Unlock checks read the local player's stats and inventory,
 * and the merge methods fold the attribute list into summed entries. LoadAllAssets requests the
 * ship model and passes the loaded object to a callback.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class ShipItem : VirtualItem
{
    /// <summary>
    /// Orders attribute entries by ship level, lowest first. List.Sort is not stable, so entries of
    /// the same level may not keep their table order.
    /// </summary>
    public class ShipAttributeComparer : IComparer<ShipAttributeData>
    {
        public int Compare(ShipAttributeData x, ShipAttributeData y)
        {
            return x.ShipLevel.CompareTo(y.ShipLevel);
        }
    }

    /// <summary>
    /// Condition type codes read from the ship table's unlock requirements. CheckCondition has
    /// cases for 1, 2, 6, 7 and 12 only, so a condition with any other code counts as not met.
    /// </summary>
    private const int UnlockByLevel = 1;
    private const int UnlockByStarCount = 2;
    private const int UnlockByTask = 3;
    private const int UnlockByTimeClockA = 4;
    private const int UnlockByTimeClockB = 5;
    private const int UnlockByTowerFlag = 6;
    private const int UnlockByVIPLevel = 7;
    private const int UnlockByActivity = 8;
    private const int UnlockByLevelRange = 9;
    private const int UnlockByPassScene = 12;
    /// <summary>
    /// Highest level ConfigShipItem reads from the level attribute table; level keys above it are
    /// ignored.
    /// </summary>
    public const int MaxLevel = 30;
    private int mShipID;
    private int mShipLevel;
    /// <summary>
    /// ShipForFellow takes attribute entries only from a ship with this flag, and its ActiveShip
    /// returns the first such ship.
    /// </summary>
    private bool mIsAction;
    private List<ShipPartItem> mShipParts;
    private bool mIsUnLock;
    private string mUnLockConditon;
    private string mUnLockConditionItemDes;
    private string mBackGroundDes /*背景故事*/;
    private string mGrade;
    private bool mCanUnLock;
    private int mWeight;
    private int mSpeed;
    private VirtualItem mSoulMax;
    private VirtualItem mLevelUpNeedMoney;
    private int mPartLevelMax;
    private string mModelName;
    private List<ShipAttributeData> mShipAttList;
    private List<ShipSkillData> mShipSkillList;
    /// <summary>
    /// Requirement pairs of condition type and argument from the ship table, checked by
    /// CheckCondition.
    /// </summary>
    private List<ConditionParam> UnLockCondition;
    /// <summary>
    /// Items that must be in the inventory to unlock. When this list is non-empty it takes
    /// precedence over UnLockCondition.
    /// </summary>
    private List<ConditionItemParam> UnLockConditionItems;
    /// <summary>
    /// Callback from the latest LoadAllAssets call, invoked when the model load reports back.
    /// </summary>
    protected ResMgr.GameObjectLoaderCallback mLoaderCallback;
    private GameObject mAvatar;

    /// <summary>
    /// Builds an owned ship, which is unlocked at the given level. The level must be stored before
    /// ConfigShipItem, because that method uses it to pick costs and unlock attribute entries.
    /// </summary>
    public ShipItem(int id, int shipID, int level)
        : base(id)
    {
        this.mShipID = shipID;
        this.mShipLevel = level;
        this.mIsUnLock = true;
        ConfigShipItem(id);
    }

    /// <summary>
    /// Builds a ship that is not yet owned. The level stays 0, so costs and base stats are read for
    /// level 1 and every attribute entry starts locked.
    /// </summary>
    public ShipItem(int id)
        : base(id)
    {
        this.mIsUnLock = false;
        ConfigShipItem(id);
    }

    public UnLockType unLockType
    {
        get
        {
            // Item costs win over requirements; with both lists empty the ship unlocks without
            // conditions. Both lists must exist, which ConfigShipItem ensures.
            if (UnLockConditionItems.Count > 0)
            {
                return UnLockType.consumeType;
            }
            else if (UnLockCondition.Count > 0)
            {
                return UnLockType.normalType;
            }
            else if (UnLockConditionItems.Count == 0 && UnLockCondition.Count == 0)
            {
                return UnLockType.unconditionalType;
            }
            else
            {
                return UnLockType.invalidType;
            }
        }
    }

    public List<ConditionItemParam> ConditionItems
    {
        get
        {
            // Creates an empty list when none exists, so callers never receive null.
            if (UnLockConditionItems == null)
            {
                UnLockConditionItems = new List<ConditionItemParam>();
            }
            return UnLockConditionItems;
        }
    }

    public int ShipID
    {
        get { return mShipID; }
    }

    public int ShipLevel
    {
        get { return mShipLevel; }
        // Setting the level reruns ConfigShip, which refreshes costs, base stats and attribute
        // unlocks for the new level.
        set
        {
            mShipLevel = value;
            ConfigShip();
        }
    }

    /// <summary>
    /// First item of the next level's cost, or null when the table has no next level.
    /// </summary>
    public VirtualItem SoulMax
    {
        get { return mSoulMax; }
    }

    /// <summary>
    /// Second item of the next level's cost, set only when that cost has more than one item.
    /// </summary>
    public VirtualItem LevelUpNeedMoney
    {
        get { return mLevelUpNeedMoney; }
    }

    public int PartLevelMax
    {
        get { return mPartLevelMax; }
    }

    public string ModelName
    {
        get { return mModelName; }
    }

    public string UnLockConditon
    {
        // Returns the item description for item unlocks and the requirement description for
        // requirement unlocks. When there are no conditions it returns an empty string.
        get
        {
            return unLockType == UnLockType.consumeType ? mUnLockConditionItemDes : unLockType == UnLockType.normalType ? mUnLockConditon : string.Empty;
        }
    }

    public string BackGroundDes
    {
        get { return mBackGroundDes; }
        set { mBackGroundDes = value; }
    }

    public string Grade
    {
        get { return mGrade; }
    }

    public bool IsAction
    {
        get { return mIsAction; }
        set { mIsAction = value; }
    }

    public int ActiveUltraFellowID { get; set; }

    public bool IsUnLock
    {
        get { return mIsUnLock; }
        set { mIsUnLock = value; }
    }

    public bool CanUnLock
    {
        // Evaluates the unlock conditions anew on each read.
        get { return CheckUnLockCondition(); }
        set { mCanUnLock = value; }
    }

    public List<ShipPartItem> ShipParts
    {
        // Builds a new list on each call, holding only parts with a nonzero virtual id. Changing
        // the returned list leaves the ship unchanged, but the parts are the same objects.
        get
        {
            List<ShipPartItem> list = new List<ShipPartItem>();
            if (mShipParts == null)
            {
                mShipParts = new List<ShipPartItem>();
            }
            for (int i = 0; i < mShipParts.Count; i++)
            {
                if (mShipParts[i].getVirtualId != 0)
                {
                    list.Add(mShipParts[i]);
                }
            }
            return list;
        }
        set { mShipParts = value; }
    }

    public List<ShipAttributeData> ShipAttList
    {
        get { return mShipAttList; }
    }

    /// <summary>
    /// Folds unlocked entries that share ID, fellow type, attribute type and value type into one
    /// new entry whose value is their sum. The level, description, icon and pack name come from the
    /// highest level, so entries at level 2 worth 10 and level 5 worth 15 become one level 5 entry
    /// worth 25. The first entry of each group is copied, so the stored entries stay unchanged.
    /// </summary>
    public List<ShipAttributeData> GetMergedShipAttList()
    {
        List<ShipAttributeData> result = new List<ShipAttributeData>();
        foreach (ShipAttributeData item in mShipAttList)
        {
            if (!item.IsUnLock)
            {
                continue;
            }
            bool shouldAdd = false;
            foreach (ShipAttributeData attr in result)
            {
                if (attr.ID == item.ID &&
                    attr.FellowType == item.FellowType &&
                    attr.AttrType == item.AttrType &&
                    attr.AttrValueType == item.AttrValueType)
                {
                    if (attr.ShipLevel < item.ShipLevel)
                    {
                        attr.ShipLevel = item.ShipLevel;
                        attr.Des = item.Des;
                        attr.PackName = item.PackName;
                        attr.Icon = item.Icon;
                        attr.Des = item.Des;
                    }
                    attr.AttrValue += item.AttrValue;
                    shouldAdd = true;
                    break;
                }
            }
            if (!shouldAdd)
            {
                //加入主键ID参数 因为如果不加的话 相同的attrid合并的时候会把id覆盖
                ShipAttributeData attr = new ShipAttributeData(item.ID, item.ShipLevel, item.FellowType, item.AttrType, item.AttrValueType, item.AttrValue, item.Icon, item.PackName);
                attr.Des = item.Des;
                attr.IsUnLock = item.IsUnLock;
                result.Add(attr);
            }
        }
        return result;
    }

    public List<ShipSkillData> ShipSkillList
    {
        get { return mShipSkillList; }
        set { mShipSkillList = value; }
    }

    public GameObject Avatar
    {
        get { return mAvatar; }
    }

    public int Weight
    {
        get { return mWeight; }
        set { mWeight = value; }
    }

    public int Speed
    {
        get { return mSpeed; }
        set { mSpeed = value; }
    }

    /// <summary>
    /// Each element is an array holding the part ID, then its level. A part already present with
    /// that ID is removed and the new one appended, so updated parts move to the end. Parts not
    /// mentioned stay, and null or empty data changes nothing.
    /// </summary>
    public void InitShipPart(JSONObject data)
    {
        if (data == null || data.Count <= 0)
        {
            return;
        }
        if (mShipParts == null)
        {
            mShipParts = new List<ShipPartItem>();
        }

        for (int i = 0; i < data.Count; ++i)
        {
            JSONObject jsonItem = data[i];
            ShipPartItem part = new ShipPartItem((int)jsonItem[0].n, (int)jsonItem[1].n);
            ShipPartItem tmpPart = mShipParts.Find(a => a.ID == part.ID);
            if (tmpPart != null)
            {
                mShipParts.Remove(tmpPart);
            }
            mShipParts.Add(part);
        }
    }

    /// <summary>
    /// Performs the same replacement as the JSON overload, with each row holding the part ID, then
    /// its level.
    /// </summary>
    public void InitShipPart(int[][] data)
    {
        if (mShipParts == null)
        {
            mShipParts = new List<ShipPartItem>();
        }
        for (int i = 0; i < data.Length; ++i)
        {
            ShipPartItem part = new ShipPartItem(data[i][0], data[i][1]);
            ShipPartItem tmpPart = mShipParts.Find(delegate(ShipPartItem a) { return a.ID == part.ID; });
            if (tmpPart != null)
            {
                mShipParts.Remove(tmpPart);
            }
            mShipParts.Add(part);
        }
    }

    /// <summary>
    /// Fills the ship from three tables in order. The ship table, looked up by id, gives
    /// descriptions, parts, unlock rules, base stats and the first skill. The consumption table,
    /// looked up by mId, gives costs and level-based stats. The level attribute table, also by mId,
    /// gives the attribute entries. mShipLevel must already be set.
    /// </summary>
    private void ConfigShipItem(int id)
    {
        mShipParts = new List<ShipPartItem>();
        UnLockCondition = new List<ConditionParam>();
        UnLockConditionItems = new List<ConditionItemParam>();
        mShipSkillList = new List<ShipSkillData>();
        ShipTable shipTable = DataTableMgr.Instance.GetShipTable(id);
        if (shipTable != null)
        {
            mUnLockConditon = shipTable.UnlockRequirementsDesc;
            mUnLockConditionItemDes = shipTable.UnlockRequiredItemsDesc;
            mBackGroundDes = shipTable.BackgroundStory;
            mGrade = shipTable.Grade;
            List<int> ships = shipTable.ShipParts;
            foreach (int shipID in ships)
            {
                // Parts start at level 1 until InitShipPart replaces them with their stored
                // levels.
                ShipPartItem shipPartItem = new ShipPartItem(shipID, 1);
                mShipParts.Add(shipPartItem);
            }
            List<List<int>> unlockRequirements = shipTable.UnlockRequirements;
            for (int i = 0; i < unlockRequirements.Count; i++)
            {
                List<int> requirement = unlockRequirements[i];
                ConditionParam param = new ConditionParam();
                // Each requirement row holds the condition type, then its argument.
                param.type = requirement[0];
                param.argument = requirement[1];
                UnLockCondition.Add(param);
            }
            ItemData[] unlockRequiredItems = shipTable.UnlockRequiredItems;
            foreach (ItemData itemData in unlockRequiredItems)
            {
                ConditionItemParam itemParam = new ConditionItemParam(itemData.Type, itemData.ID, itemData.Count);
                UnLockConditionItems.Add(itemParam);
            }
            List<int> attCarry = shipTable.AttrBaseCarryCapacity;
            // The third entry is the stat value. A shorter list leaves the stat at 0, and the
            // consumption table below can override it.
            if (attCarry.Count > 2)
            {
                mWeight = attCarry[2];
            }
            List<int> attSpeed = shipTable.AttrBaseSpeed;
            if (attSpeed.Count > 2)
            {
                mSpeed = attSpeed[2];
            }
            // The first skill starts at level 0 with Type 1; ConfigShip later asks each skill to
            // check its unlock condition.
            ShipSkillData shipSkillData = new ShipSkillData(shipTable.ShipSkillFirst,0);
            shipSkillData.Type = 1;
            mShipSkillList.Add(shipSkillData);
        }

        ShipLevelupConsumptionTable consumptionTable = DataTableMgr.Instance.GetShipLevelupConsumptionTable(mId);
        if (consumptionTable != null)
        {
            ShipLevelupConsumptionTable.stShipLevelupConsumptionParam consumptionParam;
            // Costs come from the next level's entry, so a level 3 ship reads key 4. A ship at the
            // table's last level gets null costs.
            if (consumptionTable.data.TryGetValue(mShipLevel + 1, out consumptionParam))
            {
                ItemData[] cost = consumptionParam.Cost;
                ItemData itemData = cost[0];
                mSoulMax = VirtualItem.Creator(itemData.ID, itemData.Type, itemData.Count);
                if (cost.Length > 1)
                {
                    ItemData ItemData1 = cost[1];
                    mLevelUpNeedMoney = VirtualItem.Creator(ItemData1.ID, ItemData1.Type, ItemData1.Count);
                }
            }
            else
            {
                mSoulMax = null;
                mLevelUpNeedMoney = null;
            }
            // Level 0, a ship not yet owned, is read as level 1 for part limit, model and base
            // stats, which override the ship table's values.
            int level = 1;
            if (mShipLevel != 0)
            {
                level = mShipLevel;
            }
            if (consumptionTable.data.TryGetValue(level, out consumptionParam))
            {
                mPartLevelMax = consumptionParam.ShipPartLevelMax;
                mModelName = consumptionParam.ShipModel;
                List<int> attCarry = consumptionParam.AttrBaseCarryCapacity;
                if (attCarry.Count > 2)
                {
                    mWeight = attCarry[2];
                }
                List<int> attSpeed = consumptionParam.AttrBaseSpeed;
                if (attSpeed.Count > 2)
                {
                    mSpeed = attSpeed[2];
                }
            }
        }

        mShipAttList = new List<ShipAttributeData>();
        ShipLevelupAttrTable attrTable = DataTableMgr.Instance.GetShipLevelupAttrTable(mId);
        if (attrTable != null)
        {
            for (int i = 1; i <= ShipItem.MaxLevel; i++)
            {
                List<ShipLevelupAttrTable.stShipLevelupAttrParam> attrParams;
                if (attrTable.data.TryGetValue(i, out attrParams))
                {
                    for (int j = 0; j < attrParams.Count; j++)
                    {
                        ShipLevelupAttrTable.stShipLevelupAttrParam attrParam = attrParams[j];
                        int specialFellow = attrParam.SpecialFellow;
                        List<int> singleAttr = attrParam.SingleAttr;
                        // SingleAttr holds attribute type, value type and value, in that order.
                        // Every entry takes the ship's mId as its ID.
                        ShipAttributeData data = new ShipAttributeData(mId, i, specialFellow, singleAttr[0], singleAttr[1], singleAttr[2], attrParam.Icon, attrParam.PackName);
                        // Entries up to the current level are unlocked, so at level 3 the entries
                        // of levels 1 to 3 are unlocked.
                        data.IsUnLock = mShipLevel >= i ? true : false;
                        mShipAttList.Add(data);
                    }
                }
            }
        }
        mShipAttList.Sort(new ShipAttributeComparer());
    }

    /// <summary>
    /// Searches every part, including those with virtual id 0 that ShipParts hides, and returns
    /// null when none matches.
    /// </summary>
    public ShipPartItem FindShipPartByID(int ItemID)
    {
        for (int i = 0; i < mShipParts.Count; i++)
        {
            if (mShipParts[i].ID == ItemID)
            {
                return mShipParts[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Returns true for a ship without conditions. Otherwise every requirement, or every item, must
    /// be met, and the check stops at the first failure.
    /// </summary>
    public bool CheckUnLockCondition()
    {
        bool isUnLock = true;
        if (unLockType == UnLockType.unconditionalType)
        {
            return isUnLock;
        }
        else if (unLockType == UnLockType.normalType)
        {
            for (int i = 0; i < UnLockCondition.Count; i++)
            {
                if (!CheckCondition(UnLockCondition[i]))
                {
                    isUnLock = false;
                    break;
                }
            }
            return isUnLock;
        }
        else if (unLockType == UnLockType.consumeType)
        {
            for (int i = 0; i < UnLockConditionItems.Count; i++)
            {
                if (!CheckUnLockConditionItems(UnLockConditionItems[i]))
                {
                    isUnLock = false;
                    break;
                }
            }
            return isUnLock;
        }
        else
        {
            isUnLock = false;
        }
        return isUnLock;
    }

    public bool CheckUnLockConditionItems(ConditionItemParam param)
    {
        LocalPlayerInfoData playerInfo = GameMgr.Instance.LocalPlayerInfo;
        // Compares only the owned quantity of the item ID with the required number, so 5 owned
        // against 5 needed passes.
        return playerInfo.Inventory.GetItemQuantity(param.itemId) >= param.itemNum ? true : false;
    }

    /// <summary>
    /// Each handled type passes when a player value is at least the argument. The pass-scene type
    /// looks up the common scene whose ID is the argument, and that scene must exist and be passed.
    /// </summary>
    private bool CheckCondition(ConditionParam param)
    {
        LocalPlayerInfoData playerInfo = GameMgr.Instance.LocalPlayerInfo;
        bool hasAchieved = false;

        switch (param.type)
        {
            case UnlockByLevel:
                {
                    hasAchieved = playerInfo.Level >= param.argument;
                    break;
                }
            case UnlockByStarCount:
                {
                    hasAchieved = playerInfo.SceneMgr.GetStar() >= param.argument;
                    break;
                }
            case UnlockByTowerFlag:
                {
                    hasAchieved = playerInfo.TowerMgr.FlageCount >= param.argument;
                    break;
                }
            case UnlockByVIPLevel:
                {
                    hasAchieved = playerInfo.VIPLv >= param.argument;
                    break;
                }
            case UnlockByPassScene:
                {
                    if (playerInfo.SceneMgr.GetSceneItem(SceneData.SCENE_TYPE_COMMON, param.argument) == null)
                    {
                        hasAchieved = false;
                    }
                    else
                    {
                        hasAchieved = playerInfo.SceneMgr.GetSceneItem(SceneData.SCENE_TYPE_COMMON, param.argument).HasPassed;
                    }
                    break;
                }
        }

        return hasAchieved;
    }

    /// <summary>
    /// Refreshes level-dependent data after ShipLevel changes, using the same next-level and
    /// current-level lookups as ConfigShipItem. Without a consumption table it returns before
    /// touching attribute entries or skills.
    /// </summary>
    protected void ConfigShip()
    {
        ShipLevelupConsumptionTable consumptionTable = DataTableMgr.Instance.GetShipLevelupConsumptionTable(mId);
        if (consumptionTable != null)
        {
            ShipLevelupConsumptionTable.stShipLevelupConsumptionParam consumptionParam;
            if (consumptionTable.data.TryGetValue(mShipLevel + 1, out consumptionParam))
            {
                ItemData[] cost = consumptionParam.Cost;
                ItemData itemData = cost[0];
                mSoulMax = VirtualItem.Creator(itemData.ID, itemData.Type, itemData.Count);
                // With a single cost item, the money cost keeps the value it had before.
                if (cost.Length > 1)
                {
                    ItemData ItemData1 = cost[1];
                    mLevelUpNeedMoney = VirtualItem.Creator(ItemData1.ID, ItemData1.Type, ItemData1.Count);
                }
            }
            else
            {
                mSoulMax = null;
                mLevelUpNeedMoney = null;
            }
            int level = 1;
            if (mShipLevel != 0)
            {
                level = mShipLevel;
            }
            if (consumptionTable.data.TryGetValue(level, out consumptionParam))
            {
                mPartLevelMax = consumptionParam.ShipPartLevelMax;
                mModelName = consumptionParam.ShipModel;
                List<int> attCarry = consumptionParam.AttrBaseCarryCapacity;
                if (attCarry.Count > 2)
                {
                    mWeight = attCarry[2];
                }
                List<int> attSpeed = consumptionParam.AttrBaseSpeed;
                if (attSpeed.Count > 2)
                {
                    mSpeed = attSpeed[2];
                }
            }
        }
        else
        {
            return;
        }

        // Entries are only switched on here, never off, so lowering the level leaves higher
        // entries unlocked.
        for (int i = 0; i < mShipAttList.Count; i++)
        {
            if (mShipAttList[i].ShipLevel <= mShipLevel)
            {
                mShipAttList[i].IsUnLock = true;
            }
        }

        //updata skill level
        for (int i = 0; i < mShipSkillList.Count; i++)
        {
            mShipSkillList[i].CheckUnLockCondition();
        }
    }

    /// <summary>
    /// Stores the callback before loading so OnAvatarLoaded can reach it. A later call replaces the
    /// callback, and any load still pending then reports to the new one.
    /// </summary>
    public void LoadAllAssets( ResMgr.GameObjectLoaderCallback callback = null)
    {
        mLoaderCallback = callback;
        LoadAvatar();
    }

    private void LoadAvatar()
    {
        // Graphic level 0 loads the model's unlit variant from the ships bundle; any other level
        // loads the lit one. mModelName comes from the consumption table.
        if (GameSettings.Instance.GraphicLevel == 0)
        {
            ResMgr.Instance.LoadGameObjectAsset("ships", mModelName + "_unlit", OnAvatarLoaded);
        }
        else
        {
            ResMgr.Instance.LoadGameObjectAsset("ships", mModelName + "_lit", OnAvatarLoaded);
        }
    }

    private void OnAvatarLoaded(GameObject go)
    {
        // A failed load keeps the previous avatar, but the callback still receives null.
        if (go != null)
        {
            mAvatar = go;
        }
        if (mLoaderCallback != null)
            mLoaderCallback(go);
    }

    /// <summary>
    /// Sums entries that share fellow type, attribute type and value type, writing into copies so
    /// the stored list is untouched. For a locked ship every entry is summed regardless of its
    /// unlock flag; for an owned ship only unlocked entries are summed. Unlike
    /// GetMergedShipAttList, the ID is not compared, and each sum keeps the level and icon of its
    /// lowest-level entry. For example, level 1 worth 10 plus level 4 worth 20 gives a level 1
    /// entry worth 30.
    /// </summary>
    public List<ShipAttributeData> GetCurrentShipAttribute()
    {
        List<ShipAttributeData> attAdd = new List<ShipAttributeData>();
        List<ShipAttributeData> shipAttList = this.mShipAttList;
        if (!mIsUnLock)
        {
            for (int i = 0; shipAttList != null && i < shipAttList.Count; i++)
            {
                ShipAttributeData attr = shipAttList[i];
                bool isFind = false;
                for (int j = 0; j < attAdd.Count; j++)
                {
                    ShipAttributeData backAttr = attAdd[j];
                    if (attr.FellowType == backAttr.FellowType && attr.AttrType == backAttr.AttrType && attr.AttrValueType == backAttr.AttrValueType)
                    {
                        isFind = true;
                        backAttr.AttrValue += attr.AttrValue;
                    }
                }
                if (!isFind)
                {
                    ShipAttributeData back = new ShipAttributeData(attr.ID, attr.ShipLevel, attr.FellowType, attr.AttrType, attr.AttrValueType, attr.AttrValue,
                                                                       attr.Icon, attr.PackName);
                    attAdd.Add(back);
                }
            }
        }
        else
        {
            for (int i = 0; shipAttList != null && i < shipAttList.Count; i++)
            {
                if (shipAttList[i].IsUnLock)
                {
                    ShipAttributeData attr = shipAttList[i];
                    bool isFind = false;
                    for (int j = 0; j < attAdd.Count; j++)
                    {
                        ShipAttributeData backAttr = attAdd[j];
                        if (attr.FellowType == backAttr.FellowType && attr.AttrType == backAttr.AttrType && attr.AttrValueType == backAttr.AttrValueType)
                        {
                            isFind = true;
                            backAttr.AttrValue += attr.AttrValue;
                        }
                    }
                    if (!isFind)
                    {
                        ShipAttributeData back = new ShipAttributeData(attr.ID, attr.ShipLevel, attr.FellowType, attr.AttrType, attr.AttrValueType, attr.AttrValue,
                                                                           attr.Icon, attr.PackName);
                        attAdd.Add(back);
                    }
                }
            }
        }
        return attAdd;
    }
}
