/*
 * Shows where an item can be obtained. The item's configured location strings are parsed into
 * PathInfo entries and drawn as rows of a vertical loop list, and tapping a row opens the matching
 * shop, dungeon or mode page. Opening parameters are read first. InitializePage then parses the
 * sources and starts a coroutine that waits for server-side remaining counts for every unlocked
 * mode. The list is filled only when both mIsGetDunInfo and mIsGetActivityInfo are true, whether
 * Show or the end of a coroutine sees that. Each row stores its index in its GameObject name so
 * the click handler can find its PathInfo again, and the remaining counts are checked again when a
 * row is tapped.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIItemPathFindPage : UIBasePage
{
    /// <summary>
    /// Item whose sources are listed; stays 0 when the opening parameters carry no "ID".
    /// </summary>
    private int mItemId = 0;
    /// <summary>
    /// Amount the caller wants. 0 means no target: the owned count is shown alone and no
    /// "needCount" is passed on to opened pages.
    /// </summary>
    private int mNeedCount = 0;
    /// <summary>
    /// Parsed sources; null when the item is missing or has no locations. Its PathInfos property
    /// re-sorts the entries on every read.
    /// </summary>
    private PathData mPathData = null;
    private LocalPlayerInfoData mLocal = null;
    private VirtualItem mCurItem = null;
    private GameObject mGainWayPage = null;
    /// <summary>
    /// Both readiness flags must be true before the source list is filled. Show checks both, and
    /// each coroutine sets its own flag and then checks the other.
    /// </summary>
    private bool mIsGetDunInfo = false;
    private bool mIsGetActivityInfo = false;
    
    //Find Exploration info from server
    private bool mGetExploreCount = false;
    /// <summary>
    /// Explore runs used today. FillPath and OpenFunctionPage subtract it from the VIP table
    /// maximum to get the runs left.
    /// </summary>
    private int mTodayExploredCount = 0;

	/// <summary>
	/// Adds the page as a component on UIManager's GameObject and sets its page id, top-most flag,
	/// right-side slide animations and the bundled prefab it is built from.
	/// </summary>
	public static UIBasePage Creator()
	{
		UIBasePage page = null;
		page = UIManager.Instance.gameObject.AddComponent<UIItemPathFindPage>();
		page.PageID = UIPageIDs.PID_METERIAL_PATH_FIND;
		page.IsLoadFromResource = false;
		page.IsAutoDispose = true;
		page.IsTop = true;
		page.PageAnimInType = AnimType.RIGHT_IN;
		page.PageAnimOutType = UIBasePage.ANIM_RIGHTOUT;
        page.StrAssetBundle = new string[] { "ui/commprefab:WayFind.prefab" };
		return page;
	}

	/// <summary>
	/// Stays null until FillGainWayFirst finds the list, so FillItem and OnClickClose check it
	/// before use.
	/// </summary>
	private LoopVerticalScrollRect mPathListScrollRect = null;	
	
	//Fun Dic
	private Dictionary<int, FunctionItem> mFunDic = null;
    
    /// <summary>
    /// Set by the mere presence of "NotHave" in the opening parameters, whatever its value. When
    /// true, the item header group is hidden.
    /// </summary>
    private bool mNotHave = false;

	/// <summary>
	/// Each value is read only when OpenPara exists and has that key, so absent keys keep the field
	/// defaults. Numbers arrive as JSON numbers (.n) and are truncated to int.
	/// </summary>
	public override void InitOpenParam()
	{
		base.InitOpenParam();
		if (OpenPara != null && OpenPara.HasField("ID")) 
		{
			mItemId =(int)OpenPara.GetField("ID").n;
		}
        if (OpenPara != null && OpenPara.HasField("NotHave"))
        {
            mNotHave = true;
        }
		if (OpenPara != null && OpenPara.HasField("needCount")) 
		{
			mNeedCount =(int)OpenPara.GetField("needCount").n;
		}
		mLocal = GameMgr.Instance.LocalPlayerInfo;
        // Built even when no ID was given, in which case item id 0 is used.
        mCurItem = VirtualItem.Creator(mItemId);
		// Refers to the same dictionary as FunctionOpen.AllData. FillPath uses it for row icons
		// and for extra unlock checks.
		mFunDic = mLocal.FunctionOpen.AllData;
	}
	
	/// <summary>
	/// Parses the sources before anything is filled, hides the template row GrpMission so it never
	/// shows as a real entry, and wires the close button.
	/// </summary>
	public override void InitializePage()
	{
		base.InitializePage ();
		mPathData = ParsePathInfo ();
        mGainWayPage = FindElementGo("WayFind/ImgFrame");
        GameObject imgMask = FindElementGo(mGainWayPage, "Image/Mask/GrpMission");
        DisActiveGo(imgMask);
        Button btn = FindElement<Button>(mGainWayPage, "BtnClose");
        AddButtonEventListener(btn, OnClickClose);
		// Dungeon data is marked ready here directly, so the activity coroutine alone decides when
		// the list is first filled.
		mIsGetDunInfo = true;
        // The coroutine runs over several frames. Until it ends, the list stays unfilled unless a
        // later Show finds both flags set.
        StartCoroutine(GetActivityInfo());
    }

	public override void FillContent ()
	{
		base.FillContent ();
		Show();
	}

	/// <summary>
	/// The source list waits for both readiness flags, but the item header (name, icon, owned
	/// count) is filled whenever the item exists.
	/// </summary>
	public override void Show ()
	{
        if (mCurItem != null && mIsGetDunInfo && mIsGetActivityInfo)
		{
			FillGainWayFirst();
		}
        if (mCurItem != null)
        {
            FillItem();
        }
		base.Show ();
	}

    /// <summary>
    /// Returns at once on a second call. Otherwise it drops the page's references to data and UI
    /// before base.Dispose.
    /// </summary>
    public override void Dispose()
    {
        if (IsDisposed)
        {
            return;
        }
		mPathData = null;
        mLocal = null;
        mCurItem = null;
        mGainWayPage = null;
		mPathListScrollRect = null;
		if (mFunDic != null) 
		{
			mFunDic = null;
		}
        base.Dispose();
    }

	/// <summary>
	/// Destroys the list's cells before closing so no row GameObjects outlive the page.
	/// </summary>
	private void OnClickClose()
	{
		if (mPathListScrollRect != null) 
		{
			mPathListScrollRect.DestroyCells();
		}
		Close ();
	}

	private void FillItem()
    {
        UIUtility.SetGameObjectActive(FindElementGo(mGainWayPage, "Equipment"), !mNotHave);
        Text nameText = FindElement<Text>(mGainWayPage, "Equipment/Name");
        // ColorInfo.rank is indexed from quality 1, so quality 1 uses rank[0].
        FillText(nameText, string.Format("<color={0}>{1}</color>", ColorInfo.rank[mCurItem.Quality - 1], mCurItem.Name));

        Image icon = FindElement<Image>(mGainWayPage, "Equipment/ImgEquipment");
        Image frame = FindElement<Image>(mGainWayPage, "Equipment/ImgFrame");
        UIUtility.FillIcon(mCurItem, icon);
        UIUtility.FillFrame(mCurItem, frame);
        
        Text itemAmount = FindElement<Text>(mGainWayPage, "Equipment/Amount");
        GameObject textTitle = FindElementGo(mGainWayPage, "Equipment/Text");
        GameObject goAmount = FindElementGo(mGainWayPage, "Equipment/Amount");
        VirtualItem virtualItem = VirtualItem.Creator(mItemId);
		// These three item types show no owned count: both the amount text and its title are
		// hidden.
		if (virtualItem.Type == (int)ItemType.Destiny || virtualItem.Type == (int)ItemType.Destiny_Exp || virtualItem.Type == (int)EItemType.SHIP) 
        {
            DisActiveGo(goAmount);
            DisActiveGo(textTitle);
        }
        else 
        {
            ActiveGo(goAmount);
            ActiveGo(textTitle);
            
            int haveAmount = mLocal.GetItemCount(mItemId, virtualItem.Type);
            
            // Example: holding 3 with mNeedCount 5 gives "3/5" with the 3 in red; holding 7 gives
            // a plain "7/5"; with mNeedCount 0 only "7" is shown.
            if (mNeedCount != 0)
            {
                if (haveAmount < mNeedCount)
                {
                    FillText(itemAmount, string.Format("<color={0}>{1}</color>", ColorInfo.red, haveAmount) + "/" + mNeedCount);
                }
                else
                {
                    FillText(itemAmount, haveAmount + "/" + mNeedCount);
                }
            }
            else
            {
                FillText(itemAmount, haveAmount);
            }
        }

		// Runs only when the list already exists: it clears the cells and resets the row count so
		// the rows rebuild from the current sorted sources.
		if (mPathListScrollRect != null) 
		{
			mPathListScrollRect.ClearCells();
			mPathListScrollRect.totalCount = (mPathData == null || mPathData.PathInfos == null) ? 0 : mPathData.PathInfos.Length;
		}
	}
	
	/// <summary>
	/// With no sources, shows the lock image in place of the list. Otherwise it hooks
	/// OnUpdatePathCellData as the per-row callback and sets the row count, which makes the list
	/// ask for cells.
	/// </summary>
	private void FillGainWayFirst()
	{
		GameObject mGoScrollView = FindElementGo(mGainWayPage, "Image/Mask");
		GameObject lockImage = FindElementGo(mGainWayPage, "Lock");
		GameObject mGoFirstItem = FindElementGo(mGainWayPage , "Image/Mask/GrpMission");
		// The template row stays hidden; visible rows are the list's own cells.
		DisActiveGo(mGoFirstItem);
        if (mPathData == null || mPathData.PathInfos == null || mPathData.PathInfos.Length <= 0)
		{
            //Lock
            ActiveGo(lockImage);
            DisActiveGo(mGoScrollView);
			return;
		}
		//Get the LoopScrollView
        if (mGoScrollView != null)
        {
		   mPathListScrollRect = mGoScrollView.GetComponent<LoopVerticalScrollRect>();
           mPathListScrollRect.CellCallback = OnUpdatePathCellData;
		   mPathListScrollRect.totalCount = (mPathData == null || mPathData.PathInfos == null) ? 0 : mPathData.PathInfos.Length;
        }
        DisActiveGo(lockImage);
		ActiveGo(mGoScrollView);
	}
	
	/// <summary>
	/// Called by the list for each row it shows, with the row's index into the sorted sources.
	/// Missing data or an out-of-range index leaves the cell untouched.
	/// </summary>
	private void OnUpdatePathCellData(GameObject pathGo, int idx)
	{
		if (mPathData == null || mPathData.PathInfos == null)
		{
			return;
		}
		PathInfo[] pathInfo = mPathData.PathInfos;
		if (idx < 0 || idx >= pathInfo.Length)
		{
			return;
		}
		PathInfo info = pathInfo[idx];
		// OnClickWay reads the index back by skipping the four characters of "Path", so "Path3"
		// maps to index 3.
		pathGo.name = "Path" + idx;
		Button btn = pathGo.GetComponent<Button>();
		// Clearing first stops a cell that is filled again from gaining an extra click handler on
		// each fill.
		RemoveAllButtonListeners(btn);
		AddButtonEventListener(btn, OnClickWay);
		pathGo.SetActive(true);
		if (info != null)
		{
			FillPath(pathGo, info);
		}
		// The divider line is hidden under the last row.
		if (idx == pathInfo.Length - 1)
		{
			GameObject imgLine = FindElementGo(pathGo, "ImgLine");
			DisActiveGo(imgLine);
		}
	}
	
	/// <summary>
	/// Sets each row's icon, lock state and remaining-count text. functionId picks the icon, while
	/// unLockId adds a function check on top of info.CheckUnlock. Path types the switch does not
	/// handle keep both ids at 0.
	/// </summary>
	private void FillPath(GameObject itemGo, PathInfo info)
	{
        Text NameText = FindElement<Text>(itemGo, "Mission");
        Image icon = FindElement<Image>(itemGo, "ImgMission");
        FillText(NameText, info.Description);
        
        int unLockId = 0;
        int functionId = 0;
        bool isUnLock = info.CheckUnlock();
        switch (info.Type)
        {
            case (int)PathType.Shop:
                functionId = info.ID;
                // For the general shop, the shop kind in Argument maps to its own unlock id. Any
                // other shop function serves as its own unlock id.
                if (info.ID == FunctionID.Shop)
                {
                    if (info.Argument == (int)ShopType.Normal) unLockId = (int)ShopUnLockType.Nomal;
                    if (info.Argument == (int)ShopType.Shengwang) unLockId = (int)ShopUnLockType.Shengwang;
                    if (info.Argument == (int)ShopType.Guild) unLockId = (int)ShopUnLockType.Guild;
                }
                else
                {
                    unLockId = info.ID;
                }
                break;
            case (int)PathType.Koroko:
                functionId = (int)ChapterUnlockData.UnLockTypeEnum.Koroko;
                unLockId = (int)ChapterUnlockData.UnLockTypeEnum.Koroko;
                break;
            case 2:
                functionId = (int)ChapterUnlockData.UnLockTypeEnum.DungeonChoose;
                unLockId = (int)ChapterUnlockData.UnLockTypeEnum.DungeonChoose;
                break;
        }
        
        FunctionItem funItem = null;
        FunctionItem activityFIter = null;
		// A row whose functionId is not in the dictionary gets the common fallback icon.
		if (mFunDic.TryGetValue(functionId, out activityFIter)) 
		{
            //如果是活动，读取活动图标
            activityFIter.FillIcon(icon);
        }
        else
        {
            FillImage(icon, "res/atlas_common", "FindPath_icon_activity");
        }

		// Only ids present in the dictionary can lock the row further. An id missing from it
		// leaves CheckUnlock's result unchanged.
		if (mFunDic.TryGetValue(unLockId, out funItem)) 
		{
			if (!UIManager.Instance.CheckFunction(unLockId))
			{
				isUnLock = false;
			}
		}
        GameObject lockGO = FindElementGo(itemGo, "GrpLock");
        GameObject unlockGO = FindElementGo(itemGo, "GrpUnlock");
		// Stored on the PathInfo because OpenFunctionPage reads IsUnlock for dungeon-type rows
		// instead of checking again.
		info.IsUnlock = isUnLock;
		if (isUnLock)
		{
            Text tipsText = FindElement<Text>(unlockGO, "Times");
            // rest and max stay 0 for modes that have no count branch here. A max of 0 later means
            // no count text is drawn.
            int rest = 0, max = 0;
            if (info.Type == (int)PathType.Shop)
            {
                if (info.ID == (int)ShopType.SkillResearch)
                {
                    // Only rest is set for this mode, so max stays 0 and the count text is left
                    // empty.
                    ShipTradeData shipTrade = mLocal.Ship.ShipTrade;
                    rest = shipTrade.TradeRestTimes;
                }
                else if (info.ID == (int)ShopType.ExploreShop)
                {
                    RoleVipLevelTable table = DataTableMgr.Instance.GetRoleVipLevelTable(GameMgr.Instance.LocalPlayerInfo.VIPLv);
                    if (table != null)
                    {
                        max = table.MaxEnterTimesExplore;
                        // Example: a VIP maximum of 5 with 2 runs explored today gives "(3/5)".
                        rest = max - mTodayExploredCount;
                    }
                }
                else if (info.ID == (int)ShopType.SeaBattle)
                {
                    RoleVipLevelTable table = DataTableMgr.Instance.GetRoleVipLevelTable(GameMgr.Instance.LocalPlayerInfo.VIPLv);
                    if (table != null)
                    {
                        max = table.MaxEnterTimesSeaBattle;
                    }
                    rest = max - SeaBattleManager.Instance.ActivityNum;
                }
                else if (info.ID == (int)ShopType.Cave)
                {
                    ChallengeSceneData challengeData = mLocal.SceneMgr.ChallengeMgr;
                    rest = challengeData.RestChallengeTime;
                    // The maximum comes from the challenge table entry with id 5. A missing entry
                    // leaves max at 0, which hides the text.
                    ChallengeGameInfoTable mCGroundsMaxTable = DataTableMgr.Instance.GetChallengeGameInfoTable(5);
                    if (mCGroundsMaxTable != null)
                    {
                        max = mCGroundsMaxTable.MaxEnterTimes;
                    }
                }
                else if (info.ID == (int)ShopType.Experience)
                {
                    ExpResourceSceneData expResourceData = mLocal.SceneMgr.ExpResourceScene;
                    rest = expResourceData.RestPlayCount;
                    ChallengeGameInfoTable tableMax = DataTableMgr.Instance.GetChallengeGameInfoTable(3);
                    if (tableMax != null)
                    {
                        max = tableMax.MaxEnterTimes;
                    }
                }
                else if (info.ID == (int)ShopType.Gold)
                {
                    GoldResourceSceneData goldResourceData = mLocal.SceneMgr.GoldResourceScene;
                    rest = goldResourceData.RestPlayCount;
                    ChallengeGameInfoTable tableMax = DataTableMgr.Instance.GetChallengeGameInfoTable(2);
                    if (tableMax != null)
                    {
                        max = tableMax.MaxEnterTimes;
                    }
                }
                else if (info.ID == (int)ShopType.GoldClash)
                {
                    GoldClashSceneData goldClashData = mLocal.SceneMgr.GoldClashScene;
                    rest = goldClashData.RestPlayCount;
                    ChallengeGameInfoTable tableMax = DataTableMgr.Instance.GetChallengeGameInfoTable(8);
                    if (tableMax != null)
                    {
                        max = tableMax.MaxEnterTimes;
                    }
                }
                else if (info.ID == (int)ShopType.MagicClash)
                {
                    MagicClashSceneData magicClashData = mLocal.SceneMgr.MagicClashScene;
                    rest = magicClashData.RestPlayCount;
                    ChallengeGameInfoTable tableMax = DataTableMgr.Instance.GetChallengeGameInfoTable(10);
                    if (tableMax != null)
                    {
                        max = tableMax.MaxEnterTimes;
                    }
                }
            }
            else if (info.Type == 2)
            {
                SceneItem sceneItem = new SceneItem(info.ID);
                if (sceneItem != null)
                {
                    DungeonItem dungeon = sceneItem.GetDungeonItem(info.Argument);
                    if (dungeon != null)
                    {
                        SceneItem itemNow = mLocal.SceneMgr.GetSceneItem(sceneItem.Type, sceneItem.Id);
                        if (itemNow != null)
                        {
                            DungeonItem dun = itemNow.GetDungeonItem(dungeon.Id);
                            if (dun != null && dun.Turn <= mLocal.SceneMgr.GetCurrentTurn(sceneItem.Type))
                            {
                                max = dun.RushMax;
                                rest = dun.RushMax - dun.Rushed;
                            }
                        }
                    }
                    else
                    {
                        // A scene that lacks the configured dungeon hides the whole row.
                        DisActiveGo(itemGo);
                    }
                }
                else
                {
                    DisActiveGo(itemGo);
                }
            }
			// There are three outcomes: max 0 clears the text; a non-zero rest gives, for example,
			// "(3/5)"; and rest 0 gives "(0/5)" with the 0 in red.
			if(max == 0)
            {
                FillText(tipsText, string.Empty);
            }
            else if (rest != 0)
            {
                FillText(tipsText, string.Format("({0}/{1})", rest, max));
            }
            else
            {
                FillText(tipsText, "(<color=#B32D08FF>0</color>/" + max + ")");
            }

            DisActiveGo(lockGO);
            ActiveGo(unlockGO);
		}
		else
		{
            // Locked rows show the unlock requirement text instead of counts.
            Text tipsText = FindElement<Text>(lockGO, "Need");
            FillText(tipsText, info.GetUnlockDes());

            DisActiveGo(unlockGO);
            ActiveGo(lockGO);
        }
	}

    
	/// <summary>
	/// Works through each unlocked mode in a fixed order. For each one it requests the remaining
	/// counts only if they have not yet arrived, then yields one frame at a time until that data's
	/// flag turns true, so each wait ends before the next starts. At the end it marks activity data
	/// ready and fills the list if dungeon data is also ready.
	/// </summary>
	private IEnumerator GetActivityInfo()
	{
	    if (UIManager.Instance.CheckFunction((int)ShopType.SkillResearch))
		{
            ShipTradeData shipTrade = mLocal.Ship.ShipTrade;
            if (!shipTrade.GetState)
            {
                shipTrade.RequestShipTradeState();
            }

			while (!shipTrade.GetState)
          	{
                yield return 1;
			}
		}
		// The Explore check also gates the sea battle refresh, and both counts must arrive before
		// the coroutine moves on.
		if (UIManager.Instance.CheckFunction((int)ShopType.ExploreShop)) {
            RequestWorldExploreCount();
            // OnRequestWorldExploreCount sets this flag on success, on an error code and on an
            // exception alike, so this wait ends once any reply comes back.
            while (!mGetExploreCount) {
                yield return 1;
            }
            // Sea battle data is requested only when the manager reports it has none yet.
            if (SeaBattleManager.Instance.HasGetDataFromServer == false)
            {
                SeaBattleManager.Instance.RequestRefresh(-1);
            }
            
            while (!SeaBattleManager.Instance.HasGetDataFromServer)
            {
                yield return 1;
            }
		} else {
            // With Explore locked, the used count is reset to 0.
            mTodayExploredCount = 0;
        }
        if (UIManager.Instance.CheckFunction((int)ShopType.Gold))
        {
            GoldResourceSceneData goldResourceData = mLocal.SceneMgr.GoldResourceScene;
            if (!goldResourceData.IsGetRestCount)
            {
                goldResourceData.RequestGetGoldResourceRestCount();
            }

            while (!goldResourceData.IsGetRestCount)
            {
                yield return 1;
            }
        }
        if (UIManager.Instance.CheckFunction((int)ShopType.GoldClash))
        {
            GoldClashSceneData goldClashData = mLocal.SceneMgr.GoldClashScene;
            if (!goldClashData.IsGetRestCount)
            {
                goldClashData.RequestGetGoldClashRestCount();
            }

            while (!goldClashData.IsGetRestCount)
            {
                yield return 1;
            }
        }
        if (UIManager.Instance.CheckFunction((int)ShopType.MagicClash))
        {
            MagicClashSceneData magicClashData = mLocal.SceneMgr.MagicClashScene;
            if (!magicClashData.IsGetRestCount)
            {
                magicClashData.RequestGetMagicClashRestCount();
            }

            while (!magicClashData.IsGetRestCount)
            {
                yield return 1;
            }
        }
        if (UIManager.Instance.CheckFunction((int)ShopType.Experience))
        {
            ExpResourceSceneData expResourceData = mLocal.SceneMgr.ExpResourceScene;
            if (!expResourceData.IsGetRestCount)
            {
                expResourceData.RequestGetExpResourceRestCount();
            }
            
            while (!expResourceData.IsGetRestCount)
            {
                yield return 1;
            }
        }
        // Set before filling so that a Show running later also sees activity data as ready.
        mIsGetActivityInfo = true;
        if (mIsGetDunInfo)
		{
            FillGainWayFirst();
        }
    }
    
    /// <summary>
    /// When the Cave function is open, makes sure the resource scene list is loaded. If scene 50001
    /// is not in it, the coroutine asks the server to open that scene and then reloads the list,
    /// waiting on IsRequesting after each request. Afterwards it marks dungeon data ready and fills
    /// the list if activity data is ready.
    /// </summary>
    private IEnumerator OpenResourceDungeon()
	{
        SceneData sceneMgr = mLocal.SceneMgr;
		if (UIManager.Instance.CheckFunction((int)ShopType.Cave))
		{
			SceneData mSceneMgr = mLocal.SceneMgr;
			int mSceneType = (int)SceneType.Resource;
			if (!mSceneMgr.IsGotSceneList( mSceneType))
			{
				mSceneMgr.RequestSceneList (mSceneType);
			}
			
			while (!mSceneMgr.IsGotSceneList ( mSceneType)) {
				yield return 1;
			}
			
			SceneItem mCurScene = mSceneMgr.GetSceneItem ( mSceneType, 50001);
			if (mCurScene == null) {
				// Resets this scene type's fetched-list flags before opening the new scene; the
				// list is requested again once the open request finishes.
				mSceneMgr.ResetDictGotSceneFlags (mSceneType);
				mSceneMgr.RequestOpenNewScene (mSceneType, 50001);
				
				while (mSceneMgr.IsRequesting) {
					yield return 1;
				}
				
				mSceneMgr.RequestSceneList (mSceneType);
				while (mSceneMgr.IsRequesting) {
					yield return 1;
				}
			}
		}
		mIsGetDunInfo = true;
		if (mIsGetActivityInfo)
		{
            FillGainWayFirst();
		}
	}
	
	/// <summary>
	/// Opens the dungeon page at a given dungeon only after a chain of checks, and any failing
	/// check shows the same locked message and stops. Elite scenes need the DungeonChoose function,
	/// the scene must be in the loaded list, its unlock item must exist and pass
	/// CheckEnterCondition, and the dungeon's Turn must not be past the current turn.
	/// </summary>
	private IEnumerator OpenDungeon(int SceneId, int SceneType, int dungeon)
	{
        SceneData mSceneMgr = mLocal.SceneMgr;
		
        if (SceneType == SceneData.SCENE_TYPE_ELITE && !UIManager.Instance.CheckFunction((int)ChapterUnlockData.UnLockTypeEnum.DungeonChoose))
		{
			UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_LOCKED"));
            yield break;
        }

        if (!mSceneMgr.IsGotSceneList(SceneType))
        {
            mSceneMgr.RequestSceneList(SceneType);
        }

        // Waits for any scene request in flight, including the one just sent, before reading the
        // list.
        while (mSceneMgr.IsRequesting)
        {
            yield return 1;
        }
        SceneItem mCurScene = mSceneMgr.GetSceneItem(SceneType, SceneId);
        UnLockItem item = UnLockData.Instance.GetUnLockItemBySceneID(SceneId);
        if (mCurScene == null || item == null || !item.CheckEnterCondition())
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_LOCKED"));
            yield break;
        }
        DungeonItem dungeonData = mCurScene.GetDungeonItem(dungeon);
        if (dungeonData != null && dungeonData.Turn <= mSceneMgr.GetCurrentTurn(SceneType)) 
        {
            // The dungeon page receives the sought item id and, only when non-zero, the needed
            // count, so it can carry the search on.
            JSONObject jsonData = new JSONObject();
            jsonData.AddField("sceneId", SceneId);
            jsonData.AddField("sceneType", SceneType);
            jsonData.AddField("curDungeon", dungeon);
            jsonData.AddBoolField("HideTeamBtn", true);
            jsonData.AddField("findItemID", mItemId);
            if (mNeedCount != 0)
            {
                jsonData.AddField("needCount", mNeedCount);
            }
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SCENE, jsonData);
        }
		else
		{
			UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_LOCKED"));
		}
	}

	/// <summary>
	/// Recovers the row index from the cell name set in OnUpdatePathCellData. PathInfos returns the
	/// same unlocked-first order the rows were built from.
	/// </summary>
	private void OnClickWay(Button btn)
	{
		string name = btn.name;
		int idx = int.Parse(name.Substring(4));
		PathInfo info = mPathData.PathInfos[idx];
        StartCoroutine(OpenFunctionPage(info));
	}
	
	/// <summary>
	/// Routes a tapped row by its path type. Each branch checks that the function is open and that
	/// entries remain, showing a tip and stopping when either fails. Only then does it open the
	/// target page, usually passing findItemID so that page knows which item is sought.
	/// </summary>
	private IEnumerator OpenFunctionPage(PathInfo info)
	{
		JSONObject param = new JSONObject();
		switch (info.Type)
		{
            case (int)PathType.Shop:
                if (UIManager.Instance.CheckFunction(info.ID))
                {
                    // The general shop also needs the specific shop kind to be open, and the guild
                    // shop needs the player to be in a guild (GuildID 0 means none).
                    if (info.ID == FunctionID.Shop)
                    {
                        //Info: Shop
                        if (!mLocal.FunctionOpen.CheckShopFunction(info.Argument))
                        {
                            UIManager.Instance.MessagePopUp(info.GetUnlockDes());
                            yield break;
                        }
                        else if (info.Argument == (int)ShopType.Guild && GameMgr.Instance.LocalPlayerInfo.GuildID == 0)
                        {
                            UIManager.Instance.MessagePopUp(info.GetUnlockDes());
                            yield break;
                        }
                    }
                    else if (info.ID == (int)ShopType.SkillResearch)
                    {
                        //Info: BlackMarket
                        ShipTradeData shipTrade = mLocal.Ship.ShipTrade;
                        if (shipTrade.TradeRestTimes <= 0)
                        {
                            UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.ENTER_COUNT_NOT_ENOUGH);
                            yield break;
                        }
                    }
                    else if (info.ID == (int)ShopType.ExploreShop)
                    {
                        int restCount = 0, max = 0;
                        //Explore
                        RoleVipLevelTable table = DataTableMgr.Instance.GetRoleVipLevelTable(GameMgr.Instance.LocalPlayerInfo.VIPLv);
                        if (table != null)
                        {
                            max = table.MaxEnterTimesExplore;
                            restCount = max - mTodayExploredCount;
                        }
                        if (restCount <= 0)
				        {
                            UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.ENTER_COUNT_NOT_ENOUGH);
					        yield break;
				        }
                    }
                    else if (info.ID == (int)ShopType.Cave)
                    {
                        ChallengeSceneData challengeData = mLocal.SceneMgr.ChallengeMgr;
				        if (challengeData.RestChallengeTime <= 0)
				        {
                            UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.ENTER_COUNT_NOT_ENOUGH);
					        yield break;
				        }
                    }
                    else if (info.ID == (int)ShopType.Experience)
                    {
                        ExpResourceSceneData expResourceData = mLocal.SceneMgr.ExpResourceScene;
                        if (expResourceData.RestPlayCount <= 0)
                        {
                            UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.ENTER_COUNT_NOT_ENOUGH);
                            yield break;
                        }
                    }
                    else if (info.ID == (int)ShopType.Gold)
                    {
                        GoldResourceSceneData goldResourceData = mLocal.SceneMgr.GoldResourceScene;
                        if (goldResourceData.RestPlayCount <= 0)
                        {
                            UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.ENTER_COUNT_NOT_ENOUGH);
                            yield break;
                        }
                    }
                    else if (info.ID == (int)ShopType.GoldClash)
                    {
                        GoldClashSceneData goldClashData = mLocal.SceneMgr.GoldClashScene;
                        if (goldClashData.RestPlayCount <= 0)
                        {
                            UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.ENTER_COUNT_NOT_ENOUGH);
                            yield break;
                        }
                    }
                    else if (info.ID == (int)ShopType.MagicClash)
                    {
                        MagicClashSceneData magicClashData = mLocal.SceneMgr.MagicClashScene;
                        if (magicClashData.RestPlayCount <= 0)
                        {
                            UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.ENTER_COUNT_NOT_ENOUGH);
                            yield break;
                        }
                    }
                    else if (info.ID == (int)ShopType.SeaBattle)
                    {
                        // With no VIP table, max stays 0, so any non-negative ActivityNum blocks
                        // entry.
                        int max = 0;
                        RoleVipLevelTable table = DataTableMgr.Instance.GetRoleVipLevelTable(GameMgr.Instance.LocalPlayerInfo.VIPLv);
                        if (table != null)
                        {
                            max = table.MaxEnterTimesSeaBattle;
                        }
                        if (SeaBattleManager.Instance.ActivityNum >= max)
                        {
                            UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.ENTER_COUNT_NOT_ENOUGH);
                            yield break;
                        }
                    }
                    else if (info.ID == (int)ShopType.DarkCrystal)
                    {
                        if (!UIManager.Instance.CheckFunction((int)ShopType.DarkCrystal))
                        {
                            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_LOCKED"));
                            yield break;
                        }
                    }
                    else if (info.ID == (int)ShopUnLockType.Guild)
                    {
                        if (GameMgr.Instance.LocalPlayerInfo.GuildID == 0)
                        {
                            UIManager.Instance.MessagePopUp(info.GetUnlockDes());
                            yield break;
                        }
                    }
                    
                    // Reached only when no check above stopped the coroutine. FunctionOpen opens
                    // the page for this function id and argument, with the sought item.
                    mLocal.FunctionOpen.OpenFunctionPage(info.ID, info.Argument, mItemId);
                }
                else
                {
                    UIManager.Instance.MessagePopUp(info.GetUnlockDes());
                }
                break;
            case (int)PathType.Koroko:
            case 2:
                // Reads the lock state that FillPath stored when the row was drawn.
                if (info.IsUnlock)
                {
                    // A non-zero ID names the exact scene, and the path Type is passed on as the
                    // scene type.
                    if (info.ID != 0)
                    {
                        StartCoroutine(OpenDungeon(info.ID, info.Type, info.Argument));
                    }
                    else
                    {
                        // ID 0 means the latest scene. Example: with 12 scenes the id is 10012; if
                        // that scene's first dungeon has Turn 7 and the current turn is 7, then 7
                        // >= 7 and id 10011 is used instead. The dungeon opened is the one for
                        // turn mCurTurn - 1.
                        int allSceneCount = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetSceneCount(info.Type);
                        int mCurTurn = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetCurrentTurn(info.Type);
                        int itemID = 10000 + allSceneCount;
                        SceneItem mItem = new SceneItem(itemID, info.Type);
                        if (mItem.DungeonItems.Length > 0)
                        {
                            if (mItem.DungeonItems[0].Turn >= mCurTurn)
                            {
                                itemID = itemID - 1;
                            }
                        }
                        SceneItem item= new SceneItem(itemID, info.Type);
                        int Key = item.GetDungeonByTurn(mCurTurn - 1).Id;
                        JSONObject jsonData = new JSONObject();
                        jsonData.AddField("sceneId", itemID);
                        jsonData.AddField("sceneType", info.Type);
                        jsonData.AddField("curDungeon", Key);
                        jsonData.AddBoolField("HideTeamBtn", true);
                        jsonData.AddField("findItemID", mItemId);
                        if (mNeedCount != 0)
                        {
                            jsonData.AddField("needCount", mNeedCount);
                        }
                        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SCENE, jsonData);
                    }
                }
                else
                {
                    UIManager.Instance.MessagePopUp(info.GetUnlockDes());
                }
                break;
            case (int)SceneType.Experience:
            case 4:
            case (int)SceneType.ExpResource:
                // Each scene type here has its own function check and fixed scene id. Entries left
                // are AttackTimes minus HaveEnterTimes, and 0 or fewer shows the not-enough tip.
                if (info.Type == (int)SceneType.Experience)
                {
                    if (UIManager.Instance.CheckFunction((int)ShopType.Gold))
                    {
                        SceneItem sceneItem = mLocal.SceneMgr.GetSceneItem((int)SceneType.Experience, 30002);
                        if (sceneItem.AttackTimes - sceneItem.HaveEnterTimes <= 0)
                        {
                            UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.ENTER_COUNT_NOT_ENOUGH);
                        }
                        else
                        {
                            JSONObject jsonData = new JSONObject();
                            jsonData.AddField("sceneType", (int)SceneType.Experience);
                            jsonData.AddField("findItemID", mItemId);
                            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_RESOURCE_DUNGEON, jsonData);
                        }
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(mLocal.FunctionOpen.FunctionSpecUnLockDes((int)ShopType.Gold));
                    }
                }else if (info.Type == (int)SceneType.ExpResource)
                {
                    if(UIManager.Instance.CheckFunction((int)ShopType.Experience))
                    {
                        SceneItem sceneItemResource = mLocal.SceneMgr.GetSceneItem((int)SceneType.ExpResource, 30001);
                        if (sceneItemResource.AttackTimes - sceneItemResource.HaveEnterTimes <= 0)
                        {
                            UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.ENTER_COUNT_NOT_ENOUGH);
                        }
                        else
                        {
                            JSONObject jsonData = new JSONObject();
                            jsonData.AddField("sceneType", (int)SceneType.ExpResource);
                            jsonData.AddField("findItemID", mItemId);
                            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_RESOURCE_DUNGEON, jsonData);
                        }
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(mLocal.FunctionOpen.FunctionSpecUnLockDes((int)ShopType.Experience));
                    }
                } 
                break;
            // Same pattern: the GoldClash function must be open, and AttackTimes minus
            // HaveEnterTimes on scene 30004 must be above 0.
            case (int)PathType.GoldClashScene:
                if(UIManager.Instance.CheckFunction((int)ShopType.GoldClash))
                {
                    SceneItem mSceneItem = mLocal.SceneMgr.GetSceneItem((int)SceneType.GoldClash, 30004);
                    if (mSceneItem.AttackTimes - mSceneItem.HaveEnterTimes <= 0)
                    {
                        UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.ENTER_COUNT_NOT_ENOUGH);
                    }
                    else
                    {
                        JSONObject jsonData = new JSONObject();
                        jsonData.AddField("sceneType", (int)SceneType.GoldClash);
                        jsonData.AddField("findItemID", mItemId);
                        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_GOLDCLASH, jsonData);
                    }
                }
                else
                {
                    UIManager.Instance.MessagePopUp(mLocal.FunctionOpen.FunctionSpecUnLockDes((int)ShopType.GoldClash));
                }
                break;
            // Same pattern for scene 30003, gated by the MagicClash function.
            case (int)PathType.MagicClashScene:
                if(UIManager.Instance.CheckFunction((int)ShopType.MagicClash))
                {
                    SceneItem mSceneItem = mLocal.SceneMgr.GetSceneItem((int)SceneType.MagicClash, 30003);
                    if (mSceneItem.AttackTimes - mSceneItem.HaveEnterTimes <= 0)
                    {
                        UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.ENTER_COUNT_NOT_ENOUGH);
                    }
                    else
                    {
                        JSONObject jsonData = new JSONObject();
                        jsonData.AddField("sceneType", (int)SceneType.MagicClash);
                        jsonData.AddField("findItemID", mItemId);
                        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_MAGICCLASH, jsonData);
                    }
                }
                else
                {
                    UIManager.Instance.MessagePopUp(mLocal.FunctionOpen.FunctionSpecUnLockDes((int)ShopType.MagicClash));
                }
                break;
            case (int)PathType.Cave:
                if (UIManager.Instance.CheckFunction((int)ShopType.Cave))
                {
                    ChallengeSceneData challengeData = mLocal.SceneMgr.ChallengeMgr;
                    if(challengeData.RestChallengeTime <= 0)
                    {
                        UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.ENTER_COUNT_NOT_ENOUGH);
                        // After the tip the coroutine yields once and the branch ends without
                        // opening the page.
                        yield return 0;
                    }
                    else
                    {
                        JSONObject jsonData = new JSONObject();
                        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_THE_WORLD_OF_ADVENTURE, jsonData);
                    }
                }
                else
                {
                    UIManager.Instance.MessagePopUp(mLocal.FunctionOpen.FunctionSpecUnLockDes((int)ShopType.Cave));
                }
                break;
            // Opens the arena main page with the sought item id when the Arena function is open.
            case (int)PathType.Guild:
                if(UIManager.Instance.CheckFunction(FunctionID.Arena))
                {
                    JSONObject jsonData = new JSONObject();
                    jsonData.AddField("findItemID", mItemId);
                    UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_ARENA_MAIN, jsonData);
                }
                else
                {
                    UIManager.Instance.MessagePopUp(mLocal.FunctionOpen.FunctionSpecUnLockDes(FunctionID.Arena));
                }
                break;
            // Any other path type shows a generic locked message.
            default:
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_ITEM_PATH_FINDING_FUNCTION_LOCKED"));
                break;
               
		}
	}
    
    //Request the info from server
    public void RequestWorldExploreCount()
    {
        // Sends the request with no arguments; the reply goes to OnRequestWorldExploreCount.
        GameMgr.Instance.rpc.Call("explore_get_explore_count", null, OnRequestWorldExploreCount);
    }
    
    /// <summary>
    /// The reply holds the result code in json[0] and the count in json[1][0]. On an error code or
    /// any exception, such as a missing element, the used count is set to the Explore maximum, so
    /// rows show 0 left and entry is refused. The flag is set in every case.
    /// </summary>
    private void OnRequestWorldExploreCount(JSONObject json)
    {
        try
        {
            int result = (int)json[0].n;
            if (result == (int)GRPCErrorCode.ERR_OK)
            {
                mTodayExploredCount = (int)json[1][0].n;
            }else{
                Log.E("OnRequestWorldExploreCount result: {0}", result.ToString());
                mTodayExploredCount = WorldExploreData.GetWorldExploreMaxEnterCount();
            }
        }
        catch (System.Exception e)
        {
            Log.E("{0}, {1}", e.StackTrace, e.Message);
            mTodayExploredCount = WorldExploreData.GetWorldExploreMaxEnterCount();
        }
        mGetExploreCount = true;
    }

	/****************************************Other Function*****************************************/
	private PathData ParsePathInfo()
	{
		// Returns null when the item is missing or has no locations. Each non-empty location path
		// has the form "type:id:argument", split on ':'; for example "2:10003:4" gives Type 2, ID
		// 10003 and Argument 4. Trailing fields that are missing keep their defaults.
		if ( mCurItem != null && mCurItem.Location.Length >0 ) {
			PathData pathData = new PathData();
			for (int i=0; i<mCurItem.Location.Length; i++) {
                string path = mCurItem.Location[i].Path;
				if ( string.IsNullOrEmpty(path) ) {
					continue;
				}
				PathInfo pathInfo = new PathInfo ();
				// The PathInfo is added before parsing, so a path whose first field is 100 or more
				// is still listed, with only its description set.
				pathData.AddPathInfo (pathInfo);
				pathInfo.Description = mCurItem.Location[i].Description;
				string[] Args = path.Split (':');
				if (int.Parse (Args[0]) < 100) {
					pathInfo.Type = int.Parse (Args[0]);
					if (Args.Length > 1) {
						pathInfo.ID = int.Parse (Args[1]);
					}
					if (Args.Length > 2) {
						pathInfo.Argument = int.Parse (Args[2]);
					}			
				}
			}
			// If every location path was empty, the returned PathData holds no list and its
			// PathInfos is null.
			return pathData;
		}
		return null;
	}
	
}

