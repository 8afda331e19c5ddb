/*
 * Builds one skill action's ordered list of atomic animation steps from the skill action table.
 * ActionData looks up the group's rows and turns each row into an ActionAtomicData. It keeps the
 * list only if every row reads cleanly, then sorts the steps by their sequence field so Actions
 * yields them in play order. A group with no table entry or no rows leaves the list empty.
 */
using System.Collections.Generic;
using System;
using UnityEngine;


//获取动作数据
[System.Serializable]
public class ActionData
{

    /// <summary>
    /// Set to the group id only when the table has rows for it; otherwise it stays 0.
    /// </summary>
    [SerializeField]
    private int mActionId;


    [SerializeField]
    private List<ActionAtomicData> mActionData = new List<ActionAtomicData>();

    /// <summary>
    /// 从动作表中读取数据
    /// </summary>
    /// <param name="actionGroupId">表行</param>
    public ActionData(int actionGroupId)
    { 
        
        try
        {
            RoleSkillActionTable actionTable = DataTableMgr.Instance.GetRoleSkillActionTable(actionGroupId);
            if (actionTable != null && null != actionTable.SkillActions && actionTable.SkillActions.Count > 0)
            {
                mActionId = actionGroupId;
                for (int i = 0; i < actionTable.SkillActions.Count; ++i )
                {

                    ActionAtomicData s = new ActionAtomicData(actionGroupId, actionTable.SkillActions[i]);
                    // One bad row discards every step read so far, so the list is either complete
                    // or empty; mActionId stays set either way.
                    if (!s.valid)
                    {
                        mActionData.Clear();
                        return;
                    }
                    mActionData.Add(s);
                }


                // Sorted ascending by sequence; List.Sort is not stable, so rows sharing a
                // sequence may come out in any order.
                mActionData.Sort((ActionAtomicData l, ActionAtomicData r)
                    =>
                    {
                        if (l.sequence < r.sequence) return -1;
                        if (l.sequence == r.sequence) return 0;
                        return 1;
                    }
                );
            }
        }
        catch (Exception e)
        {
            Log.E("read action {0} data error : {1}, {2}", actionGroupId, e.StackTrace, e.Message);
        }
    }

    public int ActionID
    {
        get { return mActionId; }
    }

    public List<ActionAtomicData> Actions
    {
        get { return mActionData; }
    }
}

/// <summary>
/// 动作的原子数据
/// </summary>
[System.Serializable]
public class ActionAtomicData
{
    /// <summary>
    /// Becomes true only once every field below was read without an exception.
    /// </summary>
    public bool valid;

    public int actionId;

    public int sequence;

    public int animationId;

    public int animStart;
    public int animEnd;

    public int realFrameCount;//实际的动画帧数（美术可以拉长特效）

    public ActionAtomicData(int actionId, RoleSkillActionTable.stRoleSkillActItem atomicData, bool enableOldData = false)
    {
        try
        {
            //读取数据
            this.actionId = actionId;
            int index = 0;
            sequence = atomicData.param0;
            animationId = atomicData.param1;
            // param2 needs at least two entries; a shorter array throws, the error is logged, and
            // valid stays false.
            animStart = atomicData.param2[0];
            animEnd = atomicData.param2[1];
            ++index;
            ++index;         
      
            realFrameCount = atomicData.param5;

            valid = true;
        }
        catch (Exception e)
        {
            Log.E("action id {0} 数据读取错误: {1} -- {2}", actionId, e.StackTrace, e.Message);
        }
    }

    private int[] ListToArr(List<object> lst)
    {
        int[] arr = new int[lst.Count];
        // Each element must be a boxed int, or the cast throws.
        for (int i = 0; i < lst.Count; ++i) arr[i] = (int)lst[i];
        return arr;
    }
}
