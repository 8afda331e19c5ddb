/*
 * Shows the active fight team's five slots with captain markers, plus a scrollable list of every
 * inventory fellow with a RoleMark of at least 2, owned ones first. InitializePage binds the five
 * slot buttons and the recycled scroll list. FillContent then fills the team slots and rebuilds
 * the list. Tapping an eligible slot either sets a captain directly when no captain is known, or
 * opens the exchange page with the old and new captain IDs. A captain-set event refreshes the
 * slots on success, and Close destroys the scroll cells before the base close.
 */
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;

public class UIChangeCaptainPage : UIBasePage
{

    private GameObject HighlightGo = null;
    private GameObject GrpFrame = null;
    /// <summary>
    /// The team is read once in InitializePage. FillTeamInfo and OnClickFellow index its TeamActors
    /// from 0 to 4, so it must hold at least five entries.
    /// </summary>
    private FightTeamPrefab mTeamPrefab = null;
    private LoopVerticalScrollRect mSFellowsScrollRect;
    /// <summary>
    /// Backing list for the scroll cells. It is rebuilt by FillAllCaptainFellow, and its Count
    /// becomes the scroll rect's totalCount.
    /// </summary>
    private List<PlayerActor> mSFellows = null;
    /// <summary>
    /// ID of the captain found by FillTeamInfo. It is 0 until a captain is found, and OnClickFellow
    /// treats 0 as no captain.
    /// </summary>
    private int mCaptainId = 0;
    /// <summary>
    /// Index of the loading indicator shown for a direct set-captain request; -1 until one is
    /// shown, and only a value above 0 is cleaned.
    /// </summary>
    private int mLoadingIndexFightTeamData = -1;