/// <summary>
/// Holds the parsed sources in a list created on the first add. Reading PathInfos regroups the list
/// in place, unlocked entries before locked ones with each group's order kept, and returns a new
/// array copy. For example, locked A, unlocked B, locked C, unlocked D read back as B, D, A, C.
/// </summary>
public class PathData
{
	private List<PathInfo> paths = null;
	
	public PathData ()
	{
	}
	
	public void AddPathInfo (PathInfo info)
	{
		if (paths == null) {
			paths = new List<PathInfo> ();
		}
		paths.Add (info);
	}

	public PathInfo[] PathInfos {
		get {
			SortPathInfos ();
			// Null when nothing was ever added.
			return paths == null ? null : paths.ToArray ();
		}
	}
	
	/// <summary>
	/// Uses CheckUnlock's result at the time of the read, so an entry can move between groups from
	/// one read to the next.
	/// </summary>
	private void SortPathInfos ()
	{
		if (paths != null) {
			List<PathInfo> pathsUnlock = new List<PathInfo> ();
			List<PathInfo> pathsLock = new List<PathInfo> ();
			
			for (int i = 0; i < paths.Count; i ++) {
				PathInfo pathInfo = paths [i];
				if (pathInfo.CheckUnlock ()) {
					pathsUnlock.Add (pathInfo);
				} else {
					pathsLock.Add (pathInfo);
				}
			}
			
			paths.Clear ();
			for (int i = 0; i < pathsUnlock.Count; i ++) {
				paths.Add (pathsUnlock [i]);
			}
			for (int i = 0; i < pathsLock.Count; i ++) {
				paths.Add (pathsLock [i]);
			}
		}
	}

}
