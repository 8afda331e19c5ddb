/*
 * Lets the player choose which of their fellows fills one guild training slot, the entry at mIdx
 * in the guild's training infos. InitializePage listens for TraningChange, resolves the slot,
 * hooks the virtual scroll cell callback and sorts the fellows into mFellows. FillContent shows
 * the page and fills the right-hand panel with the slot's NPC fellow and refresh cost. Picking a
 * fellow writes it into the slot, dispatches TraningChange with payload 6 and closes the page.
 * Changing the NPC sends a request and shows a loading popup, which Refresh clears; on payload 3,
 * Refresh re-sorts the list, replays the first-cells sweep effect and refills both sides.
 * mEffectDic and mIsFirst control that effect, and the coroutines run on GameMgr, so Dispose and
 * Refresh stop them explicitly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UITrainingFellowChangePage : UIBasePage
{
    /// <summary>
    /// Rows of the scroll view, indexed by the cell index the scroll rect passes in. This is null
    /// when SortFellow returns null.
    /// </summary>
    List<PlayerActor> mFellows;
    /// <summary>
    /// 锻炼管理器
    /// </summary>
    GuildTrainingData mTrainingData;
    /// <summary>
    /// 锻炼信息
    /// </summary>
    GuildTrainingInfo mTrainingInfo;
    /// <summary>
    /// 自己节点
    /// </summary>
    GameObject mRoot;
    /// <summary>
    /// 滚动视图
    /// </summary>
    LoopVerticalScrollRect mRect;
    /// <summary>
    /// 孔洞下标
    /// </summary>
    int mIdx;

    /// <summary>
    /// Maps cell index to its effect coroutine. An entry is set to null when its coroutine finishes
    /// but is not removed, so that index gets no new coroutine until the dictionary is cleared.
    /// </summary>
    Dictionary<int, Coroutine> mEffectDic = new Dictionary<int, Coroutine>();

    /// <summary>
    /// While true, bound cells get the sweep effect. It turns off once a cell with index 2 or more
    /// is bound and is reset by Refresh (payload 3) and Dispose.
    /// </summary>
    bool mIsFirst = true;

    /// <summary>
    /// Loading popup handles returned by PopupAnimLoading. Refresh only cleans a handle above 0,
    /// and -1 means none was opened.
    /// </summary>
    private int mIndex1 = -1;
    private int mIndex2 = -1;

    /// <summary>
    /// Starting position of the list content, saved so Refresh can scroll back to the top after
    /// re-sorting.
    /// </summary>
    Vector3 mListLocalPostion = Vector3.zero;

    public static UIBasePage Creator()
    {
        UIBasePage page = UIManager.Instance.gameObject.AddComponent<UITrainingFellowChangePage>();
        page.PageID = UIPageIDs.PAGE_ID_TRAINING_FELLOW_CHANGE;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.IsTop = true;
        page.PageAnimInType = UIBasePage.ANIM_SCALEIN;
        page.PageAnimOutType = PageAnimType.FlyToLeftTop;
        page.StrAssetBundle = new string[] { "ui/guild:GuildChangeUIPage" };
        return page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        if (OpenPara != null)
        {
            if (OpenPara.HasField("idx"))
            {
                // The numeric field is truncated to int. Without an "idx" field, mIdx keeps 0 and
                // the first training slot is used.
                mIdx = (int)OpenPara["idx"].n;
            }
        }
    }

    public override void InitializePage()
    {
        base.InitializePage();
        EventMgr.Instance.AddEventListener((int)CEGuildEvent.TraningChange, Refresh);

        var btnClose = FindElement<Button>("GuildChangeUIPage/ImgFrame/BtnClose");
        AddButtonEventListener(btnClose, OnClickClose);

        mRoot = FindElementGo("GuildChangeUIPage");
        mTrainingData = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.TrainingData;
        mTrainingInfo = mTrainingData.GuildTrainingInfos[mIdx];

        this.mRect = FindElement<LoopVerticalScrollRect>("GuildChangeUIPage/ImgFrame/Mask");
        // The scroll rect calls this for each visible cell with its data index. The row count is
        // set by NSortFellow.
        this.mRect.CellCallback = this.OnUpdateGemItemCellData;

        var objList = FindElementGo(this.mRect.gameObject, "List");
        mListLocalPostion = objList.transform.localPosition;

        // Has to run after mTrainingInfo is set, because SortFellow returns null without it and
        // totalCount would be left unchanged.
        NSortFellow();

    }

    private void OnUpdateGemItemCellData(GameObject go, int idx)
    {
        var btn = FindElement<Button>(go, "GrpFellow");
        var fellowId = mFellows[idx].ID;
        // Cells are recycled by the scroll rect, so the name, listener and all displayed fields
        // are rewritten every time a cell is bound.
        go.name = "Item" + fellowId;
        // Clearing first stops a recycled cell from also firing for the fellow it showed before.
        RemoveAllButtonListeners(btn);
        AddButtonEventListener(btn, OnClickFellow, fellowId);

        var obj = FindElementGo(go, "GrpFellow");

        if (mIsFirst)
        {
            var cfg = go.GetComponent<UIEffectCfg>();
            var efGo = EffectUtility.Instance.ShowEffectNewSync(go, cfg, "EFX_GuildChangeUIPage_saoguang_prefab", SortingOrder, true);
            // Only the first binding of an index starts a coroutine. The effect object is still
            // requested on every binding while mIsFirst is true.
            if (!mEffectDic.ContainsKey(idx))
            {
                var coroutine = GameMgr.Instance.StartCoroutine(ShowUIEffectAnim(efGo, idx));
                mEffectDic.Add(idx, coroutine);
            }
            if (idx >= 2)
            {
                mIsFirst = false;
            }
        }



        // 伙伴克制类型
        var img = FindElement<Image>(obj, "GrpKind/Image");
        UIUtility.FillFellowMainCamp(mFellows[idx], img);
        // 伙伴名称
        var txt = FindElement<Text>(obj, "GrpKindName/Text");
        UIUtility.FillFellowMainCampTextWithColor(mFellows[idx], txt);
        // 伙伴Mark
        img = FindElement<Image>(obj, "ImgInfo/Image");
        UIUtility.FillFellowMark(mFellows[idx], img);
        // 伙伴名称
        txt = FindElement<Text>(obj, "ImgInfo/Name");
        UIUtility.FillFellowName(mFellows[idx], txt);

        // 伙伴头像的图片
        img = FindElement<Image>(obj, "ImgFellow");
        UIUtility.FillIcon((VirtualItem)mFellows[idx], img);
        // 伙伴品阶显示
        img = FindElement<Image>(obj, "ImgFellow/ImgFrame");
        UIUtility.FillFrame((VirtualItem)mFellows[idx], img);
        // 伙伴星级显示
        var maxStar = mFellows[idx].MaxStar;
        // One slot per possible star, Star0 to Star(MaxStar-1). MaxStar 5 looks up Star0 to Star4,
        // which FillFellowStar fills according to the current Star.
        var imgStars = new GameObject[maxStar];
        for (int i = 0; i < imgStars.Length; i++)
        {
            imgStars[i] = FindElementGo(obj, "ImgFellow/GrpStar/Star" + i);
        }

        UIUtility.FillFellowStar(mFellows[idx].Star, imgStars);
        // 伙伴等级
        txt = FindElement<Text>(obj, "ImgFellow/Level");
        FillText(txt, mFellows[idx].Level.ToString());
        // 伙伴出战状态
        var imgBeat = FindElementGo(obj, "Beat");
        // The Beat marker is always hidden in this list.
        DisActiveGo(imgBeat);

    }

    public override void FillContent()
    {
        base.FillContent();
        Show();
        FillRight();
    }


    /// <summary>
    /// 把伙伴排序
    /// </summary>
    /// <param name="players"></param>
    /// <returns></returns>
    List<PlayerActor> SortFellow(List<PlayerActor> players)
    {
        // Returns null, not an empty list, for null or empty input or a missing slot. If every
        // fellow is already training, the result is an empty list.
        if (players == null || players.Count == 0 || mTrainingInfo == null)
        {
            return null;
        }

        List<PlayerActor> countryEqualY = new List<PlayerActor>();
        List<PlayerActor> countryEqualN = new List<PlayerActor>();
        List<PlayerActor> res = new List<PlayerActor>();
        for (int i = 0; i < players.Count; i++)
        {
            // Fellows already in training are left out of the list entirely.
            if (mTrainingData.IsTraining(players[i]))
            {
                continue;
            }
            // Fellows whose camp equals the slot's RestraintType go first and the rest follow,
            // each group sorted on its own.
            if (players[i].FellowCampID == mTrainingInfo.RestraintType)
            {
                countryEqualY.Add(players[i]);
            }
            else
            {
                countryEqualN.Add(players[i]);
            }
        }

        // Exchange sort: Quality descending, then Level descending, then ID ascending.
        // A(Q3,L10,ID7), B(Q3,L10,ID4), C(Q4,L1,ID9) end as C, B, A.
        for (int i = 0; i < countryEqualY.Count; i++)
        {
            for (int j = i + 1; j < countryEqualY.Count; j++)
            {
                //先按星级排序
                if (countryEqualY[i].Quality < countryEqualY[j].Quality)
                {
                    PlayerActor temp = countryEqualY[i];
                    countryEqualY[i] = countryEqualY[j];
                    countryEqualY[j] = temp;
                }
                else if (countryEqualY[i].Quality == countryEqualY[j].Quality)//再按等级
                {
                    if (countryEqualY[i].Level < countryEqualY[j].Level)
                    {
                        PlayerActor temp = countryEqualY[i];
                        countryEqualY[i] = countryEqualY[j];
                        countryEqualY[j] = temp;
                    }
                    else if (countryEqualY[i].Level == countryEqualY[j].Level)//再按ID
                    {
                        if (countryEqualY[i].ID > countryEqualY[j].ID)
                        {
                            PlayerActor temp = countryEqualY[i];
                            countryEqualY[i] = countryEqualY[j];
                            countryEqualY[j] = temp;
                        }
                    }
                }
            }
        }

        for (int i = 0; i < countryEqualN.Count; i++)
        {
            for (int j = i + 1; j < countryEqualN.Count; j++)
            {
                //先按星级排序
                if (countryEqualN[i].Quality < countryEqualN[j].Quality)
                {
                    PlayerActor temp = countryEqualN[i];
                    countryEqualN[i] = countryEqualN[j];
                    countryEqualN[j] = temp;
                }
                else if (countryEqualN[i].Quality == countryEqualN[j].Quality)//再按等级
                {
                    if (countryEqualN[i].Level < countryEqualN[j].Level)
                    {
                        PlayerActor temp = countryEqualN[i];
                        countryEqualN[i] = countryEqualN[j];
                        countryEqualN[j] = temp;
                    }
                    else if (countryEqualN[i].Level == countryEqualN[j].Level)//再按ID
                    {
                        if (countryEqualN[i].ID > countryEqualN[j].ID)
                        {
                            PlayerActor temp = countryEqualN[i];
                            countryEqualN[i] = countryEqualN[j];
                            countryEqualN[j] = temp;
                        }
                    }
                }
            }
        }
        res.AddRange(countryEqualY);
        res.AddRange(countryEqualN);
        return res;
    }

    private void FillRight()
    {
        if (mTrainingInfo != null)
        {
            var grpTitle = FindElementGo(mRoot, "ImgFrame/Right/GrpTitle");
            var img = FindElement<Image>(grpTitle, "Image");
            var txt = FindElement<Text>(grpTitle, "Text");
            UIUtility.FillFellowMark(mTrainingInfo.NPCFellow, img);
            UIUtility.FillFellowName(mTrainingInfo.NPCFellow, txt);
            var heroHead = FindElementGo(mRoot, "ImgFrame/Right/HeroHeard");
            UIUtility.FillFellowSkinForEnemy(mTrainingInfo.NPCFellow, heroHead, false);
            var btnSparring = FindElement<Button>(mRoot, "ImgFrame/Right/Sparring");
            // FillRight runs again from Refresh, so listeners are cleared before being added to
            // avoid duplicate handlers.
            RemoveAllButtonListeners(btnSparring);
            AddButtonEventListener(btnSparring, OnClickOpenView);
            var btnChoose = FindElement<Button>(mRoot, "ImgFrame/Right/BtnChoose");
            RemoveAllButtonListeners(btnChoose);
            AddButtonEventListener(btnChoose, OnClickChangeNPC);
            var txtCost = FindElement<Text>(btnChoose.gameObject, "Cost/Amount");
            // The cost turns red when Credit is below the refresh cost count. For example, Credit
            // 20 against a cost of 50 shows red, and 50 or more shows white.
            if (GameMgr.Instance.LocalPlayerInfo.Credit < mTrainingInfo.RefreshCost.Count)
                FillText(txtCost, string.Format("<color={0}>{1}</color>", ColorInfo.red, mTrainingInfo.RefreshCost.Count));
            else
                FillText(txtCost, string.Format("<color={0}>{1}</color>", ColorInfo.white, mTrainingInfo.RefreshCost.Count));
        }
    }

    #region 控件相关

    /// <summary>
    /// 点击某个英雄
    /// </summary>
    /// <param name="btn"></param>
    /// <param name="btnObj"></param>
    private void OnClickFellow(Button btn, object btnObj)
    {
        // The fellow id was boxed as the listener argument in OnUpdateGemItemCellData and is
        // unboxed here.
        int id = (int)btnObj;
        Log.d("OnClickFellow:{0}", id);
        var fellow = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(id);
        mTrainingInfo.MyFellow = fellow;
        // In this page's own Refresh, a payload other than 3 only clears loading handles, so the
        // list is not rebuilt before Close.
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)CEGuildEvent.TraningChange, 6));
        Close();
    }

    public override void Dispose()
    {
        if (IsDisposed)
            return;

        EventMgr.Instance.RemoveEventListener((int)CEGuildEvent.TraningChange, Refresh);


        if (mFellows != null)
        {
            mFellows.Clear();
            mFellows = null;
        }

        // The coroutines run on GameMgr rather than this component, so they would outlive the page
        // unless stopped here.
        if (mEffectDic != null)
        {
            foreach (var item in mEffectDic.Values)
            {
                if (item != null)
                {
                    GameMgr.Instance.StopCoroutine(item);
                }
            }
            mEffectDic.Clear();

        }
        mIsFirst = true;
        mEffectDic = null;
        mTrainingData = null;
        mTrainingInfo = null;
        mRect = null;
        base.Dispose();
    }

    private void OnClickClose()
    {
        if (mRect != null)
        {
            // The scroll rect's cells are destroyed before closing.
            mRect.DestroyCells();
        }
        Close();
    }

    private void OnClickOpenView()
    {
        var obj = new JSONObject();
        obj.AddField("overlap", true);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_GUILD_TRAINER_VIEW, obj);
    }

    private void OnClickChangeNPC()
    {
        if (GameMgr.Instance.LocalPlayerInfo.Credit < mTrainingInfo.RefreshCost.Count)
        {
            // When credit is short, the pay dialog is shown and no request is sent.
            UITipsMgr.Instance.ShowPayDlg(1, -1, 1);
            return;
        }

        // A TipsLimit of 0 or less turns off the confirmation. With TipsLimit 4, an NPC with
        // RoleMark 5 asks first and one with RoleMark 3 does not.
        if (mTrainingInfo.TipsLimit > 0 && mTrainingInfo.NPCFellow.RoleMark >= mTrainingInfo.TipsLimit)
        {
            UIManager.Instance.MessageDialog(string.Format(KeywordsMgr.T("MSG_GUILD_TRAIN_CONFIRM_CHANGE_NPC"), mTrainingInfo.NPCFellow.Name, ColorInfo.red, mTrainingInfo.NPCFellow.RoleMarkStr),
                KeywordsMgr.T("BTN_OK"), KeywordsMgr.T("BTN_CANCEL"),
                OnConfirmChangeNPC, true);
            return;
        }

        int result = mTrainingInfo.RequestGetTrainingNPC();
        // A loading popup is opened only when the request call returns 0, and its handle is kept
        // for Refresh.
        if (result == 0)
        {
            mIndex1 = UIManager.Instance.PopupAnimLoading();
        }
    }

    private void OnConfirmChangeNPC(int btnCode)
    {
        // Only button code 1 sends the request, and any other code does nothing.
        if (btnCode == 1)
        {
            int result = mTrainingInfo.RequestGetTrainingNPC();
            if (result == 0)
            {
                mIndex2 = UIManager.Instance.PopupAnimLoading();
            }
        }
    }

    #endregion

    private void NSortFellow()
    {
        mFellows = SortFellow(GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetAllFellow());

        if (mFellows != null)
        {
            // When SortFellow returns null, the previous count is kept.
            mRect.totalCount = mFellows.Count;
        }

    }

    void Refresh(CoreEvent evt)
    {
        if (mIndex1 > 0)
        {
            UIManager.Instance.CleanAnimLoading(mIndex1);
        }
        if (mIndex2 > 0)
        {
            UIManager.Instance.CleanAnimLoading(mIndex2);
        }

        // evt.Data has to be a boxed int. Only payload 3 rebuilds the list and the right-hand
        // panel.
        if ((int)evt.Data == 3)
        {
            NSortFellow();
            // Setting mIsFirst and clearing the coroutines lets the first cells play the sweep
            // effect again after RefreshCells rebinds them.
            mIsFirst = true;
            if (mEffectDic != null)
            {
                foreach (var item in mEffectDic.Values)
                {
                    if (item != null)
                    {
                        GameMgr.Instance.StopCoroutine(item);
                    }
                }
                mEffectDic.Clear();
            }
            var objList = FindElementGo(this.mRect.gameObject, "List");
            // Moves the list back to its saved start, so the re-sorted rows are shown from the
            // top.
            objList.transform.localPosition = mListLocalPostion;

            mRect.RefreshCells();

            FillRight();
        }
    }

    private IEnumerator ShowUIEffectAnim(GameObject go, int idx)
    {
        if (go == null)
            yield break;
        var goName = go.name;
        go.SetActive(true);
        // Shows the effect for one second and then hides it.
        yield return new WaitForSeconds(1f);
        go.SetActive(false);
        // Marks the coroutine as finished so Dispose and Refresh skip stopping it, while keeping
        // the key so the index is not started again.
        mEffectDic[idx] = null;
    }
}
