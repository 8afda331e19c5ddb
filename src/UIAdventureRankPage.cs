/*
 * Shows the adventure-mode leaderboard together with the local player's own rank and progress.
 * InitializePage hooks the rank-list event, binds the close button and the looping scroll list,
 * then calls RequestGetAdventureRankList(0, 50) and shows a loading popup when that call returns
 * 0. When the rank-list event arrives, OnGetAdventureRankList clears the popup and, on a zero
 * result, takes the list from the adventure data and refreshes. FillInfo always redraws the
 * player's own rank and progress, but sizes the scroll list only once a list exists.
 * OnUpdateRankCellData then fills each row the scroll rect asks for.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIAdventureRankPage : UIBasePage
{
    private LocalPlayerInfoData mLocalPlayerData = null;
    private TheWorldOfAdventureData mAdventureData = null;
    private List<AdventurePlayerRankInfo> mRankPlayerList = null;

    /// <summary>
    /// Handle returned by PopupAnimLoading. It stays -1 when no popup was shown, and
    /// OnGetAdventureRankList clears the popup only when this is greater than 0.
    /// </summary>
    private int mLoadingAdventureData = -1;

    private GameObject mGoRoot = null;
    private Button mBtnClose = null;

    private GameObject mGoRank = null;
    private Text mTextMyRank = null;
    private Text mTextMyProgress = null;
    private LoopVerticalScrollRect mLoopVerticalScrollRect = null;


    public UIAdventureRankPage() 
        : base()
    {

    }

    /// <summary>
    /// Factory called by the UI manager. It attaches the page as a component on the manager's
    /// object and sets the page ID, the left-in and right-out animations, and the asset bundle
    /// entry that holds the page prefab.
    /// </summary>
    public static new UIBasePage Creator()
    {
        UIAdventureRankPage rankPage = UIManager.Instance.gameObject.AddComponent<UIAdventureRankPage>();

        rankPage.PageID = UIPageIDs.PAGE_ID_ADVENTURE_RANK;

        rankPage.IsLoadFromResource = false;
        rankPage.IsAutoDispose = true;
        rankPage.IsTop = true;

        rankPage.PageAnimInType = UIBasePage.ANIM_LEFTIN;
        rankPage.PageAnimOutType = UIBasePage.ANIM_RIGHTOUT;

        rankPage.StrAssetBundle = new string[]{ "ui/adventure:AdventureRankUIPage" };

        return rankPage;
    }

    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();

        // InitializePage calls RequestGetAdventureRankList on mAdventureData without a null check,
        // so this assignment must have run by then.
        mLocalPlayerData = GameMgr.Instance.LocalPlayerInfo;
        mAdventureData = mLocalPlayerData.TheWorldOfAdventureData;
    }

    public override void InitializePage()
    {
        base.InitializePage();

        // The listener is added before the rank request below is sent, so the page is already
        // listening when the reply event arrives.
        RegisterEvent();
        
        mGoRoot = FindElementGo("AdventureRankUIPage");
        mBtnClose = FindElement<Button>(mGoRoot, "ImgFrame/BtnClose");
        RemoveAllButtonListeners(mBtnClose);
        AddButtonEventListener(mBtnClose, new ButtonListenerNoParam(OnBtnCloseClick));

        mGoRank = FindElementGo(mGoRoot, "ImgFrame/GrpFightRank");
        mTextMyRank = FindElement<Text>(mGoRank, "Rank");
        mTextMyProgress = FindElement<Text>(mGoRank, "Fight");

        mLoopVerticalScrollRect = FindElement<LoopVerticalScrollRect>(mGoRank, "Mask");
        if (mLoopVerticalScrollRect != null)
        {
            // The scroll rect calls this back with each visible row object and its index, so rows
            // are filled lazily as they scroll into view.
            mLoopVerticalScrollRect.CellCallback = OnUpdateRankCellData;
        }

        // Only a return of 0 shows the loading popup. Any other return leaves
        // mLoadingAdventureData at -1, so the event handler has nothing to clear.
        int ret = mAdventureData.RequestGetAdventureRankList(0, 50);
        if (ret == 0)
        {
            mLoadingAdventureData = UIManager.Instance.PopupAnimLoading();
        }
    }
    
    public override void FillContent()
    {
        base.FillContent();

        // On first fill mRankPlayerList is normally still null, so only the player's own rank and
        // progress are drawn until the rank-list event arrives.
        FillInfo();

        Show();
    }
    
    public override void Show()
    {
        base.Show();
    }
    
    public override void Dispose()
    {
        // Repeated Dispose calls return here, so the event is not unregistered twice.
        if (IsDisposed)
            return;

        // The listener is removed before the fields are nulled, so a late rank-list reply cannot
        // reach a page whose references are cleared.
        UnregisterEvent();

        mGoRoot = null;
        mBtnClose = null;

        mGoRank = null;
        mTextMyRank = null;
        mTextMyProgress = null;
        mLoopVerticalScrollRect = null;

        mLocalPlayerData = null;
        mAdventureData = null;
        mRankPlayerList = null;

        base.Dispose();
    }

    [NoToLua]
    private void FillInfo()
    {
        FillSelfInfo();
        // The list stays null until a successful reply. Before that, FillInfo stops after the self
        // info and the scroll list keeps its earlier count.
        if (mRankPlayerList == null ||
            mLoopVerticalScrollRect == null)
            return; 

        // totalCount sets how many rows the scroll rect requests. For example, 50 entries produce
        // callbacks with indices 0 through 49.
        mLoopVerticalScrollRect.totalCount = (mRankPlayerList == null ? 0 : mRankPlayerList.Count);
        mLoopVerticalScrollRect.RefreshCells();
    }

    private void OnUpdateRankCellData(GameObject item, int idx)
    {
        if (mRankPlayerList == null)
            return;

        // Indices outside the current list are ignored, and that row object keeps whatever it
        // showed before.
        if ((idx < 0) || (idx >= mRankPlayerList.Count))
            return;

        AdventurePlayerRankInfo rankPlayer = mRankPlayerList[idx];

        Image imgBg = FindElement<Image>(item, "GrpRank");
        Image imgHead = FindElement<Image>(item, "GrpRank/Head");
        Text textName = FindElement<Text>(item, "GrpRank/Name");
        Text textIntroduce = FindElement<Text>(item, "GrpRank/Best");

        Image imgRank = FindElement<Image>(item, "GrpRank/ImgRank");
        Text textRank = FindElement<Text>(item, "GrpRank/LblRank");

        // Row objects are reused by the scroll rect, so each branch sets both the medal image and
        // the number label active or inactive explicitly. Indices 0 to 2 get the 1st, 2nd and 3rd
        // medal sprites and backgrounds. Any later index shows idx + 1 as text on the fourth
        // background; for example, idx 3 shows "4".
        if (idx == 0)
        {
            if (imgRank != null)
            {
                UIUtility.SetGameObjectActive(imgRank.gameObject, true);
                imgRank.sprite = UIUtility.LoadSprite("res/atlas_arenaatlas", "arena_num_1st");
            }
            if (textRank != null)
                UIUtility.SetGameObjectActive(textRank.gameObject, false);

            if (imgBg != null)
            {
                imgBg.sprite = UIUtility.LoadSprite("res/atlas_arenalist", "arena_rankbg_1");
            }
        }
        else if (idx == 1)
        {
            if (imgRank != null)
            {
                UIUtility.SetGameObjectActive(imgRank.gameObject, true);
                imgRank.sprite = UIUtility.LoadSprite("res/atlas_arenaatlas", "arena_num_2nd");
            }
            if (textRank != null)
                UIUtility.SetGameObjectActive(textRank.gameObject, false);

            if (imgBg != null)
            {
                imgBg.sprite = UIUtility.LoadSprite("res/atlas_arenalist", "arena_rankbg_2");
            }
        }
        else if (idx == 2)
        {
            if (imgRank != null)
            {
                UIUtility.SetGameObjectActive(imgRank.gameObject, true);
                imgRank.sprite = UIUtility.LoadSprite("res/atlas_arenaatlas", "arena_num_3rd");
            }

            if (textRank != null)
                UIUtility.SetGameObjectActive(textRank.gameObject, false);

            if (imgBg != null)
            {
                imgBg.sprite = UIUtility.LoadSprite("res/atlas_arenalist", "arena_rankbg_3");
            }
        }
        else
        {
            if (imgRank != null)
                UIUtility.SetGameObjectActive(imgRank.gameObject, false);

            if (textRank != null)
            {
                UIUtility.SetGameObjectActive(textRank.gameObject, true);
                FillText(textRank, idx + 1);
            }

            if (imgBg != null)
            {
                imgBg.sprite = UIUtility.LoadSprite("res/atlas_arenalist", "arena_rankbg_4");
            }
        }
        
        if (imgHead != null)
        {
            imgHead.sprite = PortraitData.Instance.LoadIcon(rankPlayer.HeadIcon);
        }
        FillText(textName, rankPlayer.NickName);
        // The subtitle is the scene name and the dungeon name joined by one space.
        FillText(textIntroduce, string.Format("{0} {1}", rankPlayer.SceneName, rankPlayer.DungeonName));
    }

    private void FillSelfInfo()
    {
        if (mAdventureData == null)
            return;

        AdventureSceneItem sceneItem = mAdventureData.GetCurrentProgressSceneItem();
        AdventureDungeonItem dungeonItem = mAdventureData.GetCurrentProgressDungeonItem();


        if (mTextMyRank != null)
        {
            int selfRank = mAdventureData.CurrentSelfRank;
            // A CurrentSelfRank of -1 shows the localized "not ranked" text instead of a number.
            if (selfRank == -1)
            {
                FillText(mTextMyRank, KeywordsMgr.T("ADVENTURE_SHOW_SELF_NOT_RANK"));
            }
            else
            {
                FillText(mTextMyRank, selfRank);
            }

        }

        // Progress
        if ((mTextMyProgress != null) &&
            (sceneItem != null) &&
            (dungeonItem != null))
        {
            FillText(mTextMyProgress, string.Format("{0} {1}", sceneItem.SceneItem.Name, dungeonItem.DungeonItem.Name));
        }
        else
        {
            // When the progress text or either progress item is missing, the same "not ranked"
            // keyword text is used for the progress line.
            FillText(mTextMyProgress, KeywordsMgr.T("ADVENTURE_SHOW_SELF_NOT_RANK"));
        }

    }

    [NoToLua]
    private void OnBtnCloseClick()
    {
        Close(null);
    }


    [NoToLua]
    private void RegisterEvent()
    {
        EventMgr.Instance.AddEventListener(UIEvent.GetAdventureRankList, OnGetAdventureRankList);
    }

    [NoToLua]
    private void UnregisterEvent()
    {
        EventMgr.Instance.RemoveEventListener(UIEvent.GetAdventureRankList, OnGetAdventureRankList);
    }

    private void OnGetAdventureRankList(CoreEvent evt)
    {
        // Handles from PopupAnimLoading are cleared only when positive, which matches the -1
        // sentinel set when no popup was shown.
        if (mLoadingAdventureData > 0)
            UIManager.Instance.CleanAnimLoading(mLoadingAdventureData);

        // The event data carries the reply code: 0 means success, and any other value goes to the
        // server-error handler.
        int ret = (int)evt.Data;
        if (ret == 0)
        {
            // This assigns a reference to the adventure data's list rather than a copy, so cell
            // callbacks read whatever that list holds at the time they run.
            mRankPlayerList = mAdventureData.AdventureRankInfoList;
            FillInfo();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(ret);
        }

    }


}
