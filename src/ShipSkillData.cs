using System;
using System.Collections.Generic;
using UnityEngine;

public class ShipSkillData
{
    /// <summary>
    /// Unlock condition codes, matched in CheckCondition against index 0 of each table requirement.
    /// A code with no case in that switch, such as 10 or 11, never sets the result and so evaluates
    /// to false.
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
    public const int SkillType_Trade = 1;
    private int mID;
    private string mIconName;
    private string mName;
    private int mLevel;
    private string mDes;
    private int mType;
    private VirtualItem mNeedMoney;
    private int mAttrType;
    private int mAttrValue;
    private int mAttrValueType;
    /// <summary>
    /// Holds the result of the most recent CheckUnLockCondition call. It can also be overwritten
    /// through IsUnLock, so it is only as fresh as the last check or assignment.
    /// </summary>
    private bool mIsUnLock;
    private string mDescription;
    /// <summary>
    /// Built only when ConfigShipSkillItem(0) finds a skill table row for mID. It stays null
    /// otherwise, and CheckUnLockCondition treats a null list as locked.
    /// </summary>
    private List<ConditionParam> UnLockCondition;
    private int mNeedShipLevel;

    /// <summary>
    /// mLevel is assigned before ConfigShipSkillItem(0) because the level-up lookup inside that
    /// call reads it. Kind 0 fills both the static table fields and the per-level attribute fields
    /// in one pass.
    /// </summary>
    public ShipSkillData(int id, int level)
    {
        mID = id;
        mLevel = level;
        ConfigShipSkillItem(0);
    }

    public int ID
    {
        get
        {
            return mID;
        }
    }

    public string IconName
    {
        get
        {
            return mIconName;
        }
    }

    public string Name
    {
        get
        {
            return mName;
        }
    }

    public string Des
    {
        get
        {
            return mDes;
        }
    }

    public int Type
    {
        get
        {
            return mType;
        }

        set
        {
            mType = value;
        }
    }

    public int Level
    {
        get
        {
            return mLevel;
        }

        // Setting Level reruns only the level-up part (kind 1). This refreshes mAttrType,
        // mAttrValue, mAttrValueType and mDes, but leaves the name, icon, description and unlock
        // conditions as the constructor loaded them.
        set
        {
            mLevel = value;
            ConfigShipSkillItem(1);
        }
    }

    public VirtualItem NeedLevelUpMoney
    {
        get
        {
            return mNeedMoney;
        }
    }

    public int NeedShipLevel
    {
        get
        {
            return mNeedShipLevel;
        }
    }

    public int AttrType
    {
        get
        {
            return mAttrType;
        }

        set
        {
            mAttrType = value;
        }
    }

    public int AttrValue
    {
        get
        {
            return mAttrValue;
        }

        set
        {
            mAttrValue = value;
        }
    }

    public int AttrValueType
    {
        get
        {
            return mAttrValueType;
        }

        set
        {
            mAttrValueType = value;
        }
    }

    public bool IsUnLock
    {
        get
        {
            return mIsUnLock;
        }

        set
        {
            mIsUnLock = value;
        }
    }

    public string Description
    {
        get
        {
            return mDescription;
        }

        set
        {
            mDescription = value;
        }
    }

    // Type = 0 读表信息
    // Type = 1 技能影响数值
    private void ConfigShipSkillItem(int kind)
    {
        // Only kind 0 reads the skill table. Any other kind skips straight to the level-up lookup
        // below, so calling with 1 before the constructor's 0 call would leave UnLockCondition
        // null.
        if (kind == 0)
        { 
            var tab = DataTableMgr.Instance.GetShipSkillTable(mID);
            if (tab != null)
            {
                mIconName = tab.ShipSkillIcon;
                mName = tab.ShipSkillName;
                mDescription = tab.Description;
                var requirements = tab.UnlockRequirements;
                // Each requirement is read by position: index 0 is the condition code and index 1
                // its argument. For example, {1, 20} becomes a level condition that passes once
                // the player's Level is 20 or more.
                UnLockCondition = new List<ConditionParam>(requirements.Count);
                for (int i = 0; i < requirements.Count; ++i)
                {
                    var item = requirements[i];
                    ConditionParam param = new ConditionParam();
                    param.type = item[0];
                    param.argument = item[1];
                    UnLockCondition.Add(param);
                }
            }
        }

        // 每一级的数值
        var table = DataTableMgr.Instance.GetShipSkillLevelupTable(mID);
        // If the level-up table is missing, or has no row for the level, the attribute fields and
        // mDes keep whatever they held before. On a first call that means defaults: zeros and a
        // null mDes.
        if (table != null)
        {
            var level = mLevel;
            // A level of 0 is looked up as level 1. A skill at level 0 therefore reports the same
            // attribute and description text as level 1.
            if (level == 0)
            {
                level = 1;
            }
            ShipSkillLevelupTable.stShipSkillLevelupParam param;
            if (table.data.TryGetValue(level, out param))
            {
                var att = param.AttrAdd;
                // AttrAdd is read as [attribute type, value type, value]. The value type comes
                // second here, which is not the order the fields are assigned in
                // ConfigShipSkillAtt, so keep the argument order when editing.
                ConfigShipSkillAtt(att[0], att[1], att[2]);
            }
        }
    }

