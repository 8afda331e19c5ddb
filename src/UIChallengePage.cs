/*
 * Drives the challenge tower screen: it loads the challenge scene list from the local player's
 * scene data and shows one floor's dungeons at a time, with progress, rewards, sweep and challenge
 * buttons. InitializePage caches the UI, subscribes to refresh and sweep-result events and starts
 * the OpenChallengeScene coroutine. That coroutine polls until the server data is present, picks
 * the highest floor in the list and the first unpassed dungeon, then calls OnBattleResultResponse.
 * OnBattleResultResponse shows any pending battle reward popup and then redraws progress and the
 * floor. Floor buttons, the sweep result event and sweep clicks all redraw through
 * FillDungeonContent, which reuses UI children by name and clones hidden templates when a child is
 * missing.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIChallengePage : UIBasePage
{
    /// <summary>
    /// Scene id read from the open parameters; nothing else in this class reads it.
    /// </summary>
    private int mSceneId;
    /// <summary>
    /// Set from the open parameters, but OpenChallengeScene declares a local of the same name and
    /// uses that local instead.
    /// </summary>
    private int mSceneType;
    /// <summary>
    /// True when the page was opened with a positive fromBattle value; it decides where the back
    /// button goes.
    /// </summary>
    private bool mFromBattle;
    private GameObject mRootGo;
    private LocalPlayerInfoData mLocal;
    private SceneData mSceneMgr;
    private SceneItem mCurScene;
    private DungeonItem mCurDungeon;
    /// <summary>
    /// Challenge scenes as returned by the scene manager. Each entry is one floor and is indexed by
    /// mCurFloor.
    /// </summary>
    private List<SceneItem> mAllChallengeScene;
    /// <summary>
    /// Hidden template row for one dungeon. Its siblings under the same parent are the clones named
    /// "Item" plus the dungeon id.
    /// </summary>
    private GameObject mDungeonInstance;
    /// <summary>
    /// Hidden template for one reward slot in the reward popup. Clones are named "Item0", "Item1"
    /// and so on.
    /// </summary>
    private GameObject mPopupInstance;
    /// <summary>
    /// Index into mAllChallengeScene. Values 0 to 3 select the floor label and which arrow button
    /// is hidden.
    /// </summary>
    private int mCurFloor;
    /// <summary>
    /// Reward popup that lists dropped items. It is used for sweep results, first-clear rewards and
    /// floor-clear chests.
    /// </summary>
    private GameObject mPopupShed;
    /// <summary>
    /// Short banner shown for one second after a whole floor is cleared.
    /// </summary>
    private GameObject mPopupPass;
    private ScrollRect mScroll;
    /// <summary>
    /// One-shot flag set by FreshSweepInfo. FillDungeonContent consumes it so that a sweep refresh
    /// does not reset the scroll position.
    /// </summary>
    private bool mIsSweepFresh;

    /// <summary>
    /// Factory registered with the UI manager. It attaches the page as a component on the UI
    /// manager's object and sets how the page opens, animates and is disposed, and which bundle
    /// asset holds its layout.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIChallengePage page = UIManager.Instance.gameObject.AddComponent<UIChallengePage>();
        page.PageID = UIPageIDs.PAGE_ID_CHALLENGE;
        page.IsLoadFromResource = false;//IF HAVE A PREFAB NEEDED TO LOAD, SET FALSE
        page.IsTop = true;
        page.IsShow3DBackground = false;
        page.IsAutoDispose = true;
        page.PageAnimInType = UIPageDefine.EPageAnimInType.EPAIT_SCALE;
        page.PageAnimOutType = UIPageDefine.EPageAnimOutType.EPAIT_SCALE_CLOSE;
        page.StrAssetBundle = new String[] { "ui/challenge:ChallengeUIPage" };

        return page;
    }

    /// <summary>
    /// Copies optional fields from the open parameters before the base setup runs. A missing field
    /// leaves the previous value, which is 0 or false on a fresh page. fromBattle counts as true
    /// only when greater than zero, so for example 1 gives true while 0 or -1 give false.
    /// </summary>
    public override void InitOpenParam()
    {
        if (OpenPara != null)
        {
            if (OpenPara.HasField("sceneId"))
            {
                mSceneId = (int)OpenPara["sceneId"].n;
            }
            if (OpenPara.HasField("sceneType"))
            {
                mSceneType = (int)OpenPara["sceneType"].n;
            }
            if (OpenPara.HasField("fromBattle"))
            {
                mFromBattle = (int)OpenPara["fromBattle"].n <= 0 ? false : true;
            }
        }
        base.InitOpenParam();
    }

    /// <summary>
    /// Clears the scene manager's requesting flag when the connection drops. OpenChallengeScene
    /// busy-waits on that flag, so without this line the wait could be left running.
    /// </summary>
    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);

        GameMgr.Instance.LocalPlayerInfo.SceneMgr.IsRequesting = false;
    }

	public override void Dispose()
	{
        // Guards against a second dispose, which would otherwise remove the listeners twice and
        // repeat the base cleanup.
        if (IsDisposed)
            return;

        // Removes exactly the two listeners added in InitializePage, so events raised after
        // disposal do not call back into this page.
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_UI_REFRESH, OnMoneyChage);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_SWEEP_RESULT, FreshSweepInfo);

        mRootGo = null;
        mLocal = null;
        mSceneMgr = null;
        mCurScene = null;
        mCurDungeon = null;
        mAllChallengeScene = null;
        mDungeonInstance = null;
        mPopupInstance = null;
        mPopupShed = null;
        mPopupPass = null;
        mScroll = null;

		base.Dispose ();
	}
	
	public override void InitializePage()
	{
		base.InitializePage ();

        // Both handlers receive a status code in the event data, where 0 means success and
        // anything else is passed to the server error handler.
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_UI_REFRESH, OnMoneyChage);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_SWEEP_RESULT, FreshSweepInfo);
        mLocal = GameMgr.Instance.LocalPlayerInfo;
        mSceneMgr = mLocal.SceneMgr;

        mRootGo = FindElementGo("ChallengeUIPage");
        GameObject menuGo = FindElementGo(mRootGo, "TopMenu");
        InitMenu(menuGo);
        mScroll = FindElement<ScrollRect>(mRootGo, "ImgFrame/Mask");
        mPopupPass = FindElementGo(mRootGo, "PopupPass");
        mPopupShed = FindElementGo(mRootGo, "PopupShed");
        // The OK and close buttons on the reward popup both only hide the popup.
        Button btnOk = FindElement<Button>(mPopupShed, "ImgFrame/BtnOK");
        AddButtonEventListener(btnOk, OnClickClosePopup);
        Button btnMask = FindElement<Button>(mPopupShed, "ImgFrame/BtnClose");
        AddButtonEventListener(btnMask, OnClickClosePopup);

        // Item templates stay in the hierarchy but inactive. Rows and reward slots are cloned from
        // them and parented next to them.
        mDungeonInstance = FindElementGo(mRootGo, "ImgFrame/Mask/List/Item");
        DisActiveGo(mDungeonInstance);
        mPopupInstance = FindElementGo(mPopupShed, "ImgFrame/List/Item");
        DisActiveGo(mPopupInstance);

        Button btnClose = FindElement<Button>(menuGo, "BtnBack");
        AddButtonEventListener(btnClose, OnClickClose);
        GameObject goImgTitle = FindElementGo(mRootGo, "ImgFrame/ImgTitle");
        Button btnLast = FindElement<Button>(goImgTitle, "BtnLast");
        AddButtonEventListener(btnLast, OnClickLastFloor);
        Button btnNext = FindElement<Button>(goImgTitle, "BtnNext");
        AddButtonEventListener(btnNext, OnClickNextFloor);

        // Loading runs as a coroutine because the scene list may first have to be fetched from the
        // server. The page is drawn only after the data arrives.
        StartCoroutine(OpenChallengeScene());
    }

    public override void FillContent()
    {
        base.FillContent();
        FillTopMenu();
        Show();
        // Plays the page's effect prefab at this page's sorting order after the menu and the page
        // are shown.
        EffectUtility.Instance.ShowEffectNewSync(mRootGo, EffectCfg, "EFX_ChallengeUI_prefab", SortingOrder, true);
    }

    /// <summary>
    /// Waits frame by frame until the challenge scene list has been fetched. If the fixed scene
    /// 50001 is not in the list, it asks the server to open that scene and then fetches the list
    /// again. It then selects the last scene in the list as the current floor and the first dungeon
    /// whose HasPassed is not 1 as the current dungeon. Finally it hands off to
    /// OnBattleResultResponse to draw the page.
    /// </summary>
    IEnumerator OpenChallengeScene()
    {
        // This local hides the field of the same name, so every request below uses the challenge
        // scene type.
        int mSceneType = SceneData.SCENE_TYPE_CHALLENGE;
        if (!mSceneMgr.IsGotSceneList(mSceneType))
        {
            mSceneMgr.RequestSceneList(mSceneType);
        }
        while (!mSceneMgr.IsGotSceneList(mSceneType))
        {
            // Yielding a non-null value from a Unity coroutine resumes it on the next frame, so
            // each of these loops polls once per frame.
            yield return 1;
        }
        mCurScene = mSceneMgr.GetSceneItem(mSceneType, 50001);
        if (mCurScene == null)
        {
            // The cached list flag is reset before opening the scene, so the wait loop further
            // down waits for a fresh list that includes the new scene.
            mSceneMgr.ResetDictGotSceneFlags(mSceneType);
            mSceneMgr.RequestOpenNewScene(mSceneType, 50001);
            // RequestOpenNewScene is treated as finished once IsRequesting drops. ConnectionLost
            // also clears this flag, so a lost connection ends the wait as well.
            while (mSceneMgr.IsRequesting)
            {
                yield return 1;
            }
            mSceneMgr.RequestSceneList(mSceneType);
            while (!mSceneMgr.IsGotSceneList(mSceneType))
            {
                yield return 1;
            }
        }
        mSceneMgr.ChallengeMgr.HavePassDungeonCount = mSceneMgr.GetPassDungeonCount(mSceneType);
        mAllChallengeScene = mSceneMgr.GetSceneItemsByType(mSceneType);
        // Floor defaults to 0. With a non-empty list the last index is used, so for example three
        // scenes give mCurFloor 2.
        mCurFloor = 0;
        if (mAllChallengeScene != null && mAllChallengeScene.Count > 0)
        {
            mCurScene = mAllChallengeScene[mAllChallengeScene.Count - 1];
            mCurFloor = mAllChallengeScene.Count - 1;
        }

        if (mCurScene == null)
            yield break;
        
        bool isFind = false;
        var dungenons = mCurScene.DungeonItems;


        // Stops at the first unpassed dungeon. If every dungeon on the floor is passed,
        // CurDungeonID keeps whatever value it had before.
        for (int i = 0; i < dungenons.Length && !isFind; i++)
        {
            if (dungenons[i].HasPassed != 1)
            {
                mSceneMgr.ChallengeMgr.CurDungeonID = dungenons[i].Id;
                isFind = true;
            }
        }
        mSceneMgr.CurSceneItem = mCurScene;

        OnBattleResultResponse();
    }

    /// <summary>
    /// Shows remaining challenge attempts against the maximum. The progress bar is filled to passed
    /// dungeons divided by 40. Pass marks 0 to 3 light up at 10, 20, 30 and 40 passes. For example,
    /// 25 passes give a bar size of 0.625 with marks 0 and 1 on and marks 2 and 3 off.
    /// </summary>
    private void FillProgress()
    {
        Text txtProgress = FindElement<Text>("ChallengeUIPage/ImgBgNumber/LblNumber");
        FillText(txtProgress, mSceneMgr.ChallengeMgr.RestChallengeTime + "/" + mSceneMgr.ChallengeMgr.ChallengeTimesMax);
        GameObject goProgress = FindElementGo("ChallengeUIPage/ImgProgress");
        Scrollbar bar = FindElement<Scrollbar>(goProgress, "ImgprogressBar");
        int passCount = mSceneMgr.ChallengeMgr.HavePassDungeonCount;
        bar.size = (float)passCount / 40f; 
        for (int i = 0; i < 4; i++)
        {
            if (passCount >= (i * 10) + 10)
            {
                ActiveGo(FindElementGo(goProgress, "ImgPassMark"+i.ToString()));
            }
            else
            {
                DisActiveGo(FindElementGo(goProgress, "ImgPassMark" + i.ToString()));
            }
        }
    }

    /// <summary>
    /// Redraws the floor in mCurFloor: the title and arrow buttons, the floor chest award, and one
    /// row per dungeon. Each row shows its first-clear drop, its must-drop items, and either a
    /// sweep button (passed) or a challenge button (only for CurDungeonID). Rows and item slots are
    /// found by name and cloned from templates when missing, so repeated calls reuse the same
    /// objects.
    /// </summary>
    void FillDungeonContent()
    {
        if (mAllChallengeScene != null && mAllChallengeScene.Count == 0)
        {
            return;
        }

        GameObject goImgTitle = FindElementGo("ChallengeUIPage/ImgFrame/ImgTitle");
        GameObject goLast = FindElementGo(goImgTitle, "BtnLast");
        GameObject goNext = FindElementGo(goImgTitle, "BtnNext");
        GameObject goAward = FindElementGo("ChallengeUIPage/ImgFloorAward");
        GameObject goListShed = FindElementGo("ChallengeUIPage/ImgFrame/Mask/List");
        // Both arrows are shown first. The switch then hides the back arrow on floor 0 and the
        // forward arrow on floor 3. Other floor values leave both arrows visible and the label
        // empty.
        ActiveGo(goLast);
        ActiveGo(goNext);

        Text txtFloor = FindElement<Text>(goImgTitle, "LblFloor");
        string floorText = string.Empty;
        switch (mCurFloor)
        {
            case 0:
                floorText = KeywordsMgr.T("MSG_CHALLENGE_BOTTOM_FLOOR");
                DisActiveGo(goLast);
                break;
            case 1:
                floorText = KeywordsMgr.T("MSG_CHALLENGE_UNDER_FLOOR");
                break;
            case 2:
                floorText = KeywordsMgr.T("MSG_CHALLENGE_MIDDLE_FLOOR");
                break;
            case 3:
                floorText = KeywordsMgr.T("MSG_CHALLENGE_TOP_FLOOR");
                DisActiveGo(goNext);
                break;
        }
        FillText(txtFloor, floorText);
        // The chest award uses only the first chest and its first item. It is shown only when the
        // viewed floor is the last one in the list, and on that floor the forward arrow is also
        // hidden.
        if (mAllChallengeScene[mCurFloor].Chest.Count > 0)
        {
            BoxData data = mAllChallengeScene[mCurFloor].Chest[0];
            if (data.BoxContent.Length > 0)
            {
                if (mCurFloor >= mAllChallengeScene.Count - 1)
                {
                    VirtualItem item = data.BoxContent[0];
                    Text txtNum = this.FindElement<Text>(goAward, "ImgObject/LblNum");
                    FillText(txtNum, item.Count);
                    Image imgIcon = FindElement<Image>(goAward, "ImgObject");
                    Image imgFrame = FindElement<Image>(goAward, "ImgObject/ImgFrame");
                    UIUtility.FillIcon(item, imgIcon);
                    UIUtility.FillFrame(item, imgFrame);
                    Button btnIem = FindElement<Button>(goAward, "ImgObject");
                    RemoveAllButtonListeners(btnIem);
                    // The lambda captures this block's local item, so each click shows info for
                    // the item filled in here.
                    AddButtonEventListener(btnIem, (b) =>
                    {
                        this.OnCilckShowItemInfo(b, item.ID);
                    });
                    if (mCurFloor == mAllChallengeScene.Count-1)
                    {
                        DisActiveGo(goNext);
                        ActiveGo(goAward);
                    }
                    else
                    {
                        DisActiveGo(goAward);
                    }
                }
                else
                {
                    DisActiveGo(goAward);
                }
            }
            else
            {
                DisActiveGo(goAward);
            }
        }
        else
        {
            DisActiveGo(goAward);
        }
        
        // Every child under the list parent is hidden first, including rows from another floor and
        // the template. Only rows for this floor's dungeons are activated again below.
        int dungeonItemNum = mDungeonInstance.transform.parent.childCount;
        DungeonItem[] childrent = mAllChallengeScene[mCurFloor].DungeonItems;
        for (int i = 0; i < dungeonItemNum; i++)
        {
            DisActiveGo(mDungeonInstance.transform.parent.GetChild(i).gameObject);
        }

        for (int i = 0; i < childrent.Length; i++)
        {
            GameObject goChild = FindElementGo(goListShed, "Item" + childrent[i].Id);
            if (goChild == null)
            {
                goChild = (GameObject)GameObject.Instantiate(this.mDungeonInstance);
                goChild.name = "Item" + childrent[i].Id;
                goChild.transform.SetParent(this.mDungeonInstance.transform.parent);
                goChild.transform.localScale = Vector3.one;
            }
            GameObject goFirstshed = FindElementGo(goChild, "ListShed/ItemFirstShed");
            Button btnSweep = FindElement<Button>(goChild, "BtnSweep");
            Button btnChallenge = FindElement<Button>(goChild, "BtnChallenge");
            // The challenge button is renamed to the dungeon id when it is wired, so on later
            // redraws it is no longer found as BtnChallenge and is looked up by that id instead.
            if (btnChallenge == null)
            {
                btnChallenge = FindElement<Button>(goChild, childrent[i].Id.ToString());
            }

            //Bg
            FillText(FindElement<Text>(goChild, "ImgBg/LblName"), childrent[i].Name);
            //FirstDrop
            if (childrent[i].FirstDropList.Length > 0 && childrent[i].HasPassed != 1)
            {
                // Only the first entry of the first-drop list is shown. It is shown only while the
                // dungeon is still unpassed.
                ItemData item = childrent[i].FirstDropList[0];
                VirtualItem vItem = VirtualItem.Creator(item.ID, item.Type, item.Count);
                Text txtNum = this.FindElement<Text>(goFirstshed, "ImgObject/LblNum");
                FillText(txtNum, vItem.Count);
                Image imgIcon = FindElement<Image>(goFirstshed, "ImgObject");
                Image imgFrame = FindElement<Image>(goFirstshed, "ImgObject/ImgFrame");
                UIUtility.FillIcon(vItem, imgIcon);
                UIUtility.FillFrame(vItem, imgFrame);
                Button btnIem = FindElement<Button>(goFirstshed, "ImgObject");
                RemoveAllButtonListeners(btnIem);
                AddButtonEventListener(btnIem, (b) =>
                {
                    this.OnCilckShowItemInfo(b, vItem.ID);
                });
                ActiveGo(goFirstshed);
            }
            else
            {
                DisActiveGo(goFirstshed);
            }
            // HasPassed equal to 1 means cleared. Cleared dungeons get a sweep button bound to
            // that dungeon. An unpassed dungeon gets a challenge button only if it is the current
            // target chosen in OpenChallengeScene.
            if (childrent[i].HasPassed == 1)
            {
                DisActiveGo(btnChallenge.gameObject);
                ActiveGo(btnSweep.gameObject);
                ActiveGo(FindElementGo(goChild, "ImgBg/ImgPassMark"));
                RemoveAllButtonListeners(btnSweep);
                AddButtonEventListener(btnSweep, OnClickSweep, childrent[i]);
            }
            else
            {
                DisActiveGo(btnSweep.gameObject);
                DisActiveGo(FindElementGo(goChild, "ImgBg/ImgPassMark"));
                if (mSceneMgr.ChallengeMgr.CurDungeonID == childrent[i].Id)
                {
                    ActiveGo(btnChallenge.gameObject);
                    RemoveAllButtonListeners(btnChallenge);
                    btnChallenge.name = childrent[i].Id.ToString();
                    AddButtonEventListener(btnChallenge, OnClickChallenge, childrent[i]);
                }
                else
                {
                    DisActiveGo(btnChallenge.gameObject);
                }
            }


            //MustDrop
            GameObject goItemShed = FindElementGo(goChild, "ListShed/ItemShed");
            // The ItemShed template stays hidden. Must-drop items go into clones named ItemShed0,
            // ItemShed1 and so on under the same parent.
            DisActiveGo(goItemShed);
            // This child count includes the template and any clones made earlier, so the cleanup
            // loop below hides leftover slots. For example, 2 drops with 4 children hide ItemShed2
            // and ItemShed3, and ItemShed3 simply isn't found and is skipped.
            int mustChildenNum = goItemShed.transform.parent.childCount;
            VirtualItem[] mustVirtuals = childrent[i].MustDropList;
            for (int j = 0; j < mustVirtuals.Length; j++)
            {
                GameObject goShedChild = FindElementGo(goChild, "ListShed/ItemShed" + j);
                if (goShedChild == null)
                {
                    goShedChild = (GameObject)GameObject.Instantiate(goItemShed);
                    goShedChild.name = "ItemShed" + j;
                    goShedChild.transform.SetParent(goItemShed.transform.parent);
                    goShedChild.transform.localScale = Vector3.one;
                }
                Text txtNum = this.FindElement<Text>(goShedChild, "ImgObject/LblNum");
                FillText(txtNum, mustVirtuals[j].Count);
                Image imgIcon = FindElement<Image>(goShedChild, "ImgObject");
                Image imgFrame = FindElement<Image>(goShedChild, "ImgObject/ImgFrame");
                UIUtility.FillIcon(mustVirtuals[j], imgIcon);
                UIUtility.FillFrame(mustVirtuals[j], imgFrame);
                Button btnIem = FindElement<Button>(goShedChild, "ImgObject");
                RemoveAllButtonListeners(btnIem);
                // The id is copied to a local because a for-loop variable is shared by all
                // iterations in C#. Without the copy, every lambda would see the final value of j.
                Int32 id = mustVirtuals[j].ID;
                AddButtonEventListener(btnIem, (b) =>
                {
                    this.OnCilckShowItemInfo(b, id);
                });
                ActiveGo(goShedChild);
            }
            for (int j = mustVirtuals.Length; j < mustChildenNum; j++)
            {
                GameObject goShedChild = FindElementGo(goChild, "ListShed/ItemShed" + j);
                if (goShedChild != null)
                {
                    DisActiveGo(goShedChild);
                }
            }
            
            ActiveGo(goChild);
        }
        // A normal redraw scrolls the list after a 0.1 second delay. A redraw caused by a sweep
        // keeps the current scroll position and clears the flag.
        if (!mIsSweepFresh)
            this.Invoke("SetPos", 0.1f);
        else
            mIsSweepFresh = false;
    }

    /// <summary>
    /// Scrolls so that passed dungeons on the current floor move up, at 7 rows per full scroll. For
    /// example, 23 passes on floor 2 give 1 - 3/7, about 0.571. Only the lower bound is clamped to
    /// 0, so a floor above the pass count gives a value over 1.
    /// </summary>
    void SetPos()
    {
        float scrollPosition = 1f - (float)(mSceneMgr.ChallengeMgr.HavePassDungeonCount - (mCurFloor * 10)) / 7f;
        if (scrollPosition < 0)
            scrollPosition = 0;
        mScroll.verticalNormalizedPosition = scrollPosition;
    }

    /// <summary>
    /// Sweeping needs a remaining challenge attempt and enough stamina for the chosen dungeon. It
    /// then records that dungeon as current and sends a single sweep request. FreshSweepInfo
    /// handles the result event.
    /// </summary>
    void OnClickSweep(object param)
    {
        if (mSceneMgr.ChallengeMgr.RestChallengeTime <= 0)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_CHALLENGE_CNT_NOT_ENOUGH"));
            return;
        }
        mSceneMgr.CurSceneItem = mCurScene;
        mSceneMgr.CurSceneItem.CurrentDungeon = (DungeonItem)param;
        mCurDungeon = (DungeonItem)param;

        if (GameMgr.Instance.LocalPlayerInfo.CurrentStamina < mCurScene.CurrentDungeon.Stamina)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_STAMINA_NOT_ENOUGH"));
            return;
        }

            if (!mSceneMgr.IsRequesting)
            {       
              // The loading overlay is shown only when no request is in flight, but the sweep
              // request below is sent in either case.
              mAnimActionId=  UIManager.Instance.PopupAnimLoading();
                }
        mSceneMgr.RequestSweep(mCurScene.Type, mCurScene.Id, mCurScene.CurrentDungeon.Id, 1);
    }

    /// <summary>
    /// Checks remaining attempts, stores the chosen dungeon as the scene's current dungeon and
    /// starts the battle. OnBattleResultResponse later reads CurrentDungeon from the scene manager
    /// to show the result. No stamina check is made here.
    /// </summary>
    void OnClickChallenge(object param)
    {
        if (mSceneMgr.ChallengeMgr.RestChallengeTime <= 0)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_CHALLENGE_CNT_NOT_ENOUGH"));
            return;
        }
        mSceneMgr.CurSceneItem = mCurScene;
        mSceneMgr.CurSceneItem.CurrentDungeon = (DungeonItem)param;
        mCurDungeon = (DungeonItem)param;

        BattleStartEndMgr battleMgr = mLocal.BattleStartEndMgr;
        battleMgr.StartBattle();
    }

    void FillTopMenu()
    {
        GameObject menuGo = FindElementGo("ChallengeUIPage/TopMenu");
        FillMenu(menuGo);
    }

    /// <summary>
    /// When the page was opened from a battle, back goes through the scene transition tool instead
    /// of closing the page.
    /// </summary>
    void OnClickClose()
    {
        if (!mFromBattle)
        {
            Close(null);
        }
        else
        {
            TranscriptTool.Instance.ReturnToMainCityOrWorldMap(0, null);
        }
    }

    void OnClickClosePopup()
    {
        DisActiveGo(mPopupShed);
    }

    /// <summary>
    /// Only a null or empty list is guarded here. Going below floor 0 is prevented only because
    /// FillDungeonContent hides this button on floor 0.
    /// </summary>
    void OnClickLastFloor()
    {
        if (mAllChallengeScene == null || mAllChallengeScene.Count == 0)
            return;
        mCurFloor--;
        mCurScene = mAllChallengeScene[mCurFloor];
        mSceneMgr.CurSceneItem = mCurScene;
        FillDungeonContent();
    }

    /// <summary>
    /// Stops at the last floor in the list, so the forward arrow can never move past the highest
    /// floor the list holds.
    /// </summary>
    void OnClickNextFloor()
    {
        if (mAllChallengeScene == null || mCurFloor >= mAllChallengeScene.Count - 1)
            return;
        mCurFloor++;
        mCurScene = mAllChallengeScene[mCurFloor];
        mSceneMgr.CurSceneItem = mCurScene;
        FillDungeonContent();
    }

    void OnMoneyChage(CoreEvent evt)
    {
        if ((int)evt.Data == 0)
        {
            FillTopMenu();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// Handles the sweep result. It always clears the loading overlay first, using the id stored by
    /// OnClickSweep. On status 0 it fills the reward popup with the first drop list of the swept
    /// dungeon, which matches the single sweep sent, and hides surplus slots. It then redraws
    /// progress and the floor without moving the scroll position.
    /// </summary>
    void FreshSweepInfo(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        if ((int)evt.Data == 0)
        {
            Text txtTile = this.FindElement<Text>(mPopupShed, "ImgFrame/LblTitle");
            FillText(txtTile, KeywordsMgr.T("MSG_CHALLENGE_SWEEP"));

            int itemNum = mPopupInstance.transform.parent.childCount;
            List<VirtualItem> sweepDropList = mCurDungeon.mResultDropList[0];
            if (sweepDropList != null)
            {
                for (int i = 0; i < sweepDropList.Count; i++)
                {
                    GameObject goShedChild = FindElementGo(mPopupShed, "ImgFrame/List/Item" + i);
                    if (goShedChild == null)
                    {
                        goShedChild = (GameObject)GameObject.Instantiate(mPopupInstance);
                        goShedChild.name = "Item" + i;
                        goShedChild.transform.SetParent(mPopupInstance.transform.parent);
                        goShedChild.transform.localScale = Vector3.one;
                    }
                    VirtualItem item = sweepDropList[i];
                    Text txtNum = this.FindElement<Text>(goShedChild, "ImgObject/LblNum");
                    FillText(txtNum, item.Count);
                    Image imgIcon = FindElement<Image>(goShedChild, "ImgObject");
                    Image imgFrame = FindElement<Image>(goShedChild, "ImgObject/ImgFrame");
                    UIUtility.FillIcon(item, imgIcon);
                    UIUtility.FillFrame(item, imgFrame);
                    Button btnIem = FindElement<Button>(goShedChild, "ImgObject");
                    RemoveAllButtonListeners(btnIem);
                    AddButtonEventListener(btnIem, (b) =>
                    {
                        this.OnCilckShowItemInfo(b, item.ID);
                    });
                    ActiveGo(goShedChild);
                }
                // itemNum counts the template and all clones, so slots left over from a longer
                // earlier list are hidden. For example, 3 drops with 5 children hide Item3, and
                // Item4 is skipped when it is not found.
                for (int i = sweepDropList.Count; i < itemNum; i++)
                {
                    GameObject goShedChild = FindElementGo(mPopupShed, "ImgFrame/List/Item" + i);
                    if (goShedChild != null)
                    {
                        DisActiveGo(goShedChild);
                    }
                }
            }
            ActiveGo(mPopupShed);
            mIsSweepFresh = true;
            FillProgress();
            FillDungeonContent();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// Checks the flags the challenge manager leaves after a battle and clears each one it handles,
    /// so a popup shows only once. A scene win, meaning a whole floor cleared, takes precedence
    /// over a first-clear reward. Progress and the floor list are redrawn in every case.
    /// </summary>
    void OnBattleResultResponse()
    {
        if (mSceneMgr.ChallengeMgr.IsEndBattle)
        {
            mCurDungeon = mSceneMgr.CurSceneItem.CurrentDungeon;
            mSceneMgr.ChallengeMgr.IsEndBattle = false;
            if (mSceneMgr.ChallengeMgr.IsSceneWon)
            {
                mSceneMgr.ChallengeMgr.IsSceneWon = false;
                StartCoroutine(ShowPassScene());
            }
            else if(mSceneMgr.ChallengeMgr.IsFirstWon)
            {
                mSceneMgr.ChallengeMgr.IsFirstWon = false;

                Text txtTile = this.FindElement<Text>(mPopupShed, "ImgFrame/LblTitle");
                FillText(txtTile, KeywordsMgr.T("MSG_CHALLENGE_FIRST_PASS_REWARD"));

                int itemNum = mPopupInstance.transform.parent.childCount;
                // All reward slots are hidden before the single first-drop item is placed in
                // Item0.
                for (int i = 0; i < itemNum; i++)
                {
                    GameObject goShedChild = FindElementGo(mPopupShed, "ImgFrame/List/Item" + i);
                    if (goShedChild != null)
                    {
                        DisActiveGo(goShedChild);
                    }
                }
                if (mCurDungeon.FirstDropList.Length > 0)
                {
                    GameObject goShedChild = FindElementGo(mPopupShed, "ImgFrame/List/Item0");
                    if (goShedChild == null)
                    {
                        goShedChild = (GameObject)GameObject.Instantiate(mPopupInstance);
                        goShedChild.name = "Item0";
                        goShedChild.transform.SetParent(mPopupInstance.transform.parent);
                        goShedChild.transform.localScale = Vector3.one;
                    }
                    ItemData data = mCurDungeon.FirstDropList[0];
                    VirtualItem item = VirtualItem.Creator(data.ID, data.Type, data.Count);
                    Text txtNum = this.FindElement<Text>(goShedChild, "ImgObject/LblNum");
                    FillText(txtNum, item.Count);
                    Image imgIcon = FindElement<Image>(goShedChild, "ImgObject");
                    Image imgFrame = FindElement<Image>(goShedChild, "ImgObject/ImgFrame");
                    UIUtility.FillIcon(item, imgIcon);
                    UIUtility.FillFrame(item, imgFrame);
                    Button btnIem = FindElement<Button>(goShedChild, "ImgObject");
                    RemoveAllButtonListeners(btnIem);
                    AddButtonEventListener(btnIem, (b) =>
                    {
                        this.OnCilckShowItemInfo(b, item.ID);
                    });
                    ActiveGo(goShedChild);
                }
                ActiveGo(mPopupShed);
            }
        }
        FillProgress();
        FillDungeonContent();
    }

    /// <summary>
    /// Plays the floor-clear banner for one second, then opens the reward popup with the first item
    /// of the cleared floor's first chest. The cleared floor is taken as one below mCurFloor,
    /// because OpenChallengeScene has already moved mCurFloor to the newest floor. For example,
    /// three floors in the list give mCurFloor 2 and a cleared floor of 1.
    /// </summary>
    IEnumerator ShowPassScene()
    {
        int passCurFloor = mCurFloor - 1;

        for (int i = 0; i < 4; i++)
        {
            // Only the banner image that matches the cleared floor index is activated, and the
            // other three are hidden.
            GameObject goFloor = FindElementGo(mPopupPass, "GrpFrame/ImgFloor" + i);
            if (passCurFloor == i)
                ActiveGo(goFloor);
            else
                DisActiveGo(goFloor);
        }
        ActiveGo(mPopupPass);
        yield return new WaitForSeconds(1);
        DisActiveGo(mPopupPass);

        Text lblTitle = this.FindElement<Text>(mPopupShed, "ImgFrame/LblTitle");
        string str = string.Empty;
        switch(passCurFloor)
        {
            case 0:
                str = KeywordsMgr.T("MSG_CHALLENGE_BOTTOM_FLOOR") + KeywordsMgr.T("MSG_CHALLENGE_PASS_REWARD");
                break;
            case 1:
                str = KeywordsMgr.T("MSG_CHALLENGE_UNDER_FLOOR") + KeywordsMgr.T("MSG_CHALLENGE_PASS_REWARD");
                break;
            case 2:
                str = KeywordsMgr.T("MSG_CHALLENGE_MIDDLE_FLOOR") + KeywordsMgr.T("MSG_CHALLENGE_PASS_REWARD");
                break;
            case 3:
                str = KeywordsMgr.T("MSG_CHALLENGE_TOP_FLOOR") + KeywordsMgr.T("MSG_CHALLENGE_PASS_REWARD");
                break;
        }
        FillText(lblTitle, str);
        int itemChildNum = mPopupInstance.transform.parent.childCount;
        // Every reward slot is hidden, so the popup shows only the chest item placed in Item0
        // below.
        for (int i = 0; i < itemChildNum; i++)
        {
            GameObject goShedChild = FindElementGo(mPopupShed, "ImgFrame/List/Item" + i);
            if (goShedChild != null)
            {
                DisActiveGo(goShedChild);
            }
        }
        if ((mAllChallengeScene != null && mAllChallengeScene.Count > 0) && mAllChallengeScene[passCurFloor].Chest.Count > 0)
        {
            BoxData data = mAllChallengeScene[passCurFloor].Chest[0];
            if (data.BoxContent.Length > 0)
            {
                GameObject goShedChild = FindElementGo(mPopupShed, "ImgFrame/List/Item0");
                if (goShedChild == null)
                {
                    goShedChild = (GameObject)GameObject.Instantiate(mPopupInstance);
                    goShedChild.name = "Item0";
                    goShedChild.transform.SetParent(mPopupInstance.transform.parent);
                    goShedChild.transform.localScale = Vector3.one;
                }
                VirtualItem item = data.BoxContent[0];
                Text txtNum = this.FindElement<Text>(goShedChild, "ImgObject/LblNum");
                FillText(txtNum, item.Count);
                Image imgIcon = FindElement<Image>(goShedChild, "ImgObject");
                Image imgFrame = FindElement<Image>(goShedChild, "ImgObject/ImgFrame");
                UIUtility.FillIcon(item, imgIcon);
                UIUtility.FillFrame(item, imgFrame);
                Button btnIem = FindElement<Button>(goShedChild, "ImgObject");
                RemoveAllButtonListeners(btnIem);
                AddButtonEventListener(btnIem, (b) =>
                {
                    this.OnCilckShowItemInfo(b, item.ID);
                });
                ActiveGo(goShedChild);
            }
        }
        ActiveGo(mPopupShed);
        yield return 1;
    }
}
