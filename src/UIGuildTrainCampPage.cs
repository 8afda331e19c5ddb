/*
 * Drives the guild training camp screen. It shows a recycled horizontal list of training slots,
 * each locked, empty, training or finished, and a bottom panel with the selected slot's countdown,
 * cost and reward items. InitializePage binds buttons and event listeners and asks the shared
 * GuildTrainingData for the training state, showing a loading animation whose handle Refresh later
 * clears. Server replies arrive as EID_REFRESH_TRAINING_CAMP events, and their integer payload
 * picks which parts are redrawn: the list, the selected cell or the bottom panel. mCurrentIdx
 * links the list to the bottom panel, and Update recomputes the countdowns from server time in
 * seconds, converted to DateTime ticks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class UIGuildTrainCampPage : UIBasePage
{
    private const float Max_Wait_Battle_Time = 15f;

    /// <summary>
    /// Recycling list of slot cells. Cells are bound through OnUpdateGemItemCellData, and FillMid
    /// sets their count from GuildTrainingInfos.
    /// </summary>
    private LoopHorizontalScrollRect mTrainHeroListScrollRect;

    /// <summary>
    /// The "Select" highlight child of the selected cell. Whichever code selects a new cell hides
    /// this first, so only one highlight shows at a time.
    /// </summary>
    private GameObject mSelectItemGo;

    private GameObject mCurrentItemGo;

    /// <summary>
    /// Parent of the cell objects. Cells are looked up in it by the name "Item" + index, which
    /// OnUpdateGemItemCellData assigns.
    /// </summary>
    private GameObject mHeroList;

    private bool mIsDoingFight;

    private bool mIsInitHero;

    private int mMyDepth;

    /// <summary>
    /// Set to 0 when a training start is requested and to 2 when a successful reward close triggers
    /// the NPC request.
    /// </summary>
    private int mChangeType;

    /// <summary>
    /// Training data shared through the player's current guild. Dispose nulls it, and Update checks
    /// for null.
    /// </summary>
    private GuildTrainingData mTrainingData;

    private Text mLblTrainingTime;

    /// <summary>
    /// Remaining time of the selected slot, rewritten by FillBottom and Update whenever they redraw
    /// the bottom countdown.
    /// </summary>
    private TimeSpan mRestTimes;

    /// <summary>
    /// Index of the selected slot, or -1 before anything is chosen. FillBottom returns early on -1,
    /// and the first bound cell auto-selects itself while it is -1.
    /// </summary>
    private int mCurrentIdx = -1;

    /// <summary>
    /// Reused by FillBottom to test whether a training slot's start time plus its total duration
    /// has already passed.
    /// </summary>
    private TimeSync mTrainingStartTime = new TimeSync();

    private GameObject mRoot;

    /// <summary>
    /// Red point template found in the scene. It is cloned once onto the collect button.
    /// </summary>
    private GameObject mRedPoint;

    /// <summary>
    /// The clone of mRedPoint placed on the collect button. Being non-null stops further clones.
    /// </summary>
    private GameObject mRedPointGos;

    /// <summary>
    /// Handles returned by PopupAnimLoading, with -1 meaning none. Refresh cleans every handle
    /// greater than zero when a camp refresh event arrives.
    /// </summary>
    private int mIndex1 = -1;

    private int mIndex2 = -1;

    private int mIndex3 = -1;

    private int mIndex7 = -1;

    private int mIndex6 = -1;

    private int mIndex4 = -1;

    private float mDoingBattleTime;

    private float mUpdateSeconds = 1f;

    private float mUpdateFightTime;

    /// <summary>
    /// Factory used by UIManager. It adds the page as a component on the UI root and sets it to
    /// load its prefab from the listed asset bundle entry, not from Resources.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIBasePage page = UIManager.Instance.UIRoot.AddComponent<UIGuildTrainCampPage>();
        page.PageID = UIPageIDs.PAGE_ID_GUILD_TRAIN_CAMP;
        page.PageAnimInType = 1;
        page.IsShow3DBackground = false;
        page.IsTop = true;
        page.IsLoadFromResource = false;
        page.StrAssetBundle = new string[]
        {
            "ui/guild:GuildTrainUIPage"
        };
        return page;
    }

    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
        // Clears the shared data's IsRequesting flag, so it does not stay set after the connection
        // drops while a reply is pending.
        this.mTrainingData.IsRequesting = false;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
    }

    public override void InitializePage()
    {
        base.InitializePage();
        // Three event subscriptions. Dispose removes them using new delegates of the same target
        // and method, which compare equal, so each pair must stay in sync.
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_UI_REFRESH, new CoreEvent.EventCallback(this.OnMoneyChage));
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_REFRESH_TRAINING_CAMP, new CoreEvent.EventCallback(this.Refresh));
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_GETREWARD_CLOSE, new CoreEvent.EventCallback(this.CloseGetEvt));
        this.mTrainingData = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.TrainingData;
        this.mMyDepth = UIManager.Instance.PageDepth;
        this.mRoot = this.FindElementGo("GuildTrainUIPage");
        this.mLblTrainingTime = base.FindElement<Text>(this.mRoot, "Bottom/Time");
        UIBasePage.FillText(this.mLblTrainingTime, string.Empty);
        Button button = base.FindElement<Button>(this.mRoot, "TopMenu/BtnBack");
        base.AddButtonEventListener(button, new UIBasePage.ButtonListenerNoParam(this.OnClickClose));
        button = base.FindElement<Button>(this.mRoot, "Bottom/BtnGo");
        base.AddButtonEventListener(button, new UIBasePage.ButtonListenerNoParam(this.OnClickStartTraining));
        button = base.FindElement<Button>(this.mRoot, "Bottom/BtnGet");
        base.AddButtonEventListener(button, new UIBasePage.ButtonListenerNoParam(this.OnClickEndTraining));
        button = base.FindElement<Button>(this.mRoot, "Bottom/Speed");
        base.AddButtonEventListener(button, new UIBasePage.ButtonListenerNoParam(this.OnClickOpenAccelerated));
        button = base.FindElement<Button>(this.mRoot, "Mid/Right/Sparring");
        base.AddButtonEventListener(button, new UIBasePage.ButtonListenerNoParam(this.OnClickOpenView));
        GameObject menuGo = base.FindElementGo(this.mRoot, "TopMenu");
        base.InitMenu(menuGo);
        // Red point template taken from the global UI root. FillBottom later clones it onto the
        // collect button when a slot is finished.
        this.mRedPoint = GameObject.Find("GameUIRoot").transform.Find("PointUIPage").gameObject;
        // A return of 0 means the state request was sent, so a loading animation is shown. Its
        // handle in mIndex1 is cleared by Refresh when the reply event arrives.
        if (this.mTrainingData.RequestTrainingState() == 0)
        {
            this.mIndex1 = UIManager.Instance.PopupAnimLoading();
        }
        this.mTrainHeroListScrollRect = base.FindElement<LoopHorizontalScrollRect>(this.mRoot, "Mid/GrpSFellow/BG/Mask");
        // The callback is set before FillMid assigns totalCount, so the first cell binding already
        // goes through OnUpdateGemItemCellData.
        this.mTrainHeroListScrollRect.CellCallback = new LoopScrollRect.UpdateCellCallback(this.OnUpdateGemItemCellData);
        this.mHeroList = base.FindElementGo(this.mRoot, "Mid/GrpSFellow/BG/Mask/List");
    }

    public override void FillContent()
    {
        base.FillContent();
        this.FillTopMenu();
        this.Show();
        GameObject fxGo = base.FindElementGo(this.mRoot, "Bottom/BtnGet/fx_xunlianjieshu_prefab");
        GameObject sweepGo = base.FindElementGo(fxGo, "saoguang1");
        Renderer sweepRenderer = sweepGo.GetComponent<Renderer>();
        // Puts the sweep renderer of the collect button's effect one sorting order above the page,
        // so it draws over the page's UI.
        sweepRenderer.sortingOrder = this.SortingOrder + 1;
    }

    private void FillTopMenu()
    {
        GameObject menu = base.FindElementGo(this.mRoot, "TopMenu");
        base.FillMenu(menu);
    }

    public override void Dispose()
    {
        // Guards against a second Dispose removing listeners or destroying cells twice.
        if (this.IsDisposed)
        {
            return;
        }
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_UI_REFRESH, new CoreEvent.EventCallback(this.OnMoneyChage));
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_REFRESH_TRAINING_CAMP, new CoreEvent.EventCallback(this.Refresh));
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GETREWARD_CLOSE, new CoreEvent.EventCallback(this.CloseGetEvt));
        this.mTrainingData = null;
        this.mLblTrainingTime = null;
        this.mTrainingStartTime = null;
        this.mRoot = null;
        this.mRedPoint = null;
        this.mRedPointGos = null;
        // The scroll rect is only assigned in InitializePage, so it is checked before its pooled
        // cells are destroyed.
        if (this.mTrainHeroListScrollRect != null)
        {
            this.mTrainHeroListScrollRect.DestroyCells();
        }
        base.Dispose();
    }

    private void OnClickClose()
    {
        // Turns the background back on, calls BattleShareData.CloseShowBattle and switches back to
        // the main city music before closing. It then dispatches EID_CLOSE_GUILD_TRAINING with
        // true.
        UIUtility.SetChildActive(this.mRoot, "ImgBackground", true);
        BattleShareData.CloseShowBattle();
        MusicMgr.Instance.PlayBGMusic("Music_Maincity");
        this.Close(null);
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_CLOSE_GUILD_TRAINING, true));
    }

    /// <summary>
    /// Binds one recycled cell to slot idx. It renames the cell, rewires its click to OnClickHero,
    /// moves the highlight, fills the locked, empty or fellow view by TrainingState and writes the
    /// cell's countdown label.
    /// </summary>
    private void OnUpdateGemItemCellData(GameObject go, int idx)
    {
        GuildTrainingInfo guildTrainingInfo = this.mTrainingData.GuildTrainingInfos[idx];
        FellowTrainingFieldLimitsTable fellowTrainingFieldLimitsTable = DataTableMgr.Instance.GetFellowTrainingFieldLimitsTable(guildTrainingInfo.TrainingId);
        go.name = "Item" + idx;
        Button cellButton = go.GetComponent<Button>();
        // Cells are recycled for different indexes, so old listeners are removed before the click
        // for the current idx is added.
        UIBasePage.RemoveAllButtonListeners(cellButton);
        base.AddButtonEventListener(cellButton, new UIBasePage.ButtonListenerWithParam2(this.OnClickHero), idx);
        // When nothing has been selected yet, the first cell bound becomes the selection. Since
        // mSelectItemGo is still null, OnClickHero does not open the fellow picker for it.
        if (this.mCurrentIdx == -1 && this.mSelectItemGo == null)
        {
            this.OnClickHero(cellButton, idx);
        }
        else if (idx == this.mCurrentIdx)
        {
            if (this.mSelectItemGo != null)
            {
                UIBasePage.DisActiveGo(this.mSelectItemGo);
            }
            this.mCurrentItemGo = go;
            GameObject selectGo = base.FindElementGo(this.mCurrentItemGo, "Select");
            this.mSelectItemGo = selectGo;
            UIBasePage.ActiveGo(selectGo);
        }
        GameObject lockGo = base.FindElementGo(go, "Lock");
        GameObject noHeroGo = base.FindElementGo(go, "NoHero");
        GameObject fellowGo = base.FindElementGo(go, "GrpFellow");
        GameObject footGo = base.FindElementGo(go, "Foot");
        Text trainTimeText = base.FindElement<Text>(go, "Foot/TrainTime");
        GameObject npcHeadGo = base.FindElementGo(go, "Foot/HeroHeard");
        UIUtility.FillFellowSkinForEnemy(guildTrainingInfo.NPCFellow, npcHeadGo, false);
        DateTime dateTime = new DateTime(0L);
        UIEffectCfg effectCfg = go.GetComponent<UIEffectCfg>();
        GameObject slotEffectGo = EffectUtility.Instance.ShowEffectNewSync(go, effectCfg, "EFX_GuidTrainUIPage_prefab", this.SortingOrder, true);
        UIBasePage.DisActiveGo(slotEffectGo);
        // The slot effect plays only once per unlocked slot. IsShowEffect is stored on the shared
        // info, so rebinding the same cell keeps the effect hidden.
        if (guildTrainingInfo.TrainingState != -1 && !guildTrainingInfo.IsShowEffect)
        {
            UIBasePage.ActiveGo(slotEffectGo);
            guildTrainingInfo.IsShowEffect = true;
        }
        // TrainingState: -1 means locked, 0 means empty, 1 means training, and 2 means finished
        // with reward. Locked and empty slots show their full duration, which is in seconds;
        // multiplying by 10,000,000 gives DateTime ticks.
        if (guildTrainingInfo.TrainingState == -1)
        {
            UIBasePage.DisActiveGo(noHeroGo);
            UIBasePage.DisActiveGo(fellowGo);
            UIBasePage.ActiveGo(lockGo);
            this.FillLock(lockGo, idx);
            dateTime = new DateTime(guildTrainingInfo.TrainingTotalTime * 10000000L);
        }
        else if (guildTrainingInfo.TrainingState == 0)
        {
            UIBasePage.ActiveGo(noHeroGo);
            this.FillNoHero(noHeroGo, idx);
            UIBasePage.DisActiveGo(lockGo);
            UIBasePage.DisActiveGo(fellowGo);
            // An empty slot shows no fellow, so any fellow picked earlier for this slot is
            // dropped.
            if (guildTrainingInfo.MyFellow != null)
            {
                guildTrainingInfo.MyFellow = null;
            }
            long now = (long)TimeSync.ServerTimeSeconds;
            dateTime = new DateTime(guildTrainingInfo.TrainingTotalTime * 10000000L);
        }
        else if (guildTrainingInfo.TrainingState == 1)
        {
            UIBasePage.DisActiveGo(noHeroGo);
            UIBasePage.DisActiveGo(lockGo);
            UIBasePage.ActiveGo(fellowGo);
            this.FillHeroHref(go, guildTrainingInfo.MyFellow);
            long now = (long)TimeSync.ServerTimeSeconds;
            // Remaining time is the total duration minus the time elapsed since the start on the
            // server clock. For example, a total of 3600 and a start 600 seconds ago give 3000
            // seconds, shown as 0 hours and 50:00.
            dateTime = new DateTime((guildTrainingInfo.TrainingTotalTime - (now - guildTrainingInfo.TrainingStartTime)) * 10000000L);
        }
        else if (guildTrainingInfo.TrainingState == 2)
        {
            UIBasePage.DisActiveGo(noHeroGo);
            UIBasePage.DisActiveGo(lockGo);
            this.FillHeroHref(go, guildTrainingInfo.MyFellow);
            UIBasePage.ActiveGo(fellowGo);
        }
        string timeText = KeywordsMgr.T("MSG_GUILD_TRAIN_AFTER");
        if (dateTime.Ticks > 0L)
        {
            TimeSpan timeSpan = new TimeSpan(dateTime.Ticks);
            // The hours come from TotalHours because the "mm:ss" format drops the hours. For
            // example, 3700 seconds gives a floor of 1 hour plus "01:40".
            timeText = string.Format(KeywordsMgr.T("MSG_GUILD_TRAIN_DOWN_TIME"), Math.Floor(timeSpan.TotalHours)) + dateTime.ToString("mm:ss");
        }
        UIBasePage.FillText(trainTimeText, timeText);
        UIBasePage.ActiveGo(go);
    }

    /// <summary>
    /// Fills an empty slot's hint and wires its plus button to OnClickChooseFellow for this idx.
    /// Old listeners are removed first because cells are recycled.
    /// </summary>
    private void FillNoHero(GameObject go, int idx)
    {
        GuildTrainingInfo guildTrainingInfo = this.mTrainingData.GuildTrainingInfos[idx];
        Text hintText = base.FindElement<Text>(go, "Text");
        UIBasePage.FillText(hintText, KeywordsMgr.T("MSG_GUILD_TRAIN_ADD_HERO"));
        Button plusButton = base.FindElement<Button>(go, "Plus");
        UIBasePage.RemoveAllButtonListeners(plusButton);
        base.AddButtonEventListener(plusButton, new UIBasePage.ButtonListenerWithParam(this.OnClickChooseFellow), idx);
    }

    /// <summary>
    /// Writes the unlock requirements of a locked slot, the corps level and building level from its
    /// limits table row, into the lock text.
    /// </summary>
    private void FillLock(GameObject go, int idx)
    {
        GuildTrainingInfo guildTrainingInfo = this.mTrainingData.GuildTrainingInfos[idx];
        FellowTrainingFieldLimitsTable fellowTrainingFieldLimitsTable = DataTableMgr.Instance.GetFellowTrainingFieldLimitsTable(guildTrainingInfo.TrainingId);
        Text lockText = base.FindElement<Text>(go, "Text");
        UIBasePage.FillText(lockText, string.Format(KeywordsMgr.T("MSG_GUILD_TRAIN_LOCK_DES"), fellowTrainingFieldLimitsTable.NeedCropsLevel, fellowTrainingFieldLimitsTable.NeedBuildingLevel));
    }

    /// <summary>
    /// Handles a click on a slot cell, both user clicks and programmatic ones. Locked slots only
    /// show a requirement popup, but mCurrentIdx is assigned before that check, so the index still
    /// changes.
    /// </summary>
    private void OnClickHero(Button btn, object param)
    {
        this.mCurrentIdx = (int)param;
        GuildTrainingInfo guildTrainingInfo = this.mTrainingData.GuildTrainingInfos[this.mCurrentIdx];
        if (guildTrainingInfo.TrainingState == -1)
        {
            FellowTrainingFieldLimitsTable fellowTrainingFieldLimitsTable = DataTableMgr.Instance.GetFellowTrainingFieldLimitsTable(guildTrainingInfo.TrainingId);
            UIManager.Instance.MessagePopUp(string.Format(KeywordsMgr.T("MSG_GUILD_TRAIN_LOCK_TIP"), fellowTrainingFieldLimitsTable.NeedCropsLevel, fellowTrainingFieldLimitsTable.NeedBuildingLevel));
            return;
        }
        if (this.mSelectItemGo != null)
        {
            UIBasePage.DisActiveGo(this.mSelectItemGo);
        }
        // Clicking an empty slot while a selection already exists opens the fellow change page as
        // an overlay for this index. The first automatic selection, with no highlight yet, skips
        // it.
        if (guildTrainingInfo.TrainingState == 0 && this.mSelectItemGo != null)
        {
            JSONObject pageParam = new JSONObject();
            pageParam.AddField("overlap", true);
            pageParam.AddField("idx", this.mCurrentIdx);
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_TRAINING_FELLOW_CHANGE, pageParam);
            this.ScrollRefresh();
        }
        // The "Select" child of the clicked button becomes the highlight, and the bottom panel is
        // redrawn for the new index.
        GameObject selectGo = base.FindElementGo(btn.gameObject, "Select");
        UIBasePage.ActiveGo(selectGo);
        this.mSelectItemGo = selectGo;
        this.mCurrentItemGo = btn.gameObject;
        this.FillBottom();
    }

    /// <summary>
    /// Turns the background on and sets the list count to the number of slots. The scroll rect then
    /// rebinds its cells through OnUpdateGemItemCellData.
    /// </summary>
    private void FillMid()
    {
        GameObject go = base.FindElementGo(this.mRoot, "Mid");
        UIUtility.SetChildActive(this.mRoot, "ImgBackground", true);
        this.mTrainHeroListScrollRect.totalCount = this.mTrainingData.GuildTrainingInfos.Count;
    }

    private void ScrollRefresh()
    {
        this.mTrainHeroListScrollRect.RefreshCells();
    }

    /// <summary>
    /// Updates the already bound cell of the selected slot when a fellow has been assigned. It
    /// swaps the cell to the fellow view and then refreshes the NPC head.
    /// </summary>
    private void FillSelectHero()
    {
        GameObject cellGo = base.FindElementGo(this.mHeroList, "Item" + this.mCurrentIdx);
        GameObject lockGo = base.FindElementGo(cellGo, "Lock");
        GameObject noHeroGo = base.FindElementGo(cellGo, "NoHero");
        GameObject fellowGo = base.FindElementGo(cellGo, "GrpFellow");
        GameObject footGo = base.FindElementGo(cellGo, "Foot");
        GuildTrainingInfo guildTrainingInfo = this.mTrainingData.GuildTrainingInfos[this.mCurrentIdx];
        PlayerActor myFellow = guildTrainingInfo.MyFellow;
        if (myFellow != null)
        {
            this.FillHeroHref(cellGo, myFellow);
            UIBasePage.ActiveGo(fellowGo);
            UIBasePage.DisActiveGo(lockGo);
            UIBasePage.DisActiveGo(noHeroGo);
        }
        this.FillSelectNPCHead();
    }

    private void FillSelectNPCHead()
    {
        GameObject cellGo = base.FindElementGo(this.mHeroList, "Item" + this.mCurrentIdx);
        GuildTrainingInfo guildTrainingInfo = this.mTrainingData.GuildTrainingInfos[this.mCurrentIdx];
        PlayerActor npcFellow = guildTrainingInfo.NPCFellow;
        // The cell may not exist if the list has not bound this index, so the lookup result is
        // null-checked.
        if (npcFellow != null && cellGo != null)
        {
            GameObject npcHeadGo = base.FindElementGo(cellGo, "Foot/HeroHeard");
            UIUtility.FillFellowSkinForEnemy(npcFellow, npcHeadGo, false);
        }
    }

    /// <summary>
    /// Fills a cell's fellow group with name, portrait, type icon and star row. The portrait
    /// resource name is "role-" followed by the fellow ID.
    /// </summary>
    private void FillHeroHref(GameObject go, PlayerActor fellow)
    {
        if (go != null && fellow != null)
        {
            Text nameText = base.FindElement<Text>(go, "GrpFellow/Name");
            nameText.text = fellow.Name;
            Image heroPaint = base.FindElement<Image>(go, "GrpFellow/HeroPaint");
            UIBasePage.FillImage(heroPaint, "res/heropaint", "role-" + fellow.ID);
            Image kindImage = base.FindElement<Image>(go, "GrpFellow/Kind");
            UIUtility.FillFellowMainType(fellow.CharacterType, kindImage);
            GameObject starGrp = base.FindElementGo(go, "GrpFellow/GrpStar");
            Transform starGrpTrans = starGrp.transform;
            GameObject starTemplate = base.FindElementGo(starGrp, "Star");
            // Six star slots, Star0 to Star5, are cloned from the "Star" template on first use and
            // then reused. FillNewStar decides each slot's look from the fellow's star value, and
            // the template itself stays hidden.
            for (int i = 0; i < 6; i++)
            {
                GameObject starGo = base.FindElementGo(starGrp, "Star" + i);
                if (starGo == null)
                {
                    starGo = UnityEngine.Object.Instantiate<GameObject>(starTemplate);
                    starGo.name = "Star" + i;
                    starGo.transform.SetParent(starGrpTrans);
                    starGo.transform.localScale = starTemplate.transform.localScale;
                }
                UIUtility.FillNewStar(starGo, fellow.Star, i, 0);
            }
            UIBasePage.DisActiveGo(starTemplate);
        }
    }

    /// <summary>
    /// Redraws the bottom panel for the selected slot. It sets which of the go and collect buttons
    /// show, the status text and countdown, and the reward item list.
    /// </summary>
    private void FillBottom()
    {
        if (this.mCurrentIdx == -1)
        {
            return;
        }
        GameObject bottomGo = base.FindElementGo(this.mRoot, "Bottom");
        Text titleText = base.FindElement<Text>(bottomGo, "GrpItem/Text");
        GameObject goButtonGo = base.FindElementGo(bottomGo, "BtnGo");
        GameObject getButtonGo = base.FindElementGo(bottomGo, "BtnGet");
        Text stateText = base.FindElement<Text>(bottomGo, "Text");
        GameObject dropTipGo = base.FindElementGo(bottomGo, "GrpItem/DropTip");
        UIBasePage.FillText(titleText, KeywordsMgr.T("MSG_GUILD_TRAIN_SHOW_REWARD"));
        GuildTrainingInfo guildTrainingInfo = this.mTrainingData.GuildTrainingInfos[this.mCurrentIdx];
        // Defaults to the slot's drop preview. A training slot replaces it with its pending items,
        // and a finished slot appends its pending items to it.
        List<TrainingItem> rewardItems = this.mTrainingData.GuildTrainingInfos[this.mCurrentIdx].DropShowList;
        if (guildTrainingInfo.TrainingState == -1)
        {
            UIBasePage.DisActiveGo(goButtonGo);
            UIBasePage.DisActiveGo(getButtonGo);
        }
        else if (guildTrainingInfo.TrainingState == 0)
        {
            UIBasePage.ActiveGo(goButtonGo);
            UIBasePage.DisActiveGo(getButtonGo);
            UIBasePage.FillText(stateText, KeywordsMgr.T("MSG_GUILD_TRAIN_TIME"));
            // The go button shows the coin cost that OnClickStartTraining checks against the
            // player's AlliCoin.
            UIBasePage.FillText(base.FindElement<Text>(goButtonGo, "Cost/Amount"), this.mTrainingData.CostCoinCount());
            DateTime dateTime = new DateTime(guildTrainingInfo.TrainingTotalTime * 10000000L);
            TimeSpan timeSpan = new TimeSpan(dateTime.Ticks);
            this.mRestTimes = new TimeSpan(dateTime.Ticks);
            // The format "{0:00}:" pads the whole hours to two digits. For example, 7200 seconds
            // shows as "02:00:00".
            string restTime = string.Format("{0:00}:", Math.Floor(timeSpan.TotalHours)) + dateTime.ToString("mm:ss");
            UIBasePage.FillText(this.mLblTrainingTime, restTime);
        }
        else if (guildTrainingInfo.TrainingState == 1)
        {
            // The slot's start time and duration are loaded into the TimeSync. AdjustLastTime
            // returning 1 or more means the interval has elapsed, so the slot is promoted to state
            // 2 locally.
            this.mTrainingStartTime.LastTimeSeconds = guildTrainingInfo.TrainingStartTime;
            this.mTrainingStartTime.IntervalSec = guildTrainingInfo.TrainingTotalTime;
            if (this.mTrainingStartTime.AdjustLastTime() >= 1)
            {
                guildTrainingInfo.TrainingState = 2;
            }
            else
            {
                this.mRestTimes = new TimeSpan(this.mTrainingStartTime.CountDown.Ticks);
                UIBasePage.DisActiveGo(goButtonGo);
                UIBasePage.DisActiveGo(getButtonGo);
                UIBasePage.FillText(stateText, KeywordsMgr.T("MSG_GUILD_TRAIN_TIME"));
            }
            long now = (long)TimeSync.ServerTimeSeconds;
            // Clamped at zero, so a slot whose time ran out shows 00:00:00 and not a negative
            // span.
            DateTime restDate = new DateTime(Math.Max(0L, (guildTrainingInfo.TrainingTotalTime - (now - guildTrainingInfo.TrainingStartTime)) * 10000000L));
            TimeSpan restSpan = new TimeSpan(restDate.Ticks);
            this.mRestTimes = new TimeSpan(restDate.Ticks);
            string restTime = string.Format("{0:00}:", Math.Floor(restSpan.TotalHours)) + restDate.ToString("mm:ss");
            UIBasePage.FillText(this.mLblTrainingTime, restTime);
            rewardItems = new List<TrainingItem>();
            for (int i = 0; i < this.mTrainingData.GuildTrainingInfos[this.mCurrentIdx].NoGetItemList.Count; i++)
            {
                VirtualItem item = this.mTrainingData.GuildTrainingInfos[this.mCurrentIdx].NoGetItemList[i];
                TrainingItem trainingItem = new TrainingItem(item.ID);
                trainingItem.Count = item.Count;
                rewardItems.Add(trainingItem);
            }
        }
        // This is a separate if, not an else-if, so a slot promoted from state 1 just above is
        // drawn as finished in the same call.
        if (guildTrainingInfo.TrainingState == 2)
        {
            UIBasePage.DisActiveGo(goButtonGo);
            UIBasePage.ActiveGo(getButtonGo);
            // The red point is cloned only once per page. It is placed offset by half the button's
            // width and height, plus the offset RedPointMgr gives for the guild training reward
            // point.
            if (this.mRedPoint != null && this.mRedPointGos == null)
            {
                GameObject redPointGo = UnityEngine.Object.Instantiate<GameObject>(this.mRedPoint);
                redPointGo.transform.SetParent(getButtonGo.transform);
                this.mRedPointGos = redPointGo;
                RectTransform redPointRect = redPointGo.transform.GetComponent<RectTransform>();
                RectTransform getButtonRect = getButtonGo.GetComponent<RectTransform>();
                redPointRect.localPosition = new Vector3(getButtonRect.rect.width / 2f, getButtonRect.rect.height / 2f) + RedPointMgr.Instance.GetRedPointPositon(ERedPointIDs.ERD_GUILD_TRAIN_GET_REWARD);
                redPointRect.localScale = Vector3.one;
            }
            UIBasePage.FillText(stateText, KeywordsMgr.T("MSG_GUILD_TRAIN_END"));
            DateTime restDate = new DateTime(0L);
            TimeSpan restSpan = new TimeSpan(restDate.Ticks);
            this.mRestTimes = new TimeSpan(restDate.Ticks);
            string restTime = string.Format("{0:00}:", Math.Floor(restSpan.TotalHours)) + restDate.ToString("mm:ss");
            UIBasePage.FillText(this.mLblTrainingTime, restTime);
            for (int j = 0; j < this.mTrainingData.GuildTrainingInfos[this.mCurrentIdx].NoGetItemList.Count; j++)
            {
                VirtualItem item = this.mTrainingData.GuildTrainingInfos[this.mCurrentIdx].NoGetItemList[j];
                TrainingItem trainingItem = new TrainingItem(item.ID);
                trainingItem.Count = item.Count;
                rewardItems.Add(trainingItem);
            }
        }
        if (guildTrainingInfo.IsRestraint)
        {
            UIBasePage.ActiveGo(dropTipGo);
        }
        else
        {
            UIBasePage.DisActiveGo(dropTipGo);
        }
        GameObject listGo = base.FindElementGo(this.mRoot, "Bottom/GrpItem/Mask/List");
        GameObject itemTemplate = base.FindElementGo(listGo, "ItemYes");
        GameObject itemNoGo = base.FindElementGo(listGo, "ItemNo");
        UIBasePage.DisActiveGo(itemTemplate);
        // The child count is read before any cloning. It bounds the later pass that hides leftover
        // "ItemYes" clones from earlier, longer lists.
        int childCount = itemTemplate.transform.parent.childCount;
        for (int k = 0; k < rewardItems.Count; k++)
        {
            // Reward cells are named "ItemYes" plus the index. They are cloned from the hidden
            // template only when missing and reused on later redraws.
            GameObject itemGo = base.FindElementGo(listGo, "ItemYes" + k);
            if (itemGo == null)
            {
                itemGo = UnityEngine.Object.Instantiate<GameObject>(itemTemplate);
                itemGo.name = itemTemplate.name + k;
                itemGo.transform.SetParent(itemTemplate.transform.parent);
                itemGo.transform.localScale = Vector3.one;
            }
            Image iconImage = base.FindElement<Image>(itemGo, "ImgItem");
            UIUtility.FillIcon(rewardItems[k], iconImage);
            UIUtility.FillFrame(rewardItems[k], base.FindElement<Image>(itemGo, "ImgItem/ImgFrame"));
            if (iconImage != null)
            {
                iconImage.raycastTarget = true;
            }
            Button button = iconImage.GetComponent<Button>();
            if (button == null)
            {
                button = iconImage.gameObject.AddComponent<Button>();
            }
            else
            {
                UIBasePage.RemoveAllButtonListeners(button);
            }
            // The ID is copied into a local inside the loop, so each button's closure opens the
            // info for its own item.
            int rewardID = rewardItems[k].ID;
            base.AddButtonEventListener(button, new UIBasePage.ButtonListener(delegate(Button b)
            {
                this.OnCilckShowItemInfo(b, rewardID);
            }));
            Text amountText = base.FindElement<Text>(itemGo, "ImgItem/Amount");
            // In an empty slot the list is a preview, so the amounts are hidden. Other states show
            // each item's count.
            if (this.mTrainingData.GuildTrainingInfos[this.mCurrentIdx].TrainingState == 0)
            {
                UIBasePage.DisActiveGo(amountText.gameObject);
            }
            else
            {
                UIBasePage.ActiveGo(amountText.gameObject);
                UIBasePage.FillText(amountText, rewardItems[k].Count);
            }
            GameObject mustGo = base.FindElementGo(itemGo, "ImgItem/Must");
            if (rewardItems[k].IsMustDrop)
                UIBasePage.ActiveGo(mustGo);
            else
                UIBasePage.DisActiveGo(mustGo);
            UIBasePage.ActiveGo(itemGo);
        }
        // Hides clones beyond the current item count. FindElementGo returns null for names that
        // were never created, hence the null check.
        for (int l = rewardItems.Count; l < childCount; l++)
        {
            GameObject itemGo = base.FindElementGo(listGo, "ItemYes" + l);
            if (itemGo != null)
            {
                UIBasePage.DisActiveGo(itemGo);
            }
        }
        // Keeps the "ItemNo" element after all reward cells, including ones cloned in this call.
        itemNoGo.transform.SetAsLastSibling();
    }

    /// <summary>
    /// The plus button of an empty slot. It finds that slot's cell by name and routes through
    /// OnClickHero as if the cell itself was clicked.
    /// </summary>
    private void OnClickChooseFellow(object proj)
    {
        GameObject listGo = base.FindElementGo(this.mRoot, "Mid/GrpSFellow/BG/Mask/List");
        int idx = (int)proj;
        Button cellButton = base.FindElement<Button>(listGo, "Item" + idx);
        if (cellButton != null)
        {
            this.OnClickHero(cellButton, idx);
        }
    }

    /// <summary>
    /// Starts training on the selected slot. It requires a chosen fellow and enough AlliCoin for
    /// the cost, and a return of 0 from the request shows a loading animation tracked in mIndex7.
    /// </summary>
    private void OnClickStartTraining()
    {
        if (this.mTrainingData.GuildTrainingInfos[this.mCurrentIdx].MyFellow == null)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_TRAIN_NEED_CHOOSE_FELLOW"));
            return;
        }
        if (GameMgr.Instance.LocalPlayerInfo.AlliCoin < this.mTrainingData.CostCoinCount())
        {
            UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.PRESTIGE_NOT_ENOUGH, null);
            return;
        }
        this.mUpdateFightTime = 0f;
        this.mChangeType = 0;
        if (this.mTrainingData.GuildTrainingInfos[this.mCurrentIdx].RequestStartTraining() == 0)
        {
            this.mIndex7 = UIManager.Instance.PopupAnimLoading();
        }
    }

    /// <summary>
    /// Requests the selected slot's reward. When the request is sent, a loading animation is shown
    /// under mIndex6.
    /// </summary>
    private void OnClickEndTraining()
    {
        if (this.mTrainingData.GuildTrainingInfos[this.mCurrentIdx].RequestGetTrainingReward() == 0)
        {
            this.mIndex6 = UIManager.Instance.PopupAnimLoading();
        }
    }

    private void OnClickOpenAccelerated()
    {
        JSONObject pageParam = new JSONObject();
        pageParam.AddField("overlap", true);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_GUILD_ACCELERATED_TRAINING, pageParam);
    }

    private void OnClickOpenView()
    {
        JSONObject pageParam = new JSONObject();
        pageParam.AddField("overlap", true);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_GUILD_TRAINER_VIEW, pageParam);
    }

    /// <summary>
    /// A payload of 0 redraws the top menu, and any other value is passed on as a server error
    /// code.
    /// </summary>
    private void OnMoneyChage(CoreEvent evt)
    {
        if ((int)evt.Data == 0)
        {
            this.FillTopMenu();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// Handles the camp refresh event. It first clears every pending loading animation, then
    /// redraws by the integer payload: 0 redraws the bottom panel and the list, 1 only the list, 3
    /// and 5 rebind cells and the bottom panel, 4 only rebinds cells, 6 the selected cell and the
    /// bottom panel, and anything else the bottom panel.
    /// </summary>
    private void Refresh(CoreEvent evt)
    {
        if (this.mIndex1 > 0)
        {
            UIManager.Instance.CleanAnimLoading(this.mIndex1);
        }
        if (this.mIndex2 > 0)
        {
            UIManager.Instance.CleanAnimLoading(this.mIndex2);
        }
        if (this.mIndex3 > 0)
        {
            UIManager.Instance.CleanAnimLoading(this.mIndex3);
        }
        if (this.mIndex4 > 0)
        {
            UIManager.Instance.CleanAnimLoading(this.mIndex4);
        }
        if (this.mIndex6 > 0)
        {
            UIManager.Instance.CleanAnimLoading(this.mIndex6);
        }
        if (this.mIndex7 > 0)
        {
            UIManager.Instance.CleanAnimLoading(this.mIndex7);
        }
        if ((int)evt.Data == 0)
        {
            this.FillBottom();
            this.FillMid();
        }
        else if ((int)evt.Data == 1)
        {
            this.FillMid();
        }
        else if ((int)evt.Data == 4)
        {
            this.ScrollRefresh();
        }
        else if ((int)evt.Data == 5)
        {
            this.ScrollRefresh();
            this.FillBottom();
        }
        else if ((int)evt.Data == 3)
        {
            this.ScrollRefresh();
            this.FillBottom();
        }
        else if ((int)evt.Data == 6)
        {
            this.FillSelectHero();
            this.FillBottom();
        }
        else
        {
            this.FillBottom();
        }
    }

    /// <summary>
    /// Handles the reward popup closing. A payload of 0 requests the selected slot's NPC, with a
    /// loading animation in mIndex4, and sets mChangeType to 2; other payloads are shown as server
    /// errors.
    /// </summary>
    private void CloseGetEvt(CoreEvent evt)
    {
        if ((int)evt.Data == 0)
        {
            if (this.mTrainingData.GuildTrainingInfos[this.mCurrentIdx].RequestGetTrainingNPC() == 0)
            {
                this.mIndex4 = UIManager.Instance.PopupAnimLoading();
            }
            this.mChangeType = 2;
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// Rewrites the countdown labels from server time. Both timers accumulate frame time, and the
    /// mTrainingData check also stops the refresh after Dispose has cleared it.
    /// </summary>
    private void Update()
    {
        this.mUpdateSeconds += Time.deltaTime;
        this.mUpdateFightTime += Time.deltaTime;
        if (this.mUpdateSeconds >= 1f && this.mTrainingData != null)
        {
            for (int i = 0; i < this.mTrainingData.GuildTrainingInfos.Count; i++)
            {
                GuildTrainingInfo guildTrainingInfo = this.mTrainingData.GuildTrainingInfos[i];
                // Only cells the scroll rect has bound exist under the list, so a missing cell is
                // skipped.
                GameObject cellGo = base.FindElementGo(this.mHeroList, "Item" + i);
                if (cellGo != null)
                {
                    Text trainTimeText = base.FindElement<Text>(cellGo, "Foot/TrainTime");
                    if (trainTimeText != null)
                    {
                        DateTime dateTime = new DateTime(0L);
                        int trainingState = guildTrainingInfo.TrainingState;
                        // Locked and empty slots show their full duration, a training slot shows
                        // its remaining time clamped at zero, and finished or other states keep
                        // zero, which shows MSG_GUILD_TRAIN_AFTER.
                        if (trainingState != -1 && trainingState != 0)
                        {
                            if (trainingState == 1)
                            {
                                long now = (long)TimeSync.ServerTimeSeconds;
                                dateTime = new DateTime(Math.Max(0L, (guildTrainingInfo.TrainingTotalTime - (now - guildTrainingInfo.TrainingStartTime)) * 10000000L));
                            }
                        }
                        else
                        {
                            dateTime = new DateTime(guildTrainingInfo.TrainingTotalTime * 10000000L);
                        }
                        string timeText = KeywordsMgr.T("MSG_GUILD_TRAIN_AFTER");
                        if (dateTime.Ticks > 0L)
                        {
                            TimeSpan timeSpan = new TimeSpan(dateTime.Ticks);
                            timeText = string.Format(KeywordsMgr.T("MSG_GUILD_TRAIN_DOWN_TIME"), Math.Floor(timeSpan.TotalHours)) + dateTime.ToString("mm:ss");
                        }
                        UIBasePage.FillText(trainTimeText, timeText);
                    }
                }
            }
            // Refreshes the bottom countdown of the selected slot the same way FillBottom does,
            // but without promoting an elapsed slot to state 2.
            if (this.mCurrentIdx >= 0)
            {
                GuildTrainingInfo selectedInfo = this.mTrainingData.GuildTrainingInfos[this.mCurrentIdx];
                long now = (long)TimeSync.ServerTimeSeconds;
                DateTime restDate = new DateTime(0L);
                int selectedState = selectedInfo.TrainingState;
                if (selectedState != -1 && selectedState != 0)
                {
                    if (selectedState == 1)
                    {
                        long serverSeconds = (long)TimeSync.ServerTimeSeconds;
                        restDate = new DateTime(Math.Max(0L, (selectedInfo.TrainingTotalTime - (serverSeconds - selectedInfo.TrainingStartTime)) * 10000000L));
                    }
                }
                else
                {
                    restDate = new DateTime(selectedInfo.TrainingTotalTime * 10000000L);
                }
                TimeSpan restSpan = new TimeSpan(restDate.Ticks);
                this.mRestTimes = new TimeSpan(restDate.Ticks);
                string restTime = string.Format("{0:00}:", Math.Floor(restSpan.TotalHours)) + restDate.ToString("mm:ss");
                UIBasePage.FillText(this.mLblTrainingTime, restTime);
            }
        }
    }
}
