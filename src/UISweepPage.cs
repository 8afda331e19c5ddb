/*
 * Shows the rewards of a dungeon sweep and lets the player sweep again. FillContent sends a sweep
 * request chosen by the current scene type. The EID_SWEEP_RESULT answer then either starts a
 * coroutine or reports the server error and closes the page. The coroutine fills one row per
 * battle from the current dungeon's drop lists, followed by the extra-drop row. While filling, it
 * counts how many of the item given by findItemID were obtained and shows that in a tip against
 * the needed count. Level-up data that arrives meanwhile is held in mJsParam and opened as the
 * VIP-up page once the rows are done. StepFill is non-null while the coroutine runs, and
 * ReQuestSweep refuses to start a new sweep until it is cleared.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

public class UISweepPage : UIBasePage
{
    /// <summary>
    /// Template row for one battle's rewards. Copies named "Item{i}" are created beside it under
    /// the same parent; the template itself is named "Item", so it is never reused as a row.
    /// </summary>
    GameObject OrigeItem;
    /// <summary>
    /// Template icon for the extra-drop row. It is named Item0, so the fill loop finds and reuses
    /// it for the first extra drop, and copies Item1, Item2… sit beside it.
    /// </summary>
    GameObject OrigeExItem;
    /// <summary>
    /// Sweep count taken from the open parameter's number value. It picks the sweep-again label and
    /// is passed to the generic sweep request.
    /// </summary>
    int mSweepNum;
    int curSceneItemID;
    int curSceneItemType;
    int curDungeonID;
    bool mShowState;
    /// <summary>
    /// Handle of the running fill coroutine. While it is non-null, ReQuestSweep returns at once.
    /// </summary>
    Coroutine StepFill;
    /// <summary>
    /// Container of the extra-drop row. It is hidden at start and shown, last in the list, only
    /// after all battle rows are filled.
    /// </summary>
    GameObject ExGo;
    ScrollRect mScroll;

    /// <summary>
    /// Item ID tracked by the sweep tip. When it is 0, FillSweepTip does nothing and the tip stays
    /// hidden.
    /// </summary>
    int mFindID = 0;
    /// <summary>
    /// Target amount shown against the owned count. When it is 0, the not-enough label is hidden.
    /// </summary>
    int mNeedCount = 0;
    /// <summary>
    /// Tracked items counted so far in the current fill. It is reset when each fill starts and
    /// grows as each matching icon is filled.
    /// </summary>
    int mGetNum = 0;
    /// <summary>
    /// Total of the tracked item in the whole result, computed by GetTotal before any row is
    /// filled.
    /// </summary>
    int mTotalGetFindNum = 0;

    /// <summary>
    /// Level-up data from MSG_LEVEL_UP_END, kept until the fill ends.
    /// </summary>
    JSONObject mJsParam;

    public static UIBasePage Creator()
    {
        // The page component is added to the UI root and loaded from the listed asset bundle entry
        // rather than from resources.
        UISweepPage page = UIManager.Instance.UIRoot.AddComponent<UISweepPage>();
        page.PageID = UIPageIDs.PAGE_ID_DUNGEON_SWEEP;
        page.IsTop = true;
        page.IsLoadFromResource = false;
        page.StrAssetBundle = new string[]
        {
             "ui/dungeon:SweepRewardsSPage"
        };
        return page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        // The open parameter's number value is the sweep count. The optional fields findItemID and
        // needCount stay 0 when absent.
        mSweepNum = (int)OpenPara.n;

        if (OpenPara != null && OpenPara.HasField("findItemID"))
        {
            mFindID = (int)OpenPara.GetField("findItemID").n;
        }
        if (OpenPara != null && OpenPara.HasField("needCount"))
        {
            mNeedCount = (int)OpenPara.GetField("needCount").n;
        }
    }

    public override void Dispose()
    {
        // Returning early keeps a second Dispose from removing listeners and calling the base
        // again.
        if (IsDisposed)
            return;
        // The two listeners added in InitializePage are removed here, so later events no longer
        // reach this page.
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_SWEEP_RESULT, OnSweepResult);
        EventMgr.Instance.RemoveEventListener((int)GameEventID.UI.Player.MSG_LEVEL_UP_END, OnLevelUpPopResult);
        OrigeItem = null;
        OrigeExItem = null;
        ExGo = null;
        StepFill = null;
        mScroll = null;
        mJsParam = null;
        base.Dispose();
    }

    public override void InitializePage()
    {
        mShowState = false;
        mScroll = FindElement<ScrollRect>("SweepRewardsSPage/ImgFrame/Mask");
        OrigeItem = FindElementGo("SweepRewardsSPage/ImgFrame/Mask/List/Item");
        // Templates are hidden so that only filled copies appear.
        DisActiveGo(OrigeItem);
        OrigeExItem = FindElementGo("SweepRewardsSPage/ImgFrame/Mask/List/ExtraItem/GrpExtraItem/ImgRewardBG/Mask/List/Item0");
        DisActiveGo(OrigeExItem);
        ExGo = FindElementGo("SweepRewardsSPage/ImgFrame/Mask/List/ExtraItem");
        DisActiveGo(ExGo);

        Button btn = FindElement<Button>("SweepRewardsSPage/ImgFrame/BtnOK");
        AddButtonEventListener(btn, OnClickClose);

        Button sweepAgainBtn = FindElement<Button>("SweepRewardsSPage/ImgFrame/BtnSweepAgain");
        AddButtonEventListener(sweepAgainBtn, this.OnClickSweepAgain);

        // Listeners are registered here; the request whose answer arrives as EID_SWEEP_RESULT is
        // sent from FillContent.
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_SWEEP_RESULT, OnSweepResult);
        EventMgr.Instance.AddEventListener((int)GameEventID.UI.Player.MSG_LEVEL_UP_END, OnLevelUpPopResult);
        InitSweepTimes();
        base.InitializePage();
    }

    void InitSweepTimes()
    {
        GameObject go = FindElementGo("SweepRewardsSPage/ImgFrame");
        Text text = FindElement<Text>(go, "BtnSweepAgain/Text");
        // A count of exactly 1 gets the one-time label; any other count gets the ten-time label.
        if (mSweepNum == 1)
        {
            FillText(text, KeywordsMgr.T("MSG_SWEEP_AGAIN_ONE"));
        }
        else
        {
            FillText(text, KeywordsMgr.T("MSG_SWEEP_AGAIN_TEN"));
        }

        GameObject okBtn = FindElementGo(go, "BtnOK");
        GameObject sweepBtn = FindElementGo(go, "BtnSweepAgain");
        // With scene type None the sweep-again button is hidden, and OK is moved to x = 0 with its
        // y kept, so it sits alone in the centre.
        if (GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem.Type == (int)SceneType.None)
        {
            if (okBtn != null)
            {
                okBtn.transform.localPosition = new Vector3(0f, okBtn.transform.localPosition.y, 0f);
            }
            DisActiveGo(sweepBtn);
        }

        // The tip stays hidden until FillSweepTip fills it for a tracked item.
        GameObject sweepTip = FindElementGo("SweepRewardsSPage/ImgFrame/SweepTip");
        DisActiveGo(sweepTip);
    }

    public override void FillContent()
    {
        base.FillContent();
        Show();
        // Nothing is shown yet; the rows are filled only after the result event arrives.
        ReQuestSweep();
    }

    void FillSweepResult()
    {
        StepFill = StartCoroutine(StepFillContent());
    }

    IEnumerator StepFillContent()
    {
        // Counters are reset so that a sweep-again counts from zero rather than adding to the last
        // result.
        mGetNum = 0;
        mShowState = false;
        SceneData sceneMgr = GameMgr.Instance.LocalPlayerInfo.SceneMgr;
        DungeonItem curDungeon = GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem.CurrentDungeon;
        GameObject itemGo = null;
        List<List<VirtualItem>> VIList = curDungeon.mResultDropList;
        List<VirtualItem> ExVIList = curDungeon.mExDropList;
        List<List<VirtualItem>> GalaList = curDungeon.mGalaDropList;
        GameObject itemDropList = null;
        GameObject origItem = null;
        //item每个进来都现实
        if (OrigeItem != null)
        {
            // Rows from an earlier fill are hidden first. They are then found again by the name
            // "Item{i}" and reused instead of cloned.
            HideChild(OrigeItem.transform.parent);
            // The result's total is taken before any row is filled, so FillSweepTip can subtract
            // it from the inventory count.
            mTotalGetFindNum = GetTotal();
            for (int i = 0; i < VIList.Count; i++)
            {
                itemDropList = FindElementGo(OrigeItem.transform.parent.gameObject, "Item" + i);
                if (itemDropList == null)
                {
                    itemDropList = (GameObject)GameObject.Instantiate(OrigeItem);
                    itemDropList.transform.SetParent(OrigeItem.transform.parent);
                    itemDropList.transform.localScale = OrigeItem.transform.localScale;
                    itemDropList.name = string.Format("Item{0}", i);
                }
                // A battle with no normal drops shows exp, gold, ship fame and only its gala
                // drops. Otherwise the row shows exp and gold, then normal drops followed by gala
                // drops. Titles use i + 1, so the first battle is shown as 1.
                if (VIList[i] == null || VIList[i].Count == 0)
                {
                    Text text = FindElement<Text>(itemDropList, "GrpItem/ImgRewardBG/GrpCurrency/LblExpNum");
                    FillText(text, "+" + curDungeon.Exp.ToString());
                    text = FindElement<Text>(itemDropList, "GrpItem/ImgRewardBG/GrpCurrency/LblGoldNum");
                    FillText(text, "+" + curDungeon.Gold.ToString());
                    text = FindElement<Text>(itemDropList, "GrpItem/ImgRewardBG/GrpCurrency/LblShipNum");
                    FillText(text, "+" + curDungeon.ShipFame.ToString());
                    text = FindElement<Text>(itemDropList, "GrpItem/ImgTitleBG/LblTitle");
                    FillText(text, string.Format(KeywordsMgr.T("MSG_SWEEP_BATTLE_NUMBER"),i+1));
                    // The icon template inside the row is hidden, and its old siblings are
                    // cleared, before FillRewards adds copies beside it.
                    origItem = FindElementGo(itemDropList, "GrpItem/ImgRewardBG/Mask/List/Item0");
                    DisActiveGo(origItem);
                    HideChild(origItem.transform.parent);
                    // The gala list may be shorter than the battle list. Rows past its end get no
                    // gala drops.
                    if (GalaList.Count > i)
                    {
                        FillRewards(GalaList[i], origItem, i, true);
                    }
                    ActiveGo(itemDropList);
                }
                else
                {
                    Text text = FindElement<Text>(itemDropList, "GrpItem/ImgTitleBG/LblTitle");
                    FillText(text, string.Format(KeywordsMgr.T("MSG_SWEEP_BATTLE_NUMBER"), i + 1));
                    text = FindElement<Text>(itemDropList, "GrpItem/ImgRewardBG/GrpCurrency/LblExpNum");
                    FillText(text, "+" + curDungeon.Exp.ToString());
                    text = FindElement<Text>(itemDropList, "GrpItem/ImgRewardBG/GrpCurrency/LblGoldNum");
                    FillText(text, "+" + curDungeon.Gold.ToString());
                    origItem = FindElementGo(itemDropList, "GrpItem/ImgRewardBG/Mask/List/Item0");
                    DisActiveGo(origItem);
                    HideChild(origItem.transform.parent);
                    FillRewards(VIList[i], origItem, i, false);
                    if (GalaList.Count > i)
                    {
                        FillRewards(GalaList[i], origItem, i, true);
                    }
                    ActiveGo(itemDropList);
                    // Scrolling to the bottom shortly after the row appears keeps the newest row
                    // in view.
                    Invoke("SetPos", 0.1f);
                }
                // A 0.2-second pause between rows reveals the battles one by one.
                yield return new WaitForSeconds(0.2f);
            }
        }

        // The loop runs over the larger of the drop count and the existing child count, so copies
        // left from a bigger earlier result are visited and hidden. Example: 5 children and 3
        // drops gives 5 passes, with j = 3 and 4 hidden.
        int excount = ExVIList.Count <= OrigeExItem.transform.parent.childCount ? OrigeExItem.transform.parent.childCount : ExVIList.Count;
        for (int j = 0; j < excount; j++)
        {
            itemGo = FindElementGo(OrigeExItem.transform.parent.gameObject, string.Format("Item{0}", j));
            if (itemGo == null)
            {
                itemGo = (GameObject)GameObject.Instantiate(OrigeExItem);
                itemGo.transform.SetParent(OrigeExItem.transform.parent);
                itemGo.transform.localScale = OrigeExItem.transform.localScale;
                itemGo.name = string.Format("Item{0}", j);
            }
            if (j >= ExVIList.Count)
            {
                DisActiveGo(itemGo);
                continue;
            }
            // A reused copy keeps its TipsEvent component; only its item is replaced.
            TipsEvent headTips = itemGo.GetComponent<TipsEvent>();
            if (headTips == null)
            {
                headTips = itemGo.AddComponent<TipsEvent>();
            }
            headTips.item = ExVIList[j];
            Image image = FindElement<Image>(itemGo, "ImgIco");
            Image LevelBG = FindElement<Image>(itemGo, "ImgFrame");
            Text text = FindElement<Text>(itemGo, "LblNum");
            // The count label appears only when the stack is not exactly 1.
            if (ExVIList[j].Count != 1)
            {
                FillText(text, ExVIList[j].Count.ToString());
                text.gameObject.SetActive(true);
            }
            else
            {
                text.gameObject.SetActive(false);
            }

            // The count is added before FillSweepTip runs, so the tip shows the running total.
            if (ExVIList[j].ID == mFindID)
            {
                mGetNum += ExVIList[j].Count;
            }

            UIUtility.FillFrame(ExVIList[j], LevelBG);
            UIUtility.FillIcon(ExVIList[j], image);
            // The tip is refreshed for every icon, so its amount rises as items appear.
            FillSweepTip();
            ActiveGo(itemGo);
        }
        Invoke("SetPos", 0.1f);
        if (ExGo != null)
        {
            // Moving the container to last sibling places it after all battle rows, including rows
            // cloned during this fill.
            ExGo.transform.SetAsLastSibling();
            ExGo.SetActive(true);
        }
        // Clearing the handle lets a sweep-again request go through.
        StepFill = null;
        // The end banner is shown here and hidden by CloseEnd one second later.
        ActiveGo(FindElementGo("SweepRewardsSPage/GrpSweepEnd"));
        if (mJsParam != null)
        {
            // The held level-up data is used once and then dropped.
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_VIP_UP, mJsParam);
            mJsParam = null;
        }
        GameObject multiGo = FindElementGo("SweepRewardsSPage/ImgFrame/MultiGet");
        // A positive result picks the matching festival icon; for example, 2 gives
        // "thefestival_icon_2_a". Zero or less hides the badge.
        int multi = GameMgr.Instance.LocalPlayerInfo.CheckMultiGetState(0, true);
        if (multi > 0)
        {
            Image image = FindElement<Image>("SweepRewardsSPage/ImgFrame/MultiGet");
            FillImage(image, "res/atlas_newcommon", "thefestival_icon_" + multi + "_a");
            ActiveGo(multiGo);
        }
        else
        {
            DisActiveGo(multiGo);
        }
        Invoke("CloseEnd", 1f);
    }

    void FillRewards(List<VirtualItem> list, GameObject origItem, int i, bool isGalaDrop)
    {
        // Copies are named Item{i}_{gala|nomal}_{j}; for example, the third gala drop of the first
        // battle is "Item0_gala_2". OnCilckShowItemInfo parses this name back to find the item.
        string drop = isGalaDrop ? "_gala_" : "_nomal_";
        GameObject item = null;
        for (int j = 0; j < list.Count; j++)
        {
            item = FindElementGo(origItem.transform.parent.gameObject, string.Format("Item{0}{1}{2}", i, drop, j));
            if (item == null)
            {
                item = (GameObject)GameObject.Instantiate(origItem);
                item.transform.SetParent(origItem.transform.parent);
                item.transform.localScale = origItem.transform.localScale;
                item.name = string.Format("Item{0}{1}{2}", i, drop, j);
                Button btn = item.GetComponent<Button>();
                // The click listener is attached only when a copy is created, so reused copies are
                // not registered twice.
                AddButtonEventListener(btn, OnCilckShowItemInfo);
            }
            if (j >= list.Count)
            {
                DisActiveGo(item);
                continue;
            }
            Image image = FindElement<Image>(item, "ImgIco");
            Text text = FindElement<Text>(item, "LblNum");
            Image galaIcon = FindElement<Image>(item, "GalaIcon");
            // The gala marker is shown only on icons from the gala list.
            galaIcon.gameObject.SetActive(isGalaDrop);
            if (list[j].Count != 1)
            {
                if (text != null)
                {
                    text.gameObject.SetActive(true);
                }
                FillText(text, list[j].Count.ToString());
            }

            else if (text != null)
            {
                text.gameObject.SetActive(false);
            }

            // Matching drops add to the running count that FillSweepTip displays.
            if (list[j].ID == mFindID)
            {
                mGetNum += list[j].Count;
            }

            UIUtility.FillIcon(list[j], image);
            image = FindElement<Image>(item, "ImgFrame");
            UIUtility.FillFrame(list[j], image);
            FillSweepTip();
            ActiveGo(item);
        }
    }

    /// <summary>
    /// Sums the counts of every drop whose ID equals mFindID across the normal, extra and gala
    /// lists, skipping null or empty battles. Example: normal drops of 2 and 1 plus a gala drop of
    /// 3 give 6.
    /// </summary>
    int GetTotal()
    {
        int total = 0;
        DungeonItem curDungeon = GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem.CurrentDungeon;
        List<List<VirtualItem>> VIList = curDungeon.mResultDropList;
        List<VirtualItem> ExVIList = curDungeon.mExDropList;
        List<List<VirtualItem>> GalaList = curDungeon.mGalaDropList;
        for (int i = 0; i < VIList.Count; i++)
        {
            if (VIList[i] == null || VIList[i].Count == 0)
                continue;
            for (int j = 0; j < VIList[i].Count; j++)
            {
                if (j >= VIList[i].Count)
                {
                    continue;
                }
                if (VIList[i][j].ID == mFindID)
                {
                    total += VIList[i][j].Count;
                }
            }
        }
        for (int j = 0; j < ExVIList.Count; j++)
        {
            if (j >= ExVIList.Count)
            {
                continue;
            }
            if (ExVIList[j].ID == mFindID)
            {
                total += ExVIList[j].Count;
            }
        }
        for (int i = 0; i < GalaList.Count; i++)
        {
            if (GalaList[i] == null || GalaList[i].Count == 0)
                continue;
            for (int j = 0; j < GalaList[i].Count; j++)
            {
                if (j >= GalaList[i].Count)
                {
                    continue;
                }
                if (GalaList[i][j].ID == mFindID)
                {
                    total += GalaList[i][j].Count;
                }
            }
        }
        return total;
    }
    void FillSweepTip()
    {
        if (mFindID == 0)
        {
            return;
        }
        GameObject goSweepTip = FindElementGo("SweepRewardsSPage/ImgFrame/SweepTip");
        Image item = FindElement<Image>(goSweepTip, "Item/ImgItem");
        VirtualItem sweepTipItem = GameMgr.Instance.LocalPlayerInfo.Inventory.GetItem(mFindID);
        if (sweepTipItem == null)
            return;
        UIUtility.FillIcon(sweepTipItem, item);
        Image itemBg = FindElement<Image>(goSweepTip, "Item/ImgFrame");
        UIUtility.FillFrame(sweepTipItem, itemBg);
        Text txtName = FindElement<Text>(goSweepTip, "Name");
        // The name colour is chosen by rank[Quality - 1], so quality 1 uses the first entry.
        FillText(txtName, string.Format("<color={0}>{1}</color>", ColorInfo.rank[sweepTipItem.Quality - 1], sweepTipItem.Name));
        Text txtAmount = FindElement<Text>(goSweepTip, "Amount");
        FillText(txtAmount, string.Format(KeywordsMgr.T("MSG_SWEEP_TOTAL_FIND"), mGetNum));
        GameObject showNotEnoughTips = FindElementGo(goSweepTip, "Name/NoFull");
        GameObject showEnoughTips = FindElementGo(goSweepTip, "Name/Full");
        Text enoughTips = FindElement<Text>(goSweepTip, "Name/NoFull");
        // The full label is always hidden; only the not-enough label shows the count.
        DisActiveGo(showEnoughTips);
        if (mNeedCount == 0)
        {
            DisActiveGo(showNotEnoughTips);
        }
        else
        {
            ActiveGo(showNotEnoughTips);
            // Owned count minus the whole result's total plus what has been shown so far. Example:
            // 20 owned, 6 in the result and 2 shown gives 16, rising to 20 once every icon is
            // filled.
            int total = sweepTipItem.Count - mTotalGetFindNum + mGetNum;
            // A total below the target is shown in the given colour; otherwise it appears as plain
            // "total/need".
            if (mNeedCount > total)
            {
                FillText(enoughTips, string.Format("<color={0}>{1}</color>/{2}", "#B32D08FF", total, mNeedCount));
            }
            else
            {
                FillText(enoughTips, total + "/" + mNeedCount);
            }
        }
        ActiveGo(goSweepTip);
    }
    void CloseEnd()
    {
        DisActiveGo(FindElementGo("SweepRewardsSPage/GrpSweepEnd"));
    }
    void SetPos()
    {
        // A value of 0 scrolls the list to its bottom.
        mScroll.verticalNormalizedPosition = 0f;
    }

    void OnCilckShowItemInfo(Button btn)
    {
        // A name such as "Item2_gala_5" splits into "Item2", "gala" and "5". Substring(4) drops
        // "Item" to give the row index, and the middle part picks the gala list or the normal
        // list.
        string[] parts = btn.name.Split('_');
        if (parts.Length < 3 || parts[0].Length <= 4)
            return;
        string i = parts[0].Substring(4);
        string j = parts[2];
        int x;
        int y;
        DungeonItem curDungeon = GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem.CurrentDungeon;
        List<List<VirtualItem>> vlist = parts[1] == "gala" ? curDungeon.mGalaDropList : curDungeon.mResultDropList;
        // Both indices must parse and be in range, and the row list must be non-null, before the
        // detail is shown.
        if (int.TryParse(i, out x) && int.TryParse(j, out y) && x < vlist.Count && vlist[x] != null && y < vlist[x].Count)
        {
            UIMessage.Instance.ShowDetailInfo(vlist[x][y], btn.gameObject.GetComponent<RectTransform>(), 1f);
        }
    }
    #region 请求战斗

    /// <summary>
    /// 请求战斗
    /// </summary>
    void ReQuestSweep()
    {
        // Returns while a fill is running, so that a second coroutine cannot start over the same
        // rows.
        if (StepFill != null)
        {
            return;
        }
        SceneData sceneMgr = GameMgr.Instance.LocalPlayerInfo.SceneMgr;
        SceneItem curSceneItem = sceneMgr.CurSceneItem;
        // Resource and clash scenes each refuse the sweep with a tip when no plays are left. The
        // loading animation is shown only when no request is already pending, but the request is
        // sent either way.
        if (curSceneItem.Type == (int)SceneType.GoldResource)
        {

            if (sceneMgr.GoldResourceScene.RestPlayCount <= 0)
            {
                UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.ENTER_COUNT_NOT_ENOUGH);
                return;
            }
            if (!sceneMgr.GoldResourceScene.IsRequesting)
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            sceneMgr.GoldResourceScene.RequestGoldResourceSweep();

        }
        else if (curSceneItem.Type == (int)SceneType.ExpResource)
        {

            if (sceneMgr.ExpResourceScene.RestPlayCount <= 0)
            {
                UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.ENTER_COUNT_NOT_ENOUGH);
                return;
            }
            if (!sceneMgr.ExpResourceScene.IsRequesting)
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            sceneMgr.ExpResourceScene.RequestExpResourceSweep();
        }
        else if (curSceneItem.Type == (int)SceneType.GoldClash)
        {
            if (sceneMgr.GoldClashScene.RestPlayCount <= 0)
            {
                UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.ENTER_COUNT_NOT_ENOUGH);
                return;
            }
            if (!sceneMgr.GoldClashScene.IsRequesting)
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            sceneMgr.GoldClashScene.RequestGoldClashSweep();
        }
        else if (curSceneItem.Type == (int)SceneType.MagicClash)
        {
            if (sceneMgr.MagicClashScene.RestPlayCount <= 0)
            {
                UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.ENTER_COUNT_NOT_ENOUGH);
                return;
            }
            if (!sceneMgr.MagicClashScene.IsRequesting)
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            sceneMgr.MagicClashScene.RequestMagicClashSweep();
        }
        else
        {
            // All other scene types use the generic request with the scene, dungeon and sweep
            // count.
            GameMgr.Instance.LocalPlayerInfo.SceneMgr.RequestSweep(curSceneItem.Type, curSceneItem.Id, curSceneItem.CurrentDungeon.Id, mSweepNum);
        }
    }

    void OnClickSweepAgain()
    {
        ReQuestSweep();
    }

    void OnSweepResult(CoreEvent evt)
    {
        // The loading animation is cleared whether the sweep succeeded or failed.
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        int ActionReturnType = (int)evt.Data;
        // Code 0 fills the result; any other code goes to the server-error handler and the page
        // closes.
        if (ActionReturnType == 0)
        {
            FillSweepResult();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(ActionReturnType);
            Close();
        }
    }
    void OnLevelUpPopResult(CoreEvent evt)
    {
        // Null data is ignored, so earlier level-up data is kept.
        if (evt.Data != null)
        {
            mJsParam = (JSONObject)evt.Data;
        }
    }
    #endregion

    #region button
    void OnClickClose()
    {
        // The first-page event is dispatched with 0 before the page closes.
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEventID.UI.Setting.MSG_OPEN_UI_FIRST_PAGE, 0));
        Close();
    }
    #endregion
}
