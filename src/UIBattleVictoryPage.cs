/*
 * Runs the end-of-battle victory screen: it shows the earned stars, animates each fellow's
 * experience bar up to its new level, then reveals the player's gains and each reward item in
 * turn. FillContent hides the content, then starts two coroutines. WaitShowFellow builds the
 * fellow rows after a delay, and each row runs its own GainExpAndLvUp. WaitShowReward then clones
 * the "item0" template once per reward through FillRewards, which pauses on a fellow reward until
 * a fellow-page event sets isstop. The mbOpenFellowGetPage and closing flags gate the close click
 * and are mirrored into LocalPlayerInfo.EndBattlePage each time either changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIBattleVictoryPage : UIBasePage
{
    /// <summary>
    /// Root of the loaded page, found in InitializePage; nearly every lookup, effect and the close
    /// button hang off it.
    /// </summary>
    GameObject mRoot = null;
    LocalPlayerInfoData mLocalPlayer = null;
    BattleResultData mResult = null;
    /// <summary>
    /// Scene type captured in InitOpenParam; SINGLE_UNION hides the EXP and money rows in
    /// FillPlayerInfo.
    /// </summary>
    int mType = 0;

    GameObject GrpItem;
    GameObject FellowPanel;

    /// <summary>
    /// Star0..Star2 under GrpStar, collected once in InitializePage and toggled by FillStars.
    /// </summary>
    List<GameObject> mStarGoList = new List<GameObject>(3);
    /// <summary>
    /// Template for fellow rows; FillFellows fetches copies of it from UIGameObjectPool and hands
    /// surplus rows back under the same key.
    /// </summary>
    GameObject mGrpFellowOrgItem = null;
    GameObject mGropFellowContainer = null;

    GameObject mGrpPanel;
    Button mVictoryBtn;

    /// <summary>
    /// True between the EID_FELLOW_GET_OPEN and EID_FELLOW_GET_CLOSE events; while set,
    /// OnClickClose does nothing.
    /// </summary>
    bool mbOpenFellowGetPage = false;

    /// <summary>
    /// Incremented by each GainExpAndLvUp coroutine and reset to 0 in FillContent; WaitShowReward
    /// compares it with FellowExps.Count.
    /// </summary>
    int FinishedExpAnimCount = 0;

    /// <summary>
    /// Gate for the per-reward wait in FillRewards: cleared when a fellow reward opens its scroll
    /// page, set again by OnCloseFellowGetPage or OnRequestCloseHeroPeace on a zero result.
    /// </summary>
    bool isstop;
    /// <summary>
    /// Fellow ID of the reward whose scroll page is open; 0 means none. OnFellowGetScrollCloseEvt
    /// reads it and then resets it.
    /// </summary>
    int mHeroID2Peace = 0;
    /// <summary>
    /// Set by OnClickClose so repeated clicks or back presses quit only once; reset in
    /// InitOpenParam and Close so a reopened page takes clicks again.
    /// </summary>
    bool closing = false;

    /// <summary>
    /// Passed to ShowEffectByVirtualItem, which picks among these effects for a reward slot.
    /// </summary>
    string[] mEffectPONames = new string[] { "EFX_battleendvictory_huodewupin_purple_prefab", "EFX_battleendvictory_huodewupin_yellow_prefab", "EFX_taskreward_huode_s_prefab", "EFX_taskreward_huode_ss_prefab" };

    /// <summary>
    /// Factory that attaches the page to the UI root; the bundle entry takes the form
    /// "bundle:asset".
    /// </summary>
    public static UIBasePage Creator()
    {
        UIBattleVictoryPage page = UIManager.Instance.UIRoot.AddComponent<UIBattleVictoryPage>();
        page.PageID = UIPageIDs.PAGE_ID_BATTLEVICTORYPAGE;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = !page.IsResidentPage;

        page.StrAssetBundle = new string[1] { "ui/battle:BattleEndVictoryPage" };
        return page;
    }

    /// <summary>
    /// Takes the scene type, player and battle result from GameMgr before the page is built, so
    /// later fills read this battle's data.
    /// </summary>
    public override void InitOpenParam()
    {
        base.InitOpenParam();
        mType = GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem.Type;
        mLocalPlayer = GameMgr.Instance.LocalPlayerInfo;
        mResult = GameMgr.Instance.LocalPlayerInfo.BattleResult;
        closing = false;
    }

    /// <summary>
    /// Removes the same five listeners InitializePage adds; the two lists must stay in step or
    /// handlers keep firing on a disposed page.
    /// </summary>
    public override void Dispose()
    {
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_FELLOW_GET_OPEN, OnOpenFellowGetPage);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_FELLOW_GET_CLOSE, OnCloseFellowGetPage);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_HERO_PEACE, OnRequestCloseHeroPeace);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_FELLOW_GET_SCROLL_CLOSE, OnFellowGetScrollCloseEvt);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_EXIT_BATTLE_OK, OnExitBattleOk);

        mLocalPlayer = null;
        mResult = null;

        if (null != mStarGoList)
        {
            mStarGoList.Clear();
            mStarGoList = null;
        }
        mRoot = null;
        mResult = null;
        GrpItem = null;
        FellowPanel = null;
        mGrpFellowOrgItem = null;
        mGropFellowContainer = null;
        mGrpPanel = null;
        mVictoryBtn = null;
        base.Dispose();
    }

    public override void InitializePage()
    {
        base.InitializePage();

        // EndBattlePage is true only when no fellow-get page is open and the page isn't closing;
        // the same expression is recomputed wherever either flag changes.
        GameMgr.Instance.LocalPlayerInfo.EndBattlePage = (!mbOpenFellowGetPage && !closing);

        mRoot = FindElementGo("BattleEndVictoryPage");
        GrpItem = FindElementGo(mRoot, "GrpItem");
        mGrpPanel = FindElementGo(GrpItem, "ScrollRectItemPanel/GridItemPanel");

        FellowPanel = FindElementGo(mRoot, "GrpContent/GridFellowPanel");
        // Same path as FellowPanel: FellowPanel is shown or hidden as a whole, while this
        // reference parents the fellow rows.
        mGropFellowContainer = FindElementGo(mRoot, "GrpContent/GridFellowPanel");

        mGrpFellowOrgItem = FindElementGo(mRoot, "GrpFellowItem");
        // The level-up effect is attached to the template before it is hidden.
        EffectUtility.Instance.ShowEffectNewSync(mGrpFellowOrgItem, EffectCfg, "fx_victory_level_prefab", SortingOrder, false);
        VisibleGO(mGrpFellowOrgItem, false);

        if (null != mRoot)
        {
            mRoot.transform.localPosition = Vector3.zero;
        }

        var data = FindElement<Button>(GrpItem, "Btn");
        AddButtonEventListener(data, OnClickData);

        if(null != mRoot)
        {
            mVictoryBtn = mRoot.GetComponent<Button>();
        }
        // The whole root acts as the close button; FillContent and WaitShowReward decide when it
        // is enabled.
        AddButtonEventListener(mVictoryBtn, OnClickClose);

        GameObject GrpStar = FindElementGo(mRoot, "GrpStar");

        // The guard keeps a second InitializePage from appending duplicate stars.
        if(mStarGoList.Count == 0)
        {
            for (int idx = 0; idx < 3; ++idx )
            {
                GameObject item = FindElementGo(GrpStar, "Star" + idx);
                mStarGoList.Add(item);
            }
        }

        // Events
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_FELLOW_GET_OPEN, OnOpenFellowGetPage);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_FELLOW_GET_CLOSE, OnCloseFellowGetPage);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_HERO_PEACE, OnRequestCloseHeroPeace);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_FELLOW_GET_SCROLL_CLOSE, OnFellowGetScrollCloseEvt);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_EXIT_BATTLE_OK, OnExitBattleOk);
    }

    public override void FillContent()
    {
        base.FillContent();
        if(null != mVictoryBtn)
        {
            // With no rewards, tapping closes at once; otherwise the tap stays off until
            // WaitShowReward has shown every reward.
            mVictoryBtn.enabled = (mResult.Rewards.Count == 0);
        }

        FillStars();

        DisActiveGo(mGrpFellowOrgItem);
        // Content, stars, win image and the spine renderer start hidden; WaitShowFellow turns the
        // renderer back on one frame after Show.
        DisActiveGo(FindElementGo(mRoot, "GrpContent"));
        DisActiveGo(FindElementGo(mRoot, "GrpStar"));
        DisActiveGo(FindElementGo(mRoot, "ImgWin"));
        MeshRenderer mr = FindElement<MeshRenderer>(mRoot, "EFX_BattleEnd_perfab/Spine_BattleEnd");
        if(null != mr)
        {
            mr.enabled = false;
        }
        Show();

        if(null != mr)
        {
            // One above the page's own order, so the spine draws over elements that share the page
            // order.
            mr.sortingOrder = SortingOrder + 1;
        }

        GameObject go = FindElementGo(mRoot, "EFX_BattleEnd_perfab");
        EffectUtility.Instance.SetEffectSortingOrder(go, SortingOrder);

        FinishedExpAnimCount = 0;

        DisActiveGo(GrpItem);
        ActiveGo(FellowPanel);

        //force Update
        PageBody.SetActive(false);
        PageBody.SetActive(true);

        // Both coroutines start together; WaitShowReward waits on the fellow stage itself.
        StartCoroutine(WaitShowFellow());

        if (mResult.Rewards.Count > 0)
        {
            StartCoroutine(WaitShowReward());
        }

		SetEffectLayer ();
        mRoot.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 27, 0);
        MusicMgr.Instance.PlayBGMusicWithLoop("Effect_Win", false);
    }

    void SetEffectLayer()
    {
        EffectUtility.Instance.ShowEffectNewAsync(mRoot, EffectCfg, "fx_shenglichuxian_prefab", SortingOrder, true);

        GameObject go = FindElementGo(mRoot, "GrpStar");
        EffectUtility.Instance.ShowEffectNewAsync(go, EffectCfg, "fx_jiesuan_prefab", SortingOrder, true);
        GameObject childGo = FindElementGo(go, "Star0");
        EffectUtility.Instance.ShowEffectNewAsync(childGo, EffectCfg, "fx_xingxing_01_prefab", SortingOrder, true);
        EffectUtility.Instance.ShowEffectNewAsync(childGo, EffectCfg, "fx_dedaozhuangbei_prefab_01", SortingOrder, true);

        childGo = FindElementGo(go, "Star1");
        EffectUtility.Instance.ShowEffectNewAsync(childGo, EffectCfg, "fx_xingxing_02_prefab", SortingOrder, true);
        EffectUtility.Instance.ShowEffectNewAsync(childGo, EffectCfg, "fx_dedaozhuangbei_prefab_01", SortingOrder, true);

        childGo = FindElementGo(go, "Star2");
        EffectUtility.Instance.ShowEffectNewAsync(childGo, EffectCfg, "fx_xingxing_03_prefab", SortingOrder,true);
        EffectUtility.Instance.ShowEffectNewAsync(childGo, EffectCfg, "fx_dedaozhuangbei_prefab_01", SortingOrder, true);

        childGo = FindElementGo(go, "fx_daofire_prefab_L");
        EffectUtility.Instance.SetEffectSortingOrder(childGo, SortingOrder);

        childGo = FindElementGo(go, "fx_daofire_prefab_R");
        EffectUtility.Instance.SetEffectSortingOrder(childGo, SortingOrder);
    }

    /// <summary>
    /// Shows the first Star stars and hides the rest, e.g. Star = 2 shows Star0 and Star1 and hides
    /// Star2; 0 or less hides all three.
    /// </summary>
    void FillStars()
    {
        int star = mResult.Star;
        for(int idx = 0; idx < mStarGoList.Count; ++idx)
        {
            if(star > idx)
            {
                ActiveGo(mStarGoList[idx]);
            }
            else
            {
                DisActiveGo(mStarGoList[idx]);
            }
        }
    }

    /// <summary>
    /// Builds one row per FellowExps entry, named "00", "01" and so on by index. An existing row
    /// with that name is reused, otherwise one is fetched from the pool. Rows beyond the list go
    /// back to the pool: with 2 entries and 4 children, "02" and "03" are returned.
    /// </summary>
    void FillFellows()
    {
        LocalPlayerInfoData playerData = GameMgr.Instance.LocalPlayerInfo;
        FellowData agents = playerData.FellowInventory;
        PlayerActor actor = null;
        GameObject item = null;
        for (int i = 0; i < mResult.FellowExps.Count; ++i)
        {
            actor = agents.GetFellow(mResult.FellowExps[i].Id);

            item = FindElementGo(mGropFellowContainer, string.Format("{0:00}", i));
            if (null == item)
            {
                item = UIGameObjectPool.FetchGameObject(mGrpFellowOrgItem, mGropFellowContainer.transform);
                item.name = string.Format("{0:00}", i);
            }
            FillFellowItem(item, actor, mResult.FellowExps[i]);
        }

        int count = mGropFellowContainer.transform.childCount;
        for (int i = mResult.FellowExps.Count; i < count; ++i )
        {
            item = FindElementGo(mGropFellowContainer, string.Format("{0:00}", i));
            if(null != item)
            {
                UIGameObjectPool.GarbageGameObject(mGrpFellowOrgItem, item);
            }
        }
        // Clearing the list drops the count WaitShowReward compares against to 0, which lets that
        // coroutine move on.
        mResult.FellowExps.Clear();
    }

    IEnumerator WaitShowReward()
    {
        // Waits while the counter is below FellowExps.Count. FillFellows clears that list, so this
        // wait ends once the fellow rows are filled, and at once if there were no fellows.
        while (FinishedExpAnimCount < mResult.FellowExps.Count)
        {
            yield return new WaitForEndOfFrame();
        }

        yield return new WaitForSeconds(1.5f);

        // Every reward slot is cloned from "item0"; without it the coroutine ends here with
        // nothing filled and the root button left as FillContent set it.
        GameObject origItem = FindElementGo(mGrpPanel, "item0");

        if (null == origItem)
        {
            yield break;
        }

        // The template stays hidden; FillRewards activates each clone separately.
        origItem.SetActive(false);
        FillPlayerInfo();
        ActiveGo(GrpItem);
        EffectUtility.Instance.ShowEffectNewSync(origItem, EffectCfg, "fx_dedaozhuangbei_prefab_01", SortingOrder, true);
        EffectUtility.Instance.ShowEffectNewSync(origItem, EffectCfg, "EFX_battleendvictory_huodewupin_purple_prefab", SortingOrder, false);
        EffectUtility.Instance.ShowEffectNewSync(origItem, EffectCfg, "EFX_battleendvictory_huodewupin_yellow_prefab", SortingOrder, false);

        GameObject multiGo = FindElementGo(GrpItem, "MultiGet");
        // A positive multiplier picks the icon by number, e.g. 2 gives "thefestival_icon_2_a"; 0
        // or less hides the icon.
        int multi = mLocalPlayer.CheckMultiGetState();
        if (multi > 0)
        {
            var multiIcon = FindElement<Image>(GrpItem, "MultiGet");
            FillImage(multiIcon, "res/atlas_newcommon", "thefestival_icon_" + multi + "_a");
            ActiveGo(multiGo);
        }
        else
        {
            DisActiveGo(multiGo);
        }


        DisActiveGo(FellowPanel);

        yield return new WaitForSeconds(0.7f);

        // Yielding an IEnumerator makes Unity run it as a nested coroutine and wait for it, so
        // normal rewards finish before the gala drops begin.
        yield return FillRewards(origItem, mResult.Rewards);
        yield return FillRewards(origItem, mResult.GalaDropRewards, true);

        // The close tap comes on only after every reward has been shown.
        if(null != mVictoryBtn)
        {
            mVictoryBtn.enabled = true;
        }
    }

    /// <summary>
    /// Clones origItem under the same parent for each reward, named like "item_normal_0" or
    /// "item_gala_0", with a 0.2s pause between slots. Equipment shows stars, and anything else
    /// shows its count. A fellow reward pauses the loop until an event handler sets isstop. Close
    /// later destroys every clone.
    /// </summary>
    IEnumerator FillRewards(GameObject origItem, Dictionary<int, VirtualItem> rewards, bool isGalaDrop = false)
    {
        GameObject go = null;
        int index = 0;

        foreach (KeyValuePair<int, VirtualItem> item in rewards)
        {
            go = GameObject.Instantiate(origItem) as GameObject;
            go.transform.SetParent(origItem.transform.parent);
            go.transform.localScale = Vector3.one;
            go.name = "item" + (isGalaDrop == false ? "_normal_" : "_gala_") + index;
            go.SetActive(true);
            Image imgIcon = FindElement<Image>(go, "ImgShadow/ImgIcon");
            Image galaIcon = FindElement<Image>(go, "GalaIcon");
            galaIcon.gameObject.SetActive(isGalaDrop);
            UIUtility.FillIcon(item.Value, imgIcon);
            Image imgFrame = FindElement<Image>(go, "ImgFrame");
            UIUtility.FillFrame(item.Value, imgFrame);

            var doubleGo = FindElementGo(go, "ImgDouble");
            if (GameMgr.Instance.LocalPlayerInfo.CrossServiceResourceMgr.IsDouble)
            {
                ActiveGo(doubleGo);
            }
            else
            {
                DisActiveGo(doubleGo);
            }
            
            GameObject numGo = FindElementGo(go, "LblNumber");
            GameObject starGo = FindElementGo(go, "GrpStar");
            if (item.Value.Type == (int)EItemType.EQUIP)
            {
                DisActiveGo(numGo);
                ActiveGo(starGo);
                // A BadgeItem built from the item ID gives its star count; six slots exist, so
                // Star = 4 lights Star0 to Star3.
                BadgeItem badgeItem = new BadgeItem(item.Value.ID, 1, 0);
                for (int i = 0; i < 6; i++)
                {
                    UIUtility.SetVisible(starGo.transform, "Star" + i, i < badgeItem.Star);
                }
            }
            else
            {
                DisActiveGo(starGo);
                ActiveGo(numGo);
                Text lbNumber = FindElement<Text>(go, "LblNumber");
                FillNumber(lbNumber, item.Value.Count);
            }

            // Records the fellow ID for OnFellowGetScrollCloseEvt, opens the scroll page over this
            // one and blocks the loop below until isstop is set.
            if (item.Value.Type == (int)EItemType.FELLOW)
            {
                isstop = false;
                JSONObject param = new JSONObject();
                param.AddField("overlap", true);
                param.AddField("fellowID", item.Value.ID);
                FillHeroPanel(item.Value.ID);
                UIManager.Instance.OpenPage((int)(UIPageIDs.PAGE_ID_FELLOW_GET_SCROLL), param);
            }
            else
            {
                isstop = true;
            }
            while (!isstop)
            {
                // Yielding 1 waits a single frame before checking the flag again.
                yield return 1;
            }
            // A fellow that is already owned and listed in AllFellowToPeaceID is taken off that
            // list. Its slot is then redrawn as item ID plus 10000, with the count from
            // GetHeroCombineStoneNum.
            if (mLocalPlayer.FellowInventory.ContainsID(item.Value.ID) && mLocalPlayer.FellowInventory.AllFellowToPeaceID.Contains(item.Value.ID))
            {
                mLocalPlayer.FellowInventory.AllFellowToPeaceID.Remove(item.Value.ID);
                yield return new WaitForSeconds(0.2f);
                int count = DataTableMgr.Instance.GetHeroCombineStoneNum(item.Value.ID);
                VirtualItem virtualItem = VirtualItem.Creator(10000 + item.Value.ID);
                virtualItem.Count = count;
                UIUtility.FillIcon(virtualItem, imgIcon);
                UIUtility.FillFrame(virtualItem, imgFrame);
                FillText(numGo.GetComponent<Text>(), string.Empty + virtualItem.Count);
                EffectUtility.Instance.ShowEffectByVirtualItem(go, virtualItem, EffectCfg, mEffectPONames, SortingOrder, false);
            }
            else
            {
                EffectUtility.Instance.ShowEffectByVirtualItem(go, item.Value, EffectCfg, mEffectPONames, SortingOrder, false);
            }
            yield return new WaitForSeconds(0.2f);
            index++;
        }

        // The source dictionary is emptied, so running this again on the same result shows
        // nothing.
        rewards.Clear();
    }

    /// <summary>
    /// One frame after Show, turns the spine renderer back on, then waits 1.9s before building the
    /// fellow rows.
    /// </summary>
    IEnumerator WaitShowFellow()
    {
        yield return 1;
        MeshRenderer mr = FindElement<MeshRenderer>(mRoot, "EFX_BattleEnd_perfab/Spine_BattleEnd");
        if(null != mr)
        {
            mr.enabled = true;
        }
        yield return new WaitForSeconds(1.9f);
        FillFellows();
    }

    void FillNpcFellowItem(GameObject go, PlayerActor actor)
    {
        Image icon = FindElement<Image>(go, "ImgIcon");
        Image frame = FindElement<Image>(go, "ImgFrame");

        UIUtility.FillFellow(actor, icon, frame);

        GameObject goLevelUp = FindElementGo(go, "ImgLevelUp");
        if (null != goLevelUp)
        {
            goLevelUp.SetActive(false);
        }

        Slider sld = FindElement<Slider>(go, "SliderExp");
        Text lblExp = FindElement<Text>(go, "LblExp");
        Text lblLv = FindElement<Text>(go, "ImgLevel/Text");

        sld.interactable = false;
        sld.value = 0.0f;
        FillText(lblExp, string.Empty);
        FillText(lblLv, string.Empty);
    }

    /// <summary>
    /// The first child of GrpFellow holds the skin and its "Level" label. If GrpFellow has no
    /// child, lblLv stays null and goes to the coroutine as null.
    /// </summary>
    void FillFellowItem(GameObject go, PlayerActor actor, ResultFellowItem fellowResult)
    {
        GameObject goFellow = FindElementGo(go, "GrpFellow");
        Text lblLv = null;
        if(null != goFellow && goFellow.transform.childCount > 0)
        {
            goFellow = goFellow.transform.GetChild(0).gameObject;
            lblLv = FindElement<Text>(goFellow, "Level");
            UIUtility.FillFellowSkin(actor, goFellow, true, true);
        }

        Slider sld = FindElement<Slider>(go, "SliderExp");
        Text lblExp = FindElement<Text>(go, "LblExp");
        GameObject goLevelUp = FindElementGo(go, "ImgLevelUp");
        DisActiveGo(goLevelUp);

        sld.interactable = false;

        // Each row gets its own coroutine, so every bar animates at the same time.
        StartCoroutine(GainExpAndLvUp(sld, actor, fellowResult, lblExp, lblLv));
    }

    void FillPlayerInfo()
    {
        GameObject go = FindElementGo(GrpItem, "GrpReward");

        Text lblLv = FindElement<Text>(go, "ImgLV/LblLV");
        FillText(lblLv, mResult.CurrentLevel.ToString());

        // Union single scenes hide the EXP and money rows; the level and ship-fame labels are
        // always filled.
        if (mType == (int)SceneType.SINGLE_UNION)
        {
            DisActiveGo(FindElementGo(go, "ImgEXP"));
            DisActiveGo(FindElementGo(go, "ImgMoney"));
        }
        else
        {
            ActiveGo(FindElementGo(go, "ImgEXP"));
            ActiveGo(FindElementGo(go, "ImgMoney"));

            lblLv = FindElement<Text>(go, "ImgEXP/LblEXP");
            FillText(lblLv, mResult.DeltaExp.ToString());

            lblLv = FindElement<Text>(go, "ImgMoney/LblMoney");
            FillText(lblLv, mResult.DeltaGolds.ToString());
        }

        lblLv = FindElement<Text>(go, "ImgShip/LblShip");
        FillText(lblLv, mResult.DeltaShipFame.ToString());
    }

    void FillRewards()
    {
    }

    void FillVirtualItem(GameObject go, VirtualItem item)
    {
        Image imgIcon = FindElement<Image>(go, "ImgShadow/ImgIcon");
        UIUtility.FillIcon(item, imgIcon);
        Image imgFrame = FindElement<Image>(go, "ImgFrame");
        UIUtility.FillFrame(item, imgFrame);
        GameObject numGo = FindElementGo(go, "LblNumber");
        GameObject starGo = FindElementGo(go, "GrpStar");
        if (item.Type == (int)EItemType.EQUIP)
        {
            DisActiveGo(numGo);
            ActiveGo(starGo);
            BadgeItem badgeItem = new BadgeItem(item.ID, 1, 0);
            for (int i = 0; i < 6; i++)
            {
                UIUtility.SetVisible(starGo.transform, "Star" + i, i < badgeItem.Star);
            }
        }
        else
        {
            DisActiveGo(starGo);
            ActiveGo(numGo);
            Text lbNumber = FindElement<Text>(go, "LblNumber");
            FillText(lbNumber, item.Count.ToString());
        }

        EffectUtility.Instance.ShowEffectByVirtualItem(go, item, EffectCfg, mEffectPONames, SortingOrder, false);
    }

    /// <summary>
    /// Steps the bar from PreLevel/PreExp toward the actor's current level and Exp, adding
    /// maxExp/50 of the current level each step, so one full level takes 50 steps. Example: level 3
    /// at 80 of 100, ending at level 4 with 30, maxExp(4) = 200. Ten steps of 2 reach 100, which
    /// levels up with 20 gained and resets the bar to 0. Eight steps of 4 reach 32, which clamps to
    /// 30, for a total of 50.
    /// </summary>
    IEnumerator GainExpAndLvUp(Slider sld, PlayerActor actor, ResultFellowItem fellowResult, Text lblExp, Text lblLv)
    {
        float preExp = fellowResult.PreExp;
        int currentExp = actor.Exp;
        int preLv = fellowResult.PreLevel;
        int currentLv = actor.Level;

        sld.value = 0.0f;

        FillText(lblExp, string.Format("Exp: +{0}", 0));
        FillText(lblLv, preLv.ToString());

        yield return new WaitForSeconds(0.1f);

        GameObject goLevelUp = FindElementGo(sld.transform.parent.gameObject, "ImgLevelUp");
        float gainedExp = 0.0f;
        while (preLv < currentLv || preExp < currentExp)
        {
            int maxExp = actor.GetMaxExp(preLv);
            float speedExp = maxExp / 50.0f;
            preExp += speedExp;
            gainedExp += speedExp;
            // On the final level the overshoot is taken back out of the total, so the bar stops
            // exactly at currentExp.
            if (preExp >= currentExp && preLv == currentLv)
            {
                gainedExp += currentExp - preExp;
                preExp = currentExp;
            }

            // A level-up happens only while below the target level; the bar resets to 0 and any
            // excess over maxExp is dropped from the total.
            if (preExp >= maxExp && preLv < currentLv)
            {
                
                preLv++;
                gainedExp += maxExp - preExp;
                preExp = 0.0f;
                FillText(lblLv, preLv.ToString());
                if (null != goLevelUp)
                {
                    goLevelUp.SetActive(fellowResult.LevelUp > 0);
                    if (fellowResult.LevelUp > 0)
                    {
                        EffectUtility.Instance.ShowEffectNewSync(sld.transform.parent.gameObject, EffectCfg, "fx_victory_level_prefab", SortingOrder, true);
                    }
                }
            }
            sld.value = preExp / maxExp;
            FillText(lblExp, string.Format("Exp: +{0}", Convert.ToInt32(gainedExp)));

            yield return new WaitForSeconds(0.01f);
        }

        // When the actor gained nothing, the bar is shown full instead of empty.
        if(gainedExp == 0.0f)
        {
            sld.value = 1.0f;
        }

        yield return new WaitForSeconds(0.5f);
        // The counter rises 0.5s after the bar stops; the level-up badge stays for another 0.5s.
        FinishedExpAnimCount++;

        yield return new WaitForSeconds(.5f);
        DisActiveGo(goLevelUp);
    }

    void OnClickBtnNextTowerLevel()
    {
        GameMgr.Instance.LocalPlayerInfo.TowerMgr.StartNextBattle();
    }

    /// <summary>
    /// Acts only once, and not while a fellow-get page is open. Setting closing also makes
    /// EndBattlePage false. The page itself closes later, when EID_EXIT_BATTLE_OK reaches
    /// OnExitBattleOk.
    /// </summary>
    void OnClickClose()
    {
        if(!mbOpenFellowGetPage && !closing)
        {
            DisableAllEffect();
            closing = true;
            GameMgr.Instance.LocalPlayerInfo.EndBattlePage = (!mbOpenFellowGetPage && !closing);
            BattleShareData.QuitBattleByLua();
        }
    }

    public override int Close(JSONObject parameter)
    {
        closing = false;
        // Keeps the "item0" template and destroys every clone. Destroy is deferred to the end of
        // the frame, so childCount does not change during this loop.
        for (int i = 0; i < mGrpPanel.transform.childCount; ++i)
        {
            GameObject childRewardItem = mGrpPanel.transform.GetChild(i).gameObject;
            if (childRewardItem.name == "item0")
                continue;
            GameObject.Destroy(childRewardItem);
        }
        return base.Close(parameter);
    }

    GameObject dataPage;
    bool loadingDataPage = false;
    Button btnData;

    void SyncLoadDataPage()
    {
        // loadingDataPage blocks a second load request while the first is still pending.
        if (dataPage == null && !loadingDataPage)
        {
            loadingDataPage = true;
            ResMgr.Instance.LoadGameObjectAsset("ui/battle", "SettlementUIPage", (go) =>
            {
                OnDataPageLoaded(go);
            });
        }
        else
        {
            ActiveGo(dataPage);
        }
    }

    void OnDataPageLoaded(GameObject go)
    {
        loadingDataPage = false;
        dataPage = go;
        if (dataPage != null)
        {
            dataPage.transform.SetParent(mRoot.transform);
            // Its own Canvas with override sorting at order 5 and a GraphicRaycaster let the page
            // draw and take input on its own layer.
            Canvas info = dataPage.AddComponent<Canvas>();
            info.overrideSorting = true;
            info.sortingOrder = 5;
            dataPage.AddComponent<GraphicRaycaster>();
            dataPage.transform.localPosition = Vector3.zero;
            dataPage.transform.localScale = Vector3.one;
            dataPage.AddComponent<BattleStatisticsUI>();
            // Deactivated first and then passed to ActiveGo.
            dataPage.SetActive(false);
        }
        ActiveGo(dataPage);
    }

    void OnClickData()
    {
        // Ignored once closing has begun.
        if (closing)
        {
            return;
        }
        JSONObject param = new JSONObject();
        param.AddField("overlap", true);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_BATTLE_DATA_PAGE, param);
    }

    void OnOpenFellowGetPage(CoreEvent evt)
    {
        mbOpenFellowGetPage = true;
        GameMgr.Instance.LocalPlayerInfo.EndBattlePage = (!mbOpenFellowGetPage && !closing);
    }

    void OnCloseFellowGetPage(CoreEvent evt)
    {
        mbOpenFellowGetPage = false;
        GameMgr.Instance.LocalPlayerInfo.EndBattlePage = (!mbOpenFellowGetPage && !closing);
        // Zero releases the wait in FillRewards and forgets the pending fellow; any other code
        // goes to the server error handler, and isstop is left as it was.
        if ((int)evt.Data == 0)
        {
            isstop = true;
            mHeroID2Peace = 0;
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    void OnRequestCloseHeroPeace(CoreEvent evt)
    {
        // Same release as OnCloseFellowGetPage, but mHeroID2Peace is kept.
        if ((int)evt.Data == 0)
        {
            isstop = true;
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    void OnFellowGetScrollCloseEvt(CoreEvent evt)
    {
        if ((int)evt.Data == 0)
        {
            // If the pending fellow is in AllFellowToPeaceID, the conversion message is shown;
            // otherwise the fellow-get page opens over this one. The ID is cleared either way.
            if (mHeroID2Peace != 0 && GameMgr.Instance.LocalPlayerInfo.FellowInventory.AllFellowToPeaceID.Contains(mHeroID2Peace))
            {
                UIMessage.Instance.ShowGetHeroToPeace(mHeroID2Peace, 0);
            }
            else if (mHeroID2Peace != 0)
            {
                JSONObject param = new JSONObject();
                param.AddField("overlap", true);
                param.AddField("fellowID", mHeroID2Peace);
                UIManager.Instance.OpenPage((int)(UIPageIDs.PID_FELLOW_GET), param);
            }
            mHeroID2Peace = 0;
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    private void FillHeroPanel(int FellowID)
    {
        mHeroID2Peace = FellowID;
    }

    void OnExitBattleOk(CoreEvent evt)
    {
        // Clears the double-reward flag that FillRewards reads, then closes the page.
        GameMgr.Instance.LocalPlayerInfo.CrossServiceResourceMgr.IsDouble = false;
        Close(null);
    }

    public override void NotifyDeviceBackClicked()
    {
        // The device back button follows the same path, and the same guards, as tapping the page.
        OnClickClose();
    }
}