    /// <summary>
    /// Builds mDes as a localized label chosen by attType, followed by a signed number formatted by
    /// attValueType. Attribute type 5 gets a minus sign and every other type gets a plus.
    /// </summary>
    private void ConfigShipSkillAtt(int attType, int attValueType, int attValue)
    {
        mAttrType = attType;
        mAttrValue = attValue;
        mAttrValueType = attValueType;
        // mDes is cleared first so that repeated calls through the Level setter replace the text
        // instead of appending to it.
        mDes = string.Empty;
        switch (attType)
        {
           
            case 1:
                mDes += KeywordsMgr.T("MSG_SHIP_SKILL_WEIGHT");
                break;
            case 2:
                mDes += KeywordsMgr.T("MSG_SHIP_SKILL_FIGHT");
                break;
            case 3:
                mDes += KeywordsMgr.T("MSG_SHIP_SKILL_ADVENTURE");
                break;
            case 4:
				mDes += KeywordsMgr.T("MSG_SHIP_SKILL_ROB");
                break;
            case 5:
                mDes += KeywordsMgr.T("MSG_SHIP_SKILL_BE_ROB");
                break;
            case 6:
                mDes += KeywordsMgr.T("MSG_SHIP_SKILL_END_GET");
                break;
            // An unknown attribute type adds no label, so mDes ends up as the signed number alone,
            // or empty if the value type is also unknown.
            default:
                mDes += string.Empty;
                break;
        }
        // For value type 0, types above 2 are divided by 10000 and shown as a percent, so 1500
        // becomes "+0.15%". Types 1 and 2 print the raw integer, so 300 becomes "+300".
        if (attValueType == 0)
        {
            string str = string.Empty;
            if (attType > 2)
            {
                str = (attValue / 10000f) + "%";
            }
            else
            {
                str = attValue + string.Empty;
            }
            if (attType != 5)
            { 
                mDes += "+" + str;
            }
            else
            { 
                mDes += "-" + str;
            }
        }
        else if (attValueType == 1)
        {
            // For value type 1, every attribute type is divided by 100, so 1500 becomes "+15%" (or
            // "-15%" for type 5). Any value type other than 0 or 1 leaves only the label.
            if (attType != 5)
            {
                mDes += "+" + attValue / 100f + "%";
            }
            else
            {
                mDes += "-" + attValue / 100f + "%";
            }
        }
    }

    /// <summary>
    /// Returns true only when every stored condition passes, stopping at the first failure. Each
    /// return path also writes the result into mIsUnLock, so IsUnLock reflects this call
    /// afterwards.
    /// </summary>
    public bool CheckUnLockCondition()
    {
        // 技能解锁根据指定字段判断
        bool lockSkill = false;
        // The list is null when the skill table row was missing at construction. The skill then
        // counts as locked.
        if (UnLockCondition == null)
        {
            mIsUnLock = false;
            return false;
        }
        // lockSkill starts false and holds whether the latest condition passed. An empty condition
        // list therefore skips the loop and returns false, the same as a null list.
        for (int i = 0; i < UnLockCondition.Count; ++i)
        {
            lockSkill = CheckCondition(UnLockCondition[i]);
            if (!lockSkill)
            {
                mIsUnLock = lockSkill;
                return lockSkill;
            }
        }
        // Reached only after every condition passed, or when the list was empty.
        mIsUnLock = lockSkill;
        return lockSkill;
    }

    public bool CheckConditionItems()
    {
        return true;
    }

