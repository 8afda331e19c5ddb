/*
 * Loads plot dialogue lines from the PlotDialogue JSON array and serves them per scenario.
 * GetPlotDialogueItemsId fills a shared working list with one scenario's lines sorted by Sequence
 * and records that scenario as current. CurSequence is a 1-based cursor into that list, read
 * through CurDialogueItem, and EndThisDialogue marks the current scenario as triggered so that
 * IsHadDialogue then returns false for it. GetPlotDialogueItemsId must run before CurDialogueItem
 * or EndThisDialogue are used.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlotDialogueData
{
    public PlotDialogueData(JSONObject json)
    {
        // Null or empty JSON leaves m_PlotDialogueItems null, and so does a null PlotDialogue
        // entry.
        if (json == null || json.Count <= 0)
        {
            return;
        }

        JSONObject JsonPlotDialogue = json["PlotDialogue"];

        if (JsonPlotDialogue != null)
        {
            for (int i = 0; i < JsonPlotDialogue.Count; i++)
            {
                // Numeric fields come from .n and are cast to int, which drops any fraction. Text
                // fields come from .str, and the "2D" key fills Show2D.
                PlotDialogueItem temPlotDialogueItem = new PlotDialogueItem();
                // 剧情对话ID
                temPlotDialogueItem.ID = (int)JsonPlotDialogue[i]["ID"].n;
                // 剧情对话场景ID
                temPlotDialogueItem.ScenarioID = (int)JsonPlotDialogue[i]["ScenarioID"].n;
                // 对话序列
                temPlotDialogueItem.Sequence = (int)JsonPlotDialogue[i]["Sequence"].n;
                // 是否最后一组对话  0：否、1：是(停止当前序列，将该对话放入右侧队列)
                temPlotDialogueItem.End = (int)JsonPlotDialogue[i]["End"].n;
                // 说话角色ID
                temPlotDialogueItem.Role = (int)JsonPlotDialogue[i]["Role"].n;
                // 角色动作
                temPlotDialogueItem.DialogAction = JsonPlotDialogue[i]["DialogAction"].str;
                // 对话角色位置  角色所在位置（1左2右）
                temPlotDialogueItem.DialogRoleLocation = (int)JsonPlotDialogue[i]["DialogRoleLocation"].n;
                // 对话内容
                temPlotDialogueItem.Dialog = JsonPlotDialogue[i]["Dialog"].str;
                // 头像
                temPlotDialogueItem.IconName = JsonPlotDialogue[i]["IconName"].str;
                // 音乐
                temPlotDialogueItem.Music = JsonPlotDialogue[i]["Music"].str;
                // 语音
                temPlotDialogueItem.Dubbing = JsonPlotDialogue[i]["Dubbing"].str;
                // 特效
                temPlotDialogueItem.Gesture = (int)JsonPlotDialogue[i]["Gesture"].n;
                // 区域
                temPlotDialogueItem.Area = (int)JsonPlotDialogue[i]["Area"].n;
                // 2D资源调用(第二级对话框的动画全用这里，角色1、角色2由外部销毁)
                temPlotDialogueItem.Show2D = JsonPlotDialogue[i]["2D"].str;
                // 弹出表情UI按钮的配置
                temPlotDialogueItem.Config = JsonPlotDialogue[i]["Config"].str;
                // 是否移除显示对象
                int Remove = (int)JsonPlotDialogue[i]["Remove"].n;
                // Only a Remove value of exactly 1 means true; 0 or any other number means false.
                temPlotDialogueItem.Remove = (Remove == 1 ? true : false);

                // The list is created when the first entry is parsed.
                if (m_PlotDialogueItems == null)
                {
                    m_PlotDialogueItems = new List<PlotDialogueItem>();
                }

                m_PlotDialogueItems.Add(temPlotDialogueItem);
            }
        }
    }

    public int CurSequence
    {
        set
        {
            m_iCurSequence = value;
        }

        get
        {
            return m_iCurSequence;
        }
    }

    public PlotDialogueItem CurDialogueItem
    {
        get
        {
            // Sequence 1 maps to index 0, so with three lines loaded, CurSequence 3 reads
            // m_ItemList[2]. A value of 0, or one above the count, makes the list indexer throw.
            return m_ItemList[m_iCurSequence - 1];
        }
    }

    public List<PlotDialogueItem> GetPlotDialogueItemsId(int id)
    {
        // The same list object is cleared, refilled and returned on every call, so a list a caller
        // keeps changes on the next call.
        m_ItemList.Clear();
        m_iCurScenarioID = id;

        for (int i = 0; i < m_PlotDialogueItems.Count; i++)
        {
            if (m_PlotDialogueItems[i].ScenarioID == id)
            {
                m_ItemList.Add(m_PlotDialogueItems[i]);
            }
        }

        m_ItemList.Sort(PlotDialogueItem.Compare);

        return m_ItemList;
    }

    public void EndThisDialogue()
    {
        // The Contains check keeps each scenario id recorded once.
        if (!m_HadTiggerId.Contains(m_iCurScenarioID))
        {
            m_HadTiggerId.Add(m_iCurScenarioID);
        }
    }

    // 是否还有对话
    public bool IsHadDialogue(int id)
    {
       // A scenario counts as still having dialogue until EndThisDialogue has run while it was
       // current.
       if (m_HadTiggerId.Contains(id))
       {
           return false;
       }

       return true;
    }

    #region 成员变量

    List<PlotDialogueItem> m_PlotDialogueItems;
    int m_iCurScenarioID = 0;
    List<int> m_HadTiggerId = new List<int>();
    List<PlotDialogueItem> m_ItemList = new List<PlotDialogueItem>();
    /// <summary>
    /// This starts at 1 to match the 1-based indexing in CurDialogueItem.
    /// </summary>
    int m_iCurSequence = 1;
    

    #endregion
}

public class PlotDialogueItem
{
    // ID
    public int ID;
    // 剧情对话场景ID
    public int ScenarioID;
    // 对话序列
    public int Sequence;
    // 是否最后一组对话  0：否、1：是(停止当前序列，将该对话放入右侧队列)
    public int End;
    // 说话角色ID
    public int Role;
    // 角色动作
    public string DialogAction;
    // 对话角色位置  角色所在位置（1左2右）
    public int DialogRoleLocation;
    // 对话内容
    public string Dialog;
    // 头像
    public string IconName;
    // 音乐
    public string Music;
    // 语音
    public string Dubbing;
    // 特效
    public int Gesture;
    // 区域
    public int Area;
    // 2D资源调用(第二级对话框的动画全用这里，角色1、角色2由外部销毁)
    public string Show2D;
    // 弹出表情UI按钮的配置
    public string Config;
    // 是否移除显示对象
    public bool Remove;

    /// <summary>
    /// Returns 1 when left has the higher Sequence and -1 otherwise, equal sequences included; it
    /// never returns 0.
    /// </summary>
    public static int Compare(PlotDialogueItem left, PlotDialogueItem right)
    {
        if (left.Sequence > right.Sequence)
            return 1;
        else
            return -1;
    }
}
