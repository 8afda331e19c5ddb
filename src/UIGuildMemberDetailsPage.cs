/*
 * Shows one guild member's profile and team and offers the position actions the local player may
 * take on them. InitOpenParam reads the target's ID from the open parameters and resolves the
 * member from the current guild. InitializePage then wires every button, shows or hides each
 * action by comparing the local player's position functions and Position with the target's, and
 * fills the profile. Each action sends a request through the guild item and closes the page
 * without waiting for a reply, except when a vice president or manager quota is already full.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;


public class UIGuildMemberDetailsPage : UIBasePage
{
    /// <summary>
    /// Target Position values that hide the matching assignment button, because the member already
    /// holds that position.
    /// </summary>
    const int POS_VICE_PRESIDENT = 2;
    const int POS_MANAGER = 3;
    const int POS_LOWLY_MEMBER = 4;

    GameObject mRoot;

    long mMemberID;
    GuildItem mCurGuild;
    GuildMemberData mMember;
    public static UIBasePage Creator()
    {
        var ui = UIManager.Instance.UIRoot.AddComponent<UIGuildMemberDetailsPage>();
        ui.PageID = UIPageIDs.PAGE_ID_GUILD_MEMBER_DETAILS;
        ui.PageAnimInType = UIBasePage.ANIM_LEFTIN;
        ui.IsTop = true;
        ui.IsLoadFromResource = false;
        ui.StrAssetBundle = new string[] { "ui/guild:GuildMemberDetailsUIPage" };
        return ui;
    }
    public override void InitOpenParam()
    {
        base.InitOpenParam();
        if (OpenPara.HasField("memberID"))
        {
            // The field's numeric value is truncated to long. Without a "memberID" field,
            // mMemberID stays 0 on a new page.
            mMemberID = (long)OpenPara["memberID"].n;
        }
        mCurGuild = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem;
        mMember = mCurGuild.GetMember(mMemberID);
    }

    public override void InitializePage()
    {
        base.InitializePage();
        mRoot = FindElementGo("GuildMemberDetailsUIPage/ImgFrame");
        var closeBtn = FindElement<Button>(mRoot, "BtnClose");
        AddButtonEventListener(closeBtn, OnClickClose);

        var chatBtn = FindElement<Button>(mRoot, "BtnChat");
        AddButtonEventListener(chatBtn, OnClickChat);

        GameObject goBtnList = FindElementGo(mRoot,"BtnList");

        Button btn = FindElement<Button>(goBtnList,"Btn1");
        AddButtonEventListener(btn,OnClickTransferPresident);

        btn = FindElement<Button>(goBtnList,"Btn2");
        AddButtonEventListener(btn,OnClickSetManager);

        btn = FindElement<Button>(goBtnList,"Btn3");
        AddButtonEventListener(btn,OnClickSetVicePresident);

        btn = FindElement<Button>(goBtnList,"Btn4");
        AddButtonEventListener(btn,OnClickSetNormal);

        // This "Btn4" sits directly under the frame and kicks the member out, while the earlier
        // "Btn4" under "BtnList" sets them to lowly member.
        btn = FindElement<Button>(mRoot,"Btn4");
        AddButtonEventListener(btn,OnClickKickOut);

        // An action is allowed when its MemberPos value appears in either the base or the extended
        // function list of the local player's position.
        List<int> baseFuncs = mCurGuild.CurrentMember.PosFunc.BaseFuncIDs;
        List<int> extFuncs = mCurGuild.CurrentMember.PosFunc.ExtendFuncIDs;
        if (baseFuncs.Contains((int)MemberPos.PRESIDENT) || extFuncs.Contains((int)MemberPos.PRESIDENT))
        {
            ActiveGo(FindElementGo(goBtnList,"Btn1"));
        }
        else
        {
            DisActiveGo(FindElementGo(goBtnList,"Btn1"));
        }
        // Besides the permission, appointing a manager needs the local player's Position value to
        // be smaller than the target's and the target not to be a manager already; for example a
        // player at 2 may appoint a target at 4 but not one at 2.
        if ((baseFuncs.Contains((int)MemberPos.MANAGER) || extFuncs.Contains((int)MemberPos.MANAGER))&&
            (mCurGuild.CurrentMember.Position < mMember.Position && mMember.Position != POS_MANAGER)
            )
        {
            ActiveGo(FindElementGo(goBtnList,"Btn2"));
        }
        else
        {
            DisActiveGo(FindElementGo(goBtnList,"Btn2"));
        }
        // Unlike the manager button, this one compares no Position order and only requires that
        // the target is not vice president already; Btn1, the president transfer, is gated by the
        // permission alone.
        if ((baseFuncs.Contains((int)MemberPos.VICE_PRESIDENT) || extFuncs.Contains((int)MemberPos.VICE_PRESIDENT)) && mMember.Position != POS_VICE_PRESIDENT)
        {
            ActiveGo(FindElementGo(goBtnList,"Btn3"));
        }
        else
        {
            DisActiveGo(FindElementGo(goBtnList,"Btn3"));
        }
        // Demoting needs the target not to be lowly already and to have a larger Position value
        // than the local player, while kicking out below needs only the permission and that same
        // order.
        if ((baseFuncs.Contains((int)MemberPos.LOWLY_MEMBER) || extFuncs.Contains((int)MemberPos.LOWLY_MEMBER)) && mMember.Position != POS_LOWLY_MEMBER && mCurGuild.CurrentMember.Position < mMember.Position)
        {
            ActiveGo(FindElementGo(goBtnList,"Btn4"));
        }
        else
        {
            DisActiveGo(FindElementGo(goBtnList,"Btn4"));
        }
        if ((baseFuncs.Contains((int)MemberPos.KICK_OUT) || extFuncs.Contains((int)MemberPos.KICK_OUT)) && mCurGuild.CurrentMember.Position < mMember.Position)
        {
            ActiveGo(FindElementGo(mRoot,"Btn4"));
        }
        else
        {
            DisActiveGo(FindElementGo(mRoot,"Btn4"));
        }
        FillMemberInfo();
    }

    public override void FillContent()
    {
        base.FillContent();
        Show();
    }

    public override void Dispose()
    {
        if (IsDisposed)
        {
            return;
        }

        mRoot = null;
        mCurGuild = null;
        mMember = null;

        base.Dispose();
    }
    void FillMemberInfo()
    {
        GameObject goUp = FindElementGo(mRoot, "GrpUp");
        FillText(FindElement<Text>(goUp, "Name"), mMember.Name);
        FillText(FindElement<Text>(goUp, "LvNum"), mMember.Level);
        FillText(FindElement<Text>(goUp, "Fight"), mMember.CombatPower);
        UIUtility.FillPortrait(mMember.IconId, FindElement<Image>(goUp, "Head"));

        GameObject goDown = FindElementGo(mRoot, "GrpDown/GrpFellow");
        // The layout has five fellow slots, Item0 to Item4; missing slots are skipped and slots
        // beyond the team size are hidden.
        for (int index = 0; index < 5; index++)
        {
            GameObject member = FindElementGo(goDown, "Item" + index );
            if (member == null)
                continue;

            if (mMember.TeamFellows.Count <= index)
            {
                DisActiveGo(member);
            }
            else
            {
                ActiveGo(member);
                var data = mMember.TeamFellows[index];

                var goTarget = FindElementGo(member, "ImgCaptain");
                // Moving the captain badge to the last sibling draws it above the others and keeps
                // it from being child 0, which receives the fellow skin below.
                goTarget.transform.SetAsLastSibling();

                if (data.IsCaptain)
                {
                    ActiveGo(goTarget);
                }
                else
                {
                    DisActiveGo(goTarget);
                }
                if(member != null && member.transform.childCount > 0)
                {
                    UIUtility.FillFellowSkin(data, member.transform.GetChild(0).gameObject, true, true);
                }
            }
        }
    }

    void OnClickChat()
    {
        UIManager.Instance.Whisper((int)mMember.ID,mMember.Name);
    }

    void OnClickKickOut()
    {
        mCurGuild.RequestKickMemberOut(mMember.ID);
        Close();
    }

    void OnClickTransferPresident()
    {
        mCurGuild.RequestAssignPos((int)MemberPos.PRESIDENT, mMember.ID);
        Close();
    }

    void OnClickSetVicePresident()
    {
        // When the current count equals the cap, a message is shown, no request is sent and the
        // page stays open; OnClickSetManager follows the same rule for managers.
        if (mCurGuild.CurrentViceNumber == mCurGuild.ViceNumber)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_VICE_PRESIDENT_FULL"));
        }
        else
        {
            mCurGuild.RequestAssignPos((int)MemberPos.VICE_PRESIDENT, mMember.ID);
            Close();
        }
    }

    void OnClickSetNormal()
    {
        mCurGuild.RequestAssignPos((int)MemberPos.LOWLY_MEMBER, mMember.ID);
        Close();
    }

    void OnClickSetManager()
    {
        if (mCurGuild.CurrentManagerNumber == mCurGuild.ManagerNumber)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_MANAGER_FULL"));
        }
        else
        {
            mCurGuild.RequestAssignPos((int)MemberPos.MANAGER, mMember.ID);
            Close();
        }
    }

    void OnClickClose()
    {
        Close();
    }
  
}
