/*
 * Drives the guild member page: recycled scroll lists of members and pending join requests, guild
 * details, and sub-panels for join limits, guild mail, notice and emblem editing, member
 * management and leaving. InitOpenParam runs first and caches the current guild and the emblem
 * icon and color id lists, which InitializePage reads while it wires buttons and registers
 * thirteen event listeners. FillContent then draws the data and shows the page. Each action calls
 * a request on the cached guild and pops a loading spinner when that call returns 0. The matching
 * event callback clears the spinner, checks the error code in the event data and redraws.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIGuildMemberPage : UIBasePage
{
    private GameObject mGoRoot = null;
    private GameObject mGrpApply = null;
    private GameObject mGrpLimit = null;
    private GameObject mGrpMail = null;
    private GameObject mGrpMember = null;
    private GameObject mGrpBottom = null;
    private GameObject mGrpLeft = null;
    private GameObject mGrpNotice = null;
    private GameObject mGrpLogo = null;
    private GameObject mHighLightGo = null;
    /// <summary>
    /// Spinner handles from PopupAnimLoading. They start at -1, and callbacks only clean a handle
    /// above 0. The GuildData handle covers full guild-info reloads, the GuildItem handle covers
    /// most guild actions, and the MemberData handle covers leaving or dismissing.
    /// </summary>
    private int mLoadingIndexGuildData = -1;
    private int mLoadingIndexGuildItem = -1;
    private int mLoadingIndexMemberData = -1;
    /// <summary>
    /// Spinner handle for saving the notice only, cleared in OnNoticeChangeEvt.
    /// </summary>
    private int mIndex3 = -1;
    /// <summary>
    /// Details page opened by OnClickMember for another member; OnKickMemberEvt closes it after a
    /// successful kick.
    /// </summary>
    private UIBasePage mOpenInfoPage = null;
    private LoopVerticalScrollRect mMemberListScrollRect = null;
    private LoopVerticalScrollRect mApplyListScrollRect = null;
    private GuildItem mCurGuild = null;
    /// <summary>
    /// Row image currently drawn with the selected frame sprite; OnClickMember restores its normal
    /// sprite before highlighting a new row.
    /// </summary>
    private Image mCurHighLightImg = null;
    /// <summary>
    /// One direction flag shared by all sortable columns, so every click on columns 1 to 4 flips
    /// it, even when the column changes.
    /// </summary>
    private bool Reverse = false;
    /// <summary>
    /// Member picked by the last OnClickMember; chat, kick and position assignment act on it.
    /// </summary>
    private GuildMemberData mSelecetMember = null;
    /// <summary>
    /// Indices into mIconIdList and mColorIdList for the emblem editor. InitializePage seeds them
    /// from the guild's current ids, and the arrow buttons move them one step at a time.
    /// </summary>
    private int mChooseIconIndex = 0;
    private int mChooseColorIndex = 0;
    private List<int> mIconIdList = null;
    private List<int> mColorIdList = null;
    /// <summary>
    /// Left-panel buttons (change emblem, change notice) that are disabled while the notice or
    /// emblem editor is open, so a second editor cannot be opened over the first.
    /// </summary>
    private List<Button> mNeedDisableButtonList = new List<Button>();
    private Image mGrpLogoIconImg = null;
    private Image mGrpLogoColorImg = null;
    private Image mGrpChooseIconImg = null;
    private Image mGrpChooseColorImg = null;
    /// <summary>
    /// Working copies of the join rule and minimum level. OnClickSetLimite loads them from the
    /// guild, the arrow buttons edit them, and OnClickSaveLimite sends them.
    /// </summary>
    private int JoinType;
    private int JoinLevel;
    /// <summary>
    /// Set by the agree and refuse handlers before RequestAudit, so OnAuditEvt knows whether a
    /// success should show the accepted message and refill the member list.
    /// </summary>
    private bool mAgreeJoin;

    /// <summary>
    /// Factory that adds the page as a component on the UI root and sets its id, entry animation,
    /// top-level flag and asset-bundle path. The page is loaded from the bundle entry, not from
    /// Resources.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIGuildMemberPage pUIGuildMemberPage = UIManager.Instance.UIRoot.AddComponent<UIGuildMemberPage>();

        pUIGuildMemberPage.PageID = UIPageIDs.PAGE_ID_MANAGE_MEMBER;
        pUIGuildMemberPage.PageAnimInType = 1;
        pUIGuildMemberPage.IsTop = true;
        pUIGuildMemberPage.IsLoadFromResource = false;
        pUIGuildMemberPage.StrAssetBundle = new string[1] { "ui/guild:GuildMemberUIPage" };

        return pUIGuildMemberPage;
    }

    public override void ConnectionLost(int type)
    {
        // After the base handling, clears the requesting flags on the current member, the guild
        // manager and the guild. A lost connection would otherwise leave them set, and
        // OnClickSaveNotice checks mCurGuild.IsRequesting before showing a spinner.
        base.ConnectionLost(type);

        mCurGuild.CurrentMember.IsRequesting = false;

        GameMgr.Instance.LocalPlayerInfo.GuildMgr.IsRequesting = false;

        mCurGuild.IsRequesting = false;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();

        // These three caches must be filled before InitializePage, which dereferences mCurGuild
        // and loops over both id lists.
        mCurGuild = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem;

        mIconIdList = GameMgr.Instance.LocalPlayerInfo.GuildMgr.IconIdList;

        mColorIdList = GameMgr.Instance.LocalPlayerInfo.GuildMgr.ColorIdList;
    }

    public override void InitializePage()
    {
        base.InitializePage();

        Button tButton;

        mGoRoot = FindElementGo("GuildMemberUIPage");

        //申请加入相关界面
        mGrpApply = FindElementGo(mGoRoot, "GrpApply");

        //限制相关控件
        mGrpLimit = FindElementGo(mGoRoot, "GrpLimit");

        //联系相关控件
        mGrpMail = FindElementGo(mGoRoot, "GrpMail");

        //成员列表
        mGrpMember = FindElementGo(mGoRoot, "GrpMember");

        //顶部菜单
        tButton = FindElement<Button>(mGoRoot, "TopMenu/BtnBack");

        AddButtonEventListener(tButton, OnClickClose);

        mGrpBottom = FindElementGo(mGrpMember, "GrpBottom");

        mGrpLeft = FindElementGo(mGrpMember, "GuildInfoOn");

        //编辑公告界面
        mGrpNotice = FindElementGo(mGoRoot, "GrpNotice");

        //编辑标徽界面
        mGrpLogo = FindElementGo(mGoRoot, "GrpLogo");


        // The notice input is capped at 120 characters; OnNoticeChanging uses the same 120 to show
        // how many remain.
        InputField tInputField = FindElement<InputField>(mGrpNotice, "ImgNameBG/Name");

        if (tInputField != null)
        {
            tInputField.characterLimit = 120;
            tInputField.onValueChanged.AddListener(OnNoticeChanging);
        }


        GameObject goImgFrame = FindElementGo(mGrpLogo, "ImgFrame");

        mGrpLogoIconImg = FindElement<Image>(goImgFrame, "GrpFlag/Logo");
        mGrpLogoColorImg = FindElement<Image>(goImgFrame, "GrpFlag/bg");

        // The element paths contain spaces ("Emblem/ Empirical Change", "Btn_ Right") and must
        // match the hierarchy exactly, or FindElement finds nothing.
        mGrpChooseIconImg = FindElement<Image>(goImgFrame, "Emblem/ Empirical Change");
        mGrpChooseColorImg = FindElement<Image>(goImgFrame, "Color/Color Change");

        tButton = FindElement<Button>(goImgFrame, "Emblem/Btn_Left");
        AddButtonEventListener(tButton, OnClickIconLeft);

        tButton = FindElement<Button>(goImgFrame, "Emblem/Btn_ Right");
        AddButtonEventListener(tButton, OnClickIconRight);

        tButton = FindElement<Button>(goImgFrame, "Color/Btn_Left");
        AddButtonEventListener(tButton, OnClickColorLeft);

        tButton = FindElement<Button>(goImgFrame, "Color/Btn_ Right");
        AddButtonEventListener(tButton, OnClickColorRight);


        tButton = FindElement<Button>(mGrpBottom, "BtnLimit");      //限制加入
        AddButtonEventListener(tButton, OnClickSetLimite);

        tButton = FindElement<Button>(mGrpBottom, "BtnApply");      //申请加入
        AddButtonEventListener(tButton, OnClickShowApplyMember);

        tButton = FindElement<Button>(mGrpBottom, "BtnMail");       //联系会长
        AddButtonEventListener(tButton, OnClickMail);

        tButton = FindElement<Button>(mGrpBottom, "BtnLeave");      //退出公会
        AddButtonEventListener(tButton, OnClickLeave);

        tButton = FindElement<Button>(mGrpNotice, "ImgFrame/BtnClose"); //关闭编辑公会公告
        AddButtonEventListener(tButton, OnClickCloseNotice);

        tButton = FindElement<Button>(mGrpNotice, "ImgFrame/BtnGO");    //更新公会公告
        AddButtonEventListener(tButton, OnClickSaveNotice);

        tButton = FindElement<Button>(mGrpLogo, "ImgFrame/BtnClose");   //关闭公会标徽
        AddButtonEventListener(tButton, OnClickCloseLogo);

        tButton = FindElement<Button>(mGrpLogo, "ImgFrame/BtnGO");      //更新公会标徽
        AddButtonEventListener(tButton, OnClickSaveLogo);

        tButton = FindElement<Button>(mGrpApply, "ImgFrame/BtnClose");  //关闭申请列表
        AddButtonEventListener(tButton, OnClickCloseChild);

        // The apply list is a recycled scroll view; OnUpdateApplyCellData fills each visible cell
        // by index from GetRequestMemberList.
        GameObject MaskGO = FindElementGo(mGrpApply, "ImgFrame/Mask");
        if (MaskGO != null)
        {
            mApplyListScrollRect = MaskGO.GetComponent<LoopVerticalScrollRect>();
            mApplyListScrollRect.CellCallback = OnUpdateApplyCellData;
        }


        GameObject ImgTitleGo = FindElementGo(mGrpMember, "ImgTitle");

        // Header labels Text2 to Text6 become sort keys 1 to 5. OnClickSort toggles direction for
        // keys 1 to 4, and key 5 falls through to the default sort.
        for (int i = 0; i < 5; i++)
        {
            int key = i + 1;

            tButton = FindElement<Button>(ImgTitleGo, "Text" + (i + 2));

            AddButtonEventListener(tButton, OnClickSort, key);
        }

        GameObject goMask = FindElementGo(mGrpMember, "Mask");

        if (goMask != null)
        {
            mMemberListScrollRect = goMask.GetComponent<LoopVerticalScrollRect>();
            mMemberListScrollRect.CellCallback = OnUpdateMemberCellData;
        }

        // The list is cleared before the two buttons are added, so repeated initialization does
        // not stack duplicate entries.
        mNeedDisableButtonList.Clear();

        tButton = FindElement<Button>(mGrpLeft, "BtnChange");
        AddButtonEventListener(tButton, OnClickChangeIcon);
        mNeedDisableButtonList.Add(tButton);

        tButton = FindElement<Button>(mGrpLeft, "GrpNotice/BtnChangeNotice");
        AddButtonEventListener(tButton, OnClickChangeNotice);
        mNeedDisableButtonList.Add(tButton);

        // Finds the position of the guild's current emblem id in the icon list. With no match the
        // index keeps its previous value, which is 0 on a fresh page, so the editor opens on the
        // first icon.
        for (int i = 0; i < mIconIdList.Count; i++)
        {
            if (mIconIdList[i] == mCurGuild.IconId)
            {
                mChooseIconIndex = i;
                break;
            }
        }

        // Same search for the background color id; with no match the color index also stays at its
        // previous value.
        for (int i = 0; i < mColorIdList.Count; i++)
        {
            if (mColorIdList[i] == mCurGuild.ColorId)
            {
                mChooseColorIndex = i;
                break;
            }
        }

        // Setup of the sub-panels and listeners comes after the index search, and the members are
        // sorted once so the first fill shows a sorted list.
        InitTopMenu();
        InitLimitePart();
        InitMailPart();
        InitFunctionButton();
        RegisterEvents();

        mCurGuild.SortGuildMember();
    }

    public override void FillContent()
    {
        // Top menu and data are drawn before base.FillContent and Show, so the page appears
        // already filled.
        FillTopMenu();
        FillData();

        base.FillContent();

        Show();
    }

    public override void Dispose()
    {
        // Guards against a second Dispose, which would otherwise unregister the listeners again
        // and null fields that are already null.
        if (IsDisposed)
        {
            return;
        }

        // Must mirror RegisterEvents. A listener left on EventMgr would call back into a disposed
        // page whose fields are null.
        UnregisterEvents();

        mGoRoot = null;
        mGrpApply = null;
        mGrpLimit = null;
        mGrpMail = null;
        mGrpMember = null;
        mGrpBottom = null;
        mGrpLeft = null;
        mGrpNotice = null;
        mGrpLogo = null;
        mHighLightGo = null;
        mOpenInfoPage = null;
        mMemberListScrollRect = null;
        mApplyListScrollRect = null;

        if (mNeedDisableButtonList != null)
        {
            // Each slot is nulled before Clear, and the list itself is then dropped.
            for (int i = 0; i < mNeedDisableButtonList.Count; i++)
            {
                mNeedDisableButtonList[i] = null;
            }

            mNeedDisableButtonList.Clear();

            mNeedDisableButtonList = null;
        }

        mCurGuild = null;
        mCurHighLightImg = null;
        mSelecetMember = null;
        mIconIdList = null;
        mColorIdList = null;
        mGrpLogoIconImg = null;
        mGrpLogoColorImg = null;
        mGrpChooseIconImg = null;
        mGrpChooseColorImg = null;

        base.Dispose();
    }

    #region EventHandler
    /// <summary>
    /// 界面有任何需要重绘的信息
    /// </summary>
    /// <param name="evt"></param>
    void OnUIFreshEvt(CoreEvent evt)
    {
        // A generic UI refresh event only redraws the top menu, not the member data.
        FillTopMenu();
    }
    #endregion

    void OnUpdateMemberCellData(GameObject item, int idx)
    {
        // Guards the recycled-list callback against indices outside AllMember, for example when
        // totalCount is larger than a member array that has since shrunk.
        if (idx < 0 || idx >= mCurGuild.AllMember.Length)
        {
            return;
        }

        GuildMemberData member = mCurGuild.AllMember[idx];

        // The cell is renamed "member"+idx so OnClickMember can find this row's image by the same
        // name.
        item.name = "member" + idx;
        Button tbtn = FindElement<Button>(item, "Item");
        // Cells are reused for different indices, so old click listeners are removed before the
        // new index is bound; otherwise a click would fire handlers for several members.
        RemoveAllButtonListeners(tbtn);
        AddButtonEventListener(tbtn, OnClickMember, idx);

        ActiveGo(item);

        GameObject Item = FindElementGo(item, "Item");
        Text tLabel = null;
        GameObject objOnLine = FindElementGo(Item, "Online");
        GameObject objOffLine = FindElementGo(Item, "Offline");

        GameObject objMeName = FindElementGo(Item, "Image/NameMe");
        GameObject objOtherName = FindElementGo(Item, "Image/Name");

        // Three display cases. An online member other than the local player shows the online mark
        // and the normal name. The local player always shows as online with the "NameMe" label.
        // Any other member shows offline with the LastTimeOnLine text.
        if (member.OnLine && member.ID != mCurGuild.CurrentMember.ID)
        {
            DisActiveGo(objOffLine);
            ActiveGo(objOnLine);
            DisActiveGo(objMeName);
            ActiveGo(objOtherName);
            tLabel = objOtherName.GetComponent<Text>();
            FillText(tLabel, member.Name);
        }
        else if (member.ID == mCurGuild.CurrentMember.ID)
        {
            DisActiveGo(objOffLine);
            ActiveGo(objOnLine);
            ActiveGo(objMeName);
            DisActiveGo(objOtherName);
            tLabel = objMeName.GetComponent<Text>();
            FillText(tLabel, member.Name);
        }
        else
        {
            ActiveGo(objOffLine);
            DisActiveGo(objOnLine);
            DisActiveGo(objMeName);
            ActiveGo(objOtherName);
            tLabel = objOtherName.GetComponent<Text>();
            FillText(tLabel, member.Name);

            tLabel = objOffLine.GetComponent<Text>();
            FillText(tLabel, member.LastTimeOnLine);
        }

        // For the local player, fight power is read from LocalPlayerInfo.FightPower and the rank
        // from CurrentMember, not from the list entry. Other members use the values stored in
        // their list entry.
        if (member.ID == mCurGuild.CurrentMember.ID)
        {
            tLabel = FindElement<Text>(Item, "Image/Level");
            FillText(tLabel, "Lv." + member.Level);

            tLabel = FindElement<Text>(Item, "Fight");
            FillText(tLabel, GameMgr.Instance.LocalPlayerInfo.FightPower);

            tLabel = FindElement<Text>(Item, "Rank");
            FillText(tLabel, mCurGuild.CurrentMember.PositionName);

            tLabel = FindElement<Text>(Item, "Donate");
            FillText(tLabel, string.Format("{0}", member.Contribution));
        }
        else
        {
            tLabel = FindElement<Text>(Item, "Image/Level");
            FillText(tLabel, "Lv." + member.Level);

            tLabel = FindElement<Text>(Item, "Fight");
            FillText(tLabel, member.CombatPower);

            tLabel = FindElement<Text>(Item, "Rank");
            FillText(tLabel, member.PositionName);

            tLabel = FindElement<Text>(Item, "Donate");
            FillText(tLabel, string.Format("{0}", member.Contribution));
        }

        Image tPortrait = FindElement<Image>(Item, "Image/FellowBG/ImgFellow");

        UIUtility.FillPortrait(member.IconId, tPortrait);

        tPortrait = FindElement<Image>(Item, "Image/FellowBG/Honor");

        // The honour icon comes from the member's CurrentHonourData, which is dereferenced without
        // a null check.
        UIUtility.FillGuildHonourNameIcon(tPortrait, member.CurrentHonourData.Icon);
    }

    void OnUpdateApplyCellData(GameObject item, int idx)
    {
        // GetRequestMemberList is called once for the bounds check and again for the lookup below;
        // both must return the same array, or idx may be out of range.
        if (idx < 0 || idx >= mCurGuild.GetRequestMemberList().Length)
        {
            return;
        }

        GuildMemberData tGuildMemberData = mCurGuild.GetRequestMemberList()[idx];

        item.name = "member" + idx;
        // The refuse and agree buttons are rebound to this index on every fill because the cell
        // object is recycled between applicants.
        Button tbtn = FindElement<Button>(item, "BtnNo");
        RemoveAllButtonListeners(tbtn);
        AddButtonEventListener(tbtn, OnClickRefuseJoin, idx);
        tbtn = FindElement<Button>(item, "BtnYes");
        RemoveAllButtonListeners(tbtn);
        AddButtonEventListener(tbtn, OnClickAgreeJoin, idx);

        ActiveGo(item);

        Text tLabel = FindElement<Text>(item, "Name");
        FillText(tLabel, tGuildMemberData.Name);

        tLabel = FindElement<Text>(item, "Level/Amount");
        FillText(tLabel, tGuildMemberData.Level);

        tLabel = FindElement<Text>(item, "Fight/Amount");
        FillText(tLabel, tGuildMemberData.CombatPower);

        Image tPortrait = FindElement<Image>(item, "Mask/ImgFellow");
        UIUtility.FillPortrait(tGuildMemberData.IconId, tPortrait);

        tPortrait = FindElement<Image>(item, "ImgFrame");
        UIUtility.FillPortraitFrame(tGuildMemberData.FrameId, tPortrait);
    }

    void InitTopMenu()
    {
        // Top menu setup uses an absolute path under the page root rather than the cached mGoRoot.
        GameObject goMenu = FindElementGo("GuildMemberUIPage/TopMenu");

        InitMenu(goMenu);
    }

    void InitLimitePart()
    {
        Button tButton = FindElement<Button>(mGrpLimit, "ImgFrame/BtnClose");
        AddButtonEventListener(tButton, OnClickCloseChild);

        GameObject goWayPart = FindElementGo(mGrpLimit, "ImgFrame/GrpWay");

        tButton = FindElement<Button>(goWayPart, "BtnLeft");
        // The left and right arrows pass -1 and +1; OnClickChangeExamine and OnClickChangeMinLevel
        // only check the sign.
        AddButtonEventListener(tButton, OnClickChangeExamine, -1);

        tButton = FindElement<Button>(goWayPart, "BtnRight");
        AddButtonEventListener(tButton, OnClickChangeExamine, 1);

        GameObject goLevelPart = FindElementGo(mGrpLimit, "ImgFrame/GrpLevel");

        tButton = FindElement<Button>(goLevelPart, "BtnLeft");
        AddButtonEventListener(tButton, OnClickChangeMinLevel, -1);

        tButton = FindElement<Button>(goLevelPart, "BtnRight");
        AddButtonEventListener(tButton, OnClickChangeMinLevel, 1);

        tButton = FindElement<Button>(mGrpLimit, "ImgFrame/BtnGO");
        AddButtonEventListener(tButton, OnClickSaveLimite);
    }

    void InitMailPart()
    {
        // The mail panel starts hidden and is opened by OnClickMail.
        DisActiveGo(mGrpMail);

        InputField tInputField = FindElement<InputField>(mGrpMail, "ImgNameBG/Name");

        if (tInputField != null)
        {
            // Mail text is capped at 60 characters, the same number OnMailTextChange uses for the
            // remaining-count label.
            tInputField.characterLimit = 60;
            tInputField.text = string.Empty;
            tInputField.onValueChanged.AddListener(OnMailTextChange);
        }

        Button tButton = FindElement<Button>(mGrpMail, "ImgFrame/BtnClose");
        AddButtonEventListener(tButton, OnClickCloseChild);

        tButton = FindElement<Button>(mGrpMail, "ImgFrame/BtnGO");
        AddButtonEventListener(tButton, OnClickSendMail);
    }

    void InitFunctionButton()
    {
        GameObject goButtonPart = FindElementGo(mGrpMember, "BtnBack/GrpButtonL/GrpButton");

        // The BtnBack overlay holds the member action buttons; clicking it hides them through
        // HideFunction.
        Button tButton = FindElement<Button>(mGrpMember, "BtnBack");
        AddButtonEventListener(tButton, HideFunction);
    }

    void FillData()
    {
        // The list is re-sorted on every fill, so any refresh that calls FillData keeps the
        // current sort order.
        mCurGuild.SortGuildMember();

        FillMemberList();
        FillGuildInfo();
    }

    void FillTopMenu()
    {
        GameObject goMenu = FindElementGo("GuildMemberUIPage/TopMenu");

        FillMenu(goMenu);
    }

    #region 事件处理
    /// <summary>
    /// Each listener registered here has a matching removal in UnregisterEvents; keep the two lists
    /// in step.
    /// </summary>
    void RegisterEvents()
    {
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_Join_List_Guild, OnJoinListEvt);

        EventMgr.Instance.AddEventListener(GameEventIDs.EID_Guild_Audit_Member, OnAuditEvt);

        EventMgr.Instance.AddEventListener(GameEventIDs.EID_CLOSE_GUILD, OnLeaveGuildEvt);

        EventMgr.Instance.AddEventListener(GameEventIDs.EID_ASSIGN_POS, OnAssignPosEvt);

        EventMgr.Instance.AddEventListener(GameEventIDs.EID_KICK_MEMBER, OnKickMemberEvt);

        EventMgr.Instance.AddEventListener(GameEventIDs.EID_Guild_Join_Request, OnJoinRequestEvt);

        EventMgr.Instance.AddEventListener(GameEventIDs.EID_SEND_GUILD_MAIL_SUCCESS, OnSendMailEvt);

        EventMgr.Instance.AddEventListener(GameEventIDs.EID_Guild_Info, OnInfoGotEvt);

        EventMgr.Instance.AddEventListener(GameEventIDs.EID_GUILD_REFRESH_SELF_COMMON_INFO, OnRefreshGuildCommonInfo);

        EventMgr.Instance.AddEventListener(GameEventIDs.EID_GUILD_REFRESH_MEMBER, OnRefreshGuildMember);

        EventMgr.Instance.AddEventListener(GameEventIDs.EID_UI_REFRESH, OnUIFreshEvt);

        EventMgr.Instance.AddEventListener(GameEventIDs.EID_CHANGE_ANNO, OnNoticeChangeEvt);

        EventMgr.Instance.AddEventListener(GameEventIDs.EID_GUILD_SETTING, OnIconChangeEvt);

    }

    void UnregisterEvents()
    {
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_Join_List_Guild, OnJoinListEvt);

        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_Guild_Audit_Member, OnAuditEvt);

        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_CLOSE_GUILD, OnLeaveGuildEvt);

        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_ASSIGN_POS, OnAssignPosEvt);

        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_KICK_MEMBER, OnKickMemberEvt);

        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_Guild_Join_Request, OnJoinRequestEvt);

        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_Guild_Info, OnInfoGotEvt);

        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_SEND_GUILD_MAIL_SUCCESS, OnSendMailEvt);

        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GUILD_REFRESH_SELF_COMMON_INFO, OnRefreshGuildCommonInfo);

        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GUILD_REFRESH_MEMBER, OnRefreshGuildMember);

        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_UI_REFRESH, OnUIFreshEvt);

        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_CHANGE_ANNO, OnNoticeChangeEvt);

        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GUILD_SETTING, OnIconChangeEvt);
    }


    void OnNoticeChanging(string str)
    {
        Text tLlabel = FindElement<Text>(mGrpNotice, "ImgFrame/Text");

        if (tLlabel == null)
        {
            return;
        }

        // The remaining-count label is 120 minus the current length. For example, 45 typed
        // characters show 75.
        FillText(tLlabel, string.Format(KeywordsMgr.T("MSG_GUILD_CAN_INPUT_COUNT"), 120 - str.Length));

        InputField tInputField = FindElement<InputField>(mGrpNotice, "ImgNameBG/Name");

        if (tInputField == null)
        {
            return;
        }

        // Writes back the text with blocked keywords replaced, so the field never keeps a filtered
        // word.
        tInputField.text = FilterKeyWords.ReplaceKeywords(str);
    }


    //排序
    void OnClickSort(System.Object param)
    {
        int lKey = (int)param;

        // Keys 1 to 4 flip the shared Reverse flag and sort by that column. Clicking column 2
        // twice gives one direction, then the other.
        if (lKey >= 1 && lKey <= 4)
        {
            Reverse = !Reverse;

            mCurGuild.SortMember(lKey, Reverse);
        }
        else
        {
            // Key 5, and any other key, uses sort key 0 in one fixed direction.
            mCurGuild.SortMember(0, true);
        }

        FillData();
    }

    void FillMemberList()
    {
        if (mMemberListScrollRect == null)
        {
            return;
        }

        if (mCurGuild == null || mCurGuild.AllMember == null)
        {
            return;
        }

        // Setting totalCount and calling RefreshCells makes the scroll view redraw its visible
        // cells through OnUpdateMemberCellData.
        mMemberListScrollRect.totalCount = mCurGuild.AllMember == null ? 0 : mCurGuild.AllMember.Length;
        mMemberListScrollRect.RefreshCells();
    }


    void FillGuildInfo()
    {
        Text infoText = FindElement<Text>(mGrpBottom, "Online/Text");

        FillText(infoText, mCurGuild.OnLineMemberCount + "/" + mCurGuild.MemberNum);

        infoText = FindElement<Text>(mGrpBottom, "Limit/Text");

        FillText(infoText, string.Format("{0}/{1}", mCurGuild.MemberNum, mCurGuild.MaxMemberNum));


        GameObject goLimiButton = FindElementGo(mGrpBottom, "BtnLimit");
        GameObject goApplyButton = FindElementGo(mGrpBottom, "BtnApply");
        GameObject goMailButton = FindElementGo(mGrpBottom, "BtnMail");

        // All three optional buttons are hidden first, then re-shown by position, so a demoted
        // player loses buttons on the next fill.
        DisActiveGo(goLimiButton);
        DisActiveGo(goApplyButton);
        DisActiveGo(goMailButton);

        bool isNewApply = false;

        // The red dot on the apply button shows only when there are join requests and JoinType is
        // not 1.
        isNewApply = mCurGuild.HasJoinRequest && (mCurGuild.JoinType != 1);

        FillRedPoint(goApplyButton, new Vector2(63, 25), isNewApply);

        // Position 3 sees the apply button; position 2 also sees mail; position 1 sees apply, mail
        // and limit. Any other position sees none of the three.
        int tPosition = mCurGuild.CurrentMember.Position;

        if (tPosition == 3)
        {
            ActiveGo(goApplyButton);
        }

        if (tPosition == 2)
        {
            ActiveGo(goMailButton);
            ActiveGo(goApplyButton);
        }

        if (tPosition == 1)
        {
            ActiveGo(goMailButton);
            ActiveGo(goLimiButton);
            ActiveGo(goApplyButton);
        }


        // Position 1 sees the leave button labelled as dismiss; every other position sees it
        // labelled as leave.
        infoText = FindElement<Text>(mGrpBottom, "BtnLeave/Text");

        if (tPosition == 1)
        {
            FillText(infoText, KeywordsMgr.T("MSG_GUILD_DISMISS"));
        }
        else
        {
            FillText(infoText, KeywordsMgr.T("MSG_GUILD_LEAVE"));
        }

        FillLeftGuildInfo();
    }

    void FillLeftGuildInfo()
    {
        // Falls back to the manager's current guild if the cache was cleared, and draws nothing if
        // there is no guild at all.
        if (mCurGuild == null)
        {
            if (GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem != null)
            {
                mCurGuild = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem;
            }
            else
            {
                return;
            }
        }

        Text guildNameLabel = FindElement<Text>(mGrpLeft, "GuildName");
        FillText(guildNameLabel, mCurGuild.Name);

        guildNameLabel = FindElement<Text>(mGrpLeft, "LblGuildID/GuildID");
        FillText(guildNameLabel, mCurGuild.Id);

        guildNameLabel = FindElement<Text>(mGrpLeft, "LblGuildLevel/GuildLevel");
        FillText(guildNameLabel, mCurGuild.GuildLevel);

        guildNameLabel = FindElement<Text>(mGrpLeft, "LblGuildPeople/GuildPeople");
        FillText(guildNameLabel, string.Format("{0}/{1}", mCurGuild.MemberNum, mCurGuild.MaxMemberNum));

        guildNameLabel = FindElement<Text>(mGrpLeft, "LblGuildBuild/GuildBuild");
        FillText(guildNameLabel, mCurGuild.CurrentAchievementInfo.Name);

        Image logoImg = FindElement<Image>(mGrpLeft, "GrpFlag/Logo");

        Image bgImg = FindElement<Image>(mGrpLeft, "GrpFlag/bg");

        UIUtility.FillGuildFlag(logoImg, bgImg, mCurGuild.Flag);

        Image decImg = FindElement<Image>(mGrpLeft, "GrpFlag/Dec");

        UIUtility.FillGuildAchievementIcon(decImg, mCurGuild.CurrentAchievementInfo.Icon, bgImg, mCurGuild.CurrentAchievementInfo.BgIcon);

        GameObject goStarSpace = FindElementGo(mGrpLeft, "GrpFlag/GrpStar");

        GameObject goStar = FindElementGo(goStarSpace, "Star");

        // childCount is read before any stars are cloned, so the hiding loop below only visits
        // children that existed beforehand.
        int childCount = goStarSpace.transform.childCount;

        // Shows 1 to 3 stars by achievement level modulo 3, where 0 means 3. Level 4 gives 1 star,
        // level 5 gives 2, level 6 gives 3.
        int curCount = mCurGuild.CurrentAchievementInfo.Level % 3;

        if (curCount == 0)
        {
            curCount = 3;
        }

        // Reuses "Star0", "Star1" and so on when present, and otherwise clones the "Star" template
        // under the same parent with the template's scale.
        for (int i = 0; i < curCount; i++)
        {
            GameObject objStar = FindElementGo(goStarSpace, "Star" + i);

            if (objStar == null)
            {
                objStar = (GameObject)GameObject.Instantiate(goStar);

                objStar.name = "Star" + i;
                objStar.transform.SetParent(goStarSpace.transform);
                objStar.transform.localScale = goStar.transform.localScale;
            }

            ActiveGo(objStar);
        }

        // Hides the higher-numbered stars that were shown for an earlier, larger count.
        for (int i = curCount; i < childCount; i++)
        {
            GameObject objStar = FindElementGo(goStarSpace, "Star" + i);

            if (objStar != null)
            {
                DisActiveGo(objStar);
            }
        }

        // The template itself is hidden so it is never counted as a visible star.
        DisActiveGo(goStar);

        guildNameLabel = FindElement<Text>(mGrpLeft, "GrpNotice/LblNotice");
        FillText(guildNameLabel, mCurGuild.Anno);

        GameObject goNoticeChange = FindElementGo(mGrpLeft, "GrpNotice/BtnChangeNotice");

        GameObject goIconChange = FindElementGo(mGrpLeft, "BtnChange");

        // Only position 1 can see the notice and emblem edit buttons.
        if (mCurGuild.CurrentMember.Position == 1)
        {
            ActiveGo(goNoticeChange);
            ActiveGo(goIconChange);
        }
        else
        {
            DisActiveGo(goNoticeChange);
            DisActiveGo(goIconChange);
        }
    }

    void FillApplyPart()
    {
        // The panel is shown before the null checks, so it opens even when there is no list to
        // draw.
        ActiveGo(mGrpApply);

        if (mApplyListScrollRect == null)
        {
            return;
        }

        if (mCurGuild == null || mCurGuild.GetRequestMemberList() == null)
        {
            return;
        }

        // The same count-and-refresh step as the member list; cells are filled by
        // OnUpdateApplyCellData.
        mApplyListScrollRect.totalCount = mCurGuild.GetRequestMemberList() == null ? 0 : mCurGuild.GetRequestMemberList().Length;
        mApplyListScrollRect.RefreshCells();
    }

    void FillLimitePart()
    {
        ActiveGo(mGrpLimit);

        //批准方式
        Text tLabel = FindElement<Text>(mGrpLimit, "ImgFrame/GrpWay/Way");

        // The label shows the working JoinType and JoinLevel, not the guild's saved values, so the
        // arrows preview changes before saving.
        FillText(tLabel, mCurGuild.GetJoinLimiteDes(JoinType));

        //最小等级
        tLabel = FindElement<Text>(mGrpLimit, "ImgFrame/GrpLevel/Level");

        FillText(tLabel, JoinLevel);
    }

    void OnClickKickOut()
    {
        HideFunction();
        // The kick only happens after the dialog; ConfirmKick receives the pressed button index.
        UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_GUILD_CONFIRM_KICK"), KeywordsMgr.T("BTN_OK"),
            KeywordsMgr.T("BTN_CANCEL"), ConfirmKick);
    }

    void ConfirmKick(int btn)
    {
        // Button 1 is the confirm choice. A spinner appears only when RequestKickMemberOut returns
        // 0, and OnKickMemberEvt clears it.
        if (btn == 1 && mSelecetMember != null)
        {
            if (mCurGuild.RequestKickMemberOut(mSelecetMember.ID) == 0)
            {
                mLoadingIndexGuildItem = UIManager.Instance.PopupAnimLoading();
            }
        }
    }

    void OnClickFightTest()
    {
        HideFunction();
    }

    //管理所有下级
    void OnClickManageFunc()
    {
        // Opens the right-hand panel listing the extended functions of the local player's
        // position. Each button sends its function id to OnClickManageMember.
        GameObject goButtonR = FindElementGo(mGrpMember, "BtnBack/GrpButtonR");

        ActiveGo(goButtonR);

        GameObject goButton = FindElementGo(goButtonR, "GrpButton");

        GameObject goButton0 = FindElementGo(goButton, "Button0");

        // All existing buttons are hidden first, so fewer functions than last time leave the extra
        // buttons hidden.
        UIBasePage.HideChild(goButton.transform);

        List<int> pExtendFuncIDs = mCurGuild.CurrentMember.PosFunc.ExtendFuncIDs;

        // Buttons are named "Button"+i and reused by name; any missing one is cloned from Button0
        // and parented under the same group.
        for (int i = 0; i < pExtendFuncIDs.Count; i++)
        {
            GameObject goButton1 = FindElementGo(goButton, "Button" + i);

            if (goButton1 == null)
            {
                goButton1 = (GameObject)GameObject.Instantiate(goButton0);

                goButton1.transform.SetParent(goButton.transform);
                goButton1.transform.localScale = goButton0.transform.localScale;
                goButton1.name = "Button" + i;
            }

            ActiveGo(goButton1);

            Button tButton = goButton1.GetComponent<Button>();

            tButton.onClick.RemoveAllListeners();

            int tExtID = pExtendFuncIDs[i];

            AddButtonEventListener(tButton, OnClickManageMember, tExtID);

            Text tLabelCurrent = FindElement<Text>(goButton1, "LblUp");

            FillText(tLabelCurrent, mCurGuild.CurrentMember.PosFunc.GetFuncName(pExtendFuncIDs[i]));


            // Function id 1 keeps a bound button but is hidden.
            if (pExtendFuncIDs[i] == 1)
            {
                DisActiveGo(goButton1);
            }

            Text tLabeldown = FindElement<Text>(goButton1, "GrpDown/LblDown");

            FillText(tLabeldown, mCurGuild.CurrentMember.PosFunc.GetFuncName(pExtendFuncIDs[i]));
        }
    }

    void OnClickChat()
    {
        HideFunction();

        if (mSelecetMember != null)
        {
            // Opens a whisper to the selected member by id, cast to int, and name.
            UIManager.Instance.Whisper((int)mSelecetMember.ID, mSelecetMember.Name);
        }
    }

    void OnClickAddFriend()
    {
        HideFunction();
    }

    void FillFlagIcon()
    {
        GameObject goLeftButton = FindElementGo(mGrpLogo, "ImgFrame/Emblem/Btn_Left");
        GameObject goRightButton = FindElementGo(mGrpLogo, "ImgFrame/Emblem/Btn_ Right");

        // At index 0 the left arrow is hidden, and at the last index the right arrow is hidden.
        // OnClickIconLeft and OnClickIconRight rely on this to keep the index in range.
        if (mChooseIconIndex == 0)
        {
            DisActiveGo(goLeftButton);
        }
        else
        {
            ActiveGo(goLeftButton);
        }

        if (mChooseIconIndex == mIconIdList.Count - 1)
        {
            DisActiveGo(goRightButton);
        }
        else
        {
            ActiveGo(goRightButton);
        }

        // The table entry's EntryValue is used as a sprite name in the guild flag atlas, for both
        // the preview flag and the selector image.
        if (mIconIdList.Count > mChooseIconIndex)
        {
            AllianceIconAndColorTable tAllianceIconAndColorTable = DataTableMgr.Instance.GetAllianceIconAndColorTable(mIconIdList[mChooseIconIndex]);

            if (tAllianceIconAndColorTable != null)
            {
                if (mGrpLogoIconImg != null)
                {
                    mGrpLogoIconImg.sprite = ResMgr.Instance.LoadSprite("res/atlas_guildflag", tAllianceIconAndColorTable.EntryValue);
                }

                if (mGrpChooseIconImg != null)
                {
                    mGrpChooseIconImg.sprite = ResMgr.Instance.LoadSprite("res/atlas_guildflag", tAllianceIconAndColorTable.EntryValue);
                }
            }
        }
    }

    void FillFlagColor()
    {
        GameObject goLeftButton = FindElementGo(mGrpLogo, "ImgFrame/Color/Btn_Left");
        GameObject goRightButton = FindElementGo(mGrpLogo, "ImgFrame/Color/Btn_ Right");

        // Same end-of-range arrow hiding as FillFlagIcon, applied to the color index.
        if (mChooseColorIndex == 0)
        {
            DisActiveGo(goLeftButton);
        }
        else
        {
            ActiveGo(goLeftButton);
        }

        if (mChooseColorIndex == mColorIdList.Count - 1)
        {
            DisActiveGo(goRightButton);
        }
        else
        {
            ActiveGo(goRightButton);
        }

        if (mColorIdList.Count > mChooseColorIndex)
        {
            AllianceIconAndColorTable tAllianceIconAndColorTable = DataTableMgr.Instance.GetAllianceIconAndColorTable(mColorIdList[mChooseColorIndex]);

            if (tAllianceIconAndColorTable != null)
            {
                // EntryValue is read as one leading character followed by two hex digits each for
                // red, green and blue. For example, "#FF8000" gives 255, 128 and 0.
                string hexByte = tAllianceIconAndColorTable.EntryValue.Substring(1, 2);

                int tRed = System.Convert.ToInt32(hexByte, 16);

                hexByte = tAllianceIconAndColorTable.EntryValue.Substring(3, 2);

                int tGreen = System.Convert.ToInt32(hexByte, 16);

                hexByte = tAllianceIconAndColorTable.EntryValue.Substring(5, 2);
                int tBlue = System.Convert.ToInt32(hexByte, 16);

                if (mGrpLogoColorImg != null)
                {
                    // Each channel is divided by 255 to fit Unity's 0-1 Color range, so 128
                    // becomes about 0.502.
                    mGrpLogoColorImg.color = new Color(tRed / 255f, tGreen / 255f, tBlue / 255f);
                }

                if (mGrpChooseColorImg != null)
                {
                    mGrpChooseColorImg.color = new Color(tRed / 255f, tGreen / 255f, tBlue / 255f);
                }
            }
        }
    }

    /// <summary>
    /// No bounds check is made here; the left arrow is hidden at index 0 by FillFlagIcon.
    /// </summary>
    void OnClickIconLeft()
    {
        mChooseIconIndex--;

        FillFlagIcon();
    }

    void OnClickIconRight()
    {
        mChooseIconIndex++;

        FillFlagIcon();
    }

    void OnClickColorLeft()
    {
        mChooseColorIndex--;

        FillFlagColor();
    }

    void OnClickColorRight()
    {
        mChooseColorIndex++;

        FillFlagColor();
    }

    void OnClickChangeIcon()
    {
        // The editor opens on the current index values and then locks the other left-panel buttons
        // until it is closed.
        ActiveGo(mGrpLogo);

        FillFlagColor();

        FillFlagIcon();

        DisableOtherButton();
    }

    void FillCurLogo(GuildIconItem item)
    {
        // Draws the current emblem from the guild's icon id when no item is given, otherwise from
        // the given item.
        Image IconImg = FindElement<Image>(mGrpLogo, "ImgFrame/ImgNow");

        if (item == null)
        {
            UIUtility.FillGuildIcon(mCurGuild.IconId, IconImg);
        }
        else
        {
            UIUtility.FillGuildIcon(item, IconImg);
        }
    }

    void OnClickChangeNotice()
    {
        ActiveGo(mGrpNotice);

        InputField tInputField = FindElement<InputField>(mGrpNotice, "ImgNameBG/Name");

        if (tInputField != null)
        {
            // The field is pre-filled with the current notice so editing starts from the saved
            // text.
            tInputField.text = mCurGuild.Anno;
        }

        DisableOtherButton();
    }

    void OnClickCloseNotice()
    {
        DisActiveGo(mGrpNotice);

        EnableOtherButton();
    }

    void OnClickSaveNotice()
    {
        // Reads the text through a Text component at the input field's path.
        Text tLlabel = FindElement<Text>(mGrpNotice, "ImgNameBG/Name");

        // An empty notice is rejected with a message. Text that still contains a blocked keyword
        // is rejected before any request is sent.
        if (tLlabel != null && tLlabel.text != string.Empty)
        {
            if (FilterKeyWords.Contain(tLlabel.text))
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_PLAYERINFO_ILLEGAL_NAME"));
                return;
            }

            // The spinner appears only when no guild request is in flight. The notice request is
            // still sent, and the editor closes either way.
            if (!mCurGuild.IsRequesting)
            {
                mIndex3 = UIManager.Instance.PopupAnimLoading();
            }

            mCurGuild.RequestSetNotice(tLlabel.text);
            OnClickCloseNotice();
        }
        else
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_NOTICE_MUST_HAVE_CONYENT"));
        }
    }

    void OnClickCloseLogo()
    {
        DisActiveGo(mGrpLogo);

        EnableOtherButton();
    }

    void OnClickSaveLogo()
    {
        // Setting type 1 sends the chosen icon id and color id; the spinner depends on the call
        // returning 0. The editor closes whether or not the request was sent.
        if (mCurGuild.RequestSetGuild(1, mIconIdList[mChooseIconIndex], mColorIdList[mChooseColorIndex]) == 0)
        {
            mLoadingIndexGuildItem = UIManager.Instance.PopupAnimLoading();
        }

        OnClickCloseLogo();
    }

    void ShowFunction()
    {
        // Opens the left-hand action panel for mSelecetMember, which must already be set because
        // the loop reads its Position.
        GameObject goBottomL = FindElementGo(mGrpMember, "BtnBack");

        ActiveGo(goBottomL);

        GameObject goButtonL = FindElementGo(mGrpMember, "BtnBack/GrpButtonL");

        ActiveGo(goButtonL);

        GameObject goButton = FindElementGo(goButtonL, "GrpButton");

        GameObject goButton0 = FindElementGo(goButton, "Button0");

        UIBasePage.HideChild(goButton.transform);

        // Base function ids choose the buttons; OnClickManageMember dispatches on the same ids.
        List<int> pBaseFuncIDs = mCurGuild.CurrentMember.PosFunc.BaseFuncIDs;

        for (int i = 0; i < pBaseFuncIDs.Count; i++)
        {
            //我操作的人是群成员我不能有逐出操作，如果是降职晋升，是平级帮会，免职不能自己退自己的帮会
            if (mCurGuild.CurrentMember.Position >= mSelecetMember.Position && (pBaseFuncIDs[i] == 5 || pBaseFuncIDs[i] == 3))
            {
                continue;
            }

            // Skipped ids keep their index, so the button names follow the position in the list
            // and a skipped slot stays hidden from HideChild.
            GameObject goButton1 = FindElementGo(goButton, "Button" + i);

            if (goButton1 == null)
            {
                goButton1 = (GameObject)GameObject.Instantiate(goButton0);

                goButton1.transform.SetParent(goButton.transform);
                goButton1.transform.localScale = goButton0.transform.localScale;
                goButton1.name = "Button" + i;
            }

            Button tButton = goButton1.GetComponent<Button>();

            tButton.onClick.RemoveAllListeners();

            int nFuncID = pBaseFuncIDs[i];

            AddButtonEventListener(tButton, OnClickManageMember, nFuncID);

            Text tLabelCurrent = FindElement<Text>(goButton1, "LblUp");

            FillText(tLabelCurrent, mCurGuild.CurrentMember.PosFunc.GetFuncName(pBaseFuncIDs[i]));

            // Ids 1 and 4 get a bound button but stay hidden; all other ids are shown.
            if (pBaseFuncIDs[i] == 1 || pBaseFuncIDs[i] == 4)
            {
                DisActiveGo(goButton1);
            }
            else
            {
                ActiveGo(goButton1);
            }

            Text tLabeldown = FindElement<Text>(goButton1, "GrpDown/LblDown");
            FillText(tLabeldown, mCurGuild.CurrentMember.PosFunc.GetFuncName(pBaseFuncIDs[i]));
        }
    }

    void OnClickManageMember(System.Object param)
    {
        // Ids 1 to 5 come from the base action panel; ids 11 to 14 come from the extended panel in
        // OnClickManageFunc.
        Log.d("OnClickManageMember:" + (int)param);

        int key = (int)param;

        switch (key)
        {
            case 1:
                OnClickAddFriend();
                break;

            case 2:
                OnClickChat();
                break;

            case 3:
                OnClickManageFunc();
                break;

            case 4:
                OnClickFightTest();
                break;

            case 5:
                OnClickKickOut();
                break;

            case 11:
            case 12:
            case 13:
            case 14:


                // Ids 11 to 14 are sent to RequestAssignPos for the selected member. Ids 12 and 13
                // first compare the guild's current and maximum counts and show a full message
                // when they are equal.
                if (mSelecetMember != null)
                {
                    if (key == 12 && mCurGuild.CurrentViceNumber == mCurGuild.ViceNumber)
                    {
                        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_VICE_PRESIDENT_FULL"));
                    }
                    else if (key == 13 && mCurGuild.CurrentManagerNumber == mCurGuild.ManagerNumber)
                    {
                        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_MANAGER_FULL"));
                    }

                    if (mCurGuild.RequestAssignPos(key, mSelecetMember.ID) == 0)
                    {
                        mLoadingIndexGuildItem = UIManager.Instance.PopupAnimLoading();
                    }

                    HideFunction();
                }
                break;
        }
    }

    void DisableOtherButton()
    {
        // Turns off the Button component, leaving the objects visible but not clickable;
        // EnableOtherButton undoes this.
        if (mNeedDisableButtonList != null && mNeedDisableButtonList.Count > 0)
        {
            foreach (Button i in mNeedDisableButtonList)
            {
                i.enabled = false;
            }
        }
    }

    void EnableOtherButton()
    {
        if (mNeedDisableButtonList != null && mNeedDisableButtonList.Count > 0)
        {
            foreach (Button i in mNeedDisableButtonList)
            {
                i.enabled = true;
            }
        }
    }

    void HideFunction()
    {
        // Hides the overlay and both the left and right action panels, whichever were open.
        GameObject goBottomL = FindElementGo(mGrpMember, "BtnBack");

        DisActiveGo(goBottomL);

        GameObject goButtonL = FindElementGo(mGrpMember, "BtnBack/GrpButtonL");

        DisActiveGo(goButtonL);

        GameObject goButtonR = FindElementGo(mGrpMember, "BtnBack/GrpButtonR");

        DisActiveGo(goButtonR);
    }

    void OnMailTextChange(string str)
    {
        Text tLlabel = FindElement<Text>(mGrpMail, "ImgFrame/Text");

        if (tLlabel == null)
        {
            return;
        }

        // Same remaining-count and keyword-replacement logic as the notice, with a 60-character
        // limit; 20 typed characters show 40.
        FillText(tLlabel, string.Format(KeywordsMgr.T("MSG_GUILD_CAN_INPUT_COUNT"), 60 - str.Length));

        InputField tInputField = FindElement<InputField>(mGrpMail, "ImgNameBG/Name");

        if (tInputField == null)
        {
            return;
        }

        tInputField.text = FilterKeyWords.ReplaceKeywords(str);
    }


    void OnClickMember(System.Object param)
    {
        GameObject goUpdateList = FindElementGo(mGrpMember, "Mask/List");

        // Finds the row by the "member"+idx name set in OnUpdateMemberCellData, swaps the previous
        // row back to the normal frame, and gives this row the selected frame.
        Image tImg = FindElement<Image>(goUpdateList, "member" + (int)param);

        if (tImg != null)
        {
            if (mCurHighLightImg != null)
            {
                FillImage(mCurHighLightImg, "ui/comm/skin", "Fellow_Frame");
            }

            mCurHighLightImg = tImg;

            FillImage(mCurHighLightImg, "ui/comm/skin", "Fellow_Frame_Select");
        }

        // The selection is updated even if the row image was not found.
        mSelecetMember = mCurGuild.AllMember[(int)param];

        // Clicking your own row only highlights it. Another member opens the details page as an
        // overlap, and the page is kept so it can be closed after a kick.
        if (mSelecetMember != null && mSelecetMember.ID != mCurGuild.CurrentMember.ID)
        {
            int tMemberID = (int)mSelecetMember.ID;

            JSONObject pOpenBattlePage = new JSONObject();
            pOpenBattlePage.AddField("memberID", tMemberID);
            pOpenBattlePage.AddField("overlap", true);

            mOpenInfoPage = UIManager.Instance.OpenPageWithRet(UIPageIDs.PAGE_ID_GUILD_MEMBER_DETAILS, pOpenBattlePage);
        }
    }

    void OnClickLeave()
    {
        // Position 1 cannot leave while other members remain. Alone, they may proceed, and
        // OnSelectLeave then dismisses the guild instead.
        if (mCurGuild.CurrentMember.Position == 1 && mCurGuild.MemberNum > 1)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_CAN_NOT_LEAVE"));
            return;
        }

        UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_GUILD_EXIT"), KeywordsMgr.T("BTN_OK"),
            KeywordsMgr.T("BTN_CANCEL"), OnSelectLeave);
    }

    void OnSelectLeave(int btn)
    {
        if (btn == 1)
        {
            // Position 1 dismisses and any other position leaves; both results arrive through
            // OnLeaveGuildEvt, which clears mLoadingIndexMemberData.
            if (mCurGuild.CurrentMember.Position == 1)
            {
                if (mCurGuild.CurrentMember.RequestDisMissGuild() == 0)
                {
                    mLoadingIndexMemberData = UIManager.Instance.PopupAnimLoading();
                }
            }
            else
            {
                if (mCurGuild.CurrentMember.RequestLeaveGuild() == 0)
                {
                    mLoadingIndexMemberData = UIManager.Instance.PopupAnimLoading();
                }
            }
        }
    }

    void OnClickSendMail()
    {
        Text tInputLabel = FindElement<Text>(mGrpMail, "ImgNameBG/Name");

        if (tInputLabel != null)
        {
            // Empty mail shows a message. Blocked keywords stop the send, and the mail panel hides
            // after a send attempt.
            if (tInputLabel.text != string.Empty)
            {
                if (FilterKeyWords.Contain(tInputLabel.text))
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_PLAYERINFO_ILLEGAL_NAME"));

                    return;
                }

                if (mCurGuild.RequestSendEmail(tInputLabel.text) == 0)
                {
                    mLoadingIndexGuildItem = UIManager.Instance.PopupAnimLoading();
                }

                DisActiveGo(mGrpMail);
            }
            else
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_MAIL_NULL"));
            }
        }
    }

    void FillRedPoint(GameObject parent, Vector2 offset, bool show)
    {
        if (parent != null)
        {
            // Looks for an existing "redpoint" child, and otherwise clones the template under
            // "PointUIPage/Image" at the given offset. Later calls only toggle it.
            GameObject ret = FindElementGo(parent, "redpoint");

            Transform baseobject = UIManager.Instance.UIRoot.transform.Find("PointUIPage/Image");

            GameObject pref = null;

            if (baseobject != null)
            {
                pref = baseobject.gameObject;
            }

            // Without the template nothing changes, not even an existing red dot.
            if (pref != null)
            {
                if (ret == null)
                {
                    ret = (GameObject)GameObject.Instantiate(pref);

                    ret.transform.SetParent(parent.transform);
                    ret.transform.localScale = pref.transform.localScale;

                    ret.name = "redpoint";

                    ret.transform.localPosition = new Vector3(offset.x, offset.y, 0);
                }

                if (ret != null)
                {
                    ret.SetActive(show);
                }
            }
        }
    }

    void OnClickMail()
    {
        ActiveGo(mGrpMail);
    }

    void OnClickShowApplyMember()
    {
        // Opening the apply list first requests it from the server. OnJoinListEvt shows the panel
        // when the list arrives.
        if (mCurGuild.RequestJoinList() == 0)
        {
            mLoadingIndexGuildItem = UIManager.Instance.PopupAnimLoading();
        }
    }

    void OnClickSetLimite()
    {
        // Copies the saved rules into the working fields so cancelling the panel leaves the guild
        // unchanged.
        JoinType = mCurGuild.JoinType;

        JoinLevel = mCurGuild.MinLevel;

        FillLimitePart();
    }

    void OnClickChangeExamine(System.Object param)
    {
        Log.d("OnClickChangeExamine");

        // Cycles JoinType through 1, 2 and 3. Right from 3: 4 % 4 = 0, raised to 1. Left from 1: 0
        // wraps to 3.
        if ((int)param > 0)//BtnRight
        {
            JoinType++;
        }
        else //BtnLeft
        {
            JoinType--;

            if (JoinType < 1)
            {
                JoinType = 3;
            }
        }

        JoinType = JoinType % 4;

        if (JoinType < 1)
        {
            JoinType = 1;
        }

        FillLimitePart();
    }

    void OnClickChangeMinLevel(System.Object param)
    {
        Log.d("OnClickChangeMinLevel");

        // The minimum level moves in steps of 5. Right works only while it is below the player's
        // MaxLevel, so it can pass MaxLevel by up to 4. Left works only while it is above 10.
        int pLevel = GameMgr.Instance.LocalPlayerInfo.MaxLevel;

        if ((int)param > 0) //BtnRight
        {
            if (JoinLevel < pLevel)
            {
                JoinLevel += 5;
            }
        }
        else
        {
            if (JoinLevel > 10)
            {
                JoinLevel -= 5;
            }
        }

        FillLimitePart();
    }

    void OnClickSaveLimite()
    {
        // Setting type 2 sends the join rule and minimum level, and the panel closes whether or
        // not the request was sent.
        if (mCurGuild.RequestSetGuild(2, JoinType, JoinLevel) == 0)
        {
            mLoadingIndexGuildItem = UIManager.Instance.PopupAnimLoading();
        }

        DisActiveGo(mGrpLimit);
    }

    void OnClickClose()
    {
        Close(null);
    }

    public override int Close(JSONObject parameter)
    {
        // Destroys the recycled cells of both lists before the base close.
        if (mMemberListScrollRect != null)
        {
            mMemberListScrollRect.DestroyCells();
        }

        if (mApplyListScrollRect != null)
        {
            mApplyListScrollRect.DestroyCells();
        }

        return base.Close(parameter);
    }

    void OnClickRefuseJoin(System.Object param)
    {
        // The index is from when the cell was filled; it reads the current request list, so the
        // list must not have shrunk since.
        GuildMemberData[] tGuildMemberDataArray = mCurGuild.GetRequestMemberList();
        mAgreeJoin = false;
        // Status 0 refuses and 1 agrees. mAgreeJoin is set before the request so the audit
        // callback can tell which one it was.
        if (mCurGuild.RequestAudit(tGuildMemberDataArray[(int)param].ID, 0) == 0)
        {
            mLoadingIndexGuildItem = UIManager.Instance.PopupAnimLoading();
        }
    }

    void OnClickAgreeJoin(System.Object param)
    {
        GuildMemberData[] tGuildMemberDataArray = mCurGuild.GetRequestMemberList();
        mAgreeJoin = true;
        if (mCurGuild.RequestAudit(tGuildMemberDataArray[(int)param].ID, 1) == 0)
        {
            mLoadingIndexGuildItem = UIManager.Instance.PopupAnimLoading();
        }
    }

    void OnClickCloseChild()
    {
        // One close handler shared by the apply, limit and mail panels hides all three.
        DisActiveGo(mGrpApply);

        DisActiveGo(mGrpLimit);

        DisActiveGo(mGrpMail);
    }

    #endregion

    #region 事件回调
    void OnNoticeChangeEvt(CoreEvent evt)
    {
        if (mIndex3 > 0)
        {
            UIManager.Instance.CleanAnimLoading(mIndex3);
        }

        // Event data 0 means success and redraws the left info; any other value goes to the shared
        // server error handler.
        if ((int)evt.Data == 0)
        {
            FillLeftGuildInfo();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    void OnIconChangeEvt(CoreEvent evt)
    {
        if (mLoadingIndexGuildItem > 0)
        {
            UIManager.Instance.CleanAnimLoading(mLoadingIndexGuildItem);
        }

        // On success only the left panel with the flag and notice is redrawn.
        int error = (int)evt.Data;
        if (error == 0)
        {
            FillLeftGuildInfo();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(error);
        }
    }

    void OnInfoGotEvt(CoreEvent evt)
    {
        if (mLoadingIndexGuildData > 0)
        {
            UIManager.Instance.CleanAnimLoading(mLoadingIndexGuildData);
        }

        // Answers RequestGuildInfo, including the re-requests after error 253 elsewhere, and
        // refills the whole list and info.
        int error = (int)evt.Data;
        if (error == 0)
        {
            FillData();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(error);
        }
    }

    void OnJoinListEvt(CoreEvent evt)
    {
        if (mLoadingIndexGuildItem > 0)
        {
            UIManager.Instance.CleanAnimLoading(mLoadingIndexGuildItem);
        }

        int error = (int)evt.Data;
        if (error == 0)
        {
            // Shows the apply panel, then redraws the apply button's red dot using the same rule
            // as FillGuildInfo.
            FillApplyPart();
            GameObject goBottomR = FindElementGo("GuildMemberUIPage/GrpBottom");
            GameObject goApplyButton = FindElementGo(goBottomR, "BtnApply");
            bool isNewApply = false;

            isNewApply = mCurGuild.HasJoinRequest && (mCurGuild.JoinType != 1);

            FillRedPoint(goApplyButton, new Vector2(63, 25), isNewApply);
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(error);
        }
    }

    void OnAuditEvt(CoreEvent evt)
    {
        if (mLoadingIndexGuildItem > 0)
        {
            UIManager.Instance.CleanAnimLoading(mLoadingIndexGuildItem);
        }

        int error = (int)evt.Data;

        // The counts and apply list are redrawn before checking the error, so an audited applicant
        // leaves the list even on failure codes.
        FillGuildInfo();
        FillApplyPart();

        if (error == 0)
        {
            // After an accept the member list is refilled, because the accepted player is now a
            // member. A refusal shows nothing extra.
            if (mAgreeJoin)
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_REQUEST_PASSED"));
                FillData();
            }
        }
        else if (error == 182)
        {
            // Codes 182, 251 and 253 each show their own message, and other codes go to the shared
            // handler.
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_ASK_HAVE_JOIN_ANOTHER"));
        }
        else if (error == 251)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_ASK_HAVE_JOIN"));
        }
        else if (error == 253)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_NO_ACCESS"));
            // After 253 the cached guild info is marked stale and requested again. That spinner is
            // cleared by OnInfoGotEvt or OnRefreshGuildCommonInfo.
            GameMgr.Instance.LocalPlayerInfo.GuildMgr.HasGotGuildInfo = false;

            if (GameMgr.Instance.LocalPlayerInfo.GuildMgr.RequestGuildInfo() == 0)
            {
                mLoadingIndexGuildData = UIManager.Instance.PopupAnimLoading();
            }
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(error);
        }
    }

    void OnLeaveGuildEvt(CoreEvent evt)
    {
        if (mLoadingIndexMemberData > 0)
        {
            UIManager.Instance.CleanAnimLoading(mLoadingIndexMemberData);
        }

        // The page closes on any leave or dismiss event, without checking the event data.
        OnClickClose();
    }

    void OnAssignPosEvt(CoreEvent evt)
    {
        if (mLoadingIndexGuildItem > 0)
        {
            UIManager.Instance.CleanAnimLoading(mLoadingIndexGuildItem);
        }

        int error = (int)evt.Data;

        if (error == 0)
        {
            FillData();
        }
        else if (error == 253)
        {
            // Same stale-info reload as in OnAuditEvt: the guild info is re-requested under the
            // GuildData spinner.
            UIManager.Instance.DealServerErrorMessage(error);
            GameMgr.Instance.LocalPlayerInfo.GuildMgr.HasGotGuildInfo = false;

            if (GameMgr.Instance.LocalPlayerInfo.GuildMgr.RequestGuildInfo() == 0)
            {
                mLoadingIndexGuildData = UIManager.Instance.PopupAnimLoading();
            }
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(error);
        }
    }

    void OnJoinRequestEvt(CoreEvent evt)
    {
        FillGuildInfo();
    }

    void OnSendMailEvt(CoreEvent evt)
    {
        if (mLoadingIndexGuildItem > 0)
        {
            UIManager.Instance.CleanAnimLoading(mLoadingIndexGuildItem);
        }

        // Success only shows a confirmation, because the page holds no mail state to redraw.
        if ((int)evt.Data == 0)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_MAIL_SEND_SUCCESS"));
        }
        else if ((int)evt.Data == 253)
        {
            UIManager.Instance.DealServerErrorMessage(253);
            GameMgr.Instance.LocalPlayerInfo.GuildMgr.HasGotGuildInfo = false;

            if (GameMgr.Instance.LocalPlayerInfo.GuildMgr.RequestGuildInfo() == 0)
            {
                mLoadingIndexGuildData = UIManager.Instance.PopupAnimLoading();
            }
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    void OnKickMemberEvt(CoreEvent evt)
    {
        if (mLoadingIndexGuildItem > 0)
        {
            UIManager.Instance.CleanAnimLoading(mLoadingIndexGuildItem);
        }

        int error = (int)evt.Data;
        if (error == 0)
        {
            // After a successful kick the list is refilled and any open details page is closed,
            // since it may show the removed member.
            FillData();

            if (mOpenInfoPage != null)
            {
                mOpenInfoPage.Close(null);
            }
        }
        else if (error == 253)
        {
            UIManager.Instance.DealServerErrorMessage(253);
            GameMgr.Instance.LocalPlayerInfo.GuildMgr.HasGotGuildInfo = false;

            if (GameMgr.Instance.LocalPlayerInfo.GuildMgr.RequestGuildInfo() == 0)
            {
                mLoadingIndexGuildData = UIManager.Instance.PopupAnimLoading();
            }
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(error);
        }
    }

    void OnRefreshGuildCommonInfo(CoreEvent evt)
    {
        // Clears the GuildData spinner, since this event can answer a guild-info reload.
        if (mLoadingIndexGuildData > 0)
        {
            UIManager.Instance.CleanAnimLoading(mLoadingIndexGuildData);
        }

        FillGuildInfo();
    }

    void OnRefreshGuildMember(CoreEvent evt)
    {
        // Refreshes the member list and counts without re-sorting, unlike FillData.
        FillMemberList();
        FillGuildInfo();
    }
    #endregion
}
