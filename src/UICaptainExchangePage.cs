/*
 * Confirms a captain change or a team member swap between two fellows, shown side by side along
 * with the incoming fellow's ultra skill. InitOpenParam reads the two fellow IDs and a set-captain
 * flag from the open parameters. FillContent then draws both fellows and either the skill panel or
 * the step-down layout. OnClickCommit sends one of two FightTeamData requests, and the reply
 * arrives as an event: a zero result closes the page, and any other code goes to the server error
 * handler. Two loading indicator indices kept in fields link each request to its reply handler.
 */
using System;
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;

public class UICaptainExchangePage : UIBasePage
{

    /// <summary>
    /// Fellow IDs come from the "previd" and "curid" open parameters. Each stays 0 when its field
    /// is absent, and OnClickCommit sends them as they are.
    /// </summary>
    private int mPrevActorId = 0;
    private int mCurActorId = 0;
    private PlayerActor mPrevActor = null;
    private PlayerActor mCurActor = null;
    private GameObject GrpFrame = null;
    /// <summary>
    /// Set in InitOpenParam only when a current fellow was found and its role mark passes
    /// GreaterThanA. FillSkill's true branch depends on this to know that mCurActor is not null.
    /// </summary>
    private Boolean HaveCaptain = false;  // 是队长
    /// <summary>
    /// True when the open parameters contain a "setcaptain" field at all; the field's value is
    /// never read.
    /// </summary>
    private Boolean SetCaptain = false;
    /// <summary>
    /// Loading indicator indices: mIndex1 is for the switch request and mIndex2 for the set-captain
    /// request. -1 means no indicator was shown, and the handlers only clean an index above 0.
    /// </summary>
    int mIndex1 = -1;
    int mIndex2 = -1;

    /// <summary>
    /// Adds the page as a component on the UIManager GameObject and configures its page ID, in and
    /// out animations, and the asset bundle prefab to load.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIBasePage uiCapExchangePage = UIManager.Instance.gameObject.AddComponent<UICaptainExchangePage>();
        uiCapExchangePage.PageID = UIPageIDs.PAG_ID_EXCHANGE_CAPTAIN;
        uiCapExchangePage.IsLoadFromResource = false;
        uiCapExchangePage.IsAutoDispose = true;
        uiCapExchangePage.IsTop = true;
        uiCapExchangePage.PageAnimInType = UIDefines.ANIM_TYPE_MIN;
        uiCapExchangePage.PageAnimOutType = UIDefines.ANIM_TYPE_MOUT;
        uiCapExchangePage.StrAssetBundle = new string[] { "ui/dungeon:ChangeCaptainUIPage" };