    /// <summary>
    /// Checks one condition against the local player fetched from GameMgr on every call. Any code
    /// that leaves ret untouched returns false.
    /// </summary>
    private bool CheckCondition(ConditionParam param)
    {
        LocalPlayerInfoData player = GameMgr.Instance.LocalPlayerInfo;
        bool ret = false;
        switch (param.type)
        {
            case UnlockByLevel:
                {
                    // Passes when the player's level is at or above the argument; for example,
                    // level 20 against argument 20 passes.
                    ret = player.Level >= param.argument;
                    break;
                }
            case UnlockByStarCount:
                {
                    // Compares the player's star total from SceneMgr.GetStar() with the argument,
                    // inclusive.
                    ret = player.SceneMgr.GetStar() >= param.argument;
                    break;
                }

            case UnlockByTask:
                {
                    break;
                }

            case UnlockByTimeClockA:
                {
                    break;
                }

            case UnlockByTimeClockB:
                {
                    break;
                }

            case UnlockByTowerFlag:
                {
                    // Compares the tower's FlageCount with the argument, inclusive.
                    ret = player.TowerMgr.FlageCount >= param.argument;
                    break;
                }

            case UnlockByVIPLevel:
                {
                    // Compares the VIP level with the argument, inclusive.
                    ret = player.VIPLv >= param.argument;
                    break;
                }

            case UnlockByActivity:
                {
                    break;
                }

            case UnlockByLevelRange:
                {
                    break;
                }

            case UnlockByPassScene:
                {
                    // The argument is used as a scene id among common-type scenes. An id with no
                    // scene item counts as not passed rather than throwing.
                    var scene = player.SceneMgr.GetSceneItem(SceneData.SCENE_TYPE_COMMON, param.argument);
                    if (scene == null)
                    {
                        ret = false;
                    }
                    else
                    {
                        ret = scene.HasPassed;
                    }

                    break;
                }
        }
        return ret;
    }
}

/// <summary>
/// Holds one lucky-event entry. The table supplies the name, description and reward, while the id
/// and time come only through the property setters.
/// </summary>
public class LuckyEventData
{
    private int mLuckyEventID;
    private long mLuckyEventTime;
    private string mName;
    private string mDes;
    private VirtualItem mGetItem;

    /// <summary>
    /// The id is used only for the table lookup and is not stored, so LuckyEventID stays 0 until a
    /// caller sets it.
    /// </summary>
    public LuckyEventData(int id)
    {
        ConfigLuckyEventData(id);
    }

    public int LuckyEventID
    {
        get
        {
            return mLuckyEventID;
        }
        set
        {
            mLuckyEventID = value;
        }
    }

    public long LuckyEventTime
    {
        get
        {
            return mLuckyEventTime;
        }
        set
        {
            mLuckyEventTime = value;
        }
    }

    public string Name
    {
        get
        {
            return mName;
        }
    }

    public string Des
    {
        get
        {
            return mDes;
        }
    }

    public VirtualItem GetItem
    {
        get
        {
            return mGetItem;
        }
    }

    private void ConfigLuckyEventData(int id)
    {
        var tab = DataTableMgr.Instance.GetShippingTradeLadyluckTable(id);
        // If no table row exists, the name, description and reward all stay null.
        if (tab != null)
        {
            mDes = tab.LadyluckDesc;
            mName = tab.LadyluckName;
            var item = tab.LadyluckGot;
            // Only the first entry of LadyluckGot becomes the reward; any later entries are not
            // read here.
            var data = item[0];
            mGetItem = VirtualItem.Creator(data.ID, data.Type, data.Count);
        }
    }
}

/// <summary>
/// Record of one rob event. The constructor sets nothing, so every field starts at its default
/// until assigned through the properties.
/// </summary>
public class RobInfoData
{
    public const int BeRobSuccess = 1;
    public const int BeRobFail = 2;
    public const int RobSuccess = 3;
    public const int RobFail = 4;
    private string mAttackName;
    private string mDefenseName;
    private bool mIsSuccess;
    private long mRobTime;
    private List<ShipGoodsItem> mRobGoods;
    private int mType;

    public RobInfoData()
    {
        
    }

    /// <summary>
    /// Creates an empty list on first read so callers can add goods without a null check. If null
    /// is assigned through the setter, the next read replaces it with a fresh empty list.
    /// </summary>
    public List<ShipGoodsItem> RobGoods
    {
        get
        {
            if (mRobGoods == null)
            {
                mRobGoods = new List<ShipGoodsItem>();
            }
            return mRobGoods;
        }
        set
        {
            mRobGoods = value;
        }
    }

    public int Type
    {
        get
        {
            return mType;
        }
        set
        {
            mType = value;
        }
    }

    public string AttackName
    {
        get
        {
            return mAttackName;
        }
        set
        {
            mAttackName = value;
        }
    }

    public string DefenseName
    {
        get
        {
            return mDefenseName;
        }
        set
        {
            mDefenseName = value;
        }
    }

    public bool IsSuccess
    {
        get
        {
            return mIsSuccess;
        }
        set
        {
            mIsSuccess = value;
        }
    }

