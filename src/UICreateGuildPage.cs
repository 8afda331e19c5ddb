/*
 * Runs the guild screen with three tabs: a recycled scroll list of guilds to join, a search by
 * name or ID, and a form that creates a guild from a name, an emblem and a color. InitializePage
 * registers the event handlers and binds the widgets, and FillContent sends the first guild-list
 * request. Each server reply comes back as an EventMgr event whose handler closes the loading
 * popup recorded in mIndexGuildData, then refills a list or reports the error. GuildMgr holds the
 * shared state that the page reads on each refresh: IsRequesting, AllGuilds and SearchResult.
 * Dispose unregisters the same five events that InitializePage registers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every server round trip follows one pattern: show a loading popup only when GuildMgr is not
/// already requesting, send the request, and close the popup in the matching event handler.
/// </summary>
public class UICreateGuildPage : UIBasePage
{
    /// <summary>
    /// Set in InitOpenParam and used there only to fetch the two ID lists; the other methods reach
    /// GuildMgr through GameMgr directly.
    /// </summary>
    private GuildData mGuildMgr;

    /// <summary>
    /// Roots of the three tab panels, in the order SetPageState uses them: join is 0, search is 1
    /// and create is 2.
    /// </summary>
    private GameObject GrpJoin;
    private GameObject GrpCreate;
    private GameObject GrpSearch;

    /// <summary>
    /// Null until the first successful guild-list reply, so OnUpdateJoinCellData and OnClickJoin
    /// index into it only after OnGuildListGet has assigned it from GuildMgr.AllGuilds.
    /// </summary>
    private List<GuildItem> mAllGuild;
    private LoopVerticalScrollRect mJoinListScrollRect;
    private LoopVerticalScrollRect mSearchListScrollRect;

    /// <summary>
    /// Positions in mIconIdList and mColorIdList. The arrow buttons move them one step at a time,
    /// and FillFlagIcon and FillFlagColor hide an arrow at either end, which keeps each index
    /// within 0..Count-1.
    /// </summary>
    private int mChooseIconIndex = 0;
    private int mChooseColorIndex = 0;
    private List<int> mIconIdList;
    private List<int> mColorIdList;

    /// <summary>
    /// Handle returned by PopupAnimLoading. The value -1 means no popup, and every reply handler
    /// closes the popup only when the handle is greater than 0.
    /// </summary>
    private int mIndexGuildData = -1;

    private Image mGrpLogoIconImg;
    private Image mGrpLogoColorImg;
    private Image mGrpChooseIconImg;
    private Image mGrpChooseColorImg;
    /// <summary>
    /// Label that FillJoinPart shows when the fetched guild list is empty.
    /// </summary>
    private GameObject mNullGo;
    private InputField mInputTxt;
    public UICreateGuildPage()
    {
    }

    /// <summary>
    /// Factory for this page: adds the component to the UI root and sets its ID, entry animation
    /// and top-page flag. It loads the layout from the "ui/guild:GuildUIPage" asset bundle entry
    /// instead of from Resources.
    /// </summary>
    public static UIBasePage Creator()
    {
        UICreateGuildPage UiPage = UIManager.Instance.UIRoot.AddComponent<UICreateGuildPage>();
        UiPage.PageID = UIPageIDs.PAGE_ID_CREATE_GUILD;
        UiPage.PageAnimInType = UIBasePage.ANIM_TOPIN;
        UiPage.IsTop = true;
        UiPage.IsLoadFromResource = false;
        UiPage.IsShow3DBackground = false;
        UiPage.StrAssetBundle = new string[1] { "ui/guild:GuildUIPage" };
        return UiPage;
    }

    /// <summary>
    /// Clears GuildMgr.IsRequesting after a lost connection, so later requests raise their loading
    /// popups again instead of assuming one is already in flight.
    /// </summary>
    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
        GameMgr.Instance.LocalPlayerInfo.GuildMgr.IsRequesting = false;
    }
    /// <summary>
    /// Caches the guild manager and its emblem and color ID lists. FillFlagIcon and FillFlagColor
    /// read these lists, so they must be set before those methods run.
    /// </summary>
    public override void InitOpenParam()
    {
        base.InitOpenParam();

        mGuildMgr = GameMgr.Instance.LocalPlayerInfo.GuildMgr;
        mIconIdList = mGuildMgr.IconIdList;
        mColorIdList = mGuildMgr.ColorIdList;
    }
    /// <summary>
    /// The IsDisposed guard makes a second call return at once. Removing the listeners first stops
    /// late server replies from reaching handlers whose widget fields are about to become null.
    /// </summary>
    public override void Dispose()
    {
        if (IsDisposed)
        {
            return;
        }
        // This list must stay in step with the AddEventListener calls in InitializePage, or a
        // handler would outlive the page.
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_Guild_Created, OnGuildCreated);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_Get_Guild_List, OnGuildListGet);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_Join_Guild, OnJoinGuild);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_SEARCH_INFO_BACK, OnSearchEvt);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_UI_REFRESH, OnFreshUI);

        mGuildMgr = null;
        mNullGo = null;
        GrpJoin = null;
        GrpCreate = null;
        GrpSearch = null;

        mAllGuild = null;
        mJoinListScrollRect = null;
        mSearchListScrollRect = null;

        mIconIdList = null;
        mColorIdList = null;

        mGrpLogoIconImg = null;
        mGrpLogoColorImg = null;
        mGrpChooseIconImg = null;
        mGrpChooseColorImg = null;


        base.Dispose();
    }
    /// <summary>
    /// Registers the reply handlers, finds the three tab panels and the flag preview images, and
    /// wires the tabs, the back button and each panel's controls. Panel widgets are looked up under
    /// GrpJoin, GrpSearch and GrpCreate, so those must be assigned before the Init*Part calls.
    /// </summary>
    public override void InitializePage()
    {
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_Guild_Created, OnGuildCreated);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_Get_Guild_List, OnGuildListGet);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_Join_Guild, OnJoinGuild);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_SEARCH_INFO_BACK, OnSearchEvt);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_UI_REFRESH, OnFreshUI);

        GameObject imgFrame = FindElementGo("GuildUIPage/ImgFrame");
        GrpJoin = FindElementGo(imgFrame, "GuildJoin");
        // The join panel starts visible, and the empty-list label stays hidden until a list reply
        // shows there is nothing to display.
        ActiveGo(GrpJoin);
        GrpCreate = FindElementGo(imgFrame, "GuildCreate");
        GrpSearch = FindElementGo(imgFrame, "GuildFind");
        mNullGo = FindElementGo("GuildUIPage/Label");
        DisActiveGo(mNullGo);

        GameObject GrpLogo = FindElementGo(GrpCreate, "GrpGuildLogo");
        mGrpLogoIconImg = FindElement<Image>(GrpLogo, "GrpFlag/Logo");
        mGrpLogoColorImg = FindElement<Image>(GrpLogo, "GrpFlag/bg");
        mGrpChooseIconImg = FindElement<Image>(GrpLogo, "Emblem/ Empirical Change");
        mGrpChooseColorImg = FindElement<Image>(GrpLogo, "Color/Color Change");
        // Both fill methods need GrpCreate and the four preview images found just above. They also
        // set the arrow buttons' visibility for the starting index 0.
        FillFlagColor();
        FillFlagIcon();

        GameObject TabAll = FindElementGo("GuildUIPage/TabAll");
        Toggle tp = FindElement<Toggle>(TabAll, "Tab0");
        AddToggleEventListener(tp, OnClickToggleApply);
        tp = FindElement<Toggle>(TabAll, "Tab1");
        AddToggleEventListener(tp, OnClickToggleSearch);
        tp = FindElement<Toggle>(TabAll, "Tab2");
        AddToggleEventListener(tp, OnClickToggleCreate);
        Button btn = FindElement<Button>("GuildUIPage/TopMenu/BtnBack");
        AddButtonEventListener(btn, OnClickClose);

        InitJoinPart();
        InitSearchPart();
        InitCreatePart();
    }
    /// <summary>
    /// Shows or hides the emblem arrows for the current index, then loads the emblem sprite named
    /// by the table row for mIconIdList[mChooseIconIndex] into both the flag preview and the picker
    /// image.
    /// </summary>
    private void FillFlagIcon()
    {
        GameObject GrpIconBtnLeft = FindElementGo(GrpCreate, "GrpGuildLogo/Emblem/Btn_Left");
        GameObject GrpIconBtnRight = FindElementGo(GrpCreate, "GrpGuildLogo/Emblem/Btn_ Right");
        if (mChooseIconIndex == 0)
        {
            DisActiveGo(GrpIconBtnLeft);
        }
        else
        {
            ActiveGo(GrpIconBtnLeft);
        }
        // With 3 emblem IDs, index 2 hides the right arrow and index 0 hides the left one. With a
        // single ID, both arrows are hidden.
        if (mChooseIconIndex == mIconIdList.Count - 1)
        {
            DisActiveGo(GrpIconBtnRight);
        }
        else
        {
            ActiveGo(GrpIconBtnRight);
        }
        // The bounds check skips the sprite lookup when the ID list is shorter than the index, for
        // example when it is empty. The arrows have still been updated above.
        if (mIconIdList.Count > mChooseIconIndex)
        {
            AllianceIconAndColorTable data = DataTableMgr.Instance.GetAllianceIconAndColorTable(mIconIdList[mChooseIconIndex]);
            if (data != null)
            {
                if (mGrpLogoIconImg != null)
                {
                    mGrpLogoIconImg.sprite = ResMgr.Instance.LoadSprite("res/atlas_guildflag", data.EntryValue);
                }
                if (mGrpChooseIconImg != null)
                {
                    mGrpChooseIconImg.sprite = ResMgr.Instance.LoadSprite("res/atlas_guildflag", data.EntryValue);
                }
            }
        }
    }
    /// <summary>
    /// Same arrow logic as FillFlagIcon for colors, but the table entry is parsed as a hex color
    /// and used to tint the flag background and the picker image.
    /// </summary>
    private void FillFlagColor()
    {
        GameObject GrpColorBtnLeft = FindElementGo(GrpCreate, "GrpGuildLogo/Color/Btn_Left");
        GameObject GrpColorBtnRight = FindElementGo(GrpCreate, "GrpGuildLogo/Color/Btn_ Right");
        if (mChooseColorIndex == 0)
        {
            DisActiveGo(GrpColorBtnLeft);
        }
        else
        {
            ActiveGo(GrpColorBtnLeft);
        }
        if (mChooseColorIndex == mColorIdList.Count - 1)
        {
            DisActiveGo(GrpColorBtnRight);
        }
        else
        {
            ActiveGo(GrpColorBtnRight);
        }
        if (mColorIdList.Count > mChooseColorIndex)
        {
            AllianceIconAndColorTable data = DataTableMgr.Instance.GetAllianceIconAndColorTable(mColorIdList[mChooseColorIndex]);
            if (data != null)
            {
                // Reads the entry as a prefix character followed by RRGGBB hex pairs at offsets 1,
                // 3 and 5. For example, "#FF8000" gives R=255, G=128 and B=0, which becomes
                // Color(1, 0.502, 0) after division by 255.
                string mRStr = data.EntryValue.Substring(1, 2);
                int mR = Convert.ToInt32(mRStr, 16);
                mRStr = data.EntryValue.Substring(3, 2);
                int mG = Convert.ToInt32(mRStr, 16);
                mRStr = data.EntryValue.Substring(5, 2);
                int mB = Convert.ToInt32(mRStr, 16);
                if (mGrpLogoColorImg != null)
                {
                    mGrpLogoColorImg.color = new Color(mR / 255f, mG / 255f, mB / 255f);
                }
                if (mGrpChooseIconImg != null)
                {
                    mGrpChooseColorImg.color = new Color(mR / 255f, mG / 255f, mB / 255f);
                }
            }
        }

    }
    //------------------------------------------------------------
    private void InitJoinPart()
    {
        GameObject GrpList = FindElementGo(GrpJoin, "Mask");
        if (GrpList != null)
        {
            mJoinListScrollRect = GrpList.GetComponent<LoopVerticalScrollRect>();
            mJoinListScrollRect.onValueChanged.AddListener(OnScrollChange);
            // The scroll view calls this for every cell it shows or reuses, passing the row index.
            // The row count comes from totalCount, which FillJoinPart sets.
            mJoinListScrollRect.CellCallback = OnUpdateJoinCellData;
        }
    }
    /// <summary>
    /// A y value above 1 means the list has been dragged past its top edge, and that triggers a
    /// fresh guild-list request. It fires on every such scroll event, and the IsRequesting check
    /// only prevents stacking loading popups.
    /// </summary>
    private void OnScrollChange(Vector2 v)
    {
        Log.d("pos:{0}", v.y);
        if (v.y > 1)
        {
            if (!GameMgr.Instance.LocalPlayerInfo.GuildMgr.IsRequesting)
            {
                mIndexGuildData = UIManager.Instance.PopupAnimLoading();
            }
            // This path passes true to RequestGuildList, while the first load in FillContent and
            // the refresh after a full guild pass false.
            GameMgr.Instance.LocalPlayerInfo.GuildMgr.RequestGuildList(true);
            return;
        }
    }
    /// <summary>
    /// Fills one recycled row from mAllGuild[idx]: buttons, flag, achievement decoration, stars,
    /// name, ID, level, join rule and member count. Indices outside the list return without
    /// touching the row.
    /// </summary>
    private void OnUpdateJoinCellData(GameObject item, int idx)
    {
        if (idx < 0 || idx >= mAllGuild.Count)
        {
            return;
        }
        GuildItem guildItem = mAllGuild[idx];
        item.name = "GuildInfo" + idx;
        Button mBtnJoin = FindElement<Button>(item, "BtnRequest");
        // Rows are reused for different indices, so the old click handlers are removed first.
        // Otherwise a reused row would fire joins for every index it had ever shown.
        RemoveAllButtonListeners(mBtnJoin);
        // The row index is bound as the click parameter, and OnClickJoin uses it to index back
        // into mAllGuild.
        AddButtonEventListener(mBtnJoin, OnClickJoin, idx);

        Button mBtnHaveAsk = FindElement<Button>(item, "BtnRequesting");
        RemoveAllButtonListeners(mBtnHaveAsk);
        AddButtonEventListener(mBtnHaveAsk, OnClickHaveAskJoin);
        ActiveGo(item);
        Image logo = FindElement<Image>(item, "GrpFlag/Logo");
        Image bg = FindElement<Image>(item, "GrpFlag/bg");
        UIUtility.FillGuildFlag(logo, bg, guildItem.Flag);

        Image dress = FindElement<Image>(item, "GrpFlag/Dec");
        UIUtility.FillGuildAchievementIcon(dress, guildItem.CurrentAchievementInfo.Icon, bg, guildItem.CurrentAchievementInfo.BgIcon);

        GameObject grpStar = FindElementGo(item, "GrpFlag/GrpStar");
        GameObject oriStar = FindElementGo(grpStar, "Star");
        int childCount = grpStar.transform.childCount;
        // The star count cycles through 1 to 3: level 4 gives 1 star, level 5 gives 2, and level 3
        // or 6 gives 3 because a remainder of 0 maps to 3.
        int level = guildItem.CurrentAchievementInfo.Level % 3;
        if (level == 0)
        {
            level = 3;
        }
        // Star i is looked up as "Star"+i and cloned from the "Star" template when missing, so
        // each row grows up to three stars on demand and keeps them for reuse.
        for (int i = 0; i < level; i++)
        {
            GameObject star = FindElementGo(grpStar, "Star" + i);
            if (star == null)
            {
                star = GameObject.Instantiate(oriStar);
                star.name = "Star" + i;
                star.transform.SetParent(grpStar.transform);
                star.transform.localScale = oriStar.transform.localScale;
            }
            ActiveGo(star);
        }
        // childCount was taken before any clones were added, and it still covers the existing
        // "Star"+i children from earlier uses of this row, so the stars above the current count
        // are hidden.
        for (int i = level; i < childCount; i++)
        {
            GameObject star = FindElementGo(grpStar, "Star" + i);
            if (star != null)
            {
                DisActiveGo(star);
            }
        }
        // The template star is hidden last because it only serves as the source for clones.
        DisActiveGo(oriStar);
        Text mNameTxt = FindElement<Text>(item, "GuildName");
        FillText(mNameTxt, string.Format("{0}", guildItem.Name));
        Button mBtn = FindElement<Button>(item, "BtnRequest");
        GameObject requestIng = FindElementGo(item, "BtnRequesting");
        // The priority is full, then already requested, then joinable. A full guild hides both
        // buttons even if a request was sent.
        if (guildItem.IsFull)
        {
            DisActiveGo(mBtn.gameObject);
            DisActiveGo(requestIng);
        }
        else if(guildItem.HasSendJoinRequest)
        {
            DisActiveGo(mBtn.gameObject);
            ActiveGo(requestIng);
        }
        else
        {
            ActiveGo(mBtn.gameObject);
            DisActiveGo(requestIng);
        }

        Text mIDTxt = FindElement<Text>(item, "GuildID");
        FillText(mIDTxt, string.Format("ID:{0}", guildItem.Id));
        Text mLvTxt = FindElement<Text>(item, "GuildLV");
        FillText(mLvTxt, string.Format("LV:{0}", guildItem.GuildLevel));

        Text mJoinLimit = FindElement<Text>(item, "LblJoinLimit/JoinLimit");
        Text joinLevel = FindElement<Text>(item, "BtnRequest/Text");
        int jointype = guildItem.JoinType;
        // Join types 1 to 3 all show the minimum-level text but use different button captions. Any
        // other type leaves both texts as they were, which on a reused row can be a previous
        // guild's values.
        switch (jointype)
        {
            case 1:
                FillText(mJoinLimit, string.Format(KeywordsMgr.T("MSG_GUILD_LEVEL_LIMITE"), guildItem.MinLevel));
                FillText(joinLevel, KeywordsMgr.T("MSG_GUILD_JOINTYPE0"));
                break;
            case 2:
                FillText(mJoinLimit, string.Format(KeywordsMgr.T("MSG_GUILD_LEVEL_LIMITE"), guildItem.MinLevel));
                FillText(joinLevel, KeywordsMgr.T("MSG_GUILD_JOINTYPE_APPLY"));
                break;
            case 3:
                FillText(mJoinLimit, string.Format(KeywordsMgr.T("MSG_GUILD_LEVEL_LIMITE"), guildItem.MinLevel));
                FillText(joinLevel, KeywordsMgr.T("MSG_GUILD_JOINTYPE2"));
                break;
            default:
                break;
        }
        Text mCount = FindElement<Text>(item, "LblGuildPeople/GuildPeople");
        // Shows the current member count against the maximum, for example "18/30".
        FillText(mCount, string.Format("{0}/{1}", guildItem.StickMemberNum, guildItem.MaxMemberNum));
    }
    //------------------------------------
    private void InitSearchPart()
    {
        InputField txt = FindElement<InputField>(GrpSearch, "ImgNameBG/Name");
        txt.characterLimit = 16;
        Button btn = FindElement<Button>(GrpSearch, "BtnNameFind");
        AddButtonEventListener(btn, OnClickSearch);
        GameObject GrpList = FindElementGo(GrpSearch, "Mask");
        if (GrpList != null)
        {
            mSearchListScrollRect = GrpList.GetComponent<LoopVerticalScrollRect>();
            mSearchListScrollRect.CellCallback = OnUpdateSearchCellData;
        }
    }
    /// <summary>
    /// Same row layout as the join list but read from GuildMgr.SearchResult on each call. Unlike
    /// the join list, it has no full-guild branch, so a full guild still shows a join or requested
    /// button.
    /// </summary>
    private void OnUpdateSearchCellData(GameObject item, int idx)
    {
        List<GuildItem> mResultGuilds = GameMgr.Instance.LocalPlayerInfo.GuildMgr.SearchResult;
        if (idx < 0 || idx >= mResultGuilds.Count)
        {
            return;
        }
        GuildItem guildItem = mResultGuilds[idx];
        item.name = "GuildInfo" + idx;
        Button mBtnJoin = FindElement<Button>(item, "BtnRequest");
        RemoveAllButtonListeners(mBtnJoin);
        AddButtonEventListener(mBtnJoin, OnClickJoin, idx);

        Button mBtnHaveAsk = FindElement<Button>(item, "BtnRequesting");
        RemoveAllButtonListeners(mBtnHaveAsk);
        AddButtonEventListener(mBtnHaveAsk, OnClickHaveAskJoin);
        ActiveGo(item);
        Image logo = FindElement<Image>(item, "GrpFlag/Logo");
        Image bg = FindElement<Image>(item, "GrpFlag/bg");
        UIUtility.FillGuildFlag(logo, bg, guildItem.Flag);

        Image dress = FindElement<Image>(item, "GrpFlag/Dec");
        UIUtility.FillGuildAchievementIcon(dress, guildItem.CurrentAchievementInfo.Icon, bg, guildItem.CurrentAchievementInfo.BgIcon);

        GameObject grpStar = FindElementGo(item, "GrpFlag/GrpStar");
        GameObject oriStar = FindElementGo(grpStar, "Star");
        int childCount = grpStar.transform.childCount;
        int level = guildItem.CurrentAchievementInfo.Level % 3;
        if(level == 0)
        {
            level = 3;
        }
        for (int i = 0; i < level; i++)
        {
            GameObject star = FindElementGo(grpStar, "Star" + i );
            if (star == null)
            {
                star = GameObject.Instantiate(oriStar);
                star.name = "Star" + i;
                star.transform.SetParent(grpStar.transform);
                star.transform.localScale = oriStar.transform.localScale;
            }
            ActiveGo(star);
        }
        for (int i = level; i < childCount; i++)
        {
            GameObject star = FindElementGo(grpStar, "Star" + i);
            if (star != null)
            {
                DisActiveGo(star);
            }
        }
        DisActiveGo(oriStar);

        Text mNameTxt = FindElement<Text>(item, "GuildName");
        FillText(mNameTxt, string.Format("{0}", guildItem.Name));
        Button mBtn = FindElement<Button>(item, "BtnRequest");
        GameObject requestIng = FindElementGo(item, "BtnRequesting");
        if (guildItem.HasSendJoinRequest)
        {
            DisActiveGo(mBtn.gameObject);
            ActiveGo(requestIng);
        }
        else
        {
            ActiveGo(mBtn.gameObject);
            DisActiveGo(requestIng);
        }

        Text mIDTxt = FindElement<Text>(item, "GuildID");
        FillText(mIDTxt, string.Format("ID:{0}", guildItem.Id));
        Text mLvTxt = FindElement<Text>(item, "GuildLV");
        FillText(mLvTxt, string.Format("LV:{0}", guildItem.GuildLevel));

        Text mJoinLimit = FindElement<Text>(item, "LblJoinLimit/JoinLimit");
        Text joinLevel = FindElement<Text>(item, "BtnRequest/Text");
        int jointype = guildItem.JoinType;
        switch (jointype)
        {
            case 1:
                FillText(mJoinLimit, string.Format(KeywordsMgr.T("MSG_GUILD_LEVEL_LIMITE"), guildItem.MinLevel));
                FillText(joinLevel, KeywordsMgr.T("MSG_GUILD_JOINTYPE0"));
                break;
            case 2:
                FillText(mJoinLimit, string.Format(KeywordsMgr.T("MSG_GUILD_LEVEL_LIMITE"), guildItem.MinLevel));
                FillText(joinLevel, KeywordsMgr.T("MSG_GUILD_JOINTYPE_APPLY"));
                break;
            case 3:
                FillText(mJoinLimit, string.Format(KeywordsMgr.T("MSG_GUILD_LEVEL_LIMITE"), guildItem.MinLevel));
                FillText(joinLevel, KeywordsMgr.T("MSG_GUILD_JOINTYPE2"));
                break;
            default:
                break;
        }
        Text mCount = FindElement<Text>(item, "LblGuildPeople/GuildPeople");
        FillText(mCount, string.Format("{0}/{1}", guildItem.StickMemberNum, guildItem.MaxMemberNum));
    }

    /// <summary>
    /// Clears the name field, sets the localized placeholder text, and wires the create,
    /// random-name and four emblem and color arrow buttons. The arrow visibility itself is handled
    /// by FillFlagIcon and FillFlagColor.
    /// </summary>
    private void InitCreatePart()
    {
        mInputTxt = FindElement<InputField>(GrpCreate, "ImgNameBG/Name");
        if (mInputTxt)
        {
            mInputTxt.text = string.Empty;
        }
        Text holderTxt = FindElement<Text>(GrpCreate, "ImgNameBG/NameHolder");
        if (holderTxt)
        {
            holderTxt.text = KeywordsMgr.T("MSG_GUILDCREATE_INPUTHOLDER");
        }
        Button mCreateBtn = FindElement<Button>(GrpCreate, "BtnFresh");
        AddButtonEventListener(mCreateBtn, OnClickCreate);
        mCreateBtn = FindElement<Button>(GrpCreate, "GrpGuildName/BtnRandom");
        AddButtonEventListener(mCreateBtn, OnClickFreshName);

        mCreateBtn = FindElement<Button>(GrpCreate, "GrpGuildLogo/Emblem/Btn_Left");
        AddButtonEventListener(mCreateBtn, OnClickIconLeft);
        mCreateBtn = FindElement<Button>(GrpCreate, "GrpGuildLogo/Emblem/Btn_ Right");
        AddButtonEventListener(mCreateBtn, OnClickIconRight);
        mCreateBtn = FindElement<Button>(GrpCreate, "GrpGuildLogo/Color/Btn_Left");
        AddButtonEventListener(mCreateBtn, OnClickColorLeft);
        mCreateBtn = FindElement<Button>(GrpCreate, "GrpGuildLogo/Color/Btn_ Right");
        AddButtonEventListener(mCreateBtn, OnClickColorRight);
    }
    //------------------------------------
    public override void FillContent()
    {
        FillTopMenu();
        FillJoinPart();
        FillCreatePart();
        if (!GameMgr.Instance.LocalPlayerInfo.GuildMgr.IsRequesting)
        {
            mIndexGuildData = UIManager.Instance.PopupAnimLoading();
        }
        GameMgr.Instance.LocalPlayerInfo.GuildMgr.RequestGuildList(false);

        Show();
    }
    private void FillTopMenu()
    {
        GameObject mTopMenuGo = FindElementGo("GuildUIPage/TopMenu");
        FillMenu(mTopMenuGo);
    }
    /// <summary>
    /// Rebinds the join scroll view to mAllGuild. It is skipped entirely while no list has arrived,
    /// so the empty label is not shown before the first reply.
    /// </summary>
    private void FillJoinPart()
    {
        if (mJoinListScrollRect == null)
        {
            return;
        }
        if (mAllGuild == null)
        {
            return;
        }
        // An empty but non-null list shows the "nothing here" label, and any other list hides it.
        if (mAllGuild != null && mAllGuild.Count == 0)
        {
            ActiveGo(mNullGo);
        }
        else
        {
            DisActiveGo(mNullGo);
        }
        // Setting totalCount and then calling RefreshCells makes the scroll view call
        // OnUpdateJoinCellData again for the visible rows, so a join request's new state appears.
        mJoinListScrollRect.totalCount = mAllGuild == null ? 0 : mAllGuild.Count;
        mJoinListScrollRect.RefreshCells();
    }
    /// <summary>
    /// An empty or missing result only shows a popup and returns, so the rows from the previous
    /// search stay on screen.
    /// </summary>
    private void FillSearchPart()
    {
        List<GuildItem> mResultGuilds = GameMgr.Instance.LocalPlayerInfo.GuildMgr.SearchResult;
        if(mResultGuilds == null || mResultGuilds.Count <= 0)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_SEARCH_FIND_NULL"));
            return;
        }
        // Reset runs before the count changes, which returns the results view to a clean state
        // before each new search is shown.
        mSearchListScrollRect.Reset();
        mSearchListScrollRect.totalCount = mResultGuilds == null ? 0 : mResultGuilds.Count;
        mSearchListScrollRect.RefreshCells();
    }
    /// <summary>
    /// Shows up to five free-icon slots, Item0 to Item4, hiding the slots beyond the icon count,
    /// and writes the creation price 300, the same amount OnClickCreate checks against the player's
    /// credit.
    /// </summary>
    private void FillCreatePart()
    {
        GameObject mIconList = FindElementGo(GrpCreate, "GrpGuildLogo/Mask/List");
        List<GuildIconItem> freeIconsList = PortraitData.Instance.GuildFreeIcons;
        // For example, with 3 free icons, Item0 to Item2 are shown and filled while Item3 and
        // Item4 are hidden.
        for (int i = 0; i < 5; ++i)
        {
            Image mLogo = FindElement<Image>(mIconList, string.Format("Item{0}/ImgLogo", i));
            if (i >= freeIconsList.Count)
            {
                if (mLogo != null)
                {
                    mLogo.transform.parent.gameObject.SetActive(false);
                }
                continue;
            }
            if (mLogo != null)
            {
                mLogo.transform.parent.gameObject.SetActive(true);
            }
            UIUtility.FillGuildIcon(freeIconsList[i], mLogo);
        }
        Text mPriceTxt = FindElement<Text>(GrpCreate, "BtnFresh/Amount");
        FillText(mPriceTxt, 300);
    }
    /// <summary>
    /// Builds a non-recycled list next to a template: the rows are siblings named "GuildInfo"+i and
    /// are cloned from origGo when missing. Click handlers are attached only when a row is created,
    /// so each row keeps its original index. The template is hidden, and extra rows from a longer
    /// earlier list are left as they are.
    /// </summary>
    private void FillGuildList(GameObject origGo,List<GuildItem> guilds)
    {
        DisActiveGo(origGo);
        if (origGo == null)
        {
            return;
        }
        int mGuildCount = guilds.Count;
        for (int i = 0; i < mGuildCount; i++)
        {
            GameObject childGo = FindElementGo(origGo.transform.parent.gameObject, "GuildInfo" + i);
            if (childGo == null)
            {
                childGo = GameObject.Instantiate(origGo);
                childGo.name = "GuildInfo" + i;
                childGo.transform.SetParent(origGo.transform.parent);
                childGo.transform.localScale = origGo.transform.localScale;
                Button mBtnJoin = FindElement<Button>(childGo, "BtnRequest");
                int index = i;
                AddButtonEventListener(mBtnJoin, OnClickJoin, index);

                Button mBtnHaveAsk = FindElement<Button>(childGo, "BtnRequesting");
                AddButtonEventListener(mBtnHaveAsk, OnClickHaveAskJoin);
            }
            ActiveGo(childGo);
            FillGuild(childGo, guilds[i]);
        }
    }
    /// <summary>
    /// Simpler row fill that uses a plain icon instead of the flag and merges the join rule into
    /// one label.
    /// </summary>
    private void FillGuild(GameObject item, GuildItem guild)
    {
        Image mGuildLogo = FindElement<Image>(item, "ImgLogo");
        UIUtility.FillGuildIcon(guild.IconId, mGuildLogo);
        Text mNameTxt = FindElement<Text>(item, "GuildName");
        FillText(mNameTxt, string.Format("{0}", guild.Name));
        Button mBtn = FindElement<Button>(item, "BtnRequest");
        GameObject requestIng = FindElementGo(item, "BtnRequesting");
        if (guild.HasSendJoinRequest)
        {
            DisActiveGo(mBtn.gameObject);
            ActiveGo(requestIng);
        }
        else
        {
            ActiveGo(mBtn.gameObject);
            DisActiveGo(requestIng);
        }

        Text mIDTxt = FindElement<Text>(item, "GuildID");
        FillText(mIDTxt, string.Format("ID:{0}", guild.Id));
        Text mLvTxt = FindElement<Text>(item, "GuildLV");
        FillText(mLvTxt, string.Format("LV:{0}", guild.GuildLevel));

        Text mJoinLimit = FindElement<Text>(item, "LblJoinLimit/JoinLimit");
        int jointype = guild.JoinType;
        switch (jointype)
        {
            case 1:
                // The localized level template gets "  {1}" appended, so {0} receives the minimum
                // level and {1} the join-type caption in a single string.
                FillText(mJoinLimit, string.Format(KeywordsMgr.T("MSG_GUILD_LEVEL_LIMITE") + "  {1}", guild.MinLevel, KeywordsMgr.T("MSG_GUILD_JOINTYPE0")));
                break;
            case 2:
                FillText(mJoinLimit, string.Format(KeywordsMgr.T("MSG_GUILD_LEVEL_LIMITE") + "  {1}", guild.MinLevel, KeywordsMgr.T("MSG_GUILD_JOINTYPE1")));
                break;
            case 3:
                FillText(mJoinLimit, string.Format(KeywordsMgr.T("MSG_GUILD_LEVEL_LIMITE") + "  {1}", guild.MinLevel, KeywordsMgr.T("MSG_GUILD_JOINTYPE2")));
                break;
            default:
                break;
        }
        Text mCount = FindElement<Text>(item, "LblGuildPeople/GuildPeople");
        FillText(mCount, string.Format("{0}/{1}", guild.StickMemberNum, guild.MaxMemberNum));
    }

    //--------------Event-------------
    private void OnClickIconLeft()
    {
        mChooseIconIndex--;
        FillFlagIcon();
    }
    private void OnClickIconRight()
    {
        mChooseIconIndex++;
        FillFlagIcon();
    }
    private void OnClickColorLeft()
    {
        mChooseColorIndex--;
        FillFlagColor();
    }
    private void OnClickColorRight()
    {
        mChooseColorIndex++;
        FillFlagColor();
    }

    /// <summary>
    /// Toggles also fire when they are switched off, and only the toggle being switched on changes
    /// the panel.
    /// </summary>
    private void OnClickToggleApply(bool b)
    {
        if (b)
        {
            SetPageState(0);
        }
    }
    private void OnClickToggleSearch(bool b)
    {
        if (b)
        {
            SetPageState(1);
        }
    }
    private void OnClickToggleCreate(bool b)
    {
        if (b)
        {
            SetPageState(2);
        }
    }
    /// <summary>
    /// Shows the panel and the checked image for the chosen tab, and the unchecked image for the
    /// others. The index must be 0 to 2 to match the Tab0..Tab2 names and the contents array.
    /// </summary>
    private void SetPageState(int index)
    {
        GameObject[] contents = new GameObject[3] {
            GrpJoin,
            GrpSearch,
            GrpCreate
        };
        GameObject TabAll = FindElementGo("GuildUIPage/TabAll");
        for (int i = 0; i < 3; i++)
        {
            GameObject tab = FindElementGo(TabAll, "Tab" + i);
            if (tab == null)
            {
                continue;
            }
            GameObject mChecked = FindElementGo(tab, "ImgChecked");
            GameObject mUnChecked = FindElementGo(tab, "ImgUnchecked");
            if (i == index)
            {
                ActiveGo(contents[i]);
                ActiveGo(mChecked);
                DisActiveGo(mUnChecked);
            }
            else
            {
                DisActiveGo(contents[i]);
                DisActiveGo(mChecked);
                ActiveGo(mUnChecked);
            }
            // Switching away from the join tab hides the empty label, and switching back does not
            // show it again until FillJoinPart runs after the next list reply.
            if (index != 0)
            {
                DisActiveGo(mNullGo);
            }
        }

    }
    private void OnClickClose()
    {
        Close(null);
    }
    /// <summary>
    /// Destroys the recycled cells of both scroll views before the base close, and returns the base
    /// close's result.
    /// </summary>
    public override int Close(JSONObject parameter)
    {
        if (mJoinListScrollRect != null)
        {
            mJoinListScrollRect.DestroyCells();
        }
        if (mSearchListScrollRect != null)
        {
            mSearchListScrollRect.DestroyCells();
        }
        return base.Close(parameter);
    }

    /// <summary>
    /// Checks the search text in order: empty, disallowed characters, overlength, then blocked
    /// words, before sending the search. The button argument is unused, so OnJoinGuild calls this
    /// with null to repeat the current search.
    /// </summary>
    private void OnClickSearch(Button btn)
    {
        Text txt = FindElement<Text>(GrpSearch, "ImgNameBG/Name");
        if (txt != null && txt.text != string.Empty)
        {
            int mGuildNum;
            // Disallowed characters reject the text only when it does not parse as an int, so an
            // all-digit guild ID passes even if CheckInputHaveOther flags it.
            if (UIManager.Instance.CheckInputHaveOther(txt.text) && !int.TryParse(txt.text, out mGuildNum))
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_PLAYERINFO_INPUT_LIMIT2"));
                return;
            }
            if (UIManager.Instance.CheckInputOverLength(txt.text))
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_PLAYERINFO_INPUT_LIMIT"));
                return;
            }

            if (FilterKeyWords.Contain(txt.text))
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_PLAYERINFO_ILLEGAL_NAME"));
                return;
            }
            if (!GameMgr.Instance.LocalPlayerInfo.GuildMgr.IsRequesting)
            {
                mIndexGuildData = UIManager.Instance.PopupAnimLoading();
            }
            GameMgr.Instance.LocalPlayerInfo.GuildMgr.RequestSearch(txt.text);
        }
        else
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_SEARCH_NULL"));
        }
    }

    /// <summary>
    /// A search reply with code 0 rebuilds the results from GuildMgr.SearchResult, and any other
    /// code goes to the shared server-error handler.
    /// </summary>
    private void OnSearchEvt(CoreEvent evt)
    {
        if (mIndexGuildData > 0)
        {
            UIManager.Instance.CleanAnimLoading(mIndexGuildData);
        }
        // The event data is unboxed directly to int, so this handler expects a boxed error code on
        // every search event.
        int mErrorCode = (int)evt.Data;
        if (mErrorCode == 0)
        {
            FillSearchPart();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(mErrorCode);
        }
    }
    /// <summary>
    /// A general UI refresh event updates only the top menu, not the lists.
    /// </summary>
    private void OnFreshUI(CoreEvent evt)
    {
        FillTopMenu();
    }
    /// <summary>
    /// Fills the name field with a random guild name; the name is still checked when Create is
    /// pressed.
    /// </summary>
    private void OnClickFreshName()
    {
        InputField txt = FindElement<InputField>(GrpCreate, "GrpGuildName/ImgNameBG/Name");
        txt.text = RandNameData.GetRandGuildName();
    }

    /// <summary>
    /// Checks the name in order: empty or equal to the placeholder text, longer than 12 characters,
    /// overlength, disallowed characters, then blocked words. After that the player must hold at
    /// least 300 credit, and only then does a confirmation dialog ask before spending.
    /// </summary>
    private void OnClickCreate()
    {
        InputField txt = FindElement<InputField>(GrpCreate, "GrpGuildName/ImgNameBG/Name");
        string nameStr = string.Empty;
        if (txt)
        {
            nameStr = txt.text;
        }
        // Comparing with the localized placeholder rejects a field that still holds the hint text
        // as its value.
        if (string.IsNullOrEmpty(nameStr) || (nameStr == KeywordsMgr.T("MSG_GUILDCREATE_INPUTHOLDER")))
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_NAME_NULL"));
            return;
        }

        if (nameStr.Length > 12)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_NAME_LIMITE"));
            return;
        }
        if (UIManager.Instance.CheckInputOverLength(nameStr))
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_PLAYERINFO_INPUT_LIMIT"));
            return;
        }

        if (UIManager.Instance.CheckInputHaveOther(nameStr))
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_PLAYERINFO_INPUT_LIMIT2"));
            return;
        }

        if (FilterKeyWords.Contain(nameStr))
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_PLAYERINFO_ILLEGAL_NAME"));
            return;
        }

        // 300 matches the price shown by FillCreatePart. The credit is not deducted here, and the
        // request goes out only after the dialog is confirmed.
        int haveCredit = GameMgr.Instance.LocalPlayerInfo.Credit;
        if (haveCredit >= 300)
        {
            UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_GUILD_CREAT_NEED"), KeywordsMgr.T("BTN_OK"), KeywordsMgr.T("BTN_CANCEL"), OnMakeChoice);
        }
        else
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("CURRENCY_CREDIT_NOT_ENOUGH"));
        }

    }
    /// <summary>
    /// The dialog reports 1 for OK. The name is read again from the field at this point, so edits
    /// made while the dialog was open are sent without being checked again.
    /// </summary>
    private void OnMakeChoice(int btn)
    {
        if (btn == 1) // OK
        {
            InputField txt = FindElement<InputField>(GrpCreate, "GrpGuildName/ImgNameBG/Name");
            string nameStr = txt.text;
            if (!GameMgr.Instance.LocalPlayerInfo.GuildMgr.IsRequesting)
            {
                mIndexGuildData = UIManager.Instance.PopupAnimLoading();
            }
            // Sends the chosen emblem and color as table IDs, not as indices, from the lists
            // cached in InitOpenParam.
            GameMgr.Instance.LocalPlayerInfo.GuildMgr.RequestCreateGuild(nameStr, mIconIdList[mChooseIconIndex], mColorIdList[mChooseColorIndex]);
            return;
        }
    }

    /// <summary>
    /// The param is the row index bound in the cell callbacks. The visible panel decides whether it
    /// indexes mAllGuild or the search results, so the index must come from the list currently on
    /// screen.
    /// </summary>
    private void OnClickJoin(object param)
    {
        // 加入公会，需要判断加入条件
        // Normal
        if (!GrpSearch.activeInHierarchy)
        {
            Log.d("guild name:{0}", mAllGuild[(int)param].Name);
            // The level check runs on the client first; when it fails, a popup is shown and no
            // request is sent. When CanReqJoinGuild returns false, nothing is shown.
            if (GameMgr.Instance.LocalPlayerInfo.Level >= mAllGuild[(int)param].MinLevel)
            {
                if (GameMgr.Instance.LocalPlayerInfo.CanReqJoinGuild())
                {
                    // FreeGuild records whether the guild has join type 1. OnJoinGuild uses it to
                    // open the guild page instead of refreshing the lists when the join succeeds.
                    FreeGuild = false;
                    if (mAllGuild[(int)param].JoinType == 1)
                    {
                        FreeGuild = true;
                    }
                    // Arms a single list refresh if the server answers that the guild is full;
                    // OnJoinGuild clears the flag after using it.
                    canJoinBefore = true;
                    if (!GameMgr.Instance.LocalPlayerInfo.GuildMgr.IsRequesting)
                    {
                        mIndexGuildData = UIManager.Instance.PopupAnimLoading();
                    }
                    GameMgr.Instance.LocalPlayerInfo.GuildMgr.RequestJionGuild(mAllGuild[(int)param].Id);
                }

            }
            else
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_LOW_LEVEL"));
            }
            return;
        }

        // Search branch: the same checks as above, against GuildMgr.SearchResult. A null result
        // list takes the else branch and shows the low-level popup.
        List<GuildItem> mResultGuilds = GameMgr.Instance.LocalPlayerInfo.GuildMgr.SearchResult;
        if (mResultGuilds != null && GameMgr.Instance.LocalPlayerInfo.Level >= mResultGuilds[(int)param].MinLevel)
        {
            if (GameMgr.Instance.LocalPlayerInfo.CanReqJoinGuild())
            {
                FreeGuild = false;
                if (mResultGuilds[(int)param].JoinType == 1)
                {
                    FreeGuild = true;
                }
                canJoinBefore = true;
                if (!GameMgr.Instance.LocalPlayerInfo.GuildMgr.IsRequesting)
                {
                    mIndexGuildData = UIManager.Instance.PopupAnimLoading();
                }
                GameMgr.Instance.LocalPlayerInfo.GuildMgr.RequestJionGuild(mResultGuilds[(int)param].Id);
            }
        }
        else
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_LOW_LEVEL"));
        }
    }

    private void OnClickHaveAskJoin()
    {
        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_HAVE_ASK"));
    }

    /// <summary>
    /// On success, the page closes right away and the guild page opens with "overlap" set. A
    /// duplicate name opens a dialog, a recent exit shows its own popup, and every other code gives
    /// a generic failure popup.
    /// </summary>
    private void OnGuildCreated(CoreEvent evt)
    {
        if (mIndexGuildData > 0)
        {
            UIManager.Instance.CleanAnimLoading(mIndexGuildData);
        }
        int mErrorCode = (int)evt.Data;
        if (mErrorCode == 0)
        {
            // 成功，关闭
            JSONObject mData = new JSONObject();
            mData.AddField("overlap", true);
            Close(null);
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_GUILD, mData);
            return;
        }
        if(mErrorCode == (int)ErrorCode.EC_GUILD_NAME_SAME)
        {
            UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_GUILD_NAME_EXIST"));
            return;
        }
        if (mErrorCode == (int)ErrorCode.EC_GUILD_EXIT_GUILD)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_EXIT_BEFORE"));
            return;
        }
        // 失败
        UIManager.Instance.MessagePopUp( KeywordsMgr.T("MSG_GUILD_CREAT_FAIL") );
    }

    /// <summary>
    /// Handles guild-list replies from the first load, from pull-to-refresh and from the refresh
    /// after a full guild. On code 0 it takes GuildMgr.AllGuilds and rebinds the join list.
    /// </summary>
    private void OnGuildListGet(CoreEvent evt)
    {
        if (mIndexGuildData > 0)
        {
            UIManager.Instance.CleanAnimLoading(mIndexGuildData);
        }

        // A reply without data only closes the loading popup and leaves the list unchanged.
        if (evt.Data == null)
        {
            return;
        }
        int mErrorCode = (int)evt.Data;
        if (mErrorCode == 0)
        {
            mAllGuild = GameMgr.Instance.LocalPlayerInfo.GuildMgr.AllGuilds;
            FillJoinPart();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(mErrorCode);
        }
    }

    /// <summary>
    /// Waits 0.2 seconds before closing this page and opening the guild page with "overlap" set. It
    /// runs as a coroutine on this component, so the page must still be active when it starts.
    /// </summary>
    private IEnumerator<WaitForSeconds> OpenGuildPage()
    {
        yield return new WaitForSeconds(0.2f);
        JSONObject mData = new JSONObject();
        mData.AddField("overlap", true);
        Close(null);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_GUILD, mData);
    }
    /// <summary>
    /// Both flags are set per join click in OnClickJoin and read by OnJoinGuild when the reply
    /// arrives.
    /// </summary>
    private bool FreeGuild = false;
    private bool canJoinBefore = false;
    /// <summary>
    /// Sorts the join reply by error code: success, non-member, full, level too low, recent exit,
    /// or any other code passed to the shared server-error handler.
    /// </summary>
    private void OnJoinGuild(CoreEvent evt)
    {
        if (mIndexGuildData > 0)
        {
            UIManager.Instance.CleanAnimLoading(mIndexGuildData);
        }

        int mErrorCode = (int)evt.Data;
        if (mErrorCode == 0)
        {
            // On success for a guild that is not type 1, only the visible list is refilled to show
            // the requested state, and a success popup is shown.
            if (!FreeGuild)
            {
                if (GrpJoin.activeInHierarchy)
                {
                    FillJoinPart();
                }
                if (GrpSearch.activeInHierarchy)
                {
                    FillSearchPart();
                }
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_JOIN_SUCCESS"));
            }
            else
            {
                this.StartCoroutine(OpenGuildPage());
            }
            return;
        }
        // This code also leads to the guild page, through the same delayed close.
        if(mErrorCode == (int)ErrorCode.EC_GUILD_NON_MEMBER )
        {
            this.StartCoroutine(OpenGuildPage());
            return;
        }
        if (mErrorCode == (int)ErrorCode.EC_GUILD_FULL_MEMBER)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_FULL_MEMBER"));
            // Only the first full-guild reply after a click refreshes the data, since the flag is
            // cleared at once. The refresh requests the join list and, if the search tab is open,
            // repeats the current search.
            if (canJoinBefore)
            {
                canJoinBefore = false;
                // gjoinlist
                if (GrpJoin.activeInHierarchy && !GameMgr.Instance.LocalPlayerInfo.GuildMgr.IsRequesting)
                {
                    // The loading popup is raised only while the join panel is visible, but the
                    // list request below is sent either way.
                    mIndexGuildData = UIManager.Instance.PopupAnimLoading();
                }
                GameMgr.Instance.LocalPlayerInfo.GuildMgr.RequestGuildList(false);
                // gbtnfind
                if ( GrpSearch.activeInHierarchy )
                {
                    OnClickSearch(null);
                }
            }
            return;
        }
        if (mErrorCode == (int)ErrorCode.EC_GUILD_REACH_MINILEVEL)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_NOREACH_MINILEVEL"));
            return;
        }
        //I was not succeed to enter
        if (mErrorCode == (int)ErrorCode.EC_GUILD_EXIT_GUILD)
        {
            UIManager.Instance.MessagePopUp( KeywordsMgr.T("MSG_GUILD_EXIT_BEFORE_ENTER"));
            return;
        }
        // Any code not handled above falls through to the shared server-error message.
        UIManager.Instance.DealServerErrorMessage(mErrorCode);
    }
}
