/*
 * Wraps one unlock id. On construction it copies that id's entry conditions and unlock conditions
 * from the unlock table, and its function type from the jump table. It then checks and describes
 * those conditions against the local player's state. Each condition is a type code plus one
 * integer argument: CheckCondition turns it into pass or fail, and GetDes turns it into display
 * text. Both read GameMgr.Instance.LocalPlayerInfo at call time, so their results follow the
 * player's current progress. Dispose sets both lists to null, so no check or description method
 * may run after it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class UnLockItem//解锁模块
{
    /// <summary>
    /// These are the condition type codes matched against ConditionParam.type. Only level, star
    /// count, tower flag, VIP level and pass-scene have a working branch in CheckCondition. Every
    /// other code, including 13 and 14, always fails there.
    /// </summary>
    public const int UnlockByLevel = 1; //玩家等级 argument
    public const int UnlockByStarCount = 2; // 完成的关卡所占有的星星数量  argument
    public const int UnlockByTask = 3; //完成某个任务id的任务  argument
    public const int UnlockByTimeClockA = 4;
    public const int UnlockByTimeClockB = 5;
    public const int UnlockByTowerFlag = 6; // 爬塔层数  argument
    public const int UnlockByVIPLevel = 7; //玩家VIP等级  argument
    public const int UnlockByActivity = 8; //活动类型 argument
    public const int UnlockByLevelRange = 9; //玩家等级范围
    public const int UnlockByPassScene = 12;//关卡id，扫荡要用的  argument
    public const int UnlockByPassDungeon = 13;//副本id  argument
    public const int UnlockByGuildLevel = 14;//帮会等级

    /// <summary>
    /// This is set only when the unlock table has a row for the id; otherwise it keeps 0.
    /// </summary>
    private int id;//解锁id
    private List<ConditionParam> EnterCondition;//进入限制
    private List<ConditionParam> UnLockCondition;//解锁条件
    public UnLockItem(int unlockId)
    {
        EnterCondition = new List<ConditionParam>();
        UnLockCondition = new List<ConditionParam>();
        // Init fills both lists. If the unlock table has no row for the id they stay empty, and
        // then both Check methods return false.
        Init(unlockId);
    }

    /// <summary>
    /// 解析条件表
    /// </summary>
    void Init(int unlockId)
    {
        UnlockRequiredTable tmpData =
                DataTableMgr.Instance.GetUnlockRequiredTable(unlockId);
        // A missing row leaves id at 0 and both lists empty instead of throwing.
        if (tmpData != null)
        {
            id = unlockId;
            //解析访问参数列表
            List<ConditionParam> AccessArgument = tmpData.AccessArgument;

            // Conditions are copied one by one into this item's own lists, so when Dispose clears
            // those lists the table's lists are left untouched.
            for (int i = 0; i < AccessArgument.Count; i++)
            {
                var param = AccessArgument[i];
                EnterCondition.Add(param);
            }
            //解锁条件列表
            var Condition = tmpData.UnlockCondition;
            for (int i = 0; i < Condition.Count; i++)
            {
                var param = Condition[i];
                UnLockCondition.Add(param);
            }
        }
        FunctionJumpTable jumpData = DataTableMgr.Instance.GetFunctionJumpTable(unlockId);
        // Without a jump row, mType stays 0.
        if (jumpData != null)
        {
            mType = jumpData.ElementType;
        }
    }

    private int mType;
    /// <summary>
    /// 功能类型
    /// </summary>
    public int Type
    {
        get { return mType; }
    }
    /// <summary>
    /// Clears both condition lists and sets them to null. Afterwards GetEnterDes and both Check
    /// methods would read a null list, so call this only once the item is no longer used.
    /// </summary>
    public void Dispose()
    {
        if (EnterCondition != null)
        {
            EnterCondition.Clear();
            EnterCondition = null;
        }

        if (UnLockCondition != null)
        {
            UnLockCondition.Clear();
            UnLockCondition = null; ;
        }
    }
    /// <summary>
    /// 前置条件的描述
    /// </summary>
    public string GetEnterDes()
    {
        // Parts are joined by commas and the lock notice is appended. For example, a level 10
        // condition and a VIP 3 condition give "LV10,VIP3" followed by the NOTICE_LOCK text. With
        // no entry conditions, only the notice text is returned. A type that GetDes cannot
        // describe adds an empty part, which leaves two commas side by side.
        string res=string.Empty;
            for (int i = 0; i < EnterCondition.Count;i++ )
            {
                
                 res += GetDes(EnterCondition[i]);
                 if (i != EnterCondition.Count - 1)
                     res += ",";
            }
            res += KeywordsMgr.T("NOTICE_LOCK");
            return res; 

    }
    /// <summary>
    /// 单一条件描述
    /// </summary>
    private string GetDes(ConditionParam param)
    {
        string res=string.Empty;
        // Types without a branch, or with an empty branch, return an empty string.
        var localInfo = GameMgr.Instance.LocalPlayerInfo;
        switch (param.type)
        {
            case UnlockByLevel:
                res = "LV" + param.argument;
                break;
            case UnlockByStarCount:
                res = param.argument + KeywordsMgr.T("NOTICE_STAR");
                break;
            case UnlockByTask:
                break;
            case UnlockByTimeClockA:
                break;
            case UnlockByTimeClockB:
                break;
            case UnlockByTowerFlag:
                // The tower text shows the player's current flag count, not the required count
                // held in param.argument.
                res=localInfo.TowerMgr.FlageCount+KeywordsMgr.T("");
                break;
            case UnlockByVIPLevel:
                res = "VIP" + param.argument;
                break;
            case UnlockByActivity:
                break;
            case UnlockByLevelRange:
                break;
            case UnlockByPassScene:
                // Only the last two digits of the argument pick the number keyword. Argument 10203
                // gives sceneid 3 and key MSG_NUMBER_3, which fills the pass-scene format.
                int sceneid = param.argument % 100;
                res=string.Format(KeywordsMgr.T("MSG_WORLDMAP_PASS_SCENE"), KeywordsMgr.T("MSG_NUMBER_"+sceneid));
                break;
        }
        return res;
    }
    /// <summary>
    /// 检查功能的前置条件
    /// </summary>
    public bool CheckEnterCondition()
    {
        // Because res starts as false, an empty list reports the condition as unmet. Otherwise the
        // loop stops at the first failing condition, and true means every condition passed.
        bool res=false;
        for (int i = 0; i < EnterCondition.Count; i++)
        {
            
            res=CheckCondition(EnterCondition[i]);
            if (!res)
            {
                return res;
            }

        }
        return res;
    }
    /// <summary>
    /// 检查功能是否已经解锁
    /// </summary>
    public bool CheckUnLockCondition()
    {
        // This follows the same all-must-pass rule as CheckEnterCondition, including false for an
        // empty list.
        bool res=false;
        for (int i = 0; i < UnLockCondition.Count; i++)
        {
            res = CheckCondition(UnLockCondition[i]);
            if (!res)
            {
                return res;
            }

        }
        return res;
    }
    /// <summary>
    /// 检查单个条件
    /// </summary>
    private bool CheckCondition(ConditionParam param)
    {
        var localInfo = GameMgr.Instance.LocalPlayerInfo;
        // Any type without a working branch leaves this false.
        bool res = false;
        switch (param.type)
        {
            case UnlockByLevel:
                res = localInfo.Level >= param.argument;
                break;
            case UnlockByStarCount:
                res = localInfo.SceneMgr.GetStar() >= param.argument;
                break;
            case UnlockByTask:
                break;
            case UnlockByTimeClockA:
                break;
            case UnlockByTimeClockB:
                break;
            case UnlockByTowerFlag:
                res=localInfo.TowerMgr.FlageCount>=param.argument;
                break;
            case UnlockByVIPLevel:
                res = localInfo.VIPLv >= param.argument;
                break;
            case UnlockByActivity:
                break;
            case UnlockByLevelRange:
                break;
            case UnlockByPassScene:
                // The digits above the lowest four give the dungeon: 10203 / 10000 gives dungeon
                // 1, and the full argument is the scene id looked up inside it.
                int dungeonid = param.argument / 10000;
                // A scene that the player's scene manager has no item for counts as not passed.
                if (localInfo.SceneMgr.GetSceneItem(dungeonid, param.argument) == null)
                {
                    res = false;
                }
                else
                {
                    res = localInfo.SceneMgr.GetSceneItem(dungeonid, param.argument).HasPassed;
                }
                break;
        }
        return res;
    }

    /// <summary>
    /// This takes a condition type code rather than a condition. Only the star-count and tower-flag
    /// types have an icon; every other code returns null.
    /// </summary>
    public Sprite LoadSprite(int type)
    {
        Sprite res = null;
        switch (type)
        { 
            case UnlockByLevel:
                break;
            case UnlockByStarCount:
                res = ResMgr.Instance.LoadSprite("ui/comm/skin", "Star1_Dungeons");
                break;
            case UnlockByTask:
                break;
            case UnlockByTimeClockA:
                break;
            case UnlockByTimeClockB:
                break;
            case UnlockByTowerFlag:
                res = ResMgr.Instance.LoadSprite("ui/comm/skin", "Token_Tower");
                break;
            case UnlockByVIPLevel:
                break;
            case UnlockByActivity:
                break;
            case UnlockByLevelRange:
                break;
        }
        return res;
    }
}