    public long RobTime
    {
        get
        {
            return mRobTime;
        }
        set
        {
            mRobTime = value;
        }
    }
}

public class TradeShipItemData
{
    private int mPlayerCid;
    private int mPlayerIconId;
    private string mPlayerName;
    private int mPlayerLevel;
    private int mPlayerFighting;
    private string mPlayerGuildName;
    private bool mPlayerIsHelper;
    private int mShipItemID;
    private int mShipLevel;
    private List<VirtualItem> mMightGoods;

    //最高品质
    private int mBestGoodsQuailty;
    private int mSpeed; // 表格数据
    private long mEnterTime;
    private int mRestBeRobTimes; // 总的 
    private int mBeBobByMeTimes; // 我抢的次数
    private bool mIsMine;
    //---------------------表现属性-----------------
    private Vector2 mStartPosition;
    private Vector2 mEndPositon;
    private Vector2 mBackGroundPosition;
    private string mLeftName;
    private string mRightName;
    private GameObject mAvatar;

    /// <summary>
    /// Positions depend on the local player's trade state at construction time, and the image names
    /// depend on shipItemID. Changing ShipItemID later does not reload LeftName or RightName.
    /// </summary>
    public TradeShipItemData(int shipItemID, int shipLevel, bool isMine = false)
    {
        mIsMine = isMine;
        mShipItemID = shipItemID;
        mShipLevel = shipLevel;
        SetPosition();
        LoadAvatar();
    }

    public string LeftName
    {
        get
        {
            return mLeftName;
        }
    }

    public string RightName
    {
        get
        {
            return mRightName;
        }
    }

    public Vector2 StartPosition
    {
        get
        {
            return mStartPosition;
        }

        set
        {
            mStartPosition = value;
        }
    }

    public Vector2 EndPosition
    {
        get
        {
            return mEndPositon;
        }

        set
        {
            mEndPositon = value;
        }
    }

    public Vector2 BackGroundPosition
    {
        get
        {
            return mBackGroundPosition;
        }
    }

    public bool IsMine
    {
        get
        {
            return mIsMine;
        }
    }

    public List<VirtualItem> MightGoods
    {
        get
        {
            if (mMightGoods == null)
            {
                mMightGoods = new List<VirtualItem>();
            }
            return mMightGoods;
        }

        // The loop only raises mBestGoodsQuailty, so the result is the larger of its old value and
        // the list's best quality. For example, an old value of 0 with qualities {2, 4, 3} gives
        // 4, and a list where every quality is 0 or below leaves it at 0.
        set
        {
            mMightGoods = value;
            for (int i = 0; i < mMightGoods.Count; ++i)
            {
                if (mMightGoods[i].Quality > mBestGoodsQuailty)
                {
                    mBestGoodsQuailty = mMightGoods[i].Quality;
                }
            }
        }
    }

    public long EnterTime
    {
        get
        {
            return mEnterTime;
        }
        set
        {
            mEnterTime = value;
        }
    }

    public int BeBobByMeTimes
    {
        get
        {
            return mBeBobByMeTimes;
        }
        set
        {
            mBeBobByMeTimes = value;
        }
    }
    
    public int PlayerCid
    {
        get
        {
            return mPlayerCid;
        }
        set
        {
            mPlayerCid = value;
        }
    }

    public int PlayerIconId
    {
        get
        {
            return mPlayerIconId;
        }
        set
        {
            mPlayerIconId = value;
        }
    }

    public string PlayerName
    {
        get
        {
            return mPlayerName;
        }
        set
        {
            mPlayerName = value;
        }
    }

    public int PlayerLevel
    {
        get
        {
            return mPlayerLevel;
        }
        set
        {
            mPlayerLevel = value;
        }
    }

    public int PlayerFighting
    {
        get
        {
            return mPlayerFighting;
        }
        set
        {
            mPlayerFighting = value;
        }
    }

    public string PlayerGuildName
    {
        get
        {
            return mPlayerGuildName;
        }
        set
        {
            mPlayerGuildName = value;
        }
    }

    public int ShipItemID
    {
        get
        {
            return mShipItemID;
        }
        set
        {
            mShipItemID = value;
        }
    }

    public int ShipLevel
    {
        get
        {
            return mShipLevel;
        }
        set
        {
            mShipLevel = value;
        }
    }

    public bool PlayerIsHelper
    {
        get
        {
            return mPlayerIsHelper;
        }
        set
        {
            mPlayerIsHelper = value;
        }
    }

    public int BestGoodsQuailty
    {
        get
        {
            return mBestGoodsQuailty;
        }
        set
        {
            mBestGoodsQuailty = value;
        }
    }

