/*
 * Shows the result page at the end of an adventure battle and reveals its rewards. InitOpenParam
 * reads sceneType and openPage from the open parameters and, for sceneType 15, loads the
 * dungeon-drop rewards. FillContent then starts one of two coroutines: WaitShowReward reveals
 * rewards one by one in cloned template cells, while WaitShowPassedInfo only shows the passed
 * label. A hero reward opens the fellow-get page, and the coroutine waits until the close event
 * sets isstop. Each change to the closing or mbOpenFellowGetPage flag is mirrored into
 * LocalPlayerInfo.EndBattlePage. Closing quits the battle, and the page itself closes when
 * ExitBattle_Ok arrives.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public class UIAdventureVictoryPage : UIBasePage
{

    private int  openPage;

    /// <summary>
    /// The value stays -1 unless the open parameters supply "sceneType", and the switch in
    /// InitOpenParam maps -1 to no rewards.
    /// </summary>
    int sceneType = -1;
    bool quitToMainScene = true;

    private LocalPlayerInfoData mLocalPlayerData = null;

    private List<VirtualItem> mShowItemList = null;

    private GameObject mGoRoot = null;
    private Button mBtnClose = null;
    private GameObject mGrpItem = null;
    private GameObject mGrpPanel = null;
    private GameObject origItem = null;

    /// <summary>
    /// Effect prefab names passed to ShowEffectByVirtualItem for every revealed reward cell.
    /// </summary>
    private string[] mEffectPONames = new string[]  {
		"EFX_battleendvictory_huodewupin_purple_prefab", 
		"EFX_battleendvictory_huodewupin_yellow_prefab",
		"EFX_taskreward_huode_s_prefab",
		"EFX_taskreward_huode_ss_prefab",
    };
	
	/// <summary>
	/// Set when a quit starts and cleared when ExitBattle_Ok arrives. While it is true, a second
	/// close request and the battle-data button both do nothing.
	/// </summary>
	private bool closing = false;
    /// <summary>
    /// True while the hero-get page is open. While it is true, OnBtnCloseClick does nothing, so the
    /// battle cannot be quit over that page.
    /// </summary>
    private bool mbOpenFellowGetPage = false;
    /// <summary>
    /// WaitShowReward spins frame by frame while this is false after a hero reward, and
    /// OnCloseFellowGetPage sets it to true on success.
    /// </summary>
    private bool isstop = false;
    /// <summary>
    /// Hero ID recorded by FillHeroPanel when a hero reward is shown, and reset to 0 when the
    /// hero-get page closes successfully.
    /// </summary>
    private int mHeroID2Peace = 0;
	
    public UIAdventureVictoryPage() 
        : base()
    {

    }

    public static new UIBasePage Creator()
    {
        UIAdventureVictoryPage battleVictoryPage = UIManager.Instance.gameObject.AddComponent<UIAdventureVictoryPage>();

        battleVictoryPage.PageID = UIPageIDs.PAGE_ID_ADVENTURE_VICTORY;

        battleVictoryPage.IsLoadFromResource = false;
        battleVictoryPage.IsAutoDispose = true;
        battleVictoryPage.IsTop = true;

        battleVictoryPage.PageAnimInType = UIBasePage.ANIM_LEFTIN;
        battleVictoryPage.PageAnimOutType = UIBasePage.ANIM_RIGHTOUT;

        battleVictoryPage.StrAssetBundle = new string[] { "ui/adventure:AdventureEndUIPage" };

        return battleVictoryPage;
    }

    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();

        if (this.OpenPara != null)
        {

            if (this.OpenPara.HasField("sceneType"))
            {

                sceneType = (int)this.OpenPara["sceneType"].n;

            }
            if (this.OpenPara.HasField("openPage"))
            {
                openPage = (int)this.OpenPara["openPage"].n;
            }
        }

        mLocalPlayerData = GameMgr.Instance.LocalPlayerInfo;

        switch (sceneType)
        {

            // Only scene type 15 loads rewards. Every other value leaves the list null, which
            // sends FillContent down the passed-info path.
            case 15:
                mShowItemList = mLocalPlayerData.TheWorldOfAdventureData.GetRewardByRewardType(EnumInfo.DungeonRewardType.DungeonDrop);
                break;
            default:
                mShowItemList = null;
                break;
        }
    }

    public override void InitializePage()
    {
        base.InitializePage();


        RegisterEvent();

        // EndBattlePage is true only while the page is neither closing nor covered by the hero-get
        // page. The same expression is recomputed every time either flag changes.
        GameMgr.Instance.LocalPlayerInfo.EndBattlePage = !closing && !mbOpenFellowGetPage;
        mGoRoot = FindElementGo("AdventureEndUIPage");
        // The close button is the page root itself, so a tap on the root triggers OnBtnCloseClick.
        mBtnClose = FindElement<Button>("AdventureEndUIPage");
        RemoveAllButtonListeners(mBtnClose);
        AddButtonEventListener(mBtnClose, new ButtonListenerNoParam(OnBtnCloseClick));
        mGrpItem = FindElementGo(mGoRoot, "GrpItem");
        // The item group stays hidden until WaitShowReward activates it after its delay.
        DisActiveGo(mGrpItem);
        mGrpPanel = FindElementGo(mGrpItem, "ScrollRectItemPanel/GridItemPanel");

        // item0 is the template cell: the first reward is drawn in it, and clones of it hold the
        // remaining rewards.
        origItem = FindElementGo(mGrpPanel, "item0");
        Button selfBtn = FindElement<Button>("AdventureEndUIPage/Button");
        if (selfBtn != null)
        {
            AddButtonEventListener(selfBtn, new ButtonListenerNoParam(OnClickData));
            // The data button starts hidden, and whichever reveal coroutine runs activates it when
            // it finishes.
            selfBtn.gameObject.SetActive(false);
        }
    }
    private void OnClickData()
    {
        if(closing)
            return;
        UIManager.Instance.OpenOverlapPage(UIPageIDs.PAGE_ID_BATTLE_DATA_PAGE,null);
    }
    public override void FillContent()
    {
        base.FillContent();

        Show();

        // An empty or null reward list shows only the passed label. Otherwise the rewards are
        // revealed one by one.
        if (mShowItemList != null && mShowItemList.Count > 0)
            StartCoroutine(WaitShowReward());
        else 
            StartCoroutine(WaitShowPassedInfo());
        SetEffectLayer();
    }

    IEnumerator WaitShowPassedInfo()
    {
        yield return new WaitForSeconds(0.5f);
        UIUtility.SetVisible(PageBody.transform, "AdventureEndUIPage/LblPassed", true);
        ActiveGo(FindElementGo("AdventureEndUIPage/Button"));
    }
    IEnumerator WaitShowReward()
    {
        // Dispose nulls these fields, so they are checked again after the one-second wait before
        // any are used.
        yield return new WaitForSeconds(1.0f);

        if (mShowItemList == null)
            yield break;	

        if (origItem == null)
            yield break;		
			
		ActiveGo(mGrpItem);
         
        // These effects play on the template cell before any clones are made.
        EffectUtility.Instance.ShowEffectNewSync(origItem, EffectCfg, "fx_dedaozhuangbei_prefab_01", this.SortingOrder, true);
		EffectUtility.Instance.ShowEffectNewSync(origItem, EffectCfg, "EFX_battleendvictory_huodewupin_purple_prefab", this.SortingOrder, false);
		EffectUtility.Instance.ShowEffectNewSync(origItem, EffectCfg, "EFX_battleendvictory_huodewupin_yellow_prefab", this.SortingOrder, false);

        GameObject go = null;

        int index = 0;
        foreach (VirtualItem item in mShowItemList)
        {
            // The first reward reuses the template itself. Each later reward is a clone under the
            // same parent with its scale reset and the name "item" + index; for example, the third
            // reward becomes "item2".
            if (index == 0)
            {
                go = origItem;
            }
            else
            {
                go = GameObject.Instantiate(origItem) as GameObject;
                go.transform.SetParent(origItem.transform.parent);
                go.transform.localScale = Vector3.one;
                go.name = "item" + index;
            }

            Image imgIcon = FindElement<Image>(go, "ImgShadow/ImgIcon");
            UIUtility.FillIcon(item, imgIcon);

            Image imgFrame = FindElement<Image>(go, "ImgFrame");
            UIUtility.FillFrame(item, imgFrame);

            GameObject numGo = FindElementGo(go, "LblNumber");
            GameObject starGo = FindElementGo(go, "GrpStar");
            // Type 33 items show stars instead of a count. Star0 to Star5 are shown when their
            // index is below the badge's Star value, so a 3-star badge shows Star0 to Star2.
            if (item.Type == (int)EnumInfo.VirtualItemType.item_type_33)
            {
                DisActiveGo(numGo);
                ActiveGo(starGo);

                BadgeItem badgeItem = new BadgeItem((int)item.ID, 1, 0);

                for (int i = 0; i < 6; i++)
                {
                    UIUtility.SetVisible(starGo.transform, "Star" + i, i < badgeItem.Star);
                }
            }
            else
            {
                DisActiveGo(starGo);
                ActiveGo(numGo);

                Text textNum = FindElement<Text>(go, "LblNumber");
                FillText(textNum, item.Count.ToString());
            }

            // A hero reward records its ID and opens the fellow-get page as an overlap with isstop
            // false, which makes the loop below wait. Any other reward sets isstop true and moves
            // on without waiting.
            if (item.Type == (int)EnumInfo.VirtualItemType.item_type_hero)
            {
                isstop = false;
                JSONObject data = new JSONObject();
                data.AddField("overlap", true);
                data.AddField("fellowID", (int)item.ID);
                FillHeroPanel((int)item.ID);
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FELLOW_GET_SCROLL, data);
            }
            else
            {
                isstop = true;
            }

            while( isstop == false)
            {
                // Yielding any non-null value here resumes the coroutine on the next frame, so
                // this re-checks isstop once per frame.
                yield return 1;
            }

            // An owned hero that is also in AllFellowToPeaceID is removed from that list and
            // redrawn as soul stones. The stone's item ID is 10000 + hero ID, so hero 123 becomes
            // item 10123, and its count comes from the combine-stone table.
            if (mLocalPlayerData.FellowInventory.ContainsID((int)item.ID) &&
                mLocalPlayerData.FellowInventory.AllFellowToPeaceID.Contains((int)item.ID))
            {
                mLocalPlayerData.FellowInventory.AllFellowToPeaceID.Remove((int)item.ID);

                yield return new WaitForSeconds(0.2f);

                int count = DataTableMgr.Instance.GetHeroCombineStoneNum((int)item.ID);
                VirtualItem soulStone = VirtualItem.Creator(10000 + (int)item.ID);
                soulStone.Count = count;
                UIUtility.FillIcon(soulStone, imgIcon);
                UIUtility.FillFrame(soulStone, imgFrame);
                FillText(numGo.GetComponent<Text>(), string.Empty + soulStone.Count);

                EffectUtility.Instance.ShowEffectByVirtualItem(go, soulStone, EffectCfg, mEffectPONames, this.SortingOrder, true);
            }
            else
            {
                EffectUtility.Instance.ShowEffectByVirtualItem(go, item, EffectCfg, mEffectPONames, this.SortingOrder, true);
            }

            // A 0.1 s pause separates each reward reveal from the next.
            yield return new WaitForSeconds(0.1f);
            index++;
        }

        mShowItemList.Clear();

        GameObject multiGo = FindElementGo(mGrpItem, "MultiGet");
        // A positive multiplier picks the festival icon by value: for example, 2 gives
        // "thefestival_icon_2_a". A result of 0 or less hides the icon.
        int multi = mLocalPlayerData.CheckMultiGetState(0, false);
        if (multi > 0)
        {
            Image imgMulti = FindElement<Image>(mGrpItem, "MultiGet");
            FillImage(imgMulti, "res/atlas_newcommon", "thefestival_icon_" + multi + "_a");
            ActiveGo(multiGo);
        }
        else
        {
            DisActiveGo(multiGo);
        }
        // The data button appears only after every reward has been revealed.
        ActiveGo(FindElementGo("AdventureEndUIPage/Button"));
    }

    private void SetEffectLayer()
    {
        SkeletonAnimator anim = FindElement<SkeletonAnimator>(mGoRoot, "EFX_BattleEnd_perfab/Spine_BattleEnd");
        if (anim != null)
        {
            // The Spine end-battle animation is set one above the page's sorting order.
            anim.sortOrder = this.SortingOrder + 1;
        }
    }

    public override void Show()
    {
        base.Show();
    }
    
    public override void Dispose()
    {
        // Repeated Dispose calls return here, so the events are not unregistered twice.
        if (IsDisposed)
            return;

        UnregisterEvent();

        mLocalPlayerData = null;

        mGoRoot = null;
        mBtnClose = null;

        mGrpItem = null;
        mGrpPanel = null;
        origItem = null;

        mEffectPONames = null;

        mShowItemList = null;

        base.Dispose();
    }

    [NoToLua]
    private void OnBtnCloseClick()
    {
        // The quit is ignored while a quit is already in progress or the hero-get page is open.
        if (!closing && !mbOpenFellowGetPage)
        {
            closing = true;
            // With closing now true, EndBattlePage becomes false for the rest of the quit.
            GameMgr.Instance.LocalPlayerInfo.EndBattlePage = !closing && !mbOpenFellowGetPage;
            DisableAllEffect();
            // The page is not closed here; it closes in OnExitBattleOk once the battle exit is
            // confirmed.
            BattleShareData.QuitBattleByLua();
        }
    }

    [NoToLua]
    private void RegisterEvent()
    {
        EventMgr.Instance.AddEventListener((int)BattleUIEvent.OpenHeroGetPage, OnOpenFellowGetPage);
        EventMgr.Instance.AddEventListener((int)BattleUIEvent.CloseHeroGetPage, OnCloseFellowGetPage);
        EventMgr.Instance.AddEventListener(UIEvent.ExitBattle_Ok, OnExitBattleOk);
    }

    [NoToLua]
    private void UnregisterEvent()
    {
        EventMgr.Instance.RemoveEventListener((int)BattleUIEvent.OpenHeroGetPage, OnOpenFellowGetPage);
        EventMgr.Instance.RemoveEventListener((int)BattleUIEvent.CloseHeroGetPage, OnCloseFellowGetPage);
        EventMgr.Instance.RemoveEventListener(UIEvent.ExitBattle_Ok, OnExitBattleOk);
    }

    private void OnOpenFellowGetPage(CoreEvent e)
    {
        mbOpenFellowGetPage = true;
        GameMgr.Instance.LocalPlayerInfo.EndBattlePage = !closing && !mbOpenFellowGetPage;
    }

    private void OnCloseFellowGetPage(CoreEvent e)
    {
        mbOpenFellowGetPage = false;
        GameMgr.Instance.LocalPlayerInfo.EndBattlePage = !closing && !mbOpenFellowGetPage;

        // The event data is an error code. Only 0 releases the reward coroutine and resets the
        // recorded hero ID; any other code goes to the server-error handler.
        int errorCode = (int)e.Data;

        if (errorCode == 0)
        {
            isstop = true;
            mHeroID2Peace = 0;
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(errorCode);
        }
    }

    private void OnRequestCloseHeroPeace(CoreEvent e)
    {
        int errorCode = (int)e.Data;

        if (errorCode == 0)
        {
            isstop = true;
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(errorCode);
        }
    }

    private void OnFellowGetScrollCloseEvt(CoreEvent evt)
    {
        int errorCode = (int)evt.Data;

        if (errorCode == 0)
        {
            if (mHeroID2Peace != 0 &&
                GameMgr.Instance.LocalPlayerInfo.FellowInventory.AllFellowToPeaceID.Contains(mHeroID2Peace))
            {
                UIMessage.Instance.ShowGetHeroToPeace(mHeroID2Peace, 0);
            }
            else if (mHeroID2Peace != 0)
            {
                JSONObject data = new JSONObject();
                data.AddField("overlap", true);
                data.AddField("fellowID", mHeroID2Peace);
                UIManager.Instance.OpenPage(UIPageIDs.PID_FELLOW_GET, data);
            }

            mHeroID2Peace = 0;
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(errorCode);
        }
    }

    private void FillHeroPanel(int FellowID)
    {
        mHeroID2Peace = FellowID;
    }

    private void OnExitBattleOk(CoreEvent e)
    {
        // closing is reset before Close, so the flag does not stay set after the exit completes.
        closing = false;
        Close(null);
    }

    public override void NotifyDeviceBackClicked()
    {
        // The device back button goes through the same guards as the close button.
        OnBtnCloseClick();
    }


}
