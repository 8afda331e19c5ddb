/*
 * Drives a guild settings screen with four tabs: logo choice, join criteria, bulletin text and
 * guild mail. InitializePage registers event listeners, copies the guild icon table, caches UI
 * elements, wires buttons and tab toggles, then shows the logo tab; Dispose removes those
 * listeners and drops the references. Tab toggles go through OnToggleChanged to the Fill methods,
 * which reset the input boxes and show one panel, and each save button calls OnCommit with a code
 * from 1 to 4. Server results arrive as events that close the page or show a message, while Update
 * keeps the remaining-character labels in step with the two input fields.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Security;

#pragma warning disable 1591

/// <summary>
/// Page component added to the UI root by Creator. Its state mirrors the local player's current
/// guild item, read from GameMgr, and local edits are held in CurType, IconId, IconIndex and
/// IconFramId until OnCommit compares or writes them.
/// </summary>
class UIUnionSetPage : UIBasePage
{
    [UIControl("GhostHunter/GrpSet")]
    GameObject GrpSet;

    [UIControl("GhostHunter/GrpSet/GrpUnionLogoSet")]
    GameObject UnionLogoUIPage;

    [UIControl("")]
    GameObject ChangeName;

    [UIControl("GhostHunter/GrpSet/GrpUnionNameSet/ImgCurNameBG/LblName")]
    Text GuildName = null;

    [UIControl("GhostHunter/GrpSet/GrpUnionConditionSet/ImgGoodName/ShortName")]
    Text JoinCondition = null;

    [UIControl("GhostHunter/GrpSet/GrpUnionConditionSet/ImgLvBG/Level")]
    Text MinLevel = null;


    /// <summary>
    /// Display strings for the three join types, indexed by join type minus one, so the guild
    /// item's JoinType must be 1, 2 or 3.
    /// </summary>
    string[] JoinType;
    /// <summary>
    /// Join type being edited, numbered from 1 like GuildItem.JoinType; the arrow buttons move it
    /// and OnCommit compares it with the stored value.
    /// </summary>
    int CurType;
    /// <summary>
    /// Numeric id of the selected icon, parsed from the text after the first five characters of an
    /// icon or sprite name.
    /// </summary>
    int IconId;
    /// <summary>
    /// Position of the selected icon in mAllGuildIcon, used by OnCommit to look up whether that
    /// icon is unlocked and what it requires.
    /// </summary>
    int IconIndex;
    /// <summary>
    /// Frame id appended to the frame sprite name in FillInfo and OnFrameChange.
    /// </summary>
    int IconFramId;

    /// <summary>
    /// Per-icon objects, each array built in FillLogoSet with ICONNUM slots, so index i matches
    /// mAllGuildIcon[i] and the list child named Item plus i.
    /// </summary>
    GameObject[] mToggIcon;
    GameObject[] mCheckMark;
    GameObject[] mInUseMark;
    GameObject[] mCanUseMark;
    GameObject[] mBuyMark;
    GameObject[] mVIPMark;

    /// <summary>
    /// The four tab objects, each with a checked and an unchecked background and label;
    /// OnToggleChanged swaps which pair is visible.
    /// </summary>
    GameObject[] mToggBeneath;
    GameObject[] mUpBackGround;
    GameObject[] mDownBackGround;
    GameObject[] mUpText;
    GameObject[] mDownText;

    /// <summary>
    /// Panel roots, one per tab; each Fill method leaves exactly one of them active.
    /// </summary>
    GameObject mGrpLogo;
    GameObject mGrpCriteria;
    GameObject mGrpBulletin;
    GameObject mGrpEmai;

    /// <summary>
    /// Last input length drawn into the remaining-count labels. Update redraws only when a field's
    /// length differs, so setting these to the limit forces a redraw unless the text is exactly at
    /// the limit.
    /// </summary>
    int leftTextCnt1 = 0;
    int leftTextCnt2 = 0;

    /// <summary>
    /// Bulletin input (shown in the bulletin panel) and mail input (shown in the mail panel).
    /// </summary>
    InputField LblNotice1;
    InputField LblNotice2;

    Text LblLeftCnt1;
    Text LblLeftCnt2;

    /// <summary>
    /// Bounds for the minimum-level buttons, which step the value by 5.
    /// </summary>
    private const int LEVEL_MIN = 5;
    private const int LEVEL_MAX = 80;

    /// <summary>
    /// Character limits set on the two input fields and used to compute the remaining count.
    /// </summary>
    private const int LIMIT1 = 30;
    private const int LIMIT2 = 30;

    /// <summary>
    /// mAllGuildIcon is a copy of the full icon table in table order; mAllFreeGuildIcon holds only
    /// its unlocked entries and is read once for a starting IconId.
    /// </summary>
    List<GuildIconItem> mAllFreeGuildIcon;
    List<GuildIconItem> mAllGuildIcon;
    /// <summary>
    /// Handles returned by PopupAnimLoading for the bulletin and mail requests; -1 means none was
    /// opened, and the handlers clean only a positive handle.
    /// </summary>
    int mIndex1 = -1;
    int mIndex2 = -1;

    /// <summary>
    /// Number of icons in the table, fixed during initialisation and used to size the per-icon
    /// arrays.
    /// </summary>
    private int ICONNUM;

    /// <summary>
    /// Factory for the page manager: adds the page as a component on the shared UI root and sets
    /// its id, entry animation, top-level flag and asset bundle entry before any initialisation
    /// runs.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIUnionSetPage oPage = (UIUnionSetPage)UIManager.Instance.UIRoot.AddComponent<UIUnionSetPage>();

        oPage.PageID = UIPageIDs.PAGE_ID_UNION_SET;
        oPage.PageAnimInType = (int)UIPageMgr.UIPageAnimationType.RIGHT;
        oPage.IsTop = true;
        oPage.IsLoadFromResource = false;
        oPage.StrAssetBundle = new string[] { "ui/union:GuildSetUIPage" };

        return oPage;
    }

    /// <summary>
    /// Clears the guild item's request flag, so a later bulletin or mail commit, which opens a
    /// loading popup only when no request is pending, can show it again.
    /// </summary>
    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);

        GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.IsRequesting = false;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
    }

    /// <summary>
    /// The IsDisposed guard makes a second call a no-op. The method nulls every cached element and
    /// array slot, then removes the five listeners added in InitializePage using delegates built
    /// from the same handler methods, and only then lets the base class dispose.
    /// </summary>
    public override void Dispose()
    {
        if (IsDisposed)
            return;

        GrpSet = null;
        UnionLogoUIPage = null;
        ChangeName = null;
        GuildName = null;
        JoinCondition = null;
        MinLevel = null;

        if (JoinType != null)
        {
            for (int i = 0; i < JoinType.Length; i++) { JoinType[i] = null; }
            JoinType = null;
        }

        if (mToggIcon != null)
        {
            for (int i = 0; i < mToggIcon.Length; i++) { mToggIcon[i] = null; }
            mToggIcon = null;
        }

        if (mCheckMark != null)
        {
            for (int i = 0; i < mCheckMark.Length; i++) { mCheckMark[i] = null; }
            mCheckMark = null;
        }

        if (mInUseMark != null)
        {
            for (int i = 0; i < mInUseMark.Length; i++) { mInUseMark[i] = null; }
            mInUseMark = null;
        }

        if (mCanUseMark != null)
        {
            for (int i = 0; i < mCanUseMark.Length; i++) { mCanUseMark[i] = null; }
            mCanUseMark = null;
        }

        if (mBuyMark != null)
        {
            for (int i = 0; i < mBuyMark.Length; i++) { mBuyMark[i] = null; }
            mBuyMark = null;
        }

        if (mVIPMark != null)
        {
            for (int i = 0; i < mVIPMark.Length; i++) { mVIPMark[i] = null; }
            mVIPMark = null;
        }

        if (mToggBeneath != null)
        {
            for (int i = 0; i < mToggBeneath.Length; i++) { mToggBeneath[i] = null; }
            mToggBeneath = null;
        }

        if (mUpBackGround != null)
        {
            for (int i = 0; i < mUpBackGround.Length; i++) { mUpBackGround[i] = null; }
            mUpBackGround = null;
        }

        if (mDownBackGround != null)
        {
            for (int i = 0; i < mDownBackGround.Length; i++) { mDownBackGround[i] = null; }
            mDownBackGround = null;
        }

        if (mUpText != null)
        {
            for (int i = 0; i < mUpText.Length; i++) { mUpText[i] = null; }
            mUpText = null;
        }

        if (mDownText != null)
        {
            for (int i = 0; i < mDownText.Length; i++) { mDownText[i] = null; }
            mDownText = null;
        }

        mGrpLogo = null;
        mGrpCriteria = null;
        mGrpBulletin = null;
        mGrpEmai = null;

        LblNotice1 = null;
        LblNotice2 = null;
        LblLeftCnt1 = null;
        LblLeftCnt2 = null;

        if (mAllFreeGuildIcon != null)
        {
            for (int i = 0; i < mAllFreeGuildIcon.Count; i++)
                mAllFreeGuildIcon[i] = null;
            mAllFreeGuildIcon = null;
        }

        if (mAllGuildIcon != null)
        {
            for (int i = 0; i < mAllGuildIcon.Count; i++)
                mAllGuildIcon[i] = null;
            mAllGuildIcon = null;
        }

        EventMgr.Instance.RemoveEventListener((int)GameGlobal.EVENT_TYPE.GUILD_LOGO_SETTING_EFFECTIVE, new CoreEvent.EventCallback(OnLogoChange));
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GUILD_SETTING, new CoreEvent.EventCallback(OnSettingEffective));
        EventMgr.Instance.RemoveEventListener((int)GameGlobal.EVENT_TYPE.GUILD_LOGO_FRAME_EFFECTIVE, new CoreEvent.EventCallback(OnFrameChange));
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_CHANGE_ANNO, new CoreEvent.EventCallback(OnChangeAnno));
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_SEND_GUILD_MAIL_SUCCESS, new CoreEvent.EventCallback(OnSendMailSuccess));

        base.Dispose();
    }

    /// <summary>
    /// Order matters: the icon lists are built before FillLogoSet sizes its arrays from ICONNUM,
    /// and the input fields are found before FillLogoSet writes their text, so FillLogoSet runs
    /// last.
    /// </summary>
    public override void InitializePage()
    {
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_GUILD_SETTING, new CoreEvent.EventCallback(OnSettingEffective));
        EventMgr.Instance.AddEventListener((int)GameGlobal.EVENT_TYPE.GUILD_LOGO_SETTING_EFFECTIVE, new CoreEvent.EventCallback(OnLogoChange));
        EventMgr.Instance.AddEventListener((int)GameGlobal.EVENT_TYPE.GUILD_LOGO_FRAME_EFFECTIVE, new CoreEvent.EventCallback(OnFrameChange));
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_CHANGE_ANNO, new CoreEvent.EventCallback(OnChangeAnno));
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_SEND_GUILD_MAIL_SUCCESS, new CoreEvent.EventCallback(OnSendMailSuccess));

        // A new list is built from the icon table so that Dispose can null the page's own entries
        // without touching the shared table.
        mAllGuildIcon = new List<GuildIconItem>(PortraitData.Instance.GuildIcons);
        ICONNUM = mAllGuildIcon.Count;
        mAllFreeGuildIcon = new List<GuildIconItem>();
        for (int i = 0; i < mAllGuildIcon.Count; i++)
        {
            if (mAllGuildIcon[i].IsUnLocked())
            {
                mAllFreeGuildIcon.Add(mAllGuildIcon[i]);
            }
        }

        // Takes a starting IconId from the first unlocked icon. It throws if no icon is unlocked
        // or if the name after its first five characters is not a number. The guild's own IconId
        // replaces this value a few lines below.
        IconId = int.Parse(mAllFreeGuildIcon[0].IconName.Substring(5));
        IconIndex = 0;
        IconFramId = 0;

        mGrpLogo = FindElementGo("GuildSetUIPage/GrpFrame/GuildSetUI/GrpLogoSet");
        mGrpCriteria = FindElementGo("GuildSetUIPage/GrpFrame/GuildSetUI/GrpCriteriaSet");
        mGrpBulletin = FindElementGo("GuildSetUIPage/GrpFrame/GuildSetUI/GrpBulletinSet");
        mGrpEmai = FindElementGo("GuildSetUIPage/GrpFrame/GuildSetUI/GrpEmailWhole");

        JoinCondition = FindElement<Text>(mGrpCriteria, "ImgCriteriaBG/ImgJoinLimitBG/JoinLimit");
        MinLevel = FindElement<Text>(mGrpCriteria, "ImgCriteriaBG/ImgLvLimitBG/LvLimit");
        
        JoinType = new string[] { KeywordsMgr.T("MSG_GUILD_JOINTYPE0"),
            KeywordsMgr.T("MSG_GUILD_JOINTYPE1"), KeywordsMgr.T("MSG_GUILD_JOINTYPE2") };
        GuildItem item = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem;
        CurType = item.JoinType;
        // Example: a stored JoinType of 2 shows JoinType[1]; any value outside 1 to 3 throws.
        UIBasePage.FillText(JoinCondition, JoinType[item.JoinType - 1]);
        UIBasePage.FillText(MinLevel, item.MinLevel.ToString());
        IconId = item.IconId;
        IconFramId = item.FrameId;

        Button btnClose = FindElement<Button>("GuildSetUIPage/TopMenu/BtnBack");
        AddButtonEventListener(btnClose, OnClickClose);

        Button btnCngLogoImage = FindElement<Button>(mGrpLogo, "ImgNowBG/ImgMask/Image");
        AddButtonEventListener(btnCngLogoImage, OnClickChangeLogo);
        Button btnCngLogoFrame = FindElement<Button>(mGrpLogo, "ImgNowBG/ImgFrame");
        AddButtonEventListener(btnCngLogoFrame, OnClickChangeFrame);

        Button btnLeft = FindElement<Button>(mGrpCriteria, "ImgCriteriaBG/BtngLeft");
        AddButtonEventListener(btnLeft, OnTypeArrowLeft);
        Button btnRight = FindElement<Button>(mGrpCriteria, "ImgCriteriaBG/BtnRight");
        AddButtonEventListener(btnRight, OnTypeArrowRight);
        Button btnMinus = FindElement<Button>(mGrpCriteria, "ImgCriteriaBG/BtngMinus");
        AddButtonEventListener(btnMinus, OnLevelArrowLeft);
        Button btnAdd = FindElement<Button>(mGrpCriteria, "ImgCriteriaBG/BtnAdd");
        AddButtonEventListener(btnAdd, OnLevelArrowRight);

        Button btnSaveLogo = FindElement<Button>(mGrpLogo, "ImgNowBG/BtnOK");
        // Each save button passes its tab number to OnCommit: 1 logo, 2 criteria, 3 bulletin, 4
        // mail.
        btnSaveLogo.onClick.AddListener(()=>
        {
            OnCommit(1);
        });

        Button btnSaveCriteria = FindElement<Button>(mGrpCriteria, "BtnOK");
        btnSaveCriteria.onClick.AddListener(()=>
        {
            OnCommit(2);
        });

        Button btnSaveBulletin = FindElement<Button>(mGrpBulletin, "BtnSave");
        btnSaveBulletin.onClick.AddListener(()=>
        {
            OnCommit(3);
        });

        Button btnSendEmail = FindElement<Button>(mGrpEmai, "BtnSend");
        btnSendEmail.onClick.AddListener(()=>
        {
            OnCommit(4);
        });

        // Tab objects are found as Tab0 to Tab3; this count of four must match the cases in
        // OnToggleChanged.
        mToggBeneath = new GameObject[4];
        mUpBackGround = new GameObject[4];
        mDownBackGround = new GameObject[4];
        mUpText = new GameObject[4];
        mDownText = new GameObject[4];

        for (int i = 0; i < 4; i++)
        {
            mToggBeneath[i] = FindElementGo("GuildSetUIPage/GrpFrame/TabAll/Tab" + i);
            mUpBackGround[i] = FindElementGo(mToggBeneath[i], "ImgChecked");
            mDownBackGround[i] = FindElementGo(mToggBeneath[i], "ImgUnchecked");
            mUpText[i] = FindElementGo(mToggBeneath[i], "LblChecked");
            mDownText[i] = FindElementGo(mToggBeneath[i], "LblUnchecked");
        }

        for (int i = 0; i < mToggBeneath.Length; i++)
        {
            Toggle togg = mToggBeneath[i].GetComponent<Toggle>();
            // Copied into a loop-local variable so each listener closes over its own tab object
            // rather than the shared loop index.
            GameObject gamobj = mToggBeneath[i];
            togg.onValueChanged.AddListener((bool IsOn) =>
            {
                OnToggleChanged(IsOn, gamobj);
            });
            // The first tab starts checked and the rest unchecked, matching the visuals set in
            // each branch.
            if (i == 0)
            {
                UIBasePage.ActiveGo(mUpBackGround[i]);
                UIBasePage.DisActiveGo(mDownBackGround[i]);
                UIBasePage.ActiveGo(mUpText[i]);
                UIBasePage.DisActiveGo(mDownText[i]);

                togg.isOn = true;
            }
            else
            {
                UIBasePage.DisActiveGo(mUpBackGround[i]);
                UIBasePage.ActiveGo(mDownBackGround[i]);
                UIBasePage.DisActiveGo(mUpText[i]);
                UIBasePage.ActiveGo(mDownText[i]);

                togg.isOn = false;
            }
        }

        // The limits are set on the input fields themselves, so typed text is capped at the same
        // values Update subtracts from.
        LblNotice1 = FindElement<InputField>(mGrpBulletin, "ImgBulletinBG");
        LblNotice1.characterLimit = LIMIT1;
        LblNotice2 = FindElement<InputField>(mGrpEmai, "ImgEmailBG");
        LblNotice2.characterLimit = LIMIT2;
        LblLeftCnt1 = FindElement<Text>(mGrpBulletin, "LblWordsLimit");
        LblLeftCnt2 = FindElement<Text>(mGrpEmai, "LblWordsLimit");

        FillLogoSet();
    }

    /// <summary>
    /// Finds the tab index by comparing the sender with mToggBeneath. A tab that is switched off
    /// only swaps its visuals, while a tab that is switched on also refills and shows its panel. If
    /// the object is not found, index stays -1 and the array access throws.
    /// </summary>
    private void OnToggleChanged(bool IsOn, GameObject gamobj)
    {
        int index = -1;
        for (int i = 0; i < mToggBeneath.Length; i++)
        {
            if (mToggBeneath[i] == gamobj)
            {
                index = i;
                break;
            }
        }
        if (!IsOn)
        {
            UIBasePage.DisActiveGo(mUpBackGround[index]);
            UIBasePage.ActiveGo(mDownBackGround[index]);
            UIBasePage.DisActiveGo(mUpText[index]);
            UIBasePage.ActiveGo(mDownText[index]);
        }
        else
        {
            UIBasePage.ActiveGo(mUpBackGround[index]);
            UIBasePage.DisActiveGo(mDownBackGround[index]);
            UIBasePage.ActiveGo(mUpText[index]);
            UIBasePage.DisActiveGo(mDownText[index]);
            switch (index)
            {
                case 0:
                    FillLogoSet();
                    break;
                case 1:
                    FillCriteriaSet();
                    break;
                case 2:
                    FillBulletinSet();
                    break;
                case 3:
                    FillEmailSet();
                    break;
            }
        }
    }

    /// <summary>
    /// Builds or reuses one list item per icon under the template's parent. An existing child named
    /// Item plus i is reused; otherwise the template is cloned, renamed and parented with the
    /// template's scale. The template itself stays hidden.
    /// </summary>
    private void FillLogoSet()
    {
        leftTextCnt1 = LIMIT1;
        leftTextCnt2 = LIMIT2;
        LblNotice1.text = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.Anno;
        LblNotice2.text = string.Empty;

        GameObject go = FindElementGo(mGrpLogo, "ImgSelectBG/Mask/List/Item");
        UIBasePage.DisActiveGo(go.gameObject);
        // Hides every existing Item child first, and the loop below reactivates only the first
        // ICONNUM of them.
        HideChildGo(go, "Item");

        mToggIcon = new GameObject[ICONNUM];
        mCheckMark = new GameObject[ICONNUM];
        mInUseMark = new GameObject[ICONNUM];
        mCanUseMark = new GameObject[ICONNUM];
        mVIPMark = new GameObject[ICONNUM];
        mBuyMark = new GameObject[ICONNUM];

        for (int i = 0; i < ICONNUM; i++)
        {
            GameObject gocopy = FindElementGo(go.transform.parent.gameObject, "Item" + i);
            if (gocopy == null)
            {
                gocopy = GameObject.Instantiate(go);
                gocopy.name = "Item" + i;
                gocopy.transform.SetParent(go.transform.parent);
                gocopy.transform.localScale = go.transform.localScale;
            }
            UIBasePage.ActiveGo(gocopy);
            mToggIcon[i] = gocopy;
            int index = i;
            Toggle togg = gocopy.GetComponent<Toggle>();

            Image lableImg = this.FindElement<Image>(togg.gameObject, "ImgLogo");
            lableImg.sprite = mAllGuildIcon[i].LoadSprite();

            mCheckMark[i] = FindElementGo(gocopy, "ImgCheckMark");
            mInUseMark[i] = FindElementGo(gocopy, "LblInUseMark");
            mCanUseMark[i] = FindElementGo(gocopy, "LblCanUseMark");
            mVIPMark[i] = FindElementGo(gocopy, "LblUnlockway");
            mBuyMark[i] = FindElementGo(gocopy, "GrpBuy");

            // Status label priority: in use by the guild, then unlocked, then a level requirement
            // shown as LV plus the parameter, and otherwise the purchase group. Exactly one of the
            // four is left active.
            if (GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.IconId == int.Parse(mAllGuildIcon[i].IconName.Substring(5)))
            {
                UIBasePage.ActiveGo(mInUseMark[i]);
                UIBasePage.DisActiveGo(mCanUseMark[i]);
                UIBasePage.DisActiveGo(mVIPMark[i]);
                UIBasePage.DisActiveGo(mBuyMark[i]);
            }
            else if (mAllGuildIcon[i].IsUnLocked())
            {
                UIBasePage.DisActiveGo(mInUseMark[i]);
                UIBasePage.ActiveGo(mCanUseMark[i]);
                UIBasePage.DisActiveGo(mVIPMark[i]);
                UIBasePage.DisActiveGo(mBuyMark[i]);
            }
            else if (mAllGuildIcon[i].OpenRequire == (int)GameGlobal.UNLOCK_TYPE.LEVEL)
            {
                UIBasePage.FillText(mVIPMark[i].GetComponent<Text>(), "LV" + mAllGuildIcon[i].OpenParam);
                UIBasePage.DisActiveGo(mInUseMark[i]);
                UIBasePage.DisActiveGo(mCanUseMark[i]);
                UIBasePage.ActiveGo(mVIPMark[i]);
                UIBasePage.DisActiveGo(mBuyMark[i]);
            }
            else
            {
                UIBasePage.DisActiveGo(mInUseMark[i]);
                UIBasePage.DisActiveGo(mCanUseMark[i]);
                UIBasePage.DisActiveGo(mVIPMark[i]);
                UIBasePage.ActiveGo(mBuyMark[i]);
            }

            // The check mark follows the page's IconId, which may differ from the guild's icon
            // after a selection or a logo-change event.
            if (int.Parse(mAllGuildIcon[i].IconName.Substring(5)) == IconId)
            {
                togg.isOn = true;
                UIBasePage.ActiveGo(mCheckMark[i]);
            }
            else
            {
                togg.isOn = false;
                UIBasePage.DisActiveGo(mCheckMark[i]);
            }
            togg.onValueChanged.AddListener((b) =>
            {
                OnClickIconToggle(togg, b);
            });
        }
        UIBasePage.ActiveGo(mGrpLogo);
        UIBasePage.DisActiveGo(mGrpCriteria);
        UIBasePage.DisActiveGo(mGrpBulletin);
        UIBasePage.DisActiveGo(mGrpEmai);
    }

    /// <summary>
    /// Ignores switch-off events. For a switch-on it matches the toggle by its Item name, shows
    /// only that item's check mark and reads IconId from the sprite name on its ImgLogo. For
    /// example, the toggle named Item3 sets IconIndex to 3.
    /// </summary>
    private void OnClickIconToggle(Toggle tog, bool isOn)
    {
        if (!isOn) return;
        GameObject Go = FindElementGo(mGrpLogo, "ImgSelectBG/Mask/List");
        for (int i = 0; i < ICONNUM; i++)
        {
            if (tog.name == "Item" + i && isOn != false)
            {
                UIBasePage.ActiveGo(mCheckMark[i]);
                IconIndex = i;
                IconId = int.Parse(this.FindElement<Image>(Go, "Item" + i + "/ImgLogo").sprite.name.Substring(5));
            }
            else
            {
                UIBasePage.DisActiveGo(mCheckMark[i]);
            }
        }
    }

    /// <summary>
    /// Reloads the join type and minimum level from the guild item, which discards unsaved arrow
    /// changes, and resets both text boxes to the saved announcement and an empty mail.
    /// </summary>
    private void FillCriteriaSet()
    {
        leftTextCnt1 = LIMIT1;
        leftTextCnt2 = LIMIT2;
        LblNotice1.text = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.Anno;
        LblNotice2.text = string.Empty;
        GuildItem guildinfo = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem;
        CurType = guildinfo.JoinType;
        UIBasePage.FillText(JoinCondition, JoinType[guildinfo.JoinType - 1]);
        UIBasePage.FillText(MinLevel, guildinfo.MinLevel.ToString());

        UIBasePage.DisActiveGo(mGrpLogo);
        UIBasePage.ActiveGo(mGrpCriteria);
        UIBasePage.DisActiveGo(mGrpBulletin);
        UIBasePage.DisActiveGo(mGrpEmai);
    }

    /// <summary>
    /// Leaves the bulletin text as the previous tab's refill set it and clears only the mail box.
    /// </summary>
    private void FillBulletinSet()
    {
        leftTextCnt2 = LIMIT2;
        LblNotice2.text = string.Empty;

        UIBasePage.DisActiveGo(mGrpLogo);
        UIBasePage.DisActiveGo(mGrpCriteria);
        UIBasePage.ActiveGo(mGrpBulletin);
        UIBasePage.DisActiveGo(mGrpEmai);
    }

    /// <summary>
    /// Restores the bulletin box to the saved announcement but keeps the mail text, so a draft mail
    /// stays in place.
    /// </summary>
    private void FillEmailSet()
    {
        leftTextCnt1 = LIMIT1;
        LblNotice1.text = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.Anno;
        UIBasePage.DisActiveGo(mGrpLogo);
        UIBasePage.DisActiveGo(mGrpCriteria);
        UIBasePage.DisActiveGo(mGrpBulletin);
        UIBasePage.ActiveGo(mGrpEmai);
    }

    public override void FillContent()
    {
        Show();
    }

    /// <summary>
    /// Looks up siblings named prefix plus 0 through the parent's child count minus one and
    /// deactivates those it finds; children with other names are left untouched.
    /// </summary>
    void HideChildGo(GameObject origGo, string namePrefix)
    {
        int count = origGo.transform.parent.childCount;
        for (int i = 0; i < count; i++)
        {
            GameObject gocopy = FindElementGo(origGo.transform.parent.gameObject, namePrefix + i);
            if (gocopy != null)
            {
                UIBasePage.DisActiveGo(gocopy);
            }
        }
    }

    void OnClickClose()
    {
        Close();
    }

    /// <summary>
    /// Closes only when the returned button code equals MB_OKCANCEL.
    /// </summary>
    void NoSaveClose(int btnCode)
    {
        if (btnCode == (int)MessageBoxType.MB_OKCANCEL)
        {
            Log.d("close");
            Close();
        }
    }

    /// <summary>
    /// Refreshes IconId, IconFramId and CurType from the guild item and redraws the frame image and
    /// criteria labels. The frame sprite name is BorderFrame_Square followed by the frame id.
    /// </summary>
    void FillInfo()
    {
        GuildItem guildinfo = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem;
        Image img = this.FindElement<Image>(GrpSet, "GrpUnionLogo/ImgUnion");
        IconId = guildinfo.IconId;

        Image frameImage = this.FindElement<Image>(GrpSet, "GrpUnionLogo/ImgUnion/ImgFrame");
        IconFramId = guildinfo.FrameId;
        UIBasePage.FillImage(frameImage, "ui/comm/framelib","BorderFrame_Square" + IconFramId);

        UIBasePage.FillText(JoinCondition, JoinType[guildinfo.JoinType - 1]);
        CurType = guildinfo.JoinType;
        UIBasePage.FillText(MinLevel, guildinfo.MinLevel.ToString());
    }

    void FillChangeName()
    {


    }

    void OnCommitName()
    {

    }

    void OnClickBack()
    {
        UIBasePage.DisActiveGo(ChangeName);
    }

    void OnClickChangeName(Button btn)
    {
        UIBasePage.ActiveGo(ChangeName);
    }

    /// <summary>
    /// Opens the logo page as an overlapping page with type 2; OnClickChangeLogo opens the same
    /// page with type 1.
    /// </summary>
    void OnClickChangeFrame(Button btn)
    {
        JSONObject jsonData = new JSONObject();
        jsonData.AddField("overlap", true);
        jsonData.AddField("type", 2);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_UNION_LOGO, jsonData);
    }

    void OnClickChangeLogo(Button btn)
    {
        JSONObject jsonData = new JSONObject();
        jsonData.AddField("overlap", true);
        jsonData.AddField("type", 1);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_UNION_LOGO, jsonData);
    }

    /// <summary>
    /// Stops at the first join type by comparing the shown text with JoinType[0]. Otherwise CurType
    /// drops by one before indexing, so CurType 3 becomes 2 and shows JoinType[1].
    /// </summary>
    void OnTypeArrowLeft()
    {
        if (JoinCondition.text != JoinType[0])
        {
            UIBasePage.FillText(JoinCondition, JoinType[--CurType - 1]);
        }
    }

    /// <summary>
    /// Stops when the last string is shown. Otherwise CurType rises first, so CurType 1 becomes 2
    /// and shows JoinType[1].
    /// </summary>
    void OnTypeArrowRight()
    {
        if (JoinCondition.text != JoinType[JoinType.Length - 1])
        {
            UIBasePage.FillText(JoinCondition, JoinType[++CurType - 1]);
        }
    }

    /// <summary>
    /// Reads the level back from the label text, which holds the edited value. For example, 10
    /// becomes 5, and at 5 a press does nothing.
    /// </summary>
    void OnLevelArrowLeft()
    {
        int level = int.Parse(MinLevel.text);
        if (level > LEVEL_MIN)
        {
            level -= 5;
            UIBasePage.FillText(MinLevel, level.ToString());
        }
    }

    /// <summary>
    /// For example, 75 becomes 80, after which further presses do nothing.
    /// </summary>
    void OnLevelArrowRight()
    {
        int level = int.Parse(MinLevel.text);
        if (level < LEVEL_MAX)
        {
            level += 5;
            UIBasePage.FillText(MinLevel, level.ToString());
        }
    }

    /// <summary>
    /// Dispatches on the tab code. Logo: an unchanged icon closes the page, an unlocked one writes
    /// IconId and IconFramId into the local guild item, and an icon with OpenRequire 1 shows a
    /// message. Criteria: closes when neither value changed. Bulletin and mail: reject empty or
    /// filtered text with a dialog, otherwise send a request.
    /// </summary>
    void OnCommit(int index)
    {
        GuildItem guildinfo = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem;
        if (index == 1)
        {
            if (guildinfo.IconId == IconId)
            {
                Close();
			}
            else if (mAllGuildIcon[IconIndex].IsUnLocked())
            {
                GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.IconId = IconId;
                GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.FrameId = IconFramId;
            }
            else if (mAllGuildIcon[IconIndex].OpenRequire == 1)
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_GUILD_NOT_ENOUGH")); //工会等级不足
            }
        }
        if (index == 2)
        {
            if (CurType == guildinfo.JoinType && MinLevel.text == guildinfo.MinLevel.ToString())
            {
                Close();
            }
        }
        if (index == 3)
        {
            if (LblNotice1.text != string.Empty)
            {
                if (FilterKeyWords.Contain(LblNotice1.text))
                {
                    UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_PLAYERINFO_ILLEGAL_NAME"));
                    return;
                }
                else
                {
                    // Sends only when the text differs from the saved announcement. The loading
                    // popup opens only if no request is pending, but the request call is made
                    // either way.
                    if (guildinfo.Anno != LblNotice1.text)
                    {
                        if (!GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.IsRequesting)
                        {
                            mIndex1 = UIManager.Instance.PopupAnimLoading();
                        }
                        GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.RequestSetNotice(LblNotice1.text);
                    }
                }
            }
            else
            {
                UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_GUILD_ANNO_NULL")); //工会公告为空
            }
        }
        if (index == 4)
        {
            if (LblNotice2.text != string.Empty)
            {
                if (FilterKeyWords.Contain(LblNotice2.text))
                {
                    UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_PLAYERINFO_ILLEGAL_NAME"));
                    return;
                }
                else
                {
                    // No comparison is made here, so every non-empty, unfiltered mail is sent,
                    // with the loading popup shown only when no request is pending.
                    if (!GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.IsRequesting)
                    {
                        mIndex2 = UIManager.Instance.PopupAnimLoading();
                    }
                    GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.RequestSendEmail(LblNotice2.text);
                }
            }
            else
            {
                UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_GUILD_MAIL_NULL")); //工会邮件为空
            }
        }
    }

    /// <summary>
    /// A result of zero closes the page directly; any other value goes to the server error handler
    /// first, and then the page closes as well.
    /// </summary>
    void OnSettingEffective(CoreEvent evt)
    {
        int evtData = (int)evt.Data;
        if (evtData == 0)
            Close();
        else
        {
            UIManager.Instance.DealServerErrorMessage(evtData);
            Close();
        }
    }

    /// <summary>
    /// Event data is parsed from its string form, and values below 1000 are ignored. Otherwise the
    /// value becomes IconId, IconIndex is set to the first table entry whose name yields the same
    /// number, and the logo image is reloaded. If no entry matches, IconIndex keeps its old value.
    /// </summary>
    void OnLogoChange(CoreEvent e)
    {
        int index = int.Parse(e.Data.ToString());

        if (index < 1000)
        {
            return ;
        }
        Image img = this.FindElement<Image>(GrpSet, "GrpUnionLogo/ImgUnion");
        IconId = index;
        for (int i = 0; i < mAllGuildIcon.Count; i++)
        {
            if (int.Parse(mAllGuildIcon[i].IconName.Substring(5)) == index)
            {
                IconIndex = i;
                break;
            }
        }
        img.sprite = UIBasePage.LoadSprite(index);
    }

    /// <summary>
    /// Stores the new frame id and redraws the frame; for example, data 3 loads
    /// BorderFrame_Square3.
    /// </summary>
    void OnFrameChange(CoreEvent e)
    {
         int index = int.Parse(e.Data.ToString());
        Image img = this.FindElement<Image>(GrpSet, "GrpUnionLogo/ImgUnion/ImgFrame");
        IconFramId = index;
        UIBasePage.FillImage(img, "ui/comm/framelib","BorderFrame_Square" + index);
    }

    /// <summary>
    /// Closes the loading popup first. On result 0 it copies the input text into the local
    /// announcement, so later refills show it; any other result shows a failure popup and a dialog.
    /// </summary>
    void OnChangeAnno(CoreEvent evt)
    {
        if (mIndex1 > 0)
        {
            UIManager.Instance.CleanAnimLoading(mIndex1);
        }
        int evtData = (int)evt.Data;
        if (evtData == 0)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_ANNO_SAVE_SUCCESS")); //公告修改成功

            GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.Anno = LblNotice1.text;
        }
        else
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_ANNO_SAVE_FAIL")); //公告修改失败
            UIManager.Instance.MessageDialog("Something wrong");
        }
    }

    /// <summary>
    /// On result 0 the mail box is cleared, which Update sees as a length change, so it redraws the
    /// count at the full limit.
    /// </summary>
    void OnSendMailSuccess(CoreEvent evt)
    {
        if (mIndex2 > 0)
        {
            UIManager.Instance.CleanAnimLoading(mIndex2);
        }
        int evtData = (int)evt.Data;
        if (evtData == 0)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_MAIL_SEND_SUCCESS")); //工会邮件发送成功
            LblNotice2.text = string.Empty;
        }
        else
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_MAIL_SEND_FAIL")); //工会邮件发送失败
        }
    }

    /// <summary>
    /// Runs each frame and skips a field that is null, as after Dispose. It redraws a
    /// remaining-count label only when its field's length differs from the cached one. For example,
    /// 12 characters in the bulletin show 18 left with LIMIT1 of 30.
    /// </summary>
    void Update()
    {
        if (LblNotice1 != null)
        {
            if (leftTextCnt1 != LblNotice1.text.Length)
            {
                UIBasePage.FillText(LblLeftCnt1, string.Format(KeywordsMgr.T("MSG_GUILD_CAN_INPUT_COUNT"), LIMIT1 - LblNotice1.text.Length));
                leftTextCnt1 = LblNotice1.text.Length;
            }
        }
        if (LblNotice2 != null)
        {
            if (leftTextCnt2 != LblNotice2.text.Length)
            {
                UIBasePage.FillText(LblLeftCnt2, string.Format(KeywordsMgr.T("MSG_GUILD_CAN_INPUT_COUNT"), LIMIT2 - LblNotice2.text.Length));
                leftTextCnt2 = LblNotice2.text.Length;
            }
        }
    }
}
