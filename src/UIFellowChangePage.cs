/*
 * Lets the player pick a fellow, either to replace a fight-team member or to fill one adjutant
 * cabin of a fellow, chosen by the "Adjutant" open parameter. InitOpenParam reads the parameters
 * and builds the candidate list and team data, and InitializePage then uses them to set the title
 * and the scroll list's cell callback before starting a background thread. In team mode each drawn
 * cell registers its actor and label in a shared dictionary. The thread computes that actor's
 * combat-power difference against the replaced member, and Update writes finished results into the
 * labels on the main thread, with three mutexes guarding the dictionary, the ready list and the
 * team prefab. A click either sends a cabin edit and closes at once, or requests a team switch and
 * waits for EID_FTEAM_FELLOWSWITCH to close the page or show the server error.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public class UIFellowChangePage : UIBasePage
{

    List<PlayerActor> mFellows;//整个英雄列表
    /// <summary>
    /// Team-mode candidates, taken by the inventory from the sorted full list; the scroll count and
    /// cells use it when mIsAdjutant is false.
    /// </summary>
    List<PlayerActor> mNotPrepareFellows;
    LoopVerticalScrollRect mFellowChangeScrollRect;

    FightTeamData mTeamData;
    FightTeamPrefab mTeamPrefab;
    /// <summary>
    /// ID of the team member being replaced, from "previd"; if no fellow has this ID, the thread
    /// exits at once and no Change label is shown.
    /// </summary>
    int mPrevId;

    //副官相关
    bool mIsAdjutant;
    /// <summary>
    /// Current occupant of the cabin; it is removed from the adjutant candidates and serves as the
    /// baseline for the attribute delta.
    /// </summary>
    int mPrevAdjutantId;
    int mTeamIndex;
    int mTeamMemberIndex;
    int mCabinIndex;
    /// <summary>
    /// Fellow that owns the adjutant cabins; its AdjutantData supplies the cabin item and sends the
    /// edit request.
    /// </summary>
    int mFellowId;
    AdjutantCabinItem mCabinItem;
    List<PlayerActor> mSwitchAdjutantFellows = new List<PlayerActor>();
    LocalPlayerInfoData mLocalPlayerData;
    FellowAdjutant mAdjutantData;
    /// <summary>
    /// Attribute type of the cabin's current attribute, used as a sort key; it stays 0 when
    /// mFellowId matches no fellow.
    /// </summary>
    int type;
    /// <summary>
    /// Handle returned by PopupAnimLoading, later passed to CleanAnimLoading; -1 means no loading
    /// animation was opened.
    /// </summary>
    int mLoadingIndexFightTeamData = -1;

    /// <summary>
    /// Factory that adds the page as a component on the UIManager object and sets its ID, asset
    /// bundle path and open/close animation types.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIBasePage page = UIManager.Instance.gameObject.AddComponent<UIFellowChangePage>();
        page.PageID = UIPageIDs.PAGE_ID_FELLOW_CHANGE;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.IsTop = true;
        page.PageAnimInType = 1;
        page.PageAnimOutType = 2;
        page.StrAssetBundle = new string[]
        {
            "ui/fellow:FellowChangeUIPage"
        };

        return page;
    }

    /// <summary>
    /// Clears the team data's Requesting flag, which OnClickFellow reads to decide whether to open
    /// a loading animation.
    /// </summary>
    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
        GameMgr.Instance.LocalPlayerInfo.FightTeamData.Requesting = false;
    }

    /// <summary>
    /// Each key is optional and an absent one leaves its field at 0 or false. This must run before
    /// InitializePage, because the title and cell callbacks read mCabinItem, the lists and
    /// mTeamPrefab built here.
    /// </summary>
    public override void InitOpenParam()
    {
        base.InitOpenParam();

        if (OpenPara.HasField("previd"))
        {
            mPrevId = (int)OpenPara.GetField("previd").n;
        }

        if (OpenPara.HasField("mPrevAdjutantId"))
        {
            mPrevAdjutantId = (int)OpenPara.GetField("mPrevAdjutantId").n;
        }

        if (OpenPara.HasField("Adjutant") && OpenPara.GetField("Adjutant").b)
        {
            mIsAdjutant = true;
        }

        if (OpenPara.HasField("mTeamIndex"))
        {
            mTeamIndex = (int)OpenPara.GetField("mTeamIndex").n;
        }

        if (OpenPara.HasField("mTeamMemberIndex"))
        {
            mTeamMemberIndex = (int)OpenPara.GetField("mTeamMemberIndex").n;
        }

        if (OpenPara.HasField("mCabinIndex"))
        {
            mCabinIndex = (int)OpenPara.GetField("mCabinIndex").n;
        }

        if (OpenPara.HasField("mFellowId"))
        {
            mFellowId = (int)OpenPara.GetField("mFellowId").n;
        }

        var fellowInventory = GameMgr.Instance.LocalPlayerInfo.FellowInventory;

        mFellows = fellowInventory.GetAllFellow();
        mFellows.Sort();//排序
        mNotPrepareFellows = fellowInventory.GetNotPrepareFellows(mFellows);

        // The candidates are copied, so removing the previous adjutant below leaves mFellows
        // untouched.
        if (mIsAdjutant)
        {
            for (int i = 0; i < mFellows.Count; i++)
            {
                mSwitchAdjutantFellows.Add(mFellows[i]);
            }

            mLocalPlayerData = GameMgr.Instance.LocalPlayerInfo;
            PlayerActor fellow = mLocalPlayerData.FellowInventory.GetFellow(mFellowId);
            // If mFellowId matches no fellow, mCabinItem stays null and type stays 0.
            if (fellow != null)
            {
                mAdjutantData = fellow.AdjutantData;
                mCabinItem = mAdjutantData.CurAdjutantCabinItems[mCabinIndex];
                type = mCabinItem.CurrentAttribute.AttributeType;
            }

            PlayerActor preAdjutantFellow = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(mPrevAdjutantId);
            if (preAdjutantFellow != null)
            {
                mSwitchAdjutantFellows.Remove(preAdjutantFellow);
            }
            // Orders by FellowState ascending, then by the cabin attribute value, RoleMark, Star
            // and Quality, each descending; all equal gives 0. Example: same state and attribute
            // values 120 and 80 put the 120 fellow first, since the comparer returns -1.
            mSwitchAdjutantFellows.Sort((f1, f2) =>
            {
                if (f1.FellowState.CompareTo(f2.FellowState) > 0)
                {
                    return 1;
                }
                else if (f1.FellowState.CompareTo(f2.FellowState) == 0)
                {
                    if (f1.GetOwnAttr(type).CompareTo(f2.GetOwnAttr(type)) > 0)
                    {
                        return -1;
                    }
                    else if (f1.GetOwnAttr(type).CompareTo(f2.GetOwnAttr(type)) == 0)
                    {
                        if (f1.RoleMark.CompareTo(f2.RoleMark) > 0)
                        {
                            return -1;
                        }
                        else if (f1.RoleMark.CompareTo(f2.RoleMark) == 0)
                        {
                            if (f1.Star.CompareTo(f2.Star) > 0)
                            {
                                return -1;
                            }
                            else if (f1.Star.CompareTo(f2.Star) == 0)
                            {
                                if (f1.Quality.CompareTo(f2.Quality) > 0)
                                {
                                    return -1;
                                }
                                else if (f1.Quality.CompareTo(f2.Quality) == 0)
                                {
                                    return 0;
                                }
                                else
                                {
                                    return 1;
                                }
                            }
                            else
                            {
                                return 1;
                            }
                        }
                        else
                        {
                            return 1;
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return -1;
                }
            });
        }

        // Falls back to the first team prefab when none is active; the thread's
        // GetAnalogCalculation runs on this prefab.
        mTeamData = GameMgr.Instance.LocalPlayerInfo.FightTeamData;
        mTeamPrefab = mTeamData.CurrentActiveTeamPrefab;
        if (mTeamPrefab == null)
        {
            mTeamPrefab = mTeamData.FightTeamPrefabs[0];
        }
    }

    /// <summary>
    /// The switch listener is registered before the thread starts. The thread is started in both
    /// modes, but only team-mode cells add dictionary entries, so in adjutant mode it only sleeps
    /// and rechecks.
    /// </summary>
    public override void InitializePage()
    {
        base.InitializePage();

        Button btnClose = FindElement<Button>("FellowChangeUIPage/ImgFrame/BtnClose");
        AddButtonEventListener(btnClose, OnClickClose);

        EventMgr.Instance.AddEventListener(GameEventIDs.EID_FTEAM_FELLOWSWITCH, OnFellowSwitch);
        InitFellowChangeScrollRect();

        ThreadStart threadStart = CallByThread;
        mCalculateCombatPowerThread = new Thread(threadStart);
        mCalculateCombatPowerThread.Start();
    }

    Thread mCalculateCombatPowerThread;
    /// <summary>
    /// Per actor an object[2]: [0] is the Text label now showing that actor, or null, and [1] is
    /// the power delta, with int.MinValue meaning not yet computed.
    /// </summary>
    Dictionary<PlayerActor, object[]> mDictActorPowerData = new Dictionary<PlayerActor, object[]>();
    System.Threading.Mutex mDictActorPowerDataMutex = new System.Threading.Mutex();
    /// <summary>
    /// Actors whose delta was just computed; Update writes them out and empties the list each
    /// frame.
    /// </summary>
    List<PlayerActor> mCalculateReadyActors = new List<PlayerActor>();
    System.Threading.Mutex mCalculateReadyActorsMutex = new System.Threading.Mutex();
    /// <summary>
    /// Held by the thread during a calculation on mTeamPrefab, by the main thread while a switch
    /// request is pending, and around each Abort, so an abort never lands mid-calculation.
    /// </summary>
    System.Threading.Mutex mAllowCloseMutex = new System.Threading.Mutex();
    /// <summary>
    /// Each pass takes the first pending entry under the dictionary lock and releases the lock
    /// during the calculation, so cells can still register. It then stores the result and queues
    /// the actor, handling one actor per pass with a 5 ms sleep between passes.
    /// </summary>
    private void CallByThread()
    {
        PlayerActor preActor = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(mPrevId);
        if (preActor == null)
        {
            return;
        }
        // The loop has no exit; only the Abort in OnClickClose or Dispose ends it.
        while (true)
        {
            mDictActorPowerDataMutex.WaitOne();
            PlayerActor waitCompareActor = null;
            foreach (var pdi in mDictActorPowerData)
            {
                if ((int)pdi.Value[1] == int.MinValue)
                {
                    waitCompareActor = pdi.Key;
                    break;
                }
            }
            mDictActorPowerDataMutex.ReleaseMutex();
            if (waitCompareActor != null)
            {
                mAllowCloseMutex.WaitOne();
                // Difference in team power if waitCompareActor replaced preActor in the prefab.
                int cagePowerDelta = mTeamPrefab.GetAnalogCalculation(waitCompareActor, preActor);
                mAllowCloseMutex.ReleaseMutex();
                mDictActorPowerDataMutex.WaitOne();
                mDictActorPowerData[waitCompareActor][1] = cagePowerDelta;
                mDictActorPowerDataMutex.ReleaseMutex();
                mCalculateReadyActorsMutex.WaitOne();
                mCalculateReadyActors.Add(waitCompareActor);
                mCalculateReadyActorsMutex.ReleaseMutex();
            }
            Thread.Sleep(5);
        }
    }

    /// <summary>
    /// Zero counts as a gain and shows a green "+0"; a negative value such as -35 shows in red as
    /// "-35", with the minus sign coming from the number itself.
    /// </summary>
    private void FillPowerDiffText(Text lbl, int delta)
    {
        if (delta >= 0)
        {
            FillText(lbl, string.Format("<color={0}>+{1}</color>", ColorInfo.green, delta));
        }
        else
        {
            FillText(lbl, string.Format("<color={0}>{1}</color>", ColorInfo.red, delta));
        }
    }
    //一次只会有一个操作，不会有多个线程同时调用
    private void ThreadSafeCalAndFillActorPowerDiff(PlayerActor actor, Text lbl)
    {
        // The scroll rect reuses cells, so a label can move to another actor. Every other entry
        // holding this label is set to null, so each label belongs to one actor at a time.
        mDictActorPowerDataMutex.WaitOne();
        List<PlayerActor> preKeys = new List<PlayerActor>(mDictActorPowerData.Keys);
        foreach (PlayerActor key in preKeys)
        {
            if (key == actor)
            {
                mDictActorPowerData[key][0] = lbl;
            }
            else
            {
                if (mDictActorPowerData[key][0] == lbl)
                {
                    mDictActorPowerData[key][0] = null;
                }
            }
        }
        // A new actor gets a pending entry and an empty label until the thread finishes. A
        // finished actor is filled at once, and a still-pending one is left for Update.
        if (!mDictActorPowerData.ContainsKey(actor))
        {
            mDictActorPowerData[actor] = new object[] { lbl, int.MinValue };
            FillText(lbl, string.Empty);
        }
        else if ((int)mDictActorPowerData[actor][1] != int.MinValue)
        {
            FillPowerDiffText((Text)mDictActorPowerData[actor][0], (int)mDictActorPowerData[actor][1]);
        }
        mDictActorPowerDataMutex.ReleaseMutex();
    }
    /// <summary>
    /// Unity calls this each frame on the main thread; results computed on the background thread
    /// reach the labels only here.
    /// </summary>
    private void Update()
    {
        mCalculateReadyActorsMutex.WaitOne();
        foreach (PlayerActor actor in mCalculateReadyActors)
        {
            FillPowerDiffText((Text)mDictActorPowerData[actor][0], (int)mDictActorPowerData[actor][1]);
        }
        mCalculateReadyActors.Clear();
        mCalculateReadyActorsMutex.ReleaseMutex();
    }

    /// <summary>
    /// Sets the cell count and refreshes the list before showing the page.
    /// </summary>
    public override void FillContent()
    {
        base.FillContent();
        FillFellowList();
        Show();
    }

    private void InitFellowChangeScrollRect()
    {
        GameObject fellowChangeScrollRectObj = FindElementGo("FellowChangeUIPage/ImgFrame/Mask");
        Text title = FindElement<Text>("FellowChangeUIPage/ImgFrame/ImgTitle/Title");

        if (fellowChangeScrollRectObj != null)
        {
            mFellowChangeScrollRect = fellowChangeScrollRectObj.GetComponent<LoopVerticalScrollRect>();
            // Picks the title keyword from the cabin ID and inserts the attribute name at {0};
            // this local type hides the field of the same name.
            if (mIsAdjutant)
            {
                int type = mCabinItem.CabinID;
                string attrName = EquipAttributeDate.GetAttrName(mCabinItem.CurrentAttribute.AttributeType);
                FillText(title, string.Format(GetTitleName(type), attrName));
                mFellowChangeScrollRect.CellCallback = OnUpdateAdjutantCellData;
            }
            else
            {
                FillText(title, KeywordsMgr.T("MSG_FELLOW_LIST"));
                mFellowChangeScrollRect.CellCallback = OnUpdateFellowChangeCellData;
            }
        }
    }

    /// <summary>
    /// Cabin IDs 1 to 4 map to their keywords; any other ID gives an empty string, so the title
    /// format has nothing to fill.
    /// </summary>
    private string GetTitleName(int type)
    {
        string result = string.Empty;
        switch (type)
        {
            case 1:
                result = KeywordsMgr.T("MSG_ADJUTANT_APPOINT1");
                break;
            case 2:
                result = KeywordsMgr.T("MSG_ADJUTANT_APPOINT2");
                break;
            case 3:
                result = KeywordsMgr.T("MSG_ADJUTANT_APPOINT3");
                break;
            case 4:
                result = KeywordsMgr.T("MSG_ADJUTANT_APPOINT4");
                break;
        }
        return result;
    }

    /// <summary>
    /// Indices outside the adjutant list hide the cell. The item and its button are named
    /// "actor"+ID; the click handler recovers the ID by cutting the five-character prefix.
    /// </summary>
    private void OnUpdateAdjutantCellData(GameObject item, int idx)
    {
        if (idx < 0 || idx >= mSwitchAdjutantFellows.Count)
        {
            DisActiveGo(item);
            return;
        }

        PlayerActor data = mSwitchAdjutantFellows[idx];
        item.name = "actor" + data.ID;
        Button btnFellowChange = item.transform.GetChild(0).GetComponent<Button>();
        if (btnFellowChange == null)
        {
            return;
        }

        btnFellowChange.name = "actor" + data.ID;
        RemoveAllButtonListeners(btnFellowChange);
        AddButtonEventListener(btnFellowChange, OnClickFellowAdjutant);

        ActiveGo(item);

        TutorialButton tbtn = btnFellowChange.GetComponent<TutorialButton>();

        if (tbtn != null)
        {
            // Only the first cell's tutorial button stays enabled.
            if (idx == 0)
            {
                tbtn.enabled = true;
            }
            else
            {
                tbtn.enabled = false;
            }
        }

        GameObject goElementItem = FindElementGo(item, item.name);
        if (goElementItem == null || data == null)
        {
            return;
        }

        Image img = FindElement<Image>(goElementItem, "ImgInfo/Image");
        UIUtility.FillFellowMark(data, img);

        img = FindElement<Image>(goElementItem, "ImgInfo/Kind");
        UIUtility.FillFellowPosition(data, img);

        Text lbl = FindElement<Text>(goElementItem, "ImgInfo/Name");
        UIUtility.FillFellowName(data, lbl);

        GameObject goFellow = FindElementGo(goElementItem, "GrpFellow");
        if (goFellow && goFellow.transform.childCount > 0)
        {
            UIUtility.FillFellowSkin(data, goFellow.transform.GetChild(0).gameObject, true, true, mSwitchAdjutantFellows[idx].FellowState);
        }

        // Adjutant cells hide the combat power and show the in-team mask only for fellows in the
        // FellowInTeam state.
        goFellow = FindElementGo(goElementItem, "Fight");
        DisActiveGo(goFellow);

        goFellow = FindElementGo(goElementItem, "InFightMask");
        if (mSwitchAdjutantFellows[idx].FellowState == (int)EnumInfo.PlayerFellowState.FellowInTeam)
        {
            ActiveGo(goFellow);
        }
        else
        {
            DisActiveGo(goFellow);
        }

        string desText = string.Empty;

        desText = mCabinItem.GetAddAttributeDes(mSwitchAdjutantFellows[idx]);

        lbl = FindElement<Text>(goElementItem, "Attr");
        FillText(lbl, desText);
        ActiveGo(lbl.transform.gameObject);

        PlayerActor preAdjutantFellow = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(mPrevAdjutantId);

        GameObject goChange = FindElementGo(goElementItem, "Change");
        if (preAdjutantFellow == null || goChange == null)
        {
            DisActiveGo(goChange);
        }
        else
        {
            // Gain of this candidate over the current adjutant for the cabin attribute; for
            // example, 30 against 45 gives -15, shown in red.
            int delta = 0;
            delta = mCabinItem.GetAddAttributeCount(mSwitchAdjutantFellows[idx]) - mCabinItem.GetAddAttributeCount(preAdjutantFellow);

            lbl = goChange.GetComponent<Text>();
            if (delta >= 0)
            {
                FillText(lbl, string.Format("<color={0}>+{1}</color>", ColorInfo.green, delta));
            }
            else
            {
                FillText(lbl, string.Format("<color={0}>{1}</color>", ColorInfo.red, delta));
            }

            ActiveGo(goChange);
        }
    }

    /// <summary>
    /// Team-mode cell: shows combat power, hides the attribute and mask, and sends its Change label
    /// through the shared dictionary. Out-of-range indices return without hiding the cell.
    /// </summary>
    private void OnUpdateFellowChangeCellData(GameObject item, int idx)
    {
        if (idx < 0 || idx >= mNotPrepareFellows.Count)
        {
            return;
        }

        PlayerActor data = mNotPrepareFellows[idx];
        item.name = "actor" + data.ID;
        Button btnFellowChange = item.transform.GetChild(0).GetComponent<Button>();
        if (btnFellowChange == null)
        {
            return;
        }
        btnFellowChange.name = "actor" + data.ID;
        RemoveAllButtonListeners(btnFellowChange);
        AddButtonEventListener(btnFellowChange, OnClickFellow);

        ActiveGo(item);

        TutorialButton tbtn = btnFellowChange.GetComponent<TutorialButton>();

        if (tbtn != null)
        {
            if (idx == 0)
            {
                tbtn.enabled = true;
            }
            else
            {
                tbtn.enabled = false;
            }
        }
        GameObject goElementItem = FindElementGo(item, item.name);
        if (goElementItem == null || data == null)
        {
            return;
        }

        Image img = FindElement<Image>(goElementItem, "ImgInfo/Image");
        UIUtility.FillFellowMark(data, img);

        img = FindElement<Image>(goElementItem, "ImgInfo/Kind");
        UIUtility.FillFellowPosition(data, img);

        img = FindElement<Image>(goElementItem, "ImgInfo/GrpCamp");
        UIUtility.FillFellowMainCamp(data, img);

        Text lbl = FindElement<Text>(goElementItem, "ImgInfo/Name");
        UIUtility.FillFellowName(data, lbl);

        GameObject goFellow = FindElementGo(goElementItem, "GrpFellow");
        if (goFellow && goFellow.transform.childCount > 0)
        {
            UIUtility.FillFellowSkin(data, goFellow.transform.GetChild(0).gameObject, true, true, 0);
        }

        goFellow = FindElementGo(goElementItem, "Fight");
        ActiveGo(goFellow);

        lbl = FindElement<Text>(goElementItem, "Fight/Amount");
        FillText(lbl, string.Format("{0}", data.CompareCombatPower));

        goFellow = FindElementGo(goElementItem, "Attr");
        DisActiveGo(goFellow);

        goFellow = FindElementGo(goElementItem, "InFightMask");
        DisActiveGo(goFellow);

        PlayerActor preActor = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(mPrevId);

        GameObject goChange = FindElementGo(goElementItem, "Change");
        if (preActor == null || goChange == null)
        {
            DisActiveGo(goChange);
        }
        else
        {
            ActiveGo(goChange);

            lbl = goChange.GetComponent<Text>();
            // The label may still be empty here; the value arrives later through Update.
            ThreadSafeCalAndFillActorPowerDiff(data, lbl);
        }
    }
    private void PushCompareCombatCal(Text lbl, PlayerActor newActor, PlayerActor preActor)
    {
    }
    /// <summary>
    /// Returns when mNotPrepareFellows is null even in adjutant mode; otherwise the cell count
    /// comes from the list of the current mode.
    /// </summary>
    private void FillFellowList()
    {
        if (mFellowChangeScrollRect == null || mNotPrepareFellows == null)
        {
            return;
        }
        if (!mIsAdjutant)
        {
            mFellowChangeScrollRect.totalCount = mNotPrepareFellows.Count;
        }
        else
        {
            mFellowChangeScrollRect.totalCount = mSwitchAdjutantFellows.Count;
        }
        mFellowChangeScrollRect.RefreshCells();
    }

    // 副官英雄
    private void OnClickFellowAdjutant(Button btn)
    {
        // Takes the digits after the five-character "actor" prefix, the name given to the cell in
        // OnUpdateAdjutantCellData.
        string str = btn.transform.parent.name.Substring(5, btn.name.Length - 5);
        int id = -1;
        bool isParseSucceed = int.TryParse(str, out id);

        if (isParseSucceed)
        {
            PlayerActor actor = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(id);
            // A known fellow may become adjutant only from the cabin or hall state; other states
            // get a message and the page stays open. An ID with no fellow still sends the request.
            if (actor != null)
            {
                if (actor.FellowState == (int)EnumInfo.PlayerFellowState.FellowInCabin || actor.FellowState == (int)EnumInfo.PlayerFellowState.FellowInHall)
                {
                    SwitchAdjutantMember(mPrevAdjutantId, id);//替换副官
                    // Closes right after the request without waiting for a reply.
                    Close(null);
                }
                else
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_TEAM_FELLOW_CAN_NOT_CHANGE_AS_ADJUTANT"));
                }
            }
            else
            {
                SwitchAdjutantMember(mPrevAdjutantId, id);//替换副官
                Close(null);
            }
        }
    }

    private bool mWaitingForSwitchTeamMember = false;
    private void OnClickFellow(Button btn)
    {
        string str = btn.transform.parent.name.Substring(5, btn.name.Length - 5);
        int id = -1;
        bool isParseSucceed = int.TryParse(str, out id);

        if (isParseSucceed)
        {
            Log.d("OnClickFellow:{0}", id);
            PlayerActor preActor = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(mPrevId);
            // A loading animation opens only when no team request is already marked pending.
            if(!GameMgr.Instance.LocalPlayerInfo.FightTeamData.Requesting)
            {
                mLoadingIndexFightTeamData = UIManager.Instance.PopupAnimLoading();
            }
            // The mutex stays held until OnFellowSwitch, so the thread cannot calculate and a
            // close cannot abort during the switch; further clicks send no new request.
            if(!mWaitingForSwitchTeamMember)
            {
                mAllowCloseMutex.WaitOne();
                mWaitingForSwitchTeamMember = true;
                GameMgr.Instance.LocalPlayerInfo.FightTeamData.SwitchTeamMember(id, mPrevId);
            }
           
        }
        else
        {
            Log.e("cast error");
        }
    }

    //更换副官
    public void SwitchAdjutantMember(int prevId, int curId)
    {
        PlayerActor fellow = mLocalPlayerData.FellowInventory.GetFellow(mFellowId);
        fellow.AdjutantData.RequestEditCabin(mTeamIndex, mTeamMemberIndex, mCabinIndex, curId, prevId);
    }

    /// <summary>
    /// Closes the loading animation when its handle is positive, then reads the error code from the
    /// first of exactly three '|'-separated fields. Example: "0|12|7" gives 0 and closes the page;
    /// any other field count leaves -1, which goes to DealServerErrorMessage.
    /// </summary>
    private void OnFellowSwitch(CoreEvent evt)
    {
        if(mLoadingIndexFightTeamData > 0)
        {
            UIManager.Instance.CleanAnimLoading(mLoadingIndexFightTeamData);
        }

        string data = (string)evt.Data;
        int error = -1;
        if (data != null && data.Split(new char[] { '|' }).Length == 3)
        {
            error = int.Parse(data.Split(new char[] { '|' })[0]);
        }

        // Releases the mutex taken in OnClickFellow, so the thread can calculate again or a close
        // can proceed.
        if(mWaitingForSwitchTeamMember)
        {
            mAllowCloseMutex.ReleaseMutex();
            mWaitingForSwitchTeamMember = false;
        }

        if (error == 0)
        {
            // Closes through OnClickClose so the calculation thread is aborted first.
            OnClickClose();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(error);
        }
    }

    /// <summary>
    /// The IsDisposed check makes repeated calls do nothing. The listener is removed first so a
    /// late switch event no longer reaches this page.
    /// </summary>
    public override void Dispose()
    {
        if (IsDisposed)
        {
            return;
        }

        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_FTEAM_FELLOWSWITCH, OnFellowSwitch);

        mFellows = null;

        if (mNotPrepareFellows != null)
        {
            mNotPrepareFellows.Clear();
            mNotPrepareFellows = null;
        }

        mSwitchAdjutantFellows = new List<PlayerActor>();

        mFellowChangeScrollRect = null;
        mTeamData = null;
        // A page closed or disposed by another path than OnClickClose stops the calculation thread
        // here, before the team it calculates with goes.
        if (mCalculateCombatPowerThread != null)
        {
            mAllowCloseMutex.WaitOne();
            mCalculateCombatPowerThread.Abort();
            mAllowCloseMutex.ReleaseMutex();
        }
        mTeamPrefab = null;
        mIsAdjutant = false;
        base.Dispose();
    }

    /// <summary>
    /// Waits for any running calculation, or a pending switch held by another thread, before
    /// aborting the thread, then closes.
    /// </summary>
    private void OnClickClose()
    {
        mAllowCloseMutex.WaitOne();
        mCalculateCombatPowerThread.Abort();
        mAllowCloseMutex.ReleaseMutex();
        Close(null);
    }

    /// <summary>
    /// Destroys the list's cells before the base close.
    /// </summary>
    public override int Close(JSONObject parameter)
    {
        if (mFellowChangeScrollRect != null)
        {
            mFellowChangeScrollRect.DestroyCells();
        }

        return base.Close(parameter);
    }
}
