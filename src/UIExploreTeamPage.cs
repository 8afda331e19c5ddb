/*
 * Team confirmation page shown before an explore battle. InitOpenParam reads fightType, and
 * InitializePage uses it to pick the title: 3 and 2 each have their own text, and other values
 * leave the title unchanged. InitializePage also subscribes to three team events and wires the
 * close, change-team and go buttons. Dispose removes the same three listeners, so the two lists
 * must stay paired. FillFellowList draws five team slots from the active team prefab and runs
 * again on team events. This keeps the slots current after changes made in the team-select page
 * that the change button opens.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIExploreTeamPage : UIBasePage
{
    public UIExploreTeamPage() { }

    public static UIBasePage Creator()
    {
        UIExploreTeamPage pageScript = UIManager.Instance.gameObject.AddComponent<UIExploreTeamPage>();
        pageScript.PageID = UIPageIDs.PAGE_ID_EXPLORE_TEAM;
        pageScript.IsLoadFromResource = false;
        pageScript.IsTop = true;
        pageScript.IsShow3DBackground = false;
        pageScript.IsAutoDispose = true;
        pageScript.PageAnimInType = UIBasePage.ANIM_FADEIN;
        pageScript.PageAnimOutType = UIBasePage.ANIM_FADEOUT;
        pageScript.StrAssetBundle = new string[] { "ui/explore:ExploreTeamUIPage" };
        return pageScript as UIBasePage;
    }

    ExploreData mExploreData;
    int mState;
    /// <summary>
    /// Stays 0 when no fightType field is passed, and 0 matches neither title case.
    /// </summary>
    int mFightType;

    public override void InitOpenParam()
    {
        base.InitOpenParam();

        if (OpenPara != null)
        {
            if (OpenPara.HasField("fightType"))
            {
                mFightType = (int)OpenPara.GetField("fightType").n;
            }
        }
    }

    public override void Dispose()
    {
        if (IsDisposed)
        {
            return;
        }

        // Mirrors the AddEventListener calls in InitializePage. OnTeamChangeEvt serves two event
        // types, so both of its removals are needed.
        EventMgr.Instance.RemoveEventListener((int)CoreEventType.TEAM_FELLOW_CHANGED, OnTeamFellowChangeEvt);
        EventMgr.Instance.RemoveEventListener((int)CoreEventType.TEAM_ACTIVE_TEAMID_CHANGED, OnTeamChangeEvt);
        EventMgr.Instance.RemoveEventListener((int)CoreEventType.TEAM_CAPTAIN_ID_CHANGED, OnTeamChangeEvt);

        mExploreData = null;

        base.Dispose();
    }

    public override void InitializePage()
    {
        base.InitializePage();

        EventMgr.Instance.AddEventListener((int)CoreEventType.TEAM_FELLOW_CHANGED, OnTeamFellowChangeEvt);
        EventMgr.Instance.AddEventListener((int)CoreEventType.TEAM_ACTIVE_TEAMID_CHANGED, OnTeamChangeEvt);
        EventMgr.Instance.AddEventListener((int)CoreEventType.TEAM_CAPTAIN_ID_CHANGED, OnTeamChangeEvt);

        // Reset on every initialisation. Nothing else on this page reads it.
        mState = 0;
        mExploreData = GameMgr.Instance.LocalPlayerInfo.Explore;

        // Close Button
        Button btnClose = FindElement<Button>("ExploreTeamUIPage/GrpFrame/BtnClose");
        AddButtonEventListener(btnClose, OnClickClose);

        // Button
        Button btnChange = FindElement<Button>("ExploreTeamUIPage/GrpFrame/BtnChange");
        AddButtonEventListener(btnChange, OnClickChangeTeam);

        // Button
        Button btnGo = FindElement<Button>("ExploreTeamUIPage/GrpFrame/BtnGo");
        AddButtonEventListener(btnGo, OnClickBattle);

        Text titleText = FindElement<Text>("ExploreTeamUIPage/GrpFrame/Title");
        if (mFightType == 3)
        {
            FillText(titleText, KeywordsMgr.T("MSG_EXPLORE_BATTLE_PIRATE_SHIP"));
        }
        else if (mFightType == 2)
        {
            FillText(titleText, KeywordsMgr.T("MSG_EXPLORE_BATTLE_NAVAL_SHIP"));
        }
    }

    public override void  FillContent()
    {
        base.FillContent();

        // The slots are filled before Show, so the page appears with the team already drawn.
        FillFellowList();

        Show();
    }


    void FillFellowList()
    {
        FightTeamData fightTeamData = GameMgr.Instance.LocalPlayerInfo.FightTeamData;
        // With no active team it falls back to the first prefab. If that is null too, teamMembers
        // stays null and every slot shows as empty.
        FightTeamPrefab fightTeamPrefab = fightTeamData.CurrentActiveTeamPrefab;
        if (fightTeamPrefab == null)
            fightTeamPrefab = fightTeamData.FightTeamPrefabs[0];

        TeamMember[] teamMembers = null;
        if (fightTeamPrefab != null)
            teamMembers = fightTeamPrefab.TeamActors;

        GameObject fellowRoot = FindElementGo("ExploreTeamUIPage/GrpFrame/GrpTeam/GridContent");
        // teamMembers must hold at least five entries when it is not null.
        for (int i = 0; i < 5; ++i)
        {
            GameObject fellowObj = FindElementGo(fellowRoot, "BtnFellow" + i);

            GameObject imgNo = FindElementGo(fellowObj, "ImgNo");
            GameObject heroIcon = FindElementGo(fellowObj, "Hero0");
            GameObject captainIcon = FindElementGo(heroIcon, "ImgCaptain");
            GameObject starInfo = FindElementGo(heroIcon, "GrpFellowStar");

            // A slot is empty when there is no member array, no member or no actor. The
            // placeholder then shows and the hero icon and captain marker are hidden.
            if (teamMembers == null || teamMembers[i] == null || teamMembers[i].Actor == null)
            {
                DisActiveGo(captainIcon);
                ActiveGo(imgNo);
                DisActiveGo(heroIcon);
                continue;
            }

            ActiveGo(heroIcon);
            DisActiveGo(imgNo);
            // Head icon
            Image icon = FindElement<Image>(heroIcon, "ImgHero");
            UIUtility.FillIcon(teamMembers[i].Actor, icon);

            // Head frame
            icon = FindElement<Image>(heroIcon, "ImgFrame");
            UIUtility.FillFrame(teamMembers[i].Actor, icon);

            // Captain icon
            if (teamMembers[i].Actor.IsCaptain)
            {
                ActiveGo(captainIcon);
            }
            else
            {
                DisActiveGo(captainIcon);
            }
            // hero level
            Text lvText = FindElement<Text>(heroIcon, "ImgLevelBg/LblNumberLevel");
            FillText(lvText, teamMembers[i].Actor.Level.ToString());

            // One star object is looked up per possible star, from ImgFellowStar0 to
            // ImgFellowStar(MaxStar-1). FillFellowStar gets these with the current Star, e.g.
            // MaxStar 5 and Star 3 passes five objects and the value 3.
            int starMax = teamMembers[i].Actor.MaxStar;
            GameObject[] startObjs = new GameObject[starMax];
            for (int j = 0; j < startObjs.Length; j++)
            {
                startObjs[j] = FindElementGo(starInfo, "ImgFellowStar" + j);
            }
            UIUtility.FillFellowStar(teamMembers[i].Actor.Star, startObjs);
        }
    }

	void OnClickClose()
	{
        Close();
    }

    void OnClickChangeTeam()
    {
        // The team-select page receives hideAll = true in its open state.
        JSONObject state = new JSONObject();
        state.AddField("hideAll", true);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM, state);
    }

    void OnClickBattle()
    {
        LocalPlayerInfoData playerInfo = GameMgr.Instance.LocalPlayerInfo;
        SceneData sceneData = playerInfo.SceneMgr;
        // Fixed scene and dungeon ids are put into the scene data before StartBattle is called.
        sceneData.CurSceneItem = new SceneItem(10001);
        sceneData.CurSceneItem.CurrentDungeon = new DungeonItem(10001, 95001);

        BattleStartEndMgr battleMgr = playerInfo.BattleStartEndMgr;
        battleMgr.StartBattle();
    }

    void OnTeamChangeEvt(CoreEvent evt)
    {
        // Zero data means the team change succeeded, and the slots are redrawn. Any other value is
        // shown as a server error and the slots are left as they were.
        if ((int)evt.Data == 0)
        {
            FillFellowList();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    void OnTeamFellowChangeEvt(CoreEvent evt)
    {
        // Redraws without looking at evt.Data, unlike OnTeamChangeEvt.
        FillFellowList();
    }
}
