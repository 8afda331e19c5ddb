/*
 * Models one unlockable game function, loaded from the function-open table by ID. The constructor
 * fills two ConditionParam lists, one of unlock conditions and one of show-tip conditions, and
 * also the name, icon, text-image name and tips. UnLocked needs every unlock condition and
 * UnLockedForOr needs any one of them. Both store success in mCompleted, so later checks return
 * true without looking at the conditions again. NeedShowTip uses both lists. CheckCondition tests
 * one condition against the local player, and GetDes/GetShortDes turn conditions into text for the
 * unlock descriptions.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public class FunctionItem
{
    private int mID;
    private string mIcon;
    private string mTips;
    private string mName;
    /// <summary>
    /// Set when an unlock check succeeds, or through the Completed setter. While true, UnLocked and
    /// UnLockedForOr return true and NeedShowTip returns false, without checking any condition.
    /// </summary>
    private bool mCompleted;

    private List<ConditionParam> mUnLockCondition;
    /// <summary>
    /// Every condition here must hold before NeedShowTip can return true. A null or empty list
    /// means NeedShowTip always returns false.
    /// </summary>
    private List<ConditionParam> mShowTipCondition;

    public FunctionItem(int id)
    {
        mID = id;

        ConfigFunctionData();
    }

    public List<ConditionParam> UnLockCondition
    {
        get
        {
            return mUnLockCondition;
        }
    }

    public string Name
    {
        get
        {
            return mName;
        }
    }

    public string TextImgName
    {
        get;
        private set;
    }
    
    public string Tip
    {
        get
        {
            // Regex.Unescape turns escape sequences in the table text, such as a literal
            // backslash-n, into the characters they stand for.
            return Regex.Unescape(mTips);
        }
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
            return mIcon;
        }
    }

    public bool Completed
    {
        get
        {
            return mCompleted;
        }
        set
        {
            mCompleted = value;
        }
    }

    /// <summary>
    /// Fills both condition lists and the display fields from the table row for ID. ID 0 returns at
    /// once, and a missing row only logs an error, so in both cases the lists and strings stay
    /// null. Lists that already exist are cleared and reused, so a second call rebuilds them rather
    /// than appending.
    /// </summary>
    private void ConfigFunctionData()
    {
        if (ID == 0)
        {
            return;
        }

        FunctionOpenTable ft = DataTableMgr.Instance.GetFunctionOpenTable(ID);
        if (ft != null)
        {
            var condition = ft.UnlockRequirements;
            if (condition != null)
            {
                if (mUnLockCondition == null)
                {
                    mUnLockCondition = new List<ConditionParam>(condition.Count);
                }
                else
                {
                    mUnLockCondition.Clear();
                }

                for (int i = 0; i < condition.Count; i++)
                {
                    var unCondition = condition[i];
                    var param = new ConditionParam();
                    param.type = unCondition.param0;
                    // Every type except the dungeon-pass type reads only param1[0], so those rows
                    // need at least one argument. The dungeon-pass type takes a scene ID and a
                    // dungeon ID and accepts shorter lists, leaving the missing values unassigned.
                    if (param.type != (int)DataTable.DTConditionKey.Cond_PassDungeonSceneType)
                    {
                        param.argument = unCondition.param1[0];
                    }
                    else
                    {
                        if (unCondition.param1.Count >= 2)
                        {
                            param.argument = unCondition.param1[0];
                            param.exArgument = unCondition.param1[1];
                        }
                        else if (unCondition.param1.Count >= 1)
                        {
                            param.argument = unCondition.param1[0];
                        }
                    }

                    mUnLockCondition.Add(param);
                }
            }

            var conditions = ft.conditions;
            if (conditions != null)
            {
                if (mShowTipCondition == null)
                {
                    mShowTipCondition = new List<ConditionParam>(conditions.Count);
                }
                else
                {
                    mShowTipCondition.Clear();
                }

                for (int i = 0; i < conditions.Count; i++)
                {
                    var showCondition = conditions[i];
                    var param = new ConditionParam();
                    param.type = showCondition.param0;
                    if (param.type != (int)DataTable.DTConditionKey.Cond_PassDungeonSceneType)
                    {
                        param.argument = showCondition.param1[0];
                    }
                    else
                    {
                        if (showCondition.param1.Count >= 2)
                        {
                            param.argument = showCondition.param1[0];
                            param.exArgument = showCondition.param1[1];
                        }
                        else if (showCondition.param1.Count >= 1)
                        {
                            param.argument = showCondition.param1[0];
                        }
                    }

                    mShowTipCondition.Add(param);
                }
            }

            mName = ft.Description;
            mIcon = ft.icon;
            TextImgName = ft.iconTxt;
            mTips = ft.tips;
        }
        else
        {
            Log.e("功能开启：{0}不存在", ID);
        }
    }

    /// <summary>
    /// Returns true only when the function is not completed, has at least one show-tip condition,
    /// all of those are met, and the unlock conditions are not all met. Example: show condition
    /// level 10, unlock condition level 30. A level-20 player gets true; a level-30 player gets
    /// false.
    /// </summary>
    public bool NeedShowTip()
    {
        if (mCompleted)
        {
            return false;
        }

        bool bShowTip = true;
        if (mShowTipCondition != null && mShowTipCondition.Count > 0)
        {
            for (int i = 0; i < mShowTipCondition.Count; i++)
            {
                bool bTmp = CheckCondition(mShowTipCondition[i]);
                if (bTmp)
                {
                    // In this branch bTmp is true, so bShowTip stays true. The loop therefore ANDs
                    // the conditions and stops at the first one that fails.
                    bShowTip = bShowTip ? bTmp : false;
                }
                else
                {
                    bShowTip = false;
                    break;
                }
            }
        }
        else
        {
            return false;
        }

        // Starts true, so a null unlock list counts as unlocked and the method returns false.
        bool bunLocked = true;

        if (bShowTip && mUnLockCondition != null)
        {
            for (int j = 0; j < mUnLockCondition.Count; j++)
            {
                bool bTmp = CheckCondition(mUnLockCondition[j]);
                if (bTmp)
                {
                    bunLocked = bunLocked ? bTmp : false;
                }
                else
                {
                    bunLocked = false;
                    break;
                }
            }
        }

        return bShowTip && !bunLocked;
    }

    /// <summary>
    /// AND check: returns false at the first unmet unlock condition, and a null or empty list
    /// counts as unlocked. Reaching the end means every condition passed, so success goes into
    /// mCompleted. Later calls then return true at once, even if the player's state changes.
    /// </summary>
    public bool UnLocked()
    {
        if (mCompleted)
        {
            return true;
        }

        bool bUnLock = true;

        if (mUnLockCondition != null)
        {
            for (int i = 0; i < mUnLockCondition.Count; i++)
            {
                bool bTmp = CheckCondition(mUnLockCondition[i]);
                if (bTmp)
                {
                    bUnLock = bUnLock ? bTmp : false;
                }
                else
                {
                    return false;
                }
            }
            
        }

        mCompleted = bUnLock;

        return bUnLock;
    }

    /// <summary>
    /// OR variant: returns true and marks the item completed as soon as any one unlock condition
    /// passes. Unlike UnLocked, a null or empty list gives false.
    /// </summary>
    public bool UnLockedForOr()
    {
        if (mCompleted)
        {
            return true;
        }

        if (mUnLockCondition != null)
        {
            for (int i = 0; i < mUnLockCondition.Count; i++)
            {
                if (CheckCondition(mUnLockCondition[i]))
                {
                    mCompleted = true;
                    return mCompleted;
                }
            }

        }

        return false;
    }

    /// <summary>
    /// Evaluates one condition against the local player; any type not handled below gives false.
    /// The dungeon-pass type looks up scene argument among the common scenes and is met only if
    /// dungeon exArgument there has HasPassed equal to 1.
    /// </summary>
    private bool CheckCondition(ConditionParam param)
    {
        LocalPlayerInfoData player = GameMgr.Instance.LocalPlayerInfo;

        bool b = false;
        switch (param.type)
        {
            case (int)DataTable.DTConditionKey.Cond_PassDungeonSceneType:
                {
                    SceneItem sc = player.SceneMgr.GetSceneItem(SceneData.SCENE_TYPE_COMMON, param.argument);
                    if (sc != null)
                    {
                        var dc = sc.GetDungeonItem(param.exArgument);
                        if (dc != null && dc.HasPassed == 1)
                        {
                            b = true;
                        }
                    }
                }
                break;
            case 14:
                {
                    // Type 14 is met only when the player has a nonzero guild ID and a current
                    // guild item whose level reaches argument. With no guild it stays false.
                    if (player.GuildID != 0L && player.GuildMgr.CurGuildItem != null)
                    {
                        b = player.GuildMgr.CurGuildItem.GuildLevel >= param.argument;
                    }
                }
                break;
            default:
                switch (param.type)
                {
                    case (int)DataTable.DTConditionKey.Cond_Level:
                        // Level and VIP use >=, so argument 30 is met at exactly level 30.
                        b = player.Level >= param.argument;
                        break;
                    case (int)DataTable.DTConditionKey.Cond_Vip:
                        b = player.VIPLv >= param.argument;
                        break;
                }

                break;
        }

        return b;
    }

    /// <summary>
    /// Joins the long description of each unlock condition with commas and appends the NOTICE_LOCK
    /// text. A null list gives an empty string.
    /// </summary>
    public string UnLockDes()
    {
        string content = string.Empty;
        if (mUnLockCondition != null)
        {
            for (int i = 0; i < mUnLockCondition.Count; i++)
            {
                content += GetDes(mUnLockCondition[i]);
                if (i != mUnLockCondition.Count - 1)
                {
                    content += ",";
                }
            }

            content += KeywordsMgr.T("NOTICE_LOCK");
        }

        return content;
    }

    public string UnLockShortDes()
    {
        string content = string.Empty;
        if (mUnLockCondition != null)
        {
            for (int i = 0; i < mUnLockCondition.Count; i++)
            {
                content += GetShortDes(mUnLockCondition[i]);
                if (i != mUnLockCondition.Count - 1)
                {
                    content += ",";
                }
            }

            // Unlike UnLockDes, the short form puts the WORD_SPLITTER text between the joined
            // conditions and the NOTICE_LOCK text.
            content = content + KeywordsMgr.T("WORD_SPLITTER") + KeywordsMgr.T("NOTICE_LOCK");
        }

        return content;
    }

    /// <summary>
    /// Puts the function name in 【】 brackets before the short unlock text. An empty result, as from
    /// a null condition list, comes back without the name.
    /// </summary>
    public string UnLockShortDesWithFun()
    {
        string desc = UnLockShortDes();
        if (string.IsNullOrEmpty(desc))
        {
            return desc;
        }
        return "【" + mName + "】 " + desc;
    }

    /// <summary>
    /// Short text for one condition. For the dungeon-pass type it builds a temporary DungeonItem
    /// from the scene and dungeon IDs to read its type and short name, labelling it common or
    /// otherwise elite. Unhandled types give an empty string, which still gets a comma in the
    /// joined text.
    /// </summary>
    private string GetShortDes(ConditionParam param)
    {
        string content = string.Empty;
        LocalPlayerInfoData player = GameMgr.Instance.LocalPlayerInfo;

        switch (param.type)
        {
            case (int)DataTable.DTConditionKey.Cond_PassDungeonSceneType:
                {
                    DungeonItem DungeonItem = new DungeonItem(param.argument, param.exArgument, true);
                    string typeName = "SCENE_TYPE_ELITE";
                    if (DungeonItem.Type == (int)SceneType.SCENE_TYPE_COMMON)
                        typeName = "SCENE_TYPE_COMMON";
                    content = KeywordsMgr.T("NOTICE_PASS") + KeywordsMgr.T("WORD_SPLITTER") + KeywordsMgr.T(typeName) + KeywordsMgr.T("WORD_SPLITTER") + DungeonItem.ShortName;
                    DungeonItem = null;
                }
                break;
            case 14:
                {
                    content = string.Format(KeywordsMgr.T("MSG_GUILD_LEVEL"), param.argument);

                }
                break;
            default:
                switch (param.type)
                {
                    case (int)DataTable.DTConditionKey.Cond_Level:
                        // Renders as a prefix plus the number, so argument 40 gives LV40.
                        content = "LV" + param.argument;
                        break;
                    case (int)DataTable.DTConditionKey.Cond_Vip:
                        content = "VIP" + param.argument;
                        break;
                }
                break;
        }

        return content;
    }

    /// <summary>
    /// Long text for one condition. It has the same cases as GetShortDes but joins the dungeon
    /// parts with spaces and uses the dungeon's full name.
    /// </summary>
    private string GetDes(ConditionParam param)
    {
        string content = string.Empty;
        LocalPlayerInfoData player = GameMgr.Instance.LocalPlayerInfo;

        switch (param.type)
        {
            case (int)DataTable.DTConditionKey.Cond_PassDungeonSceneType:
                {
                    DungeonItem DungeonItem = new DungeonItem(param.argument, param.exArgument, true);
                    string typeName = "SCENE_TYPE_ELITE";
                    if (DungeonItem.Type == (int)SceneType.SCENE_TYPE_COMMON)
                        typeName = "SCENE_TYPE_COMMON";
                    content = KeywordsMgr.T("NOTICE_PASS") + " " + KeywordsMgr.T(typeName) + " " + DungeonItem.Name;
                    DungeonItem = null;
                }
                break;
            case 14:
                {
                    content = string.Format(KeywordsMgr.T("MSG_GUILD_LEVEL"), param.argument);
                }
                break;
            default:
                switch (param.type)
                {
                    case (int)DataTable.DTConditionKey.Cond_Level:
                        content = "LV" + param.argument;
                        break;
                    case (int)DataTable.DTConditionKey.Cond_Vip:
                        content = "VIP" + param.argument;
                        break;
                }
                break;
        }

        return content;
    }
    /// <summary>
    /// Loads the function icon from the main-city atlas. When no sprite comes back it only logs a
    /// warning and leaves img unchanged.
    /// </summary>
    public void FillIcon(Image img)
    {
        Sprite SpIcon = ResMgr.Instance.LoadSprite("res/atlas_maincity", mIcon);
        if (SpIcon != null)
        {
            img.sprite = SpIcon;
        }
        else
        {
            Log.w("fill function img failed ");
        }
    }
    public void FillTextImg(Image img)
    {
        MLManager.SetImage(img, TextImgName);
    }

    /// <summary>
    /// Writes the text-image name itself, not an image, into the label. A null label is ignored.
    /// </summary>
    public void FillIconText(Text txt)
    {
        if (txt != null)
        {
            txt.text = TextImgName;
        }
    }
}