    public int Speed
    {
        get
        {
            return mSpeed;
        }
        set
        {
            mSpeed = value;
        }
    }

    public int RestBeRobTimes
    {
        get
        {
            return mRestBeRobTimes;
        }
        set
        {
            mRestBeRobTimes = value;
        }
    }

    public GameObject Avatar
    {
        get
        {
            return mAvatar;
        }
    }

    // 赋值位置信息
    public void SetPosition()
    {
        // The trade state selects one of three background offsets and matching start and end rows.
        // A state outside the three groups leaves all three positions at their existing values,
        // which are zero vectors on the constructor's call.
        var state = GameMgr.Instance.LocalPlayerInfo.Ship.ShipTrade.TradeState;
        if (state == 100 || state == 0 || state == 3)
        {
            mBackGroundPosition = new Vector2(0, 120);
            // The integer overload of Random.Range excludes its maximum, so direction is 0 or 1
            // with equal odds. With 0 the ship starts left of centre and ends to the right; with 1
            // it is mirrored. The float ranges below include both ends.
            int direction = UnityEngine.Random.Range(0, 2);
            if (direction == 0)
            {
                mStartPosition = new Vector2(UnityEngine.Random.Range(-450f, 0f), -35);
                mEndPositon = new Vector2(UnityEngine.Random.Range(0f, 300f), 275);
            }
            else
            {
                mStartPosition = new Vector2(UnityEngine.Random.Range(0f, 450f), -35);
                mEndPositon = new Vector2(UnityEngine.Random.Range(-300f, 0f), 275);
            }
        }
        else if (state == 101 || state == 1)
        {
            // Same left or right pick as the first group, with a wider start spread of 400 and
            // different fixed rows.
            mBackGroundPosition = new Vector2(0, -700);
            int direction = UnityEngine.Random.Range(0, 2);
            if (direction == 0)
            {
                mStartPosition = new Vector2(UnityEngine.Random.Range(-400f, 0f), -100);
                mEndPositon = new Vector2(UnityEngine.Random.Range(0f, 300f), 250);
            }
            else
            {
                mStartPosition = new Vector2(UnityEngine.Random.Range(0f, 400f), -100);
                mEndPositon = new Vector2(UnityEngine.Random.Range(-300f, 0f), 250);
            }
        }
        else if (state == 102 || state == 2)
        {
            // In this group the end x is kept away from the centre, between 250 and 400 or between
            // -400 and -200. The start spread narrows to 200.
            mBackGroundPosition = new Vector2(0, -1470);
            int direction = UnityEngine.Random.Range(0, 2);
            if (direction == 0)
            {
                mStartPosition = new Vector2(UnityEngine.Random.Range(-200f, 0f), -120);
                mEndPositon = new Vector2(UnityEngine.Random.Range(250f, 400f), 330);
            }
            else
            {
                mStartPosition = new Vector2(UnityEngine.Random.Range(0f, 200f), -120);
                mEndPositon = new Vector2(UnityEngine.Random.Range(-400f, -200f), 330);
            }
        }
    }

    // 加载模型用图片
    void LoadAvatar()
    {
        // If no ship row exists, LeftName and RightName stay null.
        var table = DataTableMgr.Instance.GetShipTable(mShipItemID);
        if (table != null)
        {
            mLeftName = table.LeftImageName;
            mRightName = table.RightImageName;
        }
    }

    /// <summary>
    /// 计算胜率
    /// </summary>
    public float GetWinProbability(int myFighting)
    {

        // The relative gap between the two fighting values. For example, myFighting 1200 against
        // mPlayerFighting 1000 gives 0.2, and 800 against 1000 gives -0.2.
        float value = 1.0f * (myFighting - mPlayerFighting) / (mPlayerFighting);
        // The piecewise curve is 0 at or below -0.3, rises linearly to 0.5 at -0.1, stays at 0.5
        // through 0.1, rises linearly to 1 at 0.3, and is 1 above that. Tracing it: -0.2 gives 2.5
        // * -0.2 + 0.75 = 0.25, and 0.2 gives 2.5 * 0.2 + 0.25 = 0.75. The pieces meet at each
        // boundary, so there are no jumps.
        if (value <= -0.3)
        {
            return 0;
        }
        else if (value > -0.3 && value < -0.1)
        {
            return 2.5f * value + 0.75f;
        }
        else if (value >= -0.1 && value <= 0.1)
        {
            return 0.5f;
        }
        else if (value > 0.1 && value < 0.3)
        {
            return 2.5f * value + 0.25f;
        }
        else
        {
            return 1;
        }

    }
}