    public static UIBasePage Creator()
    {
        UIBasePage uiTeamPage = UIManager.Instance.gameObject.AddComponent<UIChangeCaptainPage>();
        uiTeamPage.PageID = UIPageIDs.PAG_ID_CHANGE_CAPTAIN;
        uiTeamPage.IsLoadFromResource = false;
        uiTeamPage.IsAutoDispose = true;
        uiTeamPage.IsTop = true;
        uiTeamPage.PageAnimInType = UIDefines.ANIM_TYPE_MIN;
        uiTeamPage.PageAnimOutType = UIDefines.ANIM_TYPE_MOUT;
        uiTeamPage.StrAssetBundle = new string[] { "ui/dungeon:CaptainUIPage" };

        return uiTeamPage;
    }

    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
        // Resets the pending flag so that the next set-captain tap shows the loading indicator
        // again.
        GameMgr.Instance.LocalPlayerInfo.FightTeamData.Requesting = false;
    }

    #region Override Method
    public override void InitOpenParam()
    {
        base.InitOpenParam();
    }

    public override void InitializePage()
    {
        EventMgr.Instance.AddEventListener(UIEvent.PLAYER_FELLOW_CAPTAIN_SET_EVENT, OnCaptainChangeEvt);
        mTeamPrefab = GameMgr.Instance.LocalPlayerInfo.FightTeamData.CurrentActiveTeamPrefab;
        GrpFrame = FindElementGo("CaptainUIPage/ImgFrame");
        Button closeBtn = this.FindElement<Button>(GrpFrame, "BtnClose");
        AddButtonEventListener(closeBtn,
            new ButtonListenerNoParam(OnClickClose));
        // The slots are fixed at five buttons, BtnFellow0 to BtnFellow4, and each passes its slot
        // index to OnClickFellow as the parameter.
        for (int i = 0; i < 5; i++)
        {
            closeBtn = this.FindElement<Button>(GrpFrame, "GridContent/BtnFellow" + i);
            int idx = i;
            AddButtonEventListener(closeBtn,
                new ButtonListenerWithParam(OnClickFellow), idx);
        }
        base.InitializePage();

        // This must run after GrpFrame is set, because the Mask is looked up inside the frame.
        InitSFellowsScrollRect();
    }

    private void InitSFellowsScrollRect()
    {
        GameObject maskGo = FindElementGo(GrpFrame, "Mask");
        if (maskGo != null)
        {
            // The recycled list calls OnUpdateSFellowsCellData for each cell it shows, passing the
            // cell object and its data index.
            mSFellowsScrollRect = maskGo.GetComponent<LoopVerticalScrollRect>();
            mSFellowsScrollRect.CellCallback = OnUpdateSFellowsCellData;
        }
    }

    private void OnUpdateSFellowsCellData(GameObject item, int idx)
    {
        // Cell indices outside the current list are ignored, so those cells are left untouched.
        if (idx < 0 || idx >= mSFellows.Count)
        {
            return;
        }
        PlayerActor actor = mSFellows[idx];
        ActiveGo(item);
        GameObject Hero = FindElementGo(item, "Hero0");
        GameObject PingtBar = FindElementGo(Hero, "ImgBar");
        // ImgBar is shown only for a fellow flagged PrepareFight.
        if (actor.PrepareFight)
        {
            ActiveGo(PingtBar);
        }
        else
        {
            DisActiveGo(PingtBar);
        }
        // IsHaving was stamped on the actor by FillAllCaptainFellow. Unowned fellows get the
        // ImgAlpha overlay, a not-owned skin and an "N"-prefixed name; for example, cell 4 becomes
        // "Nfellow4".
        if (actor.IsHaving)
        {
            item.name = "fellow" + idx;
            FillFellow(Hero, actor);
        }
        else
        {
            item.name = "Nfellow" + idx;
            FillFellow(Hero, actor, false, false);
        }
    }

    public override void FillContent()
    {
        base.FillContent();
        // The team slots are filled before the list, and Show runs only after both fills.
        FillTeamInfo();
        FillAllCaptainFellow();
        Show();
    }

    private void FillTeamInfo()
    {
        TeamMember[] TeamActors = mTeamPrefab.TeamActors;
        Text combat = this.FindElement<Text>("DungeonTeamUIPage/GrpBottom/GrpFight/Text");
        UIBasePage.FillText(combat, mTeamPrefab.CombatPower.ToString());
        GameObject itemGo;
        GameObject imgCaptian;
        GameObject imgnoGo;
        GameObject Hero;
        GameObject griGo = FindElementGo(GrpFrame, "GridContent");
        // Each of the five grid children maps to the team slot at the same index. An empty slot
        // shows ImgNo and hides both the hero and the captain mark.
        for (int index = 0; index < 5; index++)
        {
            itemGo = griGo.transform.GetChild(index).gameObject;
            imgnoGo = FindElementGo(itemGo, "ImgNo");
            Hero = FindElementGo(itemGo, "Hero0");
            imgCaptian = FindElementGo(Hero, "ImgCaptain");
            if (TeamActors[index] == null || TeamActors[index].Actor == null)
            {
                DisActiveGo(imgCaptian);
                ActiveGo(imgnoGo);
                DisActiveGo(Hero);
                continue;
            }
            else
            {
                ActiveGo(Hero);
                DisActiveGo(imgnoGo);
            }
            // The slot object is renamed after the actor ID, so ID 1007 gives "BtnFellow1007". The
            // listener bound in InitializePage keeps its slot index regardless of the name.
            itemGo.name = "BtnFellow" + TeamActors[index].Actor.ID;
            if (TeamActors[index].Actor.IsCaptain)//队长
            {
                // mCaptainId is only assigned here and never cleared, so it holds the last captain
                // found in slot order.
                mCaptainId = TeamActors[index].Actor.ID;
                ActiveGo(imgCaptian);
            }
            else
            {
                DisActiveGo(imgCaptian);
            }
            // Fellows below the threshold are drawn with the ImgAlpha overlay, and OnClickFellow
            // ignores them using the same RoleMark check.
            if (TeamActors[index].Actor.RoleMark >= 2)//G级以上可以当队长
            {
                FillFellow(Hero, TeamActors[index].Actor);
            }
            else
            {
                FillFellow(Hero, TeamActors[index].Actor, false);
            }
        }
    }

    /// <summary>
    /// 填充全部的队长伙伴
    /// </summary>
    void FillAllCaptainFellow()
    {
        // The list is reused across refreshes, and Clear drops the previous entries before it is
        // rebuilt.
        if (mSFellows == null)
        {
            mSFellows = new List<PlayerActor>();
        }
        else
        {
            mSFellows.Clear();
        }

        // Owned fellows are sorted with PlayerActor's own ordering. Only those with a RoleMark of
        // at least 2 are kept, and each is marked IsHaving.
        List<PlayerActor> allActors = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetAllFellow();
        allActors.Sort();
        if (allActors != null)
        {
            for (int i = 0; i < allActors.Count; i++)
            {
                {
                    if (allActors[i].RoleMark >= 2)//G以上
                    {
                        allActors[i].IsHaving = true;
                        mSFellows.Add(allActors[i]);
                    }
                }
            }
        }

        // Fellows not owned are appended after the owned ones, in the order the inventory returns
        // them, and are marked IsHaving false. The flag is written on the actor objects
        // themselves.
        allActors = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetAllFellowNotHave(0);
        if (allActors != null)
        {
            for (int i = 0; i < allActors.Count; i++)
            {
                {
                    if (allActors[i].RoleMark >= 2)//G以上
                    {
                        allActors[i].IsHaving = false;
                        mSFellows.Add(allActors[i]);
                    }
                }
            }
        }
        MaskUI maskUI = this.FindElement<MaskUI>(GrpFrame, "Mask");
        if (maskUI != null)
        {
            maskUI.Reset();
        }
        // Setting totalCount and then calling RefreshCells makes the scroll rect redraw through
        // OnUpdateSFellowsCellData.
        mSFellowsScrollRect.totalCount = (mSFellows == null) ? 0 : mSFellows.Count;
        mSFellowsScrollRect.RefreshCells();
    }

    private void FillFellow(GameObject Hero, PlayerActor actor, bool white = true, bool have = true)
    {
        GameObject imgAlpha = FindElementGo(Hero, "ImgAlpha");
        GameObject itemGo = FindElementGo(Hero, "GrpFellow");
        // If GrpFellow has children, its first child is skinned; if it has none, GrpFellow itself
        // is passed to FillFellowSkin.
        if (itemGo != null && itemGo.transform.childCount > 0)
        {
            itemGo = itemGo.transform.GetChild(0).gameObject;
        }
        if (itemGo != null)
        {
            // A white value of false turns on the ImgAlpha overlay, and have is forwarded
            // unchanged to FillFellowSkin.
            if (white)
            {
                DisActiveGo(imgAlpha);
            }
            else
            {
                ActiveGo(imgAlpha);
            }
            UIUtility.FillFellowSkin(actor, itemGo, have, false, 0);
        }
    }

    private void OnClickFellow(object param)
    {
        // param is the slot index, 0 to 4, bound in InitializePage.
        TeamMember[] TeamActors = mTeamPrefab.TeamActors;
        if (mCaptainId == 0)
        {//没有队长
            if (TeamActors[(int)param] != null
                && TeamActors[(int)param].Actor != null
                && TeamActors[(int)param].Actor.RoleMark >= 2)
            {
                // The indicator is shown only when no request is pending, but SetCaptain is sent
                // either way.
                if (!GameMgr.Instance.LocalPlayerInfo.FightTeamData.Requesting)
                {
                    mLoadingIndexFightTeamData = UIManager.Instance.PopupAnimLoading();
                }
                GameMgr.Instance.LocalPlayerInfo.FightTeamData.SetCaptain(TeamActors[(int)param].Actor.ID);
            }
        }
        else
        {//已经有了队长
            // Tapping the current captain, an empty slot, or a fellow below the threshold does
            // nothing. For example, with captain 1003 in slot 0 and a RoleMark 3 fellow 1007 in
            // slot 2, tapping slot 2 opens the exchange page with previd 1003 and curid 1007.
            if (TeamActors[(int)param] != null
                && TeamActors[(int)param].Actor != null
                && TeamActors[(int)param].Actor.ID != this.mCaptainId
                && TeamActors[(int)param].Actor.RoleMark >= 2)
            {
                JSONObject json = new JSONObject();
                json.AddField("previd", mCaptainId);
                json.AddField("curid", TeamActors[(int)param].Actor.ID);
                // The exchange page only checks that this field exists, which makes its commit
                // call SetCaptain instead of SwitchTeamMember; the stored captain ID is not read.
                json.AddField("setcaptain", mCaptainId);
                UIManager.Instance.OpenPage(UIPageIDs.PAG_ID_EXCHANGE_CAPTAIN, json);
            }
        }
    }

    void OnCaptainChangeEvt(CoreEvent evt)
    {
        // The exchange page listens for the same event, so when both pages are open a single
        // result reaches both handlers.
        if (mLoadingIndexFightTeamData > 0)
        {
            UIManager.Instance.CleanAnimLoading(mLoadingIndexFightTeamData);
        }

        // The result arrives as a boxed int. 0 refreshes the team slots and their captain markers,
        // and any other code goes to the server error handler.
        int result = (int)evt.Data;
        if (result == 0)
        {
            FillTeamInfo();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(result);
        }
    }

    public override void Dispose()
    {
        if (IsDisposed)
        {
            return;
        }
        HighlightGo = null;
        GrpFrame = null;
        mTeamPrefab = null;
        mSFellowsScrollRect = null;
        if (mSFellows != null)
        {
            mSFellows.Clear();
            mSFellows = null;
        }
        EventMgr.Instance.RemoveEventListener(UIEvent.PLAYER_FELLOW_CAPTAIN_SET_EVENT, OnCaptainChangeEvt);

        base.Dispose();
    }

    private void OnClickClose()
    {
        this.Close(null);
    }
    public override int Close(JSONObject parameter)
    {
        // The null check skips cell teardown when InitSFellowsScrollRect found no Mask or Dispose
        // has already cleared the field.
        if (mSFellowsScrollRect != null)
        {
            mSFellowsScrollRect.DestroyCells();
        }
        return base.Close(parameter);
    }

    #endregion
}
