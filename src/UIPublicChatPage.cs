/*
 * Runs a chat page with world, guild and private channels, plus a scrolling broadcast notice, a
 * face picker, a player popup and an item preview panel. InitOpenParam reads the entry channel, an
 * optional whisper target and an initial notice. InitializePage then finds the widgets, registers
 * listeners and starts async asset loads. Nothing is drawn until both chat row templates have
 * loaded, at which point SetSelectedToggleState renders the entry channel. A channel switch moves
 * the visible rows into pooled queues and rebuilds them from ChatDataMgr lists. EventMgr events
 * append live messages, or raise red points for channels that are not on screen, and private chat
 * keeps a capped set of portrait toggles keyed by player id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIPublicChatPage : UIBasePage
{
    /// <summary>
    /// Factory that adds the page as a component on the UI root and sets its page settings: a
    /// top-level dialog with pop-in and pop-out animations, a 3D background, and a body offset of
    /// 48 units on x.
    /// </summary>
    public static UIBasePage Creator()
    {
        var ret = UIManager.Instance.UIRoot.AddComponent<UIPublicChatPage>();
        ret.PageID = UIPageIDs.PAGE_ID_PUBLIC_CHAT;
        ret.IsTop = true;
        ret.PageAnimInType = (int) UIConfig.eAnimType.DialogPopIn;
        ret.PageAnimOutType = (int) UIConfig.eAnimType.DialogPopOut;
        ret.IsShow3DBackground = true;
        ret.IsLoadFromResource = false;
        // Resident pages are never auto-disposed; every other page is auto-disposed.
        ret.IsAutoDispose = !ret.IsResidentPage;
        ret.StrAssetBundle = new string[] {"ui/chat:PublicChatUIPage"};
        ret.BodyOffset = new Vector2(48.0f, 0);
        return ret;
    }

    /// <summary>
    /// Used by the guild row sprite choice and by GetTitleImage. Only LEADER (1) and VICE (2) map
    /// to distinct sprites; the other values fall through.
    /// </summary>
    private enum eAllianceTitle
    {
        ALLIANCE_POSITION_NONE = 0,
        ALLIANCE_POSITION_LEADER = 1,
        ALLIANCE_POSITION_VICE = 2,
        ALLIANCE_POSITION_MANAGER = 3,
        ALLIANCE_POSITION_NORMAL = 4
    }

    GameObject mRoot;
    GameObject mPrivateAreaGo;
    GameObject mNoticeAreaGo;
    GameObject mChatAreaGo;
    GameObject mChatShowAreaGo;
    GameObject mChatTimeLineTemplate;
    GameObject mFaceAreaGo;
    GameObject mNoGuildGo;
    GameObject mPopupGo;
    GameObject mPlayerPortraitArea;
    GameObject mEquipInfoGo;
    GameObject mChatContentItem;
    GameObject mSelfChatContentItem;
    GameObject mPortraitItem;
    Button mFaceBtn;
    Button mSendBtn;
    Button mVoiceBtn;
    Button mRecordBtn;
    Button mBackBtn;
    Button mCloseBtn;
    Button mBtnDanmu;
    InputField mInputField;
    Text mErrorText;
    /// <summary>
    /// Holds the PlayerPrefs toggle for the Danmu button: 0 means shut and any other value means
    /// open.
    /// </summary>
    int mOpenDanmu;
    ScrollRect mChatContentScrollRect;
    ScrollRect mPlayerHeadScrollRect;
    Button mViewPlayerBtn;
    Button mMakeFriendBtn;
    Button mWhisperBtn;
    UITextHref mNoticeText;
    RectTransform mNoticeRT;
    /// <summary>
    /// Marquee state. OrgX is the label's starting x, CurX is its current x, TotalW is the label
    /// width measured lazily in Update, and PassedW is the distance scrolled in the current pass.
    /// </summary>
    float mNoticeRTOrgX;
    float mNoticeRTCurX;
    float mNoticeTotalW;
    float mNoticePassedW;
    /// <summary>
    /// Counts completed marquee passes; Update clears the notice once this count goes above 5.
    /// </summary>
    int mScrollTimes;
    string mCurrentNoticeContent = string.Empty;
    float mNoticeMoveSpeed = 2.0f;

    /// <summary>
    /// Tab child names indexed by channel value minus one, so the World, Guild and Private channels
    /// map to indexes 0, 1 and 2.
    /// </summary>
    string[] mChatTagTypeStr = { "World", "Guild", "Private" };
    Toggle[] mChatTypeToggles = new Toggle[3];
    Image[] mChatTypeImages = new Image[3];
    Text[] mChatTypeTexts = new Text[3];
    /// <summary>
    /// Starts at Chat_Max, which matches no tab, so the first SetSelectedToggleState call always
    /// sees a change and renders the channel.
    /// </summary>
    ChatDataMgr.eChatType mCurrentChannel = ChatDataMgr.eChatType.Chat_Max;
    /// <summary>
    /// Chat rows currently parented under the list. Rows from other players and the local player's
    /// own rows are kept in separate lists because they come from different templates.
    /// </summary>
    List<GameObject> mChatGoList = new List<GameObject>();
    List<GameObject> mSelfChatGoList = new List<GameObject>();
    List<GameObject> mTimeLineGoList = new List<GameObject>();
    /// <summary>
    /// Hidden rows that ClearChatContent parks under the list's parent. CreateChatItemGo dequeues
    /// from these pools before it instantiates anything new.
    /// </summary>
    Queue<GameObject> mGarbageChatGoes = new Queue<GameObject>();
    Queue<GameObject> mGarbageSelfChatGoes = new Queue<GameObject>();
    /// <summary>
    /// Portrait toggle objects keyed by player id. The portrait template itself is not stored here.
    /// </summary>
    Dictionary<int, GameObject> mPortraitGoList = new Dictionary<int, GameObject>();
    /// <summary>
    /// Time.time of the latest ShowPlayerPortrait call for each player id. GetMaxIdlePlayer uses it
    /// to pick a portrait to evict once mMaxShowPortraitNum is reached.
    /// </summary>
    Dictionary<int, float> mPortraitShowTimeDict = new Dictionary<int, float>();
    Queue<GameObject> mGarbagePortraits = new Queue<GameObject>();
    string shiftOff = "btn_shift_off";
    string shiftOn = "btn_shift_on";

    /// <summary>
    /// Caps each visible row list and the history range loaded on a switch. InitializePage raises
    /// it to 1000.
    /// </summary>
    int mMaxShowNum = 20;
    int mMaxShowPortraitNum = 20;
    int mEnterChannel = (int)ChatDataMgr.eChatType.Chat_World;

    string initNotice = string.Empty;

    ChatDataMgr chatDataMgr;
    float mPreSendWorldChatTime;
    float mPreSendGuildChatTime;
    float mPreSendPrivateChatTime;
    int mCurrentSelectedPlayer;
    int myId;
    string myName;
    /// <summary>
    /// One-shot whisper target. SwitchPrivateChatPanel shows and selects this player and then
    /// resets the value to 0.
    /// </summary>
    int mFirstShowPlayerId;
    ChatColorConfig mColorConfig;
    /// <summary>
    /// Index of the first history entry shown by the last world or guild switch.
    /// </summary>
    int currentChatIndex;

    /// <summary>
    /// Reads the open parameters before the page is built. It captures the local player's id and
    /// name, which decide later whether a row uses the self template.
    /// </summary>
    public override void InitOpenParam()
    {
        base.InitOpenParam();
        chatDataMgr = ChatDataMgr.Instance;
        myId = (int)GameMgr.Instance.LocalPlayerInfo.ID;
        myName = GameMgr.Instance.LocalPlayerInfo.NickName;

        if (OpenPara != null)
        {
            if (OpenPara.HasField("channel"))
            {
                mEnterChannel = (int)OpenPara.GetField("channel").n;
                // Values at or above Chat_Max fall back to the world channel.
                if (mEnterChannel >= (int)ChatDataMgr.eChatType.Chat_Max)
                {
                    mEnterChannel = (int)ChatDataMgr.eChatType.Chat_World;
                }
            }
            // A private entry only pre-selects a player when both playerId and name are given.
            // That id is also handed to ChatDataMgr.ChangeWhisperState.
            if (mEnterChannel == (int)ChatDataMgr.eChatType.Chat_Private)
            {
                var name = string.Empty;
                if (OpenPara.HasField("playerId") && OpenPara.HasField("name"))
                {
                    mFirstShowPlayerId = (int)OpenPara.GetField("playerId").n;
                    name = OpenPara.GetField("name").str;
                    ChatDataMgr.Instance.ChangeWhisperState(mFirstShowPlayerId, name, false);
                }
            }

            if (OpenPara.HasField("notice")) //获取用聊天栏的跑马灯信息
            {
                initNotice = OpenPara.GetField("notice").str;
            }
        }
    }

    /// <summary>
    /// Looks up the page widgets by path; most lookups are null-guarded, so a missing child leaves
    /// its field null. The entry channel is not rendered here but in OnLoadContentItemResCompleted,
    /// once the row templates exist.
    /// </summary>
    public override void InitializePage()
    {
        base.InitializePage();

        mRoot = FindElementGo("PublicChatUIPage");

        //左侧密聊
        mPrivateAreaGo = FindElementGo(mRoot, "GrpFrame/GrpRange/GrpPrivate");
        mPlayerPortraitArea = FindElementGo(mPrivateAreaGo, "GrpPlayerMask/List");
        mPortraitItem = FindElementGo(mPlayerPortraitArea, "Item");

        mChatAreaGo = FindElementGo(mRoot, "GrpFrame/GrpRange/GrpChatArea");
        mFaceAreaGo = FindElementGo(mRoot, "GrpFrame/Face");
        mNoticeAreaGo = FindElementGo(mChatAreaGo, "GrpWindow/Notice");
        mChatShowAreaGo = FindElementGo(mChatAreaGo, "GrpWindow/Mask/List");
        mChatTimeLineTemplate = FindElementGo(mChatShowAreaGo, "Time");
        mNoGuildGo = FindElementGo(mChatAreaGo, "GrpWindow/NoGuild");

        // PlayerPrefs.GetInt returns 0 when the key is absent, so the button starts in the shut
        // state on first run.
        mOpenDanmu = PlayerPrefs.GetInt("MainCityOpenDanmu");
        mColorConfig = this.FindElement<ChatColorConfig>("PublicChatUIPage");

        if (mOpenDanmu == 0)
        {
            ShowShutBtnDanmu();
        }
        else
        {
            ShowOpenBtnDanmu();
        }

        GameObject go = this.FindElementGo(mNoticeAreaGo, "LblNotice");
        if (go != null)
        {
            mNoticeText = go.GetComponent<UITextHref>();
            mNoticeRT = go.GetComponent<RectTransform>();
            // The label's initial x is recorded so that each marquee pass can restart from it.
            mNoticeRTCurX = mNoticeRTOrgX = mNoticeRT.anchoredPosition.x;
        }

        go = this.FindElementGo(mChatAreaGo, "GrpWindow/NoGuild");
        if (go != null)
        {
            mErrorText = go.GetComponent<Text>();
        }

        go = FindElementGo(mChatAreaGo, "GrpWindow/Mask");
        if (go != null)
        {
            mChatContentScrollRect = go.GetComponent<ScrollRect>();
        }

        go = FindElementGo(mPrivateAreaGo, "GrpPlayerMask");
        if (go != null)
        {
            mPlayerHeadScrollRect = go.GetComponent<ScrollRect>();
        }

        var btnField = FindElementGo(mRoot, "GrpFrame/BtnBack");
        if( null != btnField )
            mBackBtn = btnField.GetComponent<Button>();

        btnField = FindElementGo(mRoot, "BtnBack");
        if( null != btnField )
            mCloseBtn = btnField.GetComponent<Button>();

        btnField = FindElementGo(mRoot, "GrpFrame/BtnDanmu");
        if( null != btnField )
            mBtnDanmu = btnField.GetComponent<Button>();

        GameObject tapAreaGo = null;
        // Channel values from Chat_World up to Chat_Max index the three-slot arrays at i - 1,
        // which requires Chat_World to be 1. Missing tabs leave null slots.
        for (int i = (int)ChatDataMgr.eChatType.Chat_World; i < (int)ChatDataMgr.eChatType.Chat_Max; i++)
        {
            tapAreaGo = FindElementGo(mRoot, string.Format("GrpFrame/GrpTap/{0}", mChatTagTypeStr[i - 1]));
            if (tapAreaGo != null)
            {
                Toggle toggle = tapAreaGo.GetComponent<Toggle>();
                mChatTypeToggles[i - 1] = toggle;
                go = FindElementGo(tapAreaGo, "Background");
                if (go != null)
                {
                    mChatTypeImages[i - 1] = go.GetComponent<Image>();
                }
                go = FindElementGo(tapAreaGo, "LblUp");
                if (go != null)
                {
                    mChatTypeTexts[i - 1] = go.GetComponent<Text>();
                }
            }
        }

        tapAreaGo = FindElementGo(mChatAreaGo, "BtnVoice");
        if (tapAreaGo != null)
        {
            mVoiceBtn = tapAreaGo.GetComponent<Button>();
        }

        tapAreaGo = FindElementGo(mChatAreaGo, "BtnRecord");
        if (tapAreaGo != null)
        {
            mRecordBtn = tapAreaGo.GetComponent<Button>();
        }

        tapAreaGo = FindElementGo(mChatAreaGo, "BtnFace");
        if (tapAreaGo != null)
        {
            mFaceBtn = tapAreaGo.GetComponent<Button>();
        }

        tapAreaGo = FindElementGo(mChatAreaGo, "BtnSend");
        if (tapAreaGo != null)
        {
            mSendBtn = tapAreaGo.GetComponent<Button>();
        }

        var fieldGo = FindElementGo(mChatAreaGo, "ImgInput");
        if (fieldGo != null)
        {
            mInputField = fieldGo.GetComponent<InputField>();
        }

        RegisteEvent();
        //以下资源加载，放在RegisteEvent之后，因为求改变时会移除所有事件，这些事件需要重新注册
        ResMgr.Instance.LoadMultiGameObjectRefAsset("ui/chat", new[] { "ChatContentItem", "SelfChatContentItem" },
            OnLoadContentItemResCompleted);
        ResMgr.Instance.LoadGameObjectAsset("ui/chat", "ChatButtonUIPage", OnLoadPopupCompleted);
        // Raised after the defaults so that up to 1000 history rows per list are shown and
        // recycled.
        mMaxShowNum = 1000;

        InitFaceBtn();
    }

    /// <summary>
    /// Applies a notice passed in the open parameters once, then empties initNotice so that a later
    /// FillContent does not reapply it.
    /// </summary>
    public override void FillContent()
    {
        base.FillContent();
        if (!string.IsNullOrEmpty(initNotice))
        {
            SetNoticeText(initNotice);
            initNotice = string.Empty;
        }
    }

    /// <summary>
    /// Refreshes the private and guild tab red points each time the page is shown.
    /// </summary>
    public override void Show()
    {
        base.Show();
        ShowRedPoint((int)ChatDataMgr.eChatType.Chat_Private);
        ShowRedPoint((int)ChatDataMgr.eChatType.Chat_Guild);
    }

    /// <summary>
    /// Tells listeners to hide the chat button and detaches the event handlers. It destroys the
    /// other-player rows before the base close runs.
    /// </summary>
    public override int Close(JSONObject parameter)
    {
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)LOGIC_EVENT.HIDE_CHAT_BUTTON, null));
        UnRegisterEvent();

        for (int i = 0; i < mChatGoList.Count; i++)
        {
            Destroy(mChatGoList[i]);
        }
        mChatGoList.Clear();
        return base.Close(parameter);
    }

    /// <summary>
    /// The IsDisposed guard makes repeated calls return at once. It destroys every live and pooled
    /// row, timeline separator and portrait, plus the popup, then nulls the collections.
    /// </summary>
    public override void Dispose()
    {
        if (IsDisposed)
            return;

        EventMgr.Instance.DispatchEvent(new CoreEvent((int) LOGIC_EVENT.HIDE_CHAT_BUTTON, null));

        mChatTagTypeStr = null;

        if (mChatGoList != null)
        {
            for (var i = 0; i < mChatGoList.Count; i++)
            {
                if (!mChatGoList[i]) continue;
                Destroy(mChatGoList[i]);
                mChatGoList[i] = null;
            }
            mChatGoList.Clear();
            mChatGoList = null;
        }

        if (mSelfChatGoList != null)
        {
            for (var i = 0; i < mSelfChatGoList.Count; i++)
            {
                if (!mSelfChatGoList[i]) continue;
                Destroy(mSelfChatGoList[i]);
                mSelfChatGoList[i] = null;
            }
            mSelfChatGoList.Clear();
            mSelfChatGoList = null;
        }

        if (mTimeLineGoList != null)
        {
            for (var i = 0; i < mTimeLineGoList.Count; i++)
            {
                if (!mTimeLineGoList[i]) continue;
                Destroy(mTimeLineGoList[i]);
                mTimeLineGoList[i] = null;
            }
            mTimeLineGoList.Clear();
            mTimeLineGoList = null;
        }

        if (mGarbageChatGoes != null)
        {
            foreach (var item in mGarbageChatGoes)
            {
                if (item)
                {
                    Destroy(item);
                }
            }
            mGarbageChatGoes.Clear();
            mGarbageChatGoes = null;
        }

        if (mGarbageSelfChatGoes != null)
        {
            foreach (var item in mGarbageSelfChatGoes)
            {
                if (item)
                {
                    Destroy(item);
                }
            }
            mGarbageSelfChatGoes.Clear();
            mGarbageSelfChatGoes = null;
        }

        if (mPortraitGoList != null)
        {
            // Only reads values through the key view and clears afterwards, so the dictionary is
            // not modified during enumeration.
            var keys = mPortraitGoList.Keys;
            foreach (var key in keys)
            {
                if (mPortraitGoList[key])
                {
                    Destroy(mPortraitGoList[key]);
                }
            }
            mPortraitGoList.Clear();
            mPortraitGoList = null;
        }

        mPortraitShowTimeDict = null;

        if (mGarbagePortraits != null)
        {
            foreach (var item in mGarbagePortraits)
            {
                if (item)
                {
                    Destroy(item);
                }
            }
            mGarbagePortraits.Clear();
            mGarbagePortraits = null;
        }

        chatDataMgr = null;

        shiftOff = null;
        shiftOn = null;
        myName = null;
        initNotice = null;

        if (mPopupGo != null)
        {
            GameObject.Destroy(mPopupGo);
        }
        base.Dispose();
    }

    /// <summary>
    /// The face area's own Button hides the panel when it is clicked.
    /// </summary>
    private void InitFaceBtn()
    {
        if (mFaceAreaGo == null)
        {
            return;
        }
        var btn = mFaceAreaGo.GetComponent<Button>();
        AddButtonEventListener(btn, OnClickHideFacePanel);

        var listGo = FindElementGo(mFaceAreaGo, "Mask/List");
        if (listGo == null)
        {
            return;
        }

        var faceCount = listGo.transform.childCount;
        for (var i = 0; i < faceCount; i++)
        {
            // Face buttons are looked up as Item0 through ItemN-1, where N is the child count.
            // Names that are missing are skipped, and each button passes its UserData string on to
            // OnClickFaceItem.
            var faceName = "Item" + i;
            var faceGo = listGo.transform.Find(faceName)?.gameObject;
            if (faceGo == null)
            {
                continue;
            }

            var faceBtn = faceGo.GetComponent<UIDataButton>();
            AddButtonEventListener(faceBtn, OnClickFaceItem, faceBtn.UserData);
        }
    }

    /// <summary>
    /// Moves the notice label left by mNoticeMoveSpeed units every frame while the notice area is
    /// active and has text.
    /// </summary>
    void Update()
    {
        if (mNoticeAreaGo == null || mNoticeAreaGo.activeSelf == false)
            return;
        if (mCurrentNoticeContent == string.Empty)
            return;
        // Passes are counted from 0, so the notice is cleared on the frame after the sixth wrap.
        // Clearing empties mCurrentNoticeContent, and the early return above then stops the
        // scrolling.
        if (mScrollTimes > 5) //跑马灯滚动达到5次
        {
            SetNoticeText(string.Empty);
            return;
        }
        // The width is measured on the first scrolling frame and re-measured after OnNewBroadcast
        // resets it to 0.
        if (mNoticeTotalW == 0f)
        {
            mNoticeTotalW = mNoticeRT.sizeDelta.x;
        }
        mNoticeRTCurX -= mNoticeMoveSpeed;
        mNoticePassedW += mNoticeMoveSpeed;

        // The label jumps back only after the passed distance exceeds the width. For a width of
        // 400 at 2 units per frame this takes 201 frames, because 402 is the first value above
        // 400.
        if (mNoticePassedW > mNoticeTotalW)
        {
            mNoticeRTCurX = mNoticeRTOrgX;
            mNoticePassedW = 0f;
            mScrollTimes++;
        }
        mNoticeRT.anchoredPosition = new Vector2(mNoticeRTCurX, 0);
    }

    /// <summary>
    /// The templates arrive in the order they were requested, so goes[0] is the other-player row
    /// and goes[1] is the self row.
    /// </summary>
    private void OnLoadContentItemResCompleted(GameObject[] goes)
    {
        mChatContentItem = goes[0];
        mSelfChatContentItem = goes[1];

        // Renders the entry channel. Doing this earlier would render nothing, because the Show*
        // methods return early while the templates are null.
        SetSelectedToggleState(mEnterChannel);
        //只有以下资源加载完后，界面显示
        Show();
    }

    /// <summary>
    /// The popup starts hidden under the page body. OnClickPlayerName positions it and binds its
    /// buttons each time a name is clicked.
    /// </summary>
    private void OnLoadPopupCompleted(GameObject go)
    {
        mPopupGo = go;
        if (mPopupGo != null)
        {
            mPopupGo.SetActive(false);
            mPopupGo.transform.SetParent(PageBody.transform);
            mPopupGo.transform.localScale = Vector3.one;

            var buttonGo = FindElementGo(mPopupGo, "GrpButton/Button0");
            if (buttonGo != null)
            {
                mViewPlayerBtn = buttonGo.GetComponent<Button>();
            }
            buttonGo = FindElementGo(mPopupGo, "GrpButton/Button1");
            if (buttonGo != null)
            {
                // Button1 is hidden as soon as it loads, but its Button is still kept in
                // mMakeFriendBtn.
                DisActiveGo(buttonGo);
                mMakeFriendBtn = buttonGo.GetComponent<Button>();
            }
            buttonGo = FindElementGo(mPopupGo, "GrpButton/Button2");
            if (buttonGo != null)
            {
                mWhisperBtn = buttonGo.GetComponent<Button>();
            }
            buttonGo = FindElementGo(mPopupGo, "BtnBack");
            if (buttonGo != null)
            {
                var closeBtn = buttonGo.GetComponent<Button>();
                if (closeBtn != null)
                {
                    AddButtonEventListener(closeBtn, OnClickHidePopup);
                }
            }
        }
    }

    /// <summary>
    /// Binds the widget callbacks and subscribes to the chat, broadcast, whisper-member and
    /// hide-page events on EventMgr. UnRegisterEvent removes these event subscriptions.
    /// </summary>
    private void RegisteEvent()
    {
        AddButtonEventListener(mFaceBtn, OnClickFaceBtn);
        AddButtonEventListener(mSendBtn, OnClickSendBtn);
        AddButtonEventListener(mVoiceBtn, OnClickVoiceBtn);
        AddButtonEventListener(mRecordBtn, OnClickkRecordBtn);
        AddButtonEventListener(mBackBtn, OnClickCloseBtn);
        AddButtonEventListener(mCloseBtn, OnClickCloseBtn);
        AddButtonEventListener(mBtnDanmu, OnClickBtnDanmu);

        if (mPlayerHeadScrollRect != null)
        {
            mPlayerHeadScrollRect.onValueChanged.AddListener(OnScrollPlayerHead);
        }
        if (mChatContentScrollRect != null)
        {
            mChatContentScrollRect.onValueChanged.AddListener(OnScrollChatContent);
        }

        // Each tab toggle passes its channel value, so OnChatTypeChanged receives 1, 2 or 3.
        for (var i = (int)ChatDataMgr.eChatType.Chat_World; i < (int)ChatDataMgr.eChatType.Chat_Max; i++)
        {
            var tog = mChatTypeToggles[i - 1];
            AddToggleEventListener(tog, OnChatTypeChanged, i);
        }

        if (mInputField != null)
        {
            mInputField.onValueChanged.AddListener(OnInputChangeText);
        }

        if (mNoticeText != null)
        {
            mNoticeText.onHrefClick.AddListener(OnHrefClick);
        }

        EventMgr.Instance.AddEventListener(GameEventIDs.EID_CHAT_NEW_WORLD_CHAT, OnNewWorldChat);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_CHAT_NEW_GUILD_CHAT, OnNewGuildChat);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_CHAT_NEW_PRIVATE_CHAT, OnNewPrivateChat);
        EventMgr.Instance.AddEventListener((int)LOGIC_EVENT.HIDE_PRIVATE_CHAT_MEMBER, OnRemoveWhisperMember);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_MAIN_BROADMSG, OnNewBroadcast);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_CHAT_ADD_PRIVATE_PLAYER, OnAddNewPrivatePlayer);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_HIDE_CHAT_PAGE, OnHideChatPage);
    }

    /// <summary>
    /// Detaches the handlers bound in RegisteEvent that Close needs to drop, including every
    /// EventMgr subscription.
    /// </summary>
    private void UnRegisterEvent()
    {
        RemoveAllButtonListeners(mFaceBtn);
        RemoveAllButtonListeners(mSendBtn);
        RemoveAllButtonListeners(mVoiceBtn);
        RemoveAllButtonListeners(mRecordBtn);
        RemoveAllButtonListeners(mBackBtn);
        RemoveAllButtonListeners(mCloseBtn);

        if (mPlayerHeadScrollRect != null)
        {
            mPlayerHeadScrollRect.onValueChanged.RemoveListener(OnScrollPlayerHead);
        }
        if (mChatContentScrollRect != null)
        {
            mChatContentScrollRect.onValueChanged.RemoveListener(OnScrollChatContent);
        }

        if (mNoticeText != null)
        {
            mNoticeText.onHrefClick.RemoveListener(OnHrefClick);
        }

        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_CHAT_NEW_WORLD_CHAT, OnNewWorldChat);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_CHAT_NEW_GUILD_CHAT, OnNewGuildChat);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_CHAT_NEW_PRIVATE_CHAT, OnNewPrivateChat);
        EventMgr.Instance.RemoveEventListener((int)LOGIC_EVENT.HIDE_PRIVATE_CHAT_MEMBER, OnRemoveWhisperMember);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_MAIN_BROADMSG, OnNewBroadcast);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_CHAT_ADD_PRIVATE_PLAYER, OnAddNewPrivatePlayer);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_HIDE_CHAT_PAGE, OnHideChatPage);
    }

    private void ShowError(string error)
    {
        UIManager.Instance.MessagePopUp(error);
    }

    /// <summary>
    /// Selected tabs get alpha 1 and the others get 0.5. The rest of the method runs only when the
    /// channel actually changes, so picking the current tab again does not rebuild the rows.
    /// </summary>
    private void SetSelectedToggleState(int toggleChannel)
    {
        Toggle tog;
        CanvasGroup toggleGroup;

        for (int i = 0; i < mChatTypeToggles.Length; i++)
        {
            tog = mChatTypeToggles[i];
            toggleGroup = tog.GetComponent<CanvasGroup>();
            // Tab index i belongs to channel i + 1. For example, toggleChannel 3 (private) selects
            // index 2.
            if (i == toggleChannel - 1)
            {
                mChatTypeToggles[i].isOn = true;
                toggleGroup.alpha = 1;
            }
            else
            {
                mChatTypeToggles[i].isOn = false;
                toggleGroup.alpha = 0.5f;
            }
        }
        var chatType = (ChatDataMgr.eChatType)toggleChannel;
        // The old rows are recycled before the new channel is drawn, so content from two channels
        // is never mixed in the list.
        if (mCurrentChannel != chatType)
        {
            ClearChatContent();

            mCurrentChannel = chatType;
            //显示代码
            if (mCurrentChannel == ChatDataMgr.eChatType.Chat_Guild)
            {
                mCurrentSelectedPlayer = 0;
                SetWhisperAreaVisible(false);

                // If the player cannot chat in a guild, the NoGuild label shows the not-joined
                // message and no history is loaded. The tab's red point is reset either way.
                if (ChatDataMgr.Instance.CanChatInGuild)
                {
                    mNoGuildGo.SetActive(false);
                    SwitchGuildChatPanel();
                }
                else
                {
                    mErrorText.text = KeywordsMgr.T("CHAT_MSG_NOT_JOINTED_GUILD");
                    mNoGuildGo.SetActive(true);
                }
                RedPointMgr.Instance.SetResStateRef(ERedPointIDs.EID_TAB_CHAT, (int)ChatDataMgr.eChatType.Chat_Guild, 0);
                ShowRedPoint((int)ChatDataMgr.eChatType.Chat_Guild);
            }
            else if (mCurrentChannel == ChatDataMgr.eChatType.Chat_World)
            {
                SetWhisperAreaVisible(false);
                mNoGuildGo.SetActive(false);
                mCurrentSelectedPlayer = 0;
                SwitchWorldChatPanel();
            }
            else if (mCurrentChannel == ChatDataMgr.eChatType.Chat_Private)
            {
                SetWhisperAreaVisible(true);

                // With no whisper members, the NoGuild label doubles as the empty-list message.
                if (ChatDataMgr.Instance.WhisperPlayersCount == 0)
                {
                    mErrorText.text = KeywordsMgr.T("CHAT_MSG_NO_PEOPLE");
                    mNoGuildGo.SetActive(true);
                }
                else
                {
                    mNoGuildGo.SetActive(false);
                    SwitchPrivateChatPanel();
                }

                // The Item template is itself a child of the list and pooled portraits are moved
                // to the parent, so a count above 1 means at least one real portrait is present.
                mPrivateAreaGo.SetActive(mPlayerPortraitArea.transform.childCount > 1); //根据用户数量主动显示和隐藏
                RedPointMgr.Instance.SetResStateRef(ERedPointIDs.EID_TAB_CHAT, (int)ChatDataMgr.eChatType.Chat_Private, 0);
                ShowRedPoint((int)ChatDataMgr.eChatType.Chat_Private);
            }
        }
    }

    /// <summary>
    /// The portrait area and the notice area are shown exclusively. Every portrait is recycled on
    /// each call, so the private channel rebuilds its portraits from scratch.
    /// </summary>
    private void SetWhisperAreaVisible(bool vis)
    {
        mPrivateAreaGo.SetActive(vis);
        mNoticeAreaGo.SetActive(!vis);
        CleanPortraits();
    }

    /// <summary>
    /// Destroys the timeline separators and parks the chat rows, hidden, under the list's parent,
    /// where the list layout no longer sees them. Resetting mPreMsgTime stops the next channel's
    /// first message from getting a separator measured against the old channel.
    /// </summary>
    private void ClearChatContent()
    {
        for (var i = 0; i < mTimeLineGoList.Count; i++)
        {
            Destroy(mTimeLineGoList[i]);
        }
        mTimeLineGoList.Clear();

        for (var i = 0; i < mChatGoList.Count; i++)
        {
            var go = mChatGoList[i];
            CleanFaceImgs(go);
            go.SetActive(false);
            // Rows are moved out of the list before being queued; a hidden row left in place would
            // still be a child of the list.
            go.transform.SetParent(mChatShowAreaGo.transform.parent);
            mGarbageChatGoes.Enqueue(go);
        }
        mChatGoList.Clear();

        for (var i = 0; i < mSelfChatGoList.Count; i++)
        {
            var go = mSelfChatGoList[i];
            CleanFaceImgs(go);
            go.SetActive(false);
            go.transform.SetParent(mChatShowAreaGo.transform.parent);
            mGarbageSelfChatGoes.Enqueue(go);
        }
        mSelfChatGoList.Clear();
        // With mPreMsgTime back at TIME_ZERO, SetChatTimeLine skips the gap check for the next
        // message.
        mPreMsgTime = TimeSync.TIME_ZERO;
    }

    /// <summary>
    /// Recycles every portrait into the pool and clears the show times. It also tells ChatDataMgr
    /// to reset its head-visibility state so that both sides agree that no heads are shown.
    /// </summary>
    private void CleanPortraits()
    {
        if (mPortraitGoList.Count > 0)
        {
            var iter = mPortraitGoList.GetEnumerator();
            while (iter.MoveNext())
            {
                var go = iter.Current.Value;
                go.SetActive(false);
                go.transform.SetParent(mPlayerPortraitArea.transform.parent);
                mGarbagePortraits.Enqueue(go);
            }
            mPortraitGoList.Clear();
        }

        mPortraitShowTimeDict.Clear();
        chatDataMgr.ResetPlayerHeadShowState();
    }

    /// <summary>
    /// Clears the rich-text label of a row before it is pooled or rotated, so reused rows start
    /// empty.
    /// </summary>
    private void CleanFaceImgs(GameObject go)
    {
        var parent = FindElementGo(go, "Item/ImgBubble/GrpContent/LblContent");
        if (parent == null)
        {
            return;
        }

        var textHref = parent.GetComponent<UITextHref>();
        textHref.Clear();
    }

    /// <summary>
    /// Rebuilds the world history, showing at most mMaxShowNum of the newest entries.
    /// </summary>
    private void SwitchWorldChatPanel()
    {
        var chatItems = ChatDataMgr.Instance.WorldChatList;
        // With 1200 entries and a cap of 1000, the loop starts at index 200. With 300 entries it
        // starts at 0.
        currentChatIndex = chatItems.Count <= mMaxShowNum ? 0 : (chatItems.Count - mMaxShowNum);
        for (var i = currentChatIndex; i < chatItems.Count; i++)
        {
            var item = chatItems[i];
            // A separator is considered only for entries that have both content and a sender,
            // which matches the entries ShowWorldChatContent actually draws.
            if (!string.IsNullOrEmpty(item.content) && !string.IsNullOrEmpty(item.sender))
            {
                SetChatTimeLine(item.recieveTime);
            }
            ShowWorldChatContent(item.playerId, item.sender, item.content, item.vipLv);
        }
    }

    /// <summary>
    /// Rebuilds the guild history under the same cap. Separators depend only on non-empty content,
    /// and rows are drawn even when the sender is empty.
    /// </summary>
    private void SwitchGuildChatPanel()
    {
        var chatItems = ChatDataMgr.Instance.GuildChatList;
        currentChatIndex = chatItems.Count <= mMaxShowNum ? 0 : (chatItems.Count - mMaxShowNum);
        for (var i = currentChatIndex; i < chatItems.Count; i++)
        {
            var item = chatItems[i];
            if (!string.IsNullOrEmpty(item.content))
            {
                SetChatTimeLine(item.recieveTime);
            }
            ShowGuildChatContent(item.playerId, item.title, item.sender, item.content, item.vipLv);
        }
    }

    /// <summary>
    /// Shows portraits for at most mMaxShowPortraitNum whisper members, then loads the chat record
    /// for one selected player.
    /// </summary>
    private void SwitchPrivateChatPanel()
    {
        var items = chatDataMgr.WhisperMembers;
        for (var i = 0; i < items.Count && i < mMaxShowPortraitNum; i++)
        {
            var item = items[i];
            ShowPlayerPortrait(item.playerId, item.nickName, item.newMsg);
        }

        ClearChatContent();
        // Without a pending target the newest player from ChatDataMgr is chosen; otherwise the
        // pending target is shown, selected and then consumed.
        if (mFirstShowPlayerId == 0)
        {
            SelectNewWhisperPlayer();
        }
        else
        {
            mNoGuildGo.SetActive(false);
            mCurrentSelectedPlayer = mFirstShowPlayerId;
            ShowWhisperRecord(mFirstShowPlayerId);
            ShowPlayerPortrait(mFirstShowPlayerId, chatDataMgr.GetPlayerName(mFirstShowPlayerId), false);
            SetPlayerPortraitSelected(mFirstShowPlayerId);
            mFirstShowPlayerId = 0;
        }
    }

    /// <summary>
    /// Picks the player that ChatDataMgr reports as latest. An id of 0 shows the empty message, and
    /// a player with no stored name is left unselected.
    /// </summary>
    private void SelectNewWhisperPlayer()
    {
        var playerId = chatDataMgr.GetLatestShowPlayer();
        if (playerId == 0)
        {
            mErrorText.text = KeywordsMgr.T("CHAT_MSG_NO_PEOPLE");
            mNoGuildGo.SetActive(true);
        }
        else
        {
            mNoGuildGo.SetActive(false);
            var name = chatDataMgr.GetPlayerName(playerId);
            // mCurrentSelectedPlayer is set before the portrait toggle is switched on, so
            // OnSelectPlayerPotrait sees the same id and does not reload the record a second time.
            if (!string.IsNullOrEmpty(name))
            {
                mCurrentSelectedPlayer = playerId;
                ShowPlayerPortrait(playerId, name, true);
                ShowWhisperRecord(playerId);
                SetPlayerPortraitSelected(playerId);
            }
        }
    }

    /// <summary>
    /// Replays a stored whisper record. Entries from the local player use the self layout, and a
    /// null record draws nothing.
    /// </summary>
    private void ShowWhisperRecord(int playerId)
    {
        var records = chatDataMgr.ReadWhisperRecord(playerId);
        if (records != null)
        {
            for (var i = 0; i < records.Count; i++)
            {
                var item = records[i];
                if (item.playerId == myId)
                {
                    ShowSelfPrivateContent(item.content);
                }
                else
                {
                    ShowOtherPrivateContent(item.playerId, item.sender, item.content);
                }
            }
        }
    }

    /// <summary>
    /// Moves the remove button to this player's portrait and rebinds its click to this id, then
    /// turns on the portrait's toggle. Players without a portrait are ignored.
    /// </summary>
    private void SetPlayerPortraitSelected(int playerId)
    {
        GameObject playerGo = null;
        if (mPortraitGoList.TryGetValue(playerId, out playerGo))
        {
            if (currentRemoveBtnGo != null)
            {
                currentRemoveBtnGo.SetActive(false);
            }
            currentRemoveBtnGo = FindElementGo(playerGo, "Button");
            currentRemoveBtnGo.SetActive(true);

            var removeBtn = currentRemoveBtnGo.GetComponent<Button>();
            RemoveAllButtonListeners(removeBtn);
            AddButtonEventListener(removeBtn, OnClickRemovePlayerBtn, playerId);

            var tog = playerGo.GetComponent<Toggle>();
            if (tog != null)
            {
                tog.onValueChanged.RemoveAllListeners();
                AddToggleEventListener(tog, OnSelectPlayerPotrait, playerId);
                // The remove button and its listener are set before the toggle is turned on,
                // because OnSelectPlayerPotrait skips rebinding them when the id has not changed.
                tog.isOn = true;
            }
        }
    }

    /// <summary>
    /// Returns the id with the smallest recorded show time. Ties go to the first id enumerated,
    /// because the comparison is strict, and an empty dictionary gives 0.
    /// </summary>
    private int GetMaxIdlePlayer()
    {
        var maxTime = float.MaxValue;
        var playerId = 0;
        var iter = mPortraitShowTimeDict.GetEnumerator();
        while (iter.MoveNext())
        {
            if (iter.Current.Value < maxTime)
            {
                maxTime = iter.Current.Value;
                playerId = iter.Current.Key;
            }
        }
        return playerId;
    }

    /// <summary>
    /// Adds or refreshes a portrait for a player. If the player is new and the cap is already
    /// reached, one existing portrait is evicted first.
    /// </summary>
    private void ShowPlayerPortrait(int playerId, string nickName, bool newMsg)
    {
        // With 20 portraits and a cap of 20, a new id evicts the player whose last
        // ShowPlayerPortrait call has the smallest Time.time. Refreshing an existing id evicts
        // nothing.
        if (!mPortraitGoList.ContainsKey(playerId) && mPortraitGoList.Count >= mMaxShowPortraitNum)
        {
            var idlePlayerId = GetMaxIdlePlayer();
            RemoveWhisperMember(idlePlayerId);
            chatDataMgr.SetPlayerHeadShowState(idlePlayerId, false);
        }

        if (mPortraitItem == null)
        {
            return;
        }

        var title = 0;
        var portraitFrameId = 0;
        // The first out value is treated as the portrait's special icon when it is positive. The
        // second value is not used here.
        chatDataMgr.GetPlayerId(playerId, out title, out portraitFrameId);
        chatDataMgr.SetPlayerHeadShowState(playerId, true);

        GameObject playerGo = null;
        if (!mPortraitGoList.TryGetValue(playerId, out playerGo))
        {
            if (mGarbagePortraits.Count > 0)
            {
                playerGo = mGarbagePortraits.Dequeue();
            }
            else
            {
                playerGo = Instantiate(mPortraitItem);
            }
            var toggle = playerGo.GetComponent<Toggle>();
            if (toggle != null)
            {
                toggle.isOn = false;
            }
            mPortraitGoList.Add(playerId, playerGo);
        }

        // Every call records the current Time.time, so a portrait that is refreshed often is the
        // last one to be evicted.
        if (mPortraitShowTimeDict.ContainsKey(playerId))
        {
            mPortraitShowTimeDict[playerId] = Time.time;
        }
        else
        {
            mPortraitShowTimeDict.Add(playerId, Time.time);
        }

        if (mPrivateAreaGo.activeSelf == false)
        {
            mPrivateAreaGo.SetActive(true);
        }

        playerGo.SetActive(true);
        playerGo.name = nickName;
        playerGo.transform.SetParent(mPlayerPortraitArea.transform);
        playerGo.transform.localScale = Vector3.one;

        var nameGo = FindElementGo(playerGo, "LblName");
        if (nameGo != null)
        {
            var nameTxt = nameGo.GetComponent<Text>();
            nameTxt.text = nickName;
        }

        // A positive first value from GetPlayerId replaces the portrait sprite. With 0, a pooled
        // portrait keeps whatever sprite it had before.
        if (title > 0)
        {
            var titleGo = FindElementGo(playerGo, "ImgPortrait");
            var titleImage = titleGo.GetComponent<Image>();
            titleImage.sprite = PortraitData.Instance.LoadSpecialIcon(title);
        }

        var tog = playerGo.GetComponent<Toggle>();
        if (tog != null)
        {
            tog.onValueChanged.RemoveAllListeners();
            AddToggleEventListener(tog, OnSelectPlayerPotrait, playerId);
        }
        ShowPlayerRedPoint(playerId);
    }

    /// <summary>
    /// Messages with playerId 0 or an empty sender are dropped before a row is created, so every
    /// world row that is drawn has a visible name with its title hidden.
    /// </summary>
    private void ShowWorldChatContent(int playerId, string sender, string content, int vipLv)
    {
        if (playerId == 0 || string.IsNullOrEmpty(sender))
        {
            return;
        }
        if (mChatContentItem == null)
        {
            return;
        }

        var chatItem = CreateChatItemGo(playerId, vipLv);
        var playerNameGo = FindElementGo(chatItem, "Name");
        if (playerId == 0)
        {
            DisActiveGo(playerNameGo);
        }
        else
        {
            ActiveGo(playerNameGo);
            //不显示Title
            var titleGo = FindElementGo(playerNameGo, "Title");
            titleGo.SetActive(false);
            SetPlayerName(playerId, sender, playerNameGo);
        }
        SetChatContent(chatItem, content);
    }

    /// <summary>
    /// Guild rows always show the name. A title of 0 hides the title badge, title 1 (leader) uses
    /// the leader sprite, and any other non-zero title uses the other sprite.
    /// </summary>
    private void ShowGuildChatContent(int playerId, int title, string sender, string content, int vipLv)
    {
        if (mChatContentItem == null)
        {
            return;
        }

        var chatItem = CreateChatItemGo(playerId, vipLv);
        var titleGo = FindElementGo(chatItem, "Name/Title");
        if (title == 0)
        {
            titleGo.SetActive(false);
        }
        else
        {
            var titleImage = FindElementGo(titleGo, "Image");
            var image = titleImage.GetComponent<Image>();

            // For example, title 3 (manager) takes the same sprite as title 2 (vice), because only
            // 1 is tested.
            MLManager.SetImage(image, title != ((int)eAllianceTitle.ALLIANCE_POSITION_LEADER) ? "chat_text_fuhui" : "chat_text_huizhang");
            titleGo.SetActive(true);
        }

        var nameGo = FindElementGo(chatItem, "Name");
        // A pooled row may come back with its name hidden from private use, so the name is
        // switched back on.
        if (!nameGo.activeSelf)
        {
            ActiveGo(nameGo);
        }

        SetPlayerName(playerId, sender, nameGo);
        SetChatContent(chatItem, content);
    }

    /// <summary>
    /// Draws the local player's whisper using the self template with the name hidden. It does
    /// nothing until that template has loaded.
    /// </summary>
    private void ShowSelfPrivateContent(string content)
    {
        if (mSelfChatContentItem == null)
        {
            return;
        }

        var go = CreateChatItemGo(myId, 0, true);
        var playerNameGo = FindElementGo(go, "Name");
        if (playerNameGo != null)
        {
            playerNameGo.SetActive(false);
        }

        SetChatContent(go, content);
    }

    /// <summary>
    /// Produces a row parented at the end of the list. Rows for the local player's id come from the
    /// self pool and the others from the other pool, and each list is capped at mMaxShowNum.
    /// </summary>
    private GameObject CreateChatItemGo(int playerId, int vipLv = 0, bool isPrivateChannel = false)
    {
        GameObject chatItem = null;
        if (playerId == myId)
        {
            // Below the cap, a pooled row is reused or a new one is instantiated. At the cap, the
            // oldest row at index 0 is cleared and moved to the end, so the list holds the newest
            // mMaxShowNum rows.
            if (mSelfChatGoList.Count < mMaxShowNum)
            {
                if (mGarbageSelfChatGoes.Count > 0)
                {
                    chatItem = mGarbageSelfChatGoes.Dequeue();
                    chatItem.SetActive(true);
                }
                else
                {
                    chatItem = Instantiate(mSelfChatContentItem);
                }

                mSelfChatGoList.Add(chatItem);
                chatItem.name = "selfChatItem";
                chatItem.transform.SetParent(mChatShowAreaGo.transform);
                chatItem.transform.localScale = Vector3.one;
            }
            else
            {
                // SetAsLastSibling keeps the visual order the same as the list order after the
                // rotation.
                chatItem = mSelfChatGoList[0];
                CleanFaceImgs(chatItem);
                mSelfChatGoList.RemoveAt(0);
                mSelfChatGoList.Add(chatItem);
                chatItem.transform.SetAsLastSibling();
                chatItem.SetActive(true);
            }

            if (mColorConfig != null)
            {
                var nameText = this.FindElement<Text>(chatItem, "Name/BtnName/LblName");
                if (nameText != null)
                {
                    nameText.color = mColorConfig.selfNameColor;
                }
                var contentText = this.FindElement<Text>(chatItem, "Item/ImgBubble/GrpContent/LblContent");
                if (contentText != null)
                {
                    contentText.color = mColorConfig.selfContentColor;
                }
            }
        }
        else
        {
            if (mChatGoList.Count < mMaxShowNum)
            {
                if (mGarbageChatGoes.Count > 0)
                {
                    chatItem = mGarbageChatGoes.Dequeue();
                    chatItem.SetActive(true);
                }
                else
                {
                    chatItem = Instantiate(mChatContentItem);
                }

                mChatGoList.Add(chatItem);
                chatItem.name = "ChatItem";
                chatItem.transform.SetParent(mChatShowAreaGo.transform);
                chatItem.transform.localScale = Vector3.one;
            }
            else
            {
                chatItem = mChatGoList[0];
                CleanFaceImgs(chatItem);
                mChatGoList.RemoveAt(0);
                mChatGoList.Add(chatItem);
                chatItem.transform.SetAsLastSibling();
                chatItem.SetActive(true);
            }

            // Other-player colours: private rows use the private colours, members of the local
            // player's current guild use the alliance colours, and everyone else uses the other
            // colours.
            if (mColorConfig != null)
            {
                var nameText = this.FindElement<Text>(chatItem, "Name/BtnName/LblName");
                var contentText = this.FindElement<Text>(chatItem, "Item/ImgBubble/GrpContent/LblContent");
                if (contentText != null)
                {
                    contentText.color = mColorConfig.selfContentColor;
                }
                if (isPrivateChannel)
                {
                    if (nameText != null)
                    {
                        nameText.color = mColorConfig.privateNameColor;
                    }
                    if (contentText != null)
                    {
                        contentText.color = mColorConfig.privateContentColor;
                    }
                }
                else
                {
                    // Each link in the chain is checked for null, so a player without a guild
                    // falls through to the other-player colours.
                    if (GameMgr.Instance.LocalPlayerInfo.GuildMgr != null &&
                        GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem != null &&
                        GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.GetMember(playerId) != null)
                    {
                        if (nameText != null)
                        {
                            nameText.color = mColorConfig.alliMemberNameColor;
                        }
                        if (contentText != null)
                        {
                            contentText.color = mColorConfig.alliMemberContentColor;
                        }
                    }
                    else
                    {
                        if (nameText != null)
                        {
                            nameText.color = mColorConfig.otherNameColor;
                        }
                        if (contentText != null)
                        {
                            contentText.color = mColorConfig.otherContentColor;
                        }
                    }
                }
            }

            // The VIP badge is set only for non-private rows with a positive level. The sprite
            // name is vip_ followed by the level, for example vip_3.
            if (!isPrivateChannel && vipLv > 0)
            {
                var vipGo = FindElementGo(chatItem, "Name/vip");
                if (vipGo != null)
                {
                    var vipImg = this.FindElement<Image>(vipGo, "Image");
                    if (vipImg != null)
                    {
                        vipImg.sprite = ResMgr.Instance.LoadSprite("res/atlas_maincity", "vip_" + vipLv);
                        ActiveGo(vipGo);
                    }
                }
            }
        }

        // Runs for both templates. A missing head child leaves the row without a head.
        FillHead(playerId, FindElementGo(chatItem, "Name/head"));

        return chatItem;
    }

    /// <summary>
    /// The local player's head comes from LocalPlayerInfo. Other heads come from ChatDataMgr and
    /// are hidden when its icon id is not positive.
    /// </summary>
    private void FillHead(int playerId, GameObject headGo)
    {
        if (headGo == null)
        {
            return;
        }

        if (playerId == myId)
        {
            UIUtility.FillPlayerSpecialIcon(GameMgr.Instance.LocalPlayerInfo.PortraitIconID, this.FindElement<Image>(headGo, "Icon"));
            UIUtility.FillPortraitFrame(GameMgr.Instance.LocalPlayerInfo.PortraitFrameIconID, this.FindElement<Image>(headGo, "Frame"));
            ActiveGo(headGo);
        }
        else
        {
            int playerIcon = 0;
            int playerFrame = 0;
            chatDataMgr.GetPlayerId(playerId, out playerIcon, out playerFrame);
            if (playerIcon > 0)
            {
                UIUtility.FillPlayerSpecialIcon(playerIcon, this.FindElement<Image>(headGo, "Icon"));
                UIUtility.FillPortraitFrame(playerFrame, this.FindElement<Image>(headGo, "Frame"));
                ActiveGo(headGo);
            }
            else
            {
                DisActiveGo(headGo);
            }
        }
    }

    /// <summary>
    /// Rebinds the name button so that a recycled row does not keep an earlier player's click data.
    /// </summary>
    private void SetPlayerName(int playerId, string sender, GameObject parent)
    {
        var nameBtnGo = FindElementGo(parent, "BtnName");
        Button nameBtn = nameBtnGo.GetComponent<Button>();
        RemoveAllButtonListeners(nameBtn);
        // The playerId and nickName keys are read back by OnClickPlayerName and by the popup
        // button handlers.
        Dictionary<string, object> data = new Dictionary<string, object>();
        data.Add("playerId", playerId);
        data.Add("nickName", sender);
        AddButtonEventListener(nameBtn, OnClickPlayerName, data);

        var nameGo = FindElementGo(nameBtnGo, "LblName");
        var nameTxt = nameGo.GetComponent<Text>();
        if (nameTxt != null)
        {
            nameTxt.text = sender;
        }
    }

    /// <summary>
    /// Chooses the label sizing from the measured width, then sets the text.
    /// </summary>
    private void SetChatContent(GameObject go, string content)
    {
        var contentGo = FindElementGo(go, "Item/ImgBubble/GrpContent/LblContent");
        var contentTxt = contentGo.GetComponent<UITextHref>();
        var txtWidth = contentTxt.CalcWidth(content);
        var contentFitter = contentGo.GetComponent<ContentSizeFitter>();
        // A width of 300 switches to a fixed width of 500 so the text wraps. A width of 120 keeps
        // the preferred-size fit, so the bubble hugs the text.
        if (txtWidth >= 250f) //实际拉出来超过250
        {
            contentFitter.horizontalFit = ContentSizeFitter.FitMode.Unconstrained;
            var rt = contentGo.GetComponent<RectTransform>();
            var size = rt.sizeDelta;
            size.x = 500;
            rt.sizeDelta = size;
        }
        else
        {
            contentFitter.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
        }
        if (contentTxt != null)
        {
            contentTxt.SetText(content);
        }
    }

    /// <summary>
    /// Receive time of the previous message in the current list, or TIME_ZERO right after a clear.
    /// </summary>
    DateTime mPreMsgTime = TimeSync.TIME_ZERO;

    /// <summary>
    /// Inserts a time separator before a message that arrives at least five minutes after the
    /// previous one, then stores this message's time as the new previous time.
    /// </summary>
    private void SetChatTimeLine(DateTime revTime)
    {
        if (mPreMsgTime != TimeSync.TIME_ZERO)
        {
            // The division keeps whole seconds. From 10:00:00 to 10:05:30 gives 330 s, which is
            // 5.5 minutes and adds a separator; 299 s is about 4.98 minutes and does not. An
            // earlier time gives a negative gap and no separator.
            var betweenTime = (revTime - mPreMsgTime).Ticks / TimeSpan.TicksPerSecond;
            var betweenTimeMinute = betweenTime / 60f; //换算成分钟

            if (betweenTimeMinute >= 5.0f)
            {
                var newGo = GameObject.Instantiate(mChatTimeLineTemplate);
                newGo.transform.SetParent(mChatTimeLineTemplate.transform.parent);
                newGo.transform.localScale = Vector3.one;
                newGo.SetActive(true);
                var lblGo = FindElementGo(newGo, "LblTime");
                if (lblGo != null)
                {
                    var lblText = lblGo.GetComponent<Text>();
                    lblText.text = revTime.ToShortTimeString();
                }
                mTimeLineGoList.Add(newGo);
            }
        }
        mPreMsgTime = revTime;
    }

    /// <summary>
    /// Only messages from the currently selected whisper player are drawn. They use the
    /// other-player template with the name hidden.
    /// </summary>
    private void ShowOtherPrivateContent(int playerId, string sender, string content)
    {
        if (mChatContentItem == null)
        {
            return;
        }

        if (mCurrentSelectedPlayer != playerId) //只显示当前选择好友的密聊信息
        {
            return;
        }

        var newItemGo = CreateChatItemGo(playerId, 0, true);
        var playerNameGo = FindElementGo(newItemGo, "Name");
        if (playerNameGo != null)
        {
            playerNameGo.SetActive(false);
        }

        var contentGo = FindElementGo(newItemGo, "Item/ImgBubble/GrpContent/LblContent");
        var contentTxt = contentGo.GetComponent<Text>();
        if (contentTxt != null)
        {
            contentTxt.text = content;
        }

        SetChatContent(newItemGo, content);
    }

    /// <summary>
    /// Maps a title to a sprite from the default sprite package: leader and vice each have a
    /// sprite, and every other value returns null.
    /// </summary>
    private Sprite GetTitleImage(int title)
    {
        var titleType = (eAllianceTitle)title;
        switch (titleType)
        {
            case eAllianceTitle.ALLIANCE_POSITION_LEADER:
                {
                    return ResMgr.Instance.LoadSprite(MLManager.default_sprite_package, "chat_text_huizhang");
                }
            case eAllianceTitle.ALLIANCE_POSITION_VICE:
                {
                    return ResMgr.Instance.LoadSprite(MLManager.default_sprite_package, "chat_text_fuhui");
                }
        }
        return null;
    }

    /// <summary>
    /// Opens the fellow view page as an overlapping page for the given id.
    /// </summary>
    private void OpenViewFellowPage(int fellowId)
    {
        var param = new JSONObject();
        param.AddBoolField("overlap", true);
        param.AddField("FellowId", fellowId);

        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_VIEW_FELLOW, param);
    }

    /// <summary>
    /// The id is stored before the panel loads, because the async completion reads mCurViewEquip
    /// rather than a parameter.
    /// </summary>
    private void OpenViewEquipPage(int equipId)
    {
        mCurViewEquip = equipId;
        if (mEquipInfoGo == null)
        {
            ResMgr.Instance.LoadGameObjectAsset("ui/chat", "ChatEquipUIPage", OnEquipInfoGoCompleted);
        }
        else
        {
            SetEquipInfo();
        }
    }

    //装备信息预览页面
    private void OnEquipInfoGoCompleted(GameObject go)
    {
        if (go == null)
        {
            return;
        }

        // The panel is placed at a fixed local position under the page root and starts hidden.
        // SetEquipInfo shows it only if the item id resolves.
        mEquipInfoGo = go;
        mEquipInfoGo.transform.SetParent(mRoot.transform);
        mEquipInfoGo.transform.localPosition = new Vector3(-301, 220, 0);
        mEquipInfoGo.transform.localScale = Vector3.one;
        DisActiveGo(mEquipInfoGo);
        SetEquipInfo();
    }

    /// <summary>
    /// Fills the preview panel for mCurViewEquip. An unknown item id leaves the panel as it was.
    /// </summary>
    private void SetEquipInfo()
    {
        ItemTable itemTable = DataTableMgr.Instance.GetItemTable(mCurViewEquip);
        if (itemTable == null)
        {
            return;
        }
        ActiveGo(mEquipInfoGo);

        //关闭按钮
        GameObject back = FindElementGo(mEquipInfoGo, "BtnBack");
        Button closeBtn = back.GetComponent<Button>();
        AddButtonEventListener(closeBtn, OnClickHideEquipInfoPage);

        //物品名称
        GameObject goGo = FindElementGo(mEquipInfoGo, "GrpEquip/Name");
        Text nameLbl = goGo.GetComponent<Text>();
        nameLbl.text = itemTable.Name;

        //物品图片
        goGo = FindElementGo(mEquipInfoGo, "GrpEquip/ImgEquip");
        Image img = goGo.GetComponent<Image>();
        UIUtility.FillIcon(mCurViewEquip, img);

        //物品品质边框
        goGo = FindElementGo(mEquipInfoGo, "GrpEquip/ImgFrame");
        Image frame = goGo.GetComponent<Image>();
        UIUtility.FillFrameByQuality(itemTable.Quality, frame);

        //套装
        goGo = FindElementGo(mEquipInfoGo, "Suit");
        // The suit, part and fellow lines are hidden first and are revealed only when their table
        // rows are found.
        goGo.SetActive(false);
        Text suit = goGo.GetComponent<Text>();

        //装备部位
        goGo = FindElementGo(mEquipInfoGo, "Part");
        goGo.SetActive(false);
        Text part = goGo.GetComponent<Text>();

        //伙伴专属
        goGo = FindElementGo(mEquipInfoGo, "Fellow");
        goGo.SetActive(false);
        Text fellow = goGo.GetComponent<Text>();

        //装备表数据
        EquipTable equipTable = DataTableMgr.Instance.GetEquipTable(mCurViewEquip);
        // Without an equip table row, only the name, icon and quality frame are shown.
        if (equipTable != null)
        {
            part.text = KeywordsMgr.T("MSG_PART") + VirtualItem.GetPosDes(equipTable.Pos);
            ActiveGo(part.gameObject);

            //套装名称
            EquipGroupTable equipTab = DataTableMgr.Instance.GetEquipGroupTable(equipTable.EquipGroupId);
            if (equipTab != null)
            {
                suit.text = "【" + equipTab.EquipGroupName + KeywordsMgr.T("MSG_SUIT") + "】";
                ActiveGo(suit.gameObject);
            }

            //伙伴名称
            ItemTable fellowTableData = DataTableMgr.Instance.GetItemTable(equipTable.ExclusiveId);
            if (fellowTableData != null)
            {
                fellow.text = "【" + fellowTableData.Name + KeywordsMgr.T("MSG_FELLOW_EXCLUSIVE") + "】";
                ActiveGo(fellow.gameObject);
            }
        }
    }

    //关闭查看装备信息
    void OnClickHideEquipInfoPage()
    {
        if (mEquipInfoGo == null)
        {
            return;
        }

        DisActiveGo(mEquipInfoGo);
    }

    #region Events

    /// <summary>
    /// Item id shown by the equipment preview panel.
    /// </summary>
    private int mCurViewEquip;
    /// <summary>
    /// Remove button of the currently selected portrait, hidden again when another portrait takes
    /// over.
    /// </summary>
    private GameObject currentRemoveBtnGo = null;

    /// <summary>
    /// Treats a notice link name as an item id. Equipment opens the preview panel, fellows open the
    /// fellow page, and other item types are ignored.
    /// </summary>
    private void OnHrefClick(string hrefName)
    {
        if (string.IsNullOrEmpty(hrefName))
        {
            return;
        }

        // int.Parse throws a FormatException on a non-numeric href.
        var id = int.Parse(hrefName);
        var itemTable = DataTableMgr.Instance.GetItemTable(id);
        if (itemTable == null)
        {
            return;
        }

        if ((ItemObtainTable.ITEM_TYPE)itemTable.ItemType == ItemObtainTable.ITEM_TYPE.EQUIP)
        {
            OpenViewEquipPage(id);
        }
        else if ((ItemObtainTable.ITEM_TYPE)itemTable.ItemType == ItemObtainTable.ITEM_TYPE.FELLOW)
        {
            OpenViewFellowPage(id);
        }
    }

    private void OnScrollChatContent(Vector2 pos)
    {
    }

    private void OnScrollPlayerHead(Vector2 pos)
    {
    }

    private void OnClickHidePopup()
    {
        mPopupGo.SetActive(false);
    }

    /// <summary>
    /// Runs when a portrait toggle changes. Switching to a different player reloads that player's
    /// record and moves the remove button to the new portrait.
    /// </summary>
    private void OnSelectPlayerPotrait(Toggle tog, bool isOn, object obj)
    {
        int playerId = (int)obj;
        // When the toggle belongs to the player already selected, no reload happens and only the
        // red point block below runs.
        if (mCurrentSelectedPlayer != playerId)
        {
            mCurrentSelectedPlayer = playerId;

            if (currentRemoveBtnGo != null)
            {
                currentRemoveBtnGo.SetActive(false);
            }

            ClearChatContent();
            ShowWhisperRecord(mCurrentSelectedPlayer);

            var togGo = tog.gameObject;
            currentRemoveBtnGo = FindElementGo(togGo, "Button");
            if (currentRemoveBtnGo != null)
            {
                currentRemoveBtnGo.SetActive(isOn);
                if (isOn)
                {
                    var removeBtn = currentRemoveBtnGo.GetComponent<Button>();
                    RemoveAllButtonListeners(removeBtn);
                    AddButtonEventListener(removeBtn, OnClickRemovePlayerBtn, obj);
                }
            }
        }

        // Selecting a portrait clears that player's red point, both in RedPointMgr and on the
        // portrait.
        if (isOn)
        {
            RedPointMgr.Instance.SetResStateRef(ERedPointIDs.EID_PRIVATE_CHAT_PLAYER_TAB, mCurrentSelectedPlayer, 0);
            ShowPlayerRedPoint(mCurrentSelectedPlayer);
        }
    }

    /// <summary>
    /// Only tells ChatDataMgr to delete the player. The portrait is removed only through
    /// RemoveWhisperMember.
    /// </summary>
    private void OnClickRemovePlayerBtn(object obj)
    {
        var playerId = (int)obj;
        chatDataMgr.DeleteWhisperPlayer(playerId);
    }

    /// <summary>
    /// Opens the popup next to the clicked name, for other players only, and binds the popup
    /// buttons to the clicked player's data.
    /// </summary>
    private void OnClickPlayerName(Button btn, object data)
    {
        var dict = (Dictionary<string, object>)data;
        var playerId = (int)dict["playerId"];
        if (playerId == myId)
        {
            return;
        }

        if (mPopupGo != null)
        {
            var pos = Input.mousePosition;
            var btnRT = btn.gameObject.GetComponent<RectTransform>();
            var popupRT = mPopupGo.GetComponent<RectTransform>();
            var position = Vector3.zero;
            // On a 1920x1080 screen with a ratio of 1, a mouse at (1200, 700) and a button 100
            // wide, the popup lands at (40, 160).
            position.x = pos.x - Screen.width * DeviceInfo.s_Ratio / 2 - btnRT.rect.width * 2;
            position.y = pos.y - Screen.height / 2;
            popupRT.localPosition = position;

            mPopupGo.SetActive(true);

            if (mViewPlayerBtn != null)
            {
                RemoveAllButtonListeners(mViewPlayerBtn);
                AddButtonEventListener(mViewPlayerBtn, OnClickViewPlayerBtn, data);
            }
            if (mMakeFriendBtn != null)
            {
                RemoveAllButtonListeners(mMakeFriendBtn);
                AddButtonEventListener(mMakeFriendBtn, OnClickMakeFriendBtn, data);
            }
            // Players that ChatDataMgr reports as forbidden get no whisper button.
            if (chatDataMgr.IsForbiddenPlayer(playerId))
            {
                if (mWhisperBtn != null)
                {
                    DisActiveGo(mWhisperBtn.gameObject);
                }
            }
            else
            {
                if (mWhisperBtn != null)
                {
                    ActiveGo(mWhisperBtn.gameObject);
                    RemoveAllButtonListeners(mWhisperBtn);
                    AddButtonEventListener(mWhisperBtn, OnClickWhisperBtn, data);
                }
            }
        }
    }

    private bool requestingViewPlayer = false;

    /// <summary>
    /// Hides the popup, then requests the player's team info over RPC, with OnViewPlayerResponse as
    /// the callback.
    /// </summary>
    private void OnClickViewPlayerBtn(object data)
    {
        mPopupGo.SetActive(false);

        if (requestingViewPlayer)
        {
            return;
        }

        var dict = (Dictionary<string, object>)data;
        var playerId = (int)dict["playerId"];

        GameMgr.Instance.rpc.Call("get_active_team_common_info", new object[] { playerId }, OnViewPlayerResponse);
    }

    /// <summary>
    /// A non-zero result code at index 0 is ignored. On success the whole response is passed to the
    /// view-player page.
    /// </summary>
    private void OnViewPlayerResponse(JSONObject response)
    {
        var result = (int)response[0].n;
        if (result != 0)
        {
            return;
        }
        JSONObject param = new JSONObject();
        param.AddBoolField("overlap", true);
        param.AddField("playerData", response);

        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_VIEW_PLAYER, param);
    }

    private void OnClickMakeFriendBtn(object data)
    {
        mPopupGo.SetActive(false);
    }

    /// <summary>
    /// Marks the player as the pending whisper target and switches to the private tab, which then
    /// shows and selects that player.
    /// </summary>
    private void OnClickWhisperBtn(object data)
    {
        mPopupGo.SetActive(false);

        var dict = (Dictionary<string, object>)data;
        var playerId = (int)dict["playerId"];
        var nickName = (string)dict["nickName"];
        ChatDataMgr.Instance.ChangeWhisperState(playerId, nickName, false);
        mFirstShowPlayerId = playerId;

        SetSelectedToggleState((int)ChatDataMgr.eChatType.Chat_Private);
    }

    /// <summary>
    /// Toggles the face panel each time the button is clicked.
    /// </summary>
    private void OnClickFaceBtn(Button btn)
    {
        if (mFaceAreaGo == null)
        {
            return;
        }
        mFaceAreaGo.SetActive(!mFaceAreaGo.activeSelf);
    }

    /// <summary>
    /// Sends the trimmed input on the current channel after cooldown and content checks. The input
    /// is cleared only after a send goes through.
    /// </summary>
    private void OnClickSendBtn(Button btn)
    {
        if (mInputField == null)
        {
            return;
        }

        var content = mInputField.text.Trim();
        var currentTime = Time.time;
        switch (mCurrentChannel)
        {
            case ChatDataMgr.eChatType.Chat_World:
                {
                    if (ChatDataMgr.Instance.CanChatInWorld)
                    {
                        // Cooldowns use Time.time, at 5 s for world and 2.5 s for guild and
                        // private. A send at 10.0 blocks a world send at 14.9, since 4.9 ≤ 5, and
                        // allows one at 15.1.
                        if (currentTime - mPreSendWorldChatTime <= 5f)
                        {
                            ShowError(KeywordsMgr.T("CHAT_MSG_WORLD_CD_TIME"));
                            return;
                        }
                        if (checkContent(content))
                        {
                            // The sensitive-word result goes along with the message. When it is
                            // true, the line is also reported and echoed locally with the current
                            // time.
                            chatDataMgr.SendChat(ChatDataMgr.eChatType.Chat_World, content, IsContainSensitiveWord(content));
                            if (IsContainSensitiveWord(content))
                            {
                                GameMgr.Instance.LocalPlayerInfo.SendCheat(ECheatType.CHEAT_SENSITIVEWORD);
                                SetChatTimeLine(TimeSync.LocalDateTime);
                                ShowWorldChatContent(myId, myName, content, 0);
                            }
                            mInputField.text = string.Empty;
                            mPreSendWorldChatTime = currentTime;
                        }
                    }
                    else
                    {
                        ShowError(string.Format(KeywordsMgr.T("CHAT_MSG_NOT_OPEN_WORLD"), ChatDataMgr.Instance.OpenWorldChatLevel));
                    }
                }
                break;
            case ChatDataMgr.eChatType.Chat_Guild:
                {
                    if (ChatDataMgr.Instance.CanChatInGuild)
                    {
                        if (currentTime - mPreSendGuildChatTime <= 2.5f)
                        {
                            ShowError(KeywordsMgr.T("CHAT_MSG_GUILD_CD_TIME"));
                            return;
                        }
                        if (checkContent(content))
                        {
                            ChatDataMgr.Instance.SendChat(ChatDataMgr.eChatType.Chat_Guild, content, IsContainSensitiveWord(content));
                            if (IsContainSensitiveWord(content))
                            {
                                GameMgr.Instance.LocalPlayerInfo.SendCheat(ECheatType.CHEAT_SENSITIVEWORD);
                                SetChatTimeLine(TimeSync.LocalDateTime);
                                ShowGuildChatContent(myId,
                                    GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.CurrentMember.Position,
                                    myName, content, 0);
                            }
                            mInputField.text = string.Empty;
                            mPreSendGuildChatTime = currentTime;
                        }
                    }
                    else
                    {
                        ShowError(KeywordsMgr.T("CHAT_MSG_NOT_JOINTED_GUILD"));
                    }
                }
                break;
            case ChatDataMgr.eChatType.Chat_Private:
                {
                    if (currentTime - mPreSendPrivateChatTime <= 2.5f)
                    {
                        ShowError(KeywordsMgr.T("CHAT_MSG_PRIVATE_CD_TIME"));
                        return;
                    }
                    if (mCurrentSelectedPlayer <= 0)
                    {
                        ShowError(KeywordsMgr.T("CHAT_MSG_NOT_WHISPER_MEMBER"));
                        return;
                    }
                    if (checkContent(content))
                    {
                        // Whispers send both the face-replaced text and the raw content. The
                        // face-replaced text is always echoed locally.
                        var msg = chatDataMgr.ReplaceChatFace(content);
                        chatDataMgr.SendWhisperChat(myId, msg, content, mCurrentSelectedPlayer, IsContainSensitiveWord(content));
                        if (IsContainSensitiveWord(content))
                        {
                            GameMgr.Instance.LocalPlayerInfo.SendCheat(ECheatType.CHEAT_SENSITIVEWORD);
                        }
                        ShowSelfPrivateContent(msg);
                        mInputField.text = string.Empty;
                        mPreSendPrivateChatTime = currentTime;
                    }
                }
                break;
        }
    }

    //当返回true,说明内容中敏感词过多，需要把全部内容处理
    private bool IsContainSensitiveWord(string content)
    {
        var maxReplaceNum = 3;//超出aReplaceKewwordsNum就屏蔽整句消息
        var curReplaceNum = 0;

        // Counts the keywords found in the content. With keywords A, B, C and D and content
        // containing A, B and C, the check at i = 3 sees 3 and returns true.
        var keywordsString = DataTableMgr.Instance.GetSensitiveWordList();
        for (var i = 0; i < keywordsString.Count; i++)
        {
            // The limit is tested before each keyword, so the method returns true only when three
            // matches are counted while a keyword remains to check.
            if (curReplaceNum == maxReplaceNum)
            {
                return true;
            }
            if (content.Contains(keywordsString[i]))
            {
                curReplaceNum++;
            }
        }
        return false;
    }

    /// <summary>
    /// An empty trimmed string or one longer than MaxContentLength shows an error and blocks the
    /// send.
    /// </summary>
    private bool checkContent(string content)
    {
        if (content.Length == 0)
        {
            ShowError(KeywordsMgr.T("CHAT_MSG_EMPTY"));
            return false;
        }
        else if (content.Length > ChatDataMgr.Instance.MaxContentLength)
        {
            ShowError(KeywordsMgr.T("CHAT_MSG_OVER_LENGTH"));
            return false;
        }
        return true;
    }

    private void OnClickVoiceBtn(Button btn)
    {
    }

    private void OnClickkRecordBtn(Button btn)
    {

    }

    /// <summary>
    /// Closing dispatches HIDE_CHAT_BUTTON first; SHOW_CHAT_BUTTON is dispatched afterwards, so
    /// listeners end up showing the button.
    /// </summary>
    private void OnClickCloseBtn(Button btn)
    {
        Close(null);
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)LOGIC_EVENT.SHOW_CHAT_BUTTON, 0));
    }

    /// <summary>
    /// Rewrites the input as the user types: it caps the length and replaces keywords. Input that
    /// is empty or only whitespace is left untouched.
    /// </summary>
    private void OnInputChangeText(string content)
    {
        if (string.IsNullOrEmpty(mInputField.text.Trim()))
        {
            return;
        }
        // For example, with a maximum of 50, a 60-character entry is cut down to its first 50
        // characters before filtering.
        if (content.Length >= ChatDataMgr.Instance.MaxContentLength)
        {
            content = content.Substring(0, ChatDataMgr.Instance.MaxContentLength);
        }

        string tempContent = FilterKeyWords.ReplaceKeywords(content);

        mInputField.text = tempContent;
    }

    /// <summary>
    /// Only the tab being switched on acts; the tab being switched off is ignored, so each switch
    /// renders once.
    /// </summary>
    private void OnChatTypeChanged(bool isOn, object obj)
    {
        if (isOn)
        {
            var toggleStatus = (int)obj;
            SetSelectedToggleState(toggleStatus);
        }
    }
    #endregion

    #region RedPoint

    /// <summary>
    /// Attaches the per-player red point to a portrait, sized from its ImgPortrait rectangle.
    /// Players without a portrait are skipped.
    /// </summary>
    private void ShowPlayerRedPoint(int playerId)
    {
        GameObject go;
        if (mPortraitGoList.TryGetValue(playerId, out go))
        {
            RectTransform portraitRect = this.FindElement<RectTransform>(go, "ImgPortrait");
            if (portraitRect != null)
            {
                RedPointMgr.Instance.AddRedPoint(go, ERedPointIDs.EID_PRIVATE_CHAT_PLAYER_TAB, playerId, portraitRect.rect.width, portraitRect.rect.height);
            }
        }
    }

    /// <summary>
    /// Maps a channel to its tab name and attaches that tab's red point. Channels outside the three
    /// do nothing.
    /// </summary>
    private void ShowRedPoint(int chatType)
    {
        string name = string.Empty;
        switch ((ChatDataMgr.eChatType)chatType)
        {
            case ChatDataMgr.eChatType.Chat_Private:
                {
                    name = mChatTagTypeStr[2];
                }
                break;
            case ChatDataMgr.eChatType.Chat_Guild:
                {
                    name = mChatTagTypeStr[1];
                }
                break;
            case ChatDataMgr.eChatType.Chat_World:
                {
                    name = mChatTagTypeStr[0];
                }
                break;
            default:
                return;
        }
        GameObject go = FindElementGo(string.Format("PublicChatUIPage/GrpFrame/GrpTap/{0}", name));
        if (go == null)
        {
            return;
        }

        RectTransform backgroundRect = FindElementGo(go, "Background").GetComponent<RectTransform>();
        // The background height and negative width are passed as the red point's placement values.
        RedPointMgr.Instance.AddRedPoint(go, ERedPointIDs.EID_TAB_CHAT, chatType, backgroundRect.rect.height, -backgroundRect.rect.width);
    }

    #endregion

    /// <summary>
    /// Appends a live world message only while the world tab is showing. The sender, content and
    /// playerId keys are required, and vipLv is optional.
    /// </summary>
    private void OnNewWorldChat(CoreEvent evt)
    {
        if (mCurrentChannel == ChatDataMgr.eChatType.Chat_World)
        {
            var msgData = (Dictionary<string, string>)evt.Data;
            var sender = msgData["sender"];
            var content = msgData["content"];
            // int.Parse throws on a malformed id, and a missing key throws when the dictionary is
            // indexed.
            var playerId = int.Parse(msgData["playerId"]);
            var vipLv = 0;
            if (msgData.ContainsKey("vipLv"))
            {
                vipLv = int.Parse(msgData["vipLv"]);
            }
            if (!string.IsNullOrEmpty(content) && !string.IsNullOrEmpty(sender))
            {
                SetChatTimeLine(TimeSync.LocalDateTime);
            }
            ShowWorldChatContent(playerId, sender, content, vipLv);
        }
    }

    /// <summary>
    /// Handles an incoming whisper. A sender other than the selected player gets a per-player red
    /// point, and the tab red point is raised when another channel is showing.
    /// </summary>
    private void OnNewPrivateChat(CoreEvent evt)
    {
        var msgData = (Dictionary<string, string>)evt.Data;
        var sender = msgData["sender"];
        var content = msgData["content"];
        var playerId = int.Parse(msgData["playerId"]);

        // A whisper from the selected player raises no red point, since that conversation is
        // already on screen.
        if (mCurrentSelectedPlayer != playerId)
        {
            RedPointMgr.Instance.SetResStateRef(ERedPointIDs.EID_PRIVATE_CHAT_PLAYER_TAB, playerId, 1);
        }

        if (mCurrentChannel == ChatDataMgr.eChatType.Chat_Private)
        {
            if (mNoGuildGo.activeSelf)
            {
                mNoGuildGo.SetActive(false);
            }

            if (mCurrentSelectedPlayer == playerId) //只显示当前选择好友的密聊信息
            {
                ShowOtherPrivateContent(playerId, sender, content);
            }

            // Creating or refreshing the portrait may evict the least recently shown one and makes
            // the private area visible.
            ShowPlayerPortrait(playerId, sender, true);
        }
        else
        {
            RedPointMgr.Instance.SetResStateRef(ERedPointIDs.EID_TAB_CHAT, (int)ChatDataMgr.eChatType.Chat_Private, 1);
            ShowRedPoint((int)ChatDataMgr.eChatType.Chat_Private);
        }
    }

    /// <summary>
    /// Appends a live guild message while the guild tab is showing; otherwise it raises the guild
    /// tab's red point.
    /// </summary>
    private void OnNewGuildChat(CoreEvent evt)
    {
        if (mCurrentChannel == ChatDataMgr.eChatType.Chat_Guild)
        {
            var msgData = (Dictionary<string, string>)evt.Data;
            var title = int.Parse(msgData["title"]);
            var sender = msgData["sender"];
            var content = msgData["content"];
            var playerId = int.Parse(msgData["playerId"]);
            var vipLv = 0;
            if (msgData.ContainsKey("vipLv"))
            {
                vipLv = int.Parse(msgData["vipLv"]);
            }
            if (!string.IsNullOrEmpty(content))
            {
                SetChatTimeLine(TimeSync.LocalDateTime);
            }
            ShowGuildChatContent(playerId, title, sender, content, vipLv);
        }
        else
        {
            RedPointMgr.Instance.SetResStateRef(ERedPointIDs.EID_TAB_CHAT, (int)ChatDataMgr.eChatType.Chat_Guild, 1);
            ShowRedPoint((int)ChatDataMgr.eChatType.Chat_Guild);
        }
    }

    /// <summary>
    /// Removes a whisper player's portrait and then either shows a player that ChatDataMgr holds
    /// back or selects a new latest player.
    /// </summary>
    private void OnRemoveWhisperMember(CoreEvent evt)
    {
        var playerId = (int)evt.Data;
        RemoveWhisperMember(playerId);

        int currentPlayerId;
        string name;
        // When ChatDataMgr has a hidden player, that player's portrait takes the freed slot and is
        // selected.
        if (chatDataMgr.GetHidePlayer(out currentPlayerId, out name))
        {
            ShowPlayerPortrait(currentPlayerId, name, false);
            SetPlayerPortraitSelected(currentPlayerId);
        }
        else
        {
            ClearChatContent();
            SelectNewWhisperPlayer();
        }

        // The private area stays visible only while a portrait other than the template remains,
        // and the selection is reset to 0 once it is hidden.
        mPrivateAreaGo.SetActive(mPlayerPortraitArea.transform.childCount > 1);
        if (!mPrivateAreaGo.activeSelf)
        {
            mCurrentSelectedPlayer = 0;
        }
    }

    /// <summary>
    /// Recycles a player's portrait into the pool. The player's show time is dropped even when no
    /// portrait exists.
    /// </summary>
    void RemoveWhisperMember(int playerId)
    {
        GameObject playerGo = null;
        if (mPortraitGoList.TryGetValue(playerId, out playerGo))
        {
            playerGo.SetActive(false);
            playerGo.transform.SetParent(mPlayerPortraitArea.transform.parent);
            mGarbagePortraits.Enqueue(playerGo);
            mPortraitGoList.Remove(playerId);
        }
        mPortraitShowTimeDict.Remove(playerId);
    }

    /// <summary>
    /// Starts a new marquee. The width and pass count are reset so that Update measures again and
    /// allows six passes.
    /// </summary>
    private void OnNewBroadcast(CoreEvent evt)
    {
        if (mNoticeText != null)
        {
            var msg = (string)evt.Data;
            SetNoticeText(msg);
            mNoticeTotalW = 0;
            mScrollTimes = 0;
        }
    }

    /// <summary>
    /// Stores the text that Update checks. Empty text stops the marquee, and a page without a
    /// notice label ignores the call.
    /// </summary>
    private void SetNoticeText(string content)
    {
        if (mNoticeText != null)
        {
            mCurrentNoticeContent = content;
            mNoticeText.text = mCurrentNoticeContent;
        }
    }

    /// <summary>
    /// Takes a playerId and name pair from the event and makes that player the pending whisper
    /// target before switching to the private tab.
    /// </summary>
    private void OnAddNewPrivatePlayer(CoreEvent evt)
    {
        var dict = (Dictionary<string, object>)evt.Data;
        var playerId = (int)dict["playerId"];
        var name = (string)dict["name"];
        ChatDataMgr.Instance.ChangeWhisperState(playerId, name, false);
        mFirstShowPlayerId = playerId;
        SetSelectedToggleState((int)ChatDataMgr.eChatType.Chat_Private);
    }

    /// <summary>
    /// Closes the page and shows the chat button again, the same way as the close buttons.
    /// </summary>
    private void OnHideChatPage(CoreEvent evt)
    {
        Close(null);
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)LOGIC_EVENT.SHOW_CHAT_BUTTON, 0));
    }

    #region Face
    /// <summary>
    /// Appends the clicked face's UserData string to the input and closes the face panel.
    /// </summary>
    void OnClickFaceItem(Button btn, object userData)
    {
        var faceId = (string)userData;
        mFaceAreaGo.SetActive(false);

        var content = mInputField.text;
        content += faceId;
        mInputField.text = content;
    }

    /// <summary>
    /// Hides the face panel when its background is clicked.
    /// </summary>
    void OnClickHideFacePanel()
    {
        DisActiveGo(mFaceAreaGo);
    }

    #endregion

    #region 弹幕 danmu

    /// <summary>
    /// The shut state greys the button with a grey material and shows the shut label.
    /// </summary>
    void ShowShutBtnDanmu()
    {
        var image = this.FindElement<Image>(mRoot, "GrpFrame/BtnDanmu");
        UIUtility.FillGreyMaterial(image);

        var text = this.FindElement<Text>(mRoot, "GrpFrame/BtnDanmu/Text");
        FillText(text, KeywordsMgr.T( "MSG_DANMU_SHUT"));
    }

    /// <summary>
    /// Setting the material to null removes the grey material applied by ShowShutBtnDanmu.
    /// </summary>
    void ShowOpenBtnDanmu()
    {
        var image = this.FindElement<Image>(mRoot, "GrpFrame/BtnDanmu");
        image.material = null;

        var text = this.FindElement<Text>(mRoot, "GrpFrame/BtnDanmu/Text");
        FillText(text, KeywordsMgr.T("MSG_DANMU_OPEN"));
    }

    /// <summary>
    /// Flips the flag, saves it under the same PlayerPrefs key that InitializePage reads, and
    /// updates the button to match.
    /// </summary>
    void OnClickBtnDanmu()
    {
        if (mOpenDanmu == 0)
        {
            mOpenDanmu = 1;
            PlayerPrefs.SetInt("MainCityOpenDanmu", 1);
            this.ShowOpenBtnDanmu();
        }
        else
        {
            mOpenDanmu = 0;
            PlayerPrefs.SetInt("MainCityOpenDanmu", 0);
            this.ShowShutBtnDanmu();
        }
    }
    #endregion
}
