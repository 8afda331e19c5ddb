/*
 * Page that shows one entry of the ranking held by the local player's MagicClashScene data: the
 * player's name, fighting value, alliance, server and portrait, plus five team slots. rank and
 * SceenId arrive as open parameters. InitializePage requests that scene's ranking and waits for
 * the rank-detail event, whose handler fills the view from Rankitems[rank]. The same row builds a
 * cached FightTeamPrefab, which is passed to the team selection page when a slot is clicked.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
public class MagicClashRankPages : UIBasePage 
{
    private FightTeamPrefab mTeamData;
    private int rank;
    private int SceenId;
    private string playerName;
    private List<MagicClashSceneData> mItems;
    private List<MagicClashSceneData> mItems1;
    /// <summary>
    /// Factory that attaches the page to the UI root and configures its id, animations, top-level
    /// flag and asset bundle.
    /// </summary>
    public static UIBasePage Creator()
    {
        MagicClashRankPages instance = UIManager.Instance.UIRoot.AddComponent<MagicClashRankPages>();
        instance.PageID = UIPageIDs.PAGE_ID_MAGICCLASH_RANK;
        instance.PageAnimInType = AnimType.OnCreate;
        instance.PageAnimOutType = AnimType.OnDestroy;
        instance.IsLoadFromResource = false;
        instance.IsTop = true;
        instance.StrAssetBundle = new string[] { "ui/dungeon:GoldClashRankUIPage" };
        return instance;
    }
    public override void InitOpenParam()
    {
		// Absent keys leave the field at 0; rank is later used as a 0-based index into Rankitems.
		if(OpenPara.HasField("rank"))
		{
			rank = (int)OpenPara["rank"].n;
		}
		if(OpenPara.HasField("SceenId"))
		{
			SceenId = (int)OpenPara["SceenId"].n;
		}
        base.InitOpenParam();
    }
    LocalPlayerInfoData mLocalPlayer;
    MagicClashSceneData mMagicClashSceneData;
    public override void InitializePage()
    {
        base.InitializePage();
        mLocalPlayer = GameMgr.Instance.LocalPlayerInfo;
        mMagicClashSceneData = mLocalPlayer.SceneMgr.MagicClashScene;
        Log.d("rank:  "+this.rank);
        Log.d("SceenId:   "+SceenId);
        // The listener is added before FirstFill sends its request, so the detail event is already
        // handled when it fires.
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_MAGICCLASH_GET_RANKDETAIL, OnSetDetail);
        FirstFill();
        SetButtonEventListener(UIUtility.GetComponentByPath<Button>(PageBody.transform, "GoldClashRankUIPage/ImgFrame/BtnClose"), () =>
        {
            Close();
        });
        Show();
        // mItems1 is read by the TeamData getter, so it is assigned before TeamData is used on the
        // next line.
        mItems1 = mMagicClashSceneData.Rankitems;
        TeamData.RequestGlobalTeamInfo(mItems1[rank].serverId, mItems1[rank].characterId);
    }
    //请求 rank 
    void FirstFill()
    {
        Log.d("rank1:  " + this.rank);
        Log.d("SceenId1:   " + SceenId);
        int mSceenId = SceenId;
        mMagicClashSceneData.RequestGetMagicClashRank(mSceenId);
    }

    public override void Dispose()
    {
		// The guard makes repeated Dispose calls do nothing, so the listener is removed once.
		if (IsDisposed) return;
		    EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_MAGICCLASH_GET_RANKDETAIL, OnSetDetail);
		    base.Dispose();
    }
        public UIBasePage BelongPage
    {
        get;
        set;
    }
    #region "加载回来数据"
    //请求数据加载回来
    void OnSetDetail(CoreEvent evt)
    {
        // Fills from the ranking list as it stands when the event fires; every lookup below uses
        // the entry at index rank.
        mItems = mMagicClashSceneData.Rankitems;
        GameObject content = FindElementGo("GoldClashRankUIPage/ImgFrame");
        Text name = FindElement<Text>(content, "GrpUp/Name");
        FillText(name, mItems[rank].name);
        Text fight = FindElement<Text>(content, "GrpUp/Fight");
        FillText(fight, mItems[rank].fight);
        Text guild = FindElement<Text>(content, "GrpUp/Guild");
        FillText(guild, mItems[rank].alliance_name);
        Text serverName = FindElement<Text>(content, "GrpUp/GameObject_Server/Text_ServerName");
        FillText(serverName, "[" + mItems[rank].serverId + "]");
        Image head = FindElement<Image>(content, "GrpUp/Head");
        UIUtility.FillPlayerIcon(mItems[rank].head_icon_id, head);
        playerName = mItems[rank].name;
        Log.d("mItems[rank].FellowLength" + mItems[rank].FellowLength);
        
        int FellowLength = mItems[rank].FellowLength;
        // All five slots are filled from the fellow arrays first; slots at or beyond FellowLength
        // are then reset to the empty look by the loop below.
        for (int i = 0; i < 5; i++)
        {

            GameObject item = FindElementGo(content, "GrpDown/GrpFellow/Item" + i);

            GameObject captainImg = FindElementGo(item, "ImgCaptain");
            // The slot whose fellow id equals chapter_id shows the captain marker.
            if (mItems[rank].chapter_id == mItems[rank].fellow_id[i])
            {
                ActiveGo(captainImg);
            }
            else
            {
                DisActiveGo(captainImg);
            }

            Image fellow = FindElement<Image>(item, "ImgFrame/SkinFellow1.1/ImgFellow");
            UIUtility.FillIcon(mItems[rank].fellow_id[i], fellow);

            Text fellowIdLv = FindElement<Text>(item, "ImgFrame/SkinFellow1.1/Level");
            FillText(fellowIdLv, mItems[rank].fellow_lv[i]);

            Image fellowMainType = FindElement<Image>(item, "ImgFrame/SkinFellow1.1/Kind");
            int fellowMainTypeId = PlayerActorUtil.GetRoleCharacterType(mItems[rank].fellow_id[i]);
            Log.d("heroKindheroKindheroKindheroKindheroKind" + fellowMainTypeId);
            UIUtility.FillFellowMainType(fellowMainTypeId, fellowMainType);

            Image fellowQuality = FindElement<Image>(item, "ImgFrame/SkinFellow1.1/ImgFrame");
            int fellowQu = mItems[rank].fellow_quality[i];
            int fellowStar = mItems[rank].fellow_star[i];
            UIUtility.FillHeroFrame(fellowQu, fellowQuality, fellowStar);

            int star_Id = mItems[rank].fellow_id[i];
            int MaxStar = PlayerActorUtil.GetRoleMaxStar(star_Id);
            // One star object per possible star of this fellow, Star0 up to its max star count
            // minus one, which FillFellowStar sets from the current star value.
            GameObject[] fellowHp = new GameObject[MaxStar];
            for (int j = 0; j < fellowHp.Length; j++)
            {
                fellowHp[j] = FindElementGo(item, "ImgFrame/SkinFellow1.1/GrpStar/Star" + j);
            }
            UIUtility.FillFellowStar(fellowStar, fellowHp);

            Button fellowBtn = FindElement<Button>(item, "ImgFrame/SkinFellow1.1/ImgFellow");
            // The slot index is passed as the callback argument and becomes openIndex in
            // OnClickPlayer.
            int value = i;
            AddButtonEventListener(fellowBtn, OnClickPlayer, value);
        }
        // With FellowLength 3, Item3 and Item4 hide their frame and captain marker and show ImgNo.
        if (FellowLength < 5)
        {
            for (int i = FellowLength; i < 5; i++)
            {

                GameObject item = FindElementGo(content, "GrpDown/GrpFellow/Item" + i);

                GameObject captainImg = FindElementGo(item, "ImgCaptain");
                GameObject ImgFrame = FindElementGo(item, "ImgFrame");
                GameObject ImgNo = FindElementGo(item, "ImgNo");

                DisActiveGo(captainImg);
                DisActiveGo(ImgFrame);
                ActiveGo(ImgNo);
            }
        }
    }
    #endregion
    #region "假数据"
    /// <summary>
    /// Built once from mItems1[rank] and cached, so later changes to rank or the ranking do not
    /// rebuild it.
    /// </summary>
    public FightTeamPrefab TeamData
    {

        get
        {
            if (mTeamData == null)
            {


                mTeamData = new FightTeamPrefab();


                for (int i = 0; i < 5; ++i)
                {
                    PlayerActor actor = null;

                    // A fellow id of 0 leaves the slot as an empty member with id 0 and a null
                    // actor.
                    if (mItems1[rank].fellow_id[i] != 0)
                    {
                        // Non-empty slots get an actor of that fellow and level, flagged as
                        // captain when the id equals chapter_id, with star and quality copied from
                        // the row.
                        actor = PlayerActor.CreatePlayerActor(mItems1[rank].fellow_id[i], mItems1[rank].fellow_lv[i]);
                        mTeamData.TeamActors[i] = new TeamMember(actor.ID);
                        if (mItems1[rank].chapter_id == mItems1[rank].fellow_id[i])
                        {
                            mTeamData.TeamActors[i].IsCaptain = true;
                            actor.IsCaptain = true;
                        }
                        else
                        {
                            mTeamData.TeamActors[i].IsCaptain = false;
                            actor.IsCaptain = false;
                        }
                        actor.Star = mItems1[rank].fellow_star[i];
                        actor.Quality = mItems1[rank].fellow_quality[i];
                    }
                    else
                    {
                        mTeamData.TeamActors[i] = new TeamMember(0);
                    }
                    mTeamData.TeamActors[i].Actor = actor;
                }

                // Marked as another player's team, with the row's fight value as combat power.
                mTeamData.IsOtherPlayer = true;
                mTeamData.CombatPower = mItems1[rank].fight;

            }
            return mTeamData;
        }
    }
    void OnClickPlayer(object obj)
    {
        Log.d("已经点击了！！！！");
        int value = (int)obj;
    
        // The selection page receives the cached team, the row's player name, the clicked slot
        // index and hideAll set to true.
        JSONObject pageParam = new JSONObject();
        pageParam.AddField("OtherPlayerTeam", TeamData);
        pageParam.AddField("OtherPlayerName", playerName);
        pageParam.AddField("openIndex", value);
        pageParam.AddField("hideAll",true);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM, pageParam);
        
    }
    #endregion
}