        return uiCapExchangePage;
    }

    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
        // Clearing the pending-request flag lets the next commit show the loading indicator again.
        GameMgr.Instance.LocalPlayerInfo.FightTeamData.Requesting = false;
    }

    #region Override Method
    public override void InitOpenParam()
    {
        base.InitOpenParam();
        // A missing field leaves that ID at 0 and that actor null, and FillFellowInfo then skips
        // that side.
        if (OpenPara.HasField("previd"))
        {
            mPrevActorId = (int)OpenPara.GetField("previd").n;
            mPrevActor = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(mPrevActorId);
        }
        if (OpenPara.HasField("curid"))
        {
            mCurActorId = (int)OpenPara.GetField("curid").n;
            mCurActor = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(mCurActorId);
        }
        if (OpenPara.HasField("setcaptain"))
        {
            SetCaptain = true;
        }
        if (mCurActor != null && EnumInfo.PlayerActorRoleMarkInfo.GreaterThanA(mCurActor.RoleMarkStr))
        {
            HaveCaptain = true;
        }
    }

    public override void InitializePage()
    {
        // Every button lookup after BtnClose is relative to this frame, so the frame must be found
        // first.
        GrpFrame = FindElementGo("ChangeCaptainUIPage/ImgFrame");
        Button closeBtn = this.FindElement<Button>("BtnClose");
        AddButtonEventListener(closeBtn,
            new ButtonListenerNoParam(OnClickClose));
        Button takeBackBtn = this.FindElement<Button>(GrpFrame, "GrpDown/BtnCancel");
        AddButtonEventListener(takeBackBtn,
            new ButtonListenerNoParam(OnClickClose));
        Button closeBtnGrp = this.FindElement<Button>(GrpFrame, "GrpUp/BtnClose");
        AddButtonEventListener(closeBtnGrp,
            new ButtonListenerNoParam(OnClickClose));
        Button okBtn = this.FindElement<Button>(GrpFrame, "GrpDown/BtnOK");
        AddButtonEventListener(okBtn,
            new ButtonListenerNoParam(OnClickCommit));
        base.InitializePage();
        // Both listeners are removed in Dispose, and both handlers close the page on a zero
        // result.
        EventMgr.Instance.AddEventListener(UIEvent.PLAYER_FELLOW_SWITCH_EVENT, OnFellowSwitch);
        EventMgr.Instance.AddEventListener(UIEvent.PLAYER_FELLOW_CAPTAIN_SET_EVENT, OnSetCaptain);
    }

    public override void FillContent()
    {
        FillFellowInfo();
        FillSkill();
        base.FillContent();
        Show();
    }

    public override void Dispose()
    {
        // The guard keeps a second Dispose from removing the listeners and calling base.Dispose
        // again.
        if (IsDisposed)
        {
            return;
        }
        mPrevActor = null;
        mCurActor = null;
        GrpFrame = null;
        EventMgr.Instance.RemoveEventListener(UIEvent.PLAYER_FELLOW_SWITCH_EVENT, OnFellowSwitch);
        EventMgr.Instance.RemoveEventListener(UIEvent.PLAYER_FELLOW_CAPTAIN_SET_EVENT, OnSetCaptain);

        base.Dispose();
    }

    private void FillFellowInfo()
    {
        GameObject itemPrev = FindElementGo(GrpFrame, "GrpUp/ImgFellowBefore");
        if (mPrevActor != null)
        {
            this.FillFellow(itemPrev, mPrevActor);
        }
        GameObject itemCur = FindElementGo(GrpFrame, "GrpUp/ImgFellowAfter");
        if (mCurActor != null)
        {
            this.FillFellow(itemCur, mCurActor);
        }
    }

    private void FillFellow(GameObject item, PlayerActor actor)
    {
        if (item == null || actor == null)
        {
            return;
        }
        GameObject fellowGo = FindElementGo(item, "GrpFellow");
        // Only the first child of GrpFellow is skinned; an empty GrpFellow leaves the slot
        // unchanged.
        if (fellowGo != null && fellowGo.transform.childCount > 0)
        {
            GameObject fellowBoxGo = fellowGo.transform.GetChild(0).gameObject;
            UIUtility.FillFellowSkin(actor, fellowBoxGo, true, true, 0);
        }
    }

    private void FillSkill()
    {
        GameObject skillGo = FindElementGo(GrpFrame, "GrpSSkill");
        Text title = this.FindElement<Text>(GrpFrame, "Tip1");
        GameObject BigBG = FindElementGo(GrpFrame, "GrpUp/BigBG");
        GameObject BigSmall= FindElementGo(GrpFrame, "GrpUp/BigSmall");
        GameObject Off = FindElementGo(GrpFrame, "GrpOff");
        // The true branch shows the skill group and big background and fills every skill field
        // from mCurActor.UltraSkill. The false branch hides the skill group and shows the off
        // group with the step-down title instead.
        if (HaveCaptain)
        {
            UIBasePage.DisActiveGo(Off);
            UIBasePage.ActiveGo(skillGo);
            UIBasePage.DisActiveGo(BigSmall);
            UIBasePage.ActiveGo(BigBG);
         
            UIBasePage.FillText(title, string.Format("<color={0}>{1}</color>", "#FBDB54FF", KeywordsMgr.T("MSG_BUILDTEAM_CHANGE_CAPTAIN")));
            Text typeTxt = this.FindElement<Text>(skillGo, "LblType/Type");
            UIBasePage.FillText(typeTxt, this.GetDamageString(mCurActor.UltraSkill));
            typeTxt = this.FindElement<Text>(skillGo, "LblTarget/Type");
            UIUtility.FillTarget(typeTxt, mCurActor.UltraSkill.SkillDataInfo);
            Image skillImg = this.FindElement<Image>(skillGo, "Skill/ImgMask/ImgSkill");
            UIUtility.FillSkill(mCurActor.UltraSkill, skillImg);
            typeTxt = this.FindElement<Text>(skillGo, "Skill/LblLevel");
            UIBasePage.FillText(typeTxt, mCurActor.UltraSkill.Level.ToString());
            typeTxt = this.FindElement<Text>(skillGo, "LblDescribe");
            // The localized label is joined with ":{0}" before formatting, so the skill text lands
            // after the colon.
            UIBasePage.FillText(typeTxt, string.Format(KeywordsMgr.T("MSG_FELLOW_SKILL_DES") + ":{0}", mCurActor.UltraSkill.SkillDataInfo.skillDesc));
            typeTxt = this.FindElement<Text>(skillGo, "LblEffect");
            UIBasePage.FillText(typeTxt, string.Format(KeywordsMgr.T("MSG_FELLOW_SKILL_SPE_DES") + ":{0}", mCurActor.UltraSkill.SkillDataInfo.skillSpeDes));
        }
        else
        {
            UIBasePage.ActiveGo(Off);
            UIBasePage.DisActiveGo(skillGo);
            UIBasePage.ActiveGo(BigSmall);
            UIBasePage.DisActiveGo(BigBG);
            UIBasePage.FillText(title, string.Format("<color={0}>{1}</color>", "#e12a03", KeywordsMgr.T("MSG_BUILDTEAM_DOWN_CAPTAIN")));
        }
    }

    private string GetDamageString(BaseSkill skill)
    {
        string damage = string.Empty;
        // Only the physical and magic damage types map to a label; any other type returns an empty
        // string and leaves the type text blank.
        if (skill.SkillAttributeData.damageType == Damage_Type.Attack_Type_Physic)
        {
            damage = KeywordsMgr.T("MSG_FELLOW_SKILLINFO_PHYSIC");
        }
        else if (skill.SkillAttributeData.damageType == Damage_Type.Attack_Type_Magic)
        {
            damage = KeywordsMgr.T("MSG_FELLOW_SKILLINFO_MAGIC");
        }
        return damage;
    }

    private void OnClickCommit()
    {
        // 提交
        if (SetCaptain)
        {//设置队长
            // The indicator is shown only when no request is pending; otherwise mIndex2 keeps its
            // earlier value. The request is sent either way.
            if (!GameMgr.Instance.LocalPlayerInfo.FightTeamData.Requesting)
            {
                mIndex2 = UIManager.Instance.PopupAnimLoading();
            }
            // OnSetCaptain cleans mIndex2 when the captain-set event arrives.
            GameMgr.Instance.LocalPlayerInfo.FightTeamData.SetCaptain(mCurActorId);
        }
        else
        {
            if (!GameMgr.Instance.LocalPlayerInfo.FightTeamData.Requesting)
            {
                mIndex1 = UIManager.Instance.PopupAnimLoading();
            }
            // The current fellow ID is passed first, then the previous one. OnFellowSwitch cleans
            // mIndex1 when the switch event arrives.
            GameMgr.Instance.LocalPlayerInfo.FightTeamData.SwitchTeamMember(mCurActorId, mPrevActorId);
        }
    }

    private void OnFellowSwitch(CoreEvent evt)
    {
        if (mIndex1 > 0)
        {
            UIManager.Instance.CleanAnimLoading(mIndex1);
        }
        // Event data must be a string with exactly three '|'-separated parts, and the first part
        // is the result code. For example, "0|a|b" gives 0 and closes the page. Null or any other
        // part count keeps -1, which goes to the error handler. int.Parse throws if the first part
        // is not an integer.
        string str = (string)evt.Data;
        int result = -1;
        if (str != null && str.Split('|').Length == 3)
        {
            result = int.Parse(str.Split('|')[0]);
        }
        if (result == 0)
        {
            this.OnClickClose();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(result);
        }
    }

    private void OnSetCaptain(CoreEvent evt)
    {
        if (mIndex2 > 0)
        {
            UIManager.Instance.CleanAnimLoading(mIndex2);
        }
        // Unlike the switch event, this event carries a boxed int rather than a string, so data of
        // any other type makes the cast throw.
        int result = (int)evt.Data;
        if (result == 0)
        {
            this.OnClickClose();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(result);
        }
    }

    private void OnClickClose()
    {
        this.Close(null);
    }

    #endregion
}
