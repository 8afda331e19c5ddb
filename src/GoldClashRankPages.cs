/*
 * Shows one entry of the gold clash rank list: its name, fight value, alliance, server, head icon
 * and a five-slot fellow team. InitOpenParam reads the list index rank and SceenId from the open
 * parameters. InitializePage then registers OnSetDetail for the page's event and asks the scene
 * data for that scene's ranking. When the event fires, OnSetDetail fills the view from
 * Rankitems[rank]. Clicking a fellow builds the TeamData team from the same entry and opens the
 * team page at that slot.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

//金币竞速站排行界面
public class GoldClashRankPages : UIBasePage {
	private int rank;
	private int SceenId;
	private string playerName;
	private List<GoldClashSceneData> mItems;
	private List<GoldClashSceneData> mItems1;
	private LocalPlayerInfoData mLocalPlayer;
	private GoldClashSceneData mGoldClashSceneData;
	private FightTeamPrefab mTeamData;
	public UIBasePage BelongPage{get; set;}

	/// <summary>
	/// Creates the page as a component on the UI root; its prefab comes from the named asset bundle
	/// rather than from Resources.
	/// </summary>
	public static UIBasePage Creator()
	{
		UIBasePage page = UIManager.Instance.UIRoot.AddComponent<GoldClashRankPages>();
		page.PageID = UIPageIDs.PAGE_ID_GOLDCLASH_RANK;
		page.PageAnimInType = (int)PageAnimationInType.SlideMask;
		page.PageAnimOutType = (int)PageAnimationOutType.Fade;
		page.IsLoadFromResource = false;
		page.IsTop = true;
		page.StrAssetBundle = new string[]{"ui/dungeon:GoldClashRankUIPage"};
		return page;
	}
	
	//从上一个界面获取数据
	public override void InitOpenParam()
	{
		// Missing fields leave rank and SceenId at 0, which means the first entry and scene 0.
		if(OpenPara.HasField("rank"))
		{
			rank = (int)OpenPara["rank"].n;
		}
		if(OpenPara.HasField("SceenId"))
		{
			SceenId=(int)OpenPara["SceenId"].n;
		}
		base.InitOpenParam();
	}
	
	public override void InitializePage()
	{
		base.InitializePage();
		// The scene data kept here both sends the rank request and holds the Rankitems read later.
		mLocalPlayer=GameMgr.Instance.LocalPlayerInfo;
		mGoldClashSceneData =mLocalPlayer.SceneMgr.GoldClashScene;
		Log.d("rank:  "+rank);
		Log.d("SceenId:   "+SceenId);
		// The fill happens in OnSetDetail when the rank data arrives; the listener is added before
		// the request so the reply cannot be missed.
		EventMgr.Instance.AddEventListener(UIPageIDs.PAGE_ID_GOLDCLASH_RANK,OnSetDetail);
		FirstFill();
		SetButtonEventListener(UIUtility.GetComponentByPath<Button>(this.PageBody.transform, "GoldClashRankUIPage/ImgFrame/BtnClose", false), delegate ()
		                       {
			Close();
		});
		Show();
	}

	void FirstFill()
	{
		Log.d("rank1:  "+rank);
		Log.d("SceenId1:   "+SceenId);
		int sceenID=SceenId;
		mGoldClashSceneData.RequestGetGoldClashRank(sceenID);
	}

	public override void Dispose()
	{
		// Guarded so a second Dispose neither removes the listener again nor reruns the base
		// teardown.
		if (IsDisposed) {
			return;
		}
		
		// Removed on dispose so the manager does not call back into a destroyed page.
		EventMgr.Instance.RemoveEventListener(UIPageIDs.PAGE_ID_GOLDCLASH_RANK,OnSetDetail);
		base.Dispose();
	}

	void OnSetDetail(CoreEvent evt)
	{
		// Requires rank to be a valid index into Rankitems and each entry's fellow arrays to hold
		// at least five values, since all five slots are read below.
		mItems=mGoldClashSceneData.Rankitems;
		GameObject mainObj = FindElementGo("GoldClashRankUIPage/ImgFrame");
		//玩家姓名 
		Text name=FindElement<Text>(mainObj,"GrpUp/Name");
		FillText(name,mItems[rank].name);
		//玩家战斗力
		Text fight=FindElement<Text>(mainObj,"GrpUp/Fight");
		FillText(fight,mItems[rank].fight);
		//玩家所属联盟/公会
		Text allianceName=FindElement<Text>(mainObj,"GrpUp/Guild");
		FillText(allianceName,mItems[rank].alliance_name);
		Text ServerName=FindElement<Text>(mainObj,"GrpUp/GameObject_Server/Text_ServerName");
		// The server id is shown in square brackets, so server 12 reads [12].
		FillText(ServerName,"["+mItems[rank].serverId+"]");
		Image playerHead=FindElement<Image>(mainObj,"GrpUp/Head");
		UIUtility.FillPlayerIcon(mItems[rank].head_icon_id,playerHead);
		playerName=mItems[rank].name;
		//玩家魂师
		Log.d("mItems[rank].FellowLength" + mItems[rank].FellowLength);
		// FellowLength is the number of filled slots; the slots from it up to 4 are greyed out
		// after the main loop.
		int length = mItems[rank].FellowLength;

		// All five slots are filled first, even past FellowLength. The loop after this one then
		// hides the frame of each empty slot and shows its ImgNo marker.
		for (int i = 0; i < 5; i++) {
            GameObject itemObj = FindElementGo(mainObj, "GrpDown/GrpFellow/Item" + i);
			//队长
            GameObject captain = FindElementGo(itemObj, "ImgCaptain");
			// The captain is the slot whose fellow id equals chapter_id.
			if (mItems[rank].chapter_id == mItems[rank].fellow_id[i]) {
				ActiveGo(captain);
			}else{
				DisActiveGo(captain);
			}
			//魂师形象
            Image HeroIcon=FindElement<Image>(itemObj,"ImgFrame/SkinFellow1.1/ImgFellow");
            UIUtility.FillIcon(mItems[rank].fellow_id[i], HeroIcon);
			//魂师等级
            Text fellowlv=FindElement<Text>(itemObj,"ImgFrame/SkinFellow1.1/Level");
            FillText(fellowlv,mItems[rank].fellow_lv[i]);
			//魂师职能
            Image HeroKind=FindElement<Image>(itemObj,"ImgFrame/SkinFellow1.1/Kind");
			int HeroKindint=PlayerActorUtil.GetRoleCharacterType(mItems[rank].fellow_id[i]);
			Log.d("heroKindheroKindheroKindheroKindheroKind"+HeroKindint);
			UIUtility.FillFellowMainType(HeroKindint,HeroKind);//输入职业类型，获得对应Sprite赋给HeroKind	
			//魂师框
            Image Frame=FindElement<Image>(itemObj,"ImgFrame/SkinFellow1.1/ImgFrame");
            int fellowqu=mItems[rank].fellow_quality[i];
            int starslevel=mItems[rank].fellow_star[i];
            UIUtility.FillHeroFrame(fellowqu,Frame,starslevel);
			//魂师星星
            Image star0=FindElement<Image>(itemObj,"ImgFrame/SkinFellow1.1/GrpStar/Star0");
            Image star1=FindElement<Image>(itemObj,"ImgFrame/SkinFellow1.1/GrpStar/Star1");
            Image star2=FindElement<Image>(itemObj,"ImgFrame/SkinFellow1.1/GrpStar/Star2");
            Image star3=FindElement<Image>(itemObj,"ImgFrame/SkinFellow1.1/GrpStar/Star3");
            Image star4=FindElement<Image>(itemObj,"ImgFrame/SkinFellow1.1/GrpStar/Star4");
            Image star5=FindElement<Image>(itemObj,"ImgFrame/SkinFellow1.1/GrpStar/Star5");
			// Each star within the star level shows a tier sprite and the rest are hidden: star k shows
			// tier (starslevel-k-1)/6+1, so 8 stars show tier 2 on stars 0-1 and tier 1 on stars 2-5.
			FillStar(star0, starslevel, 0);
			FillStar(star1, starslevel, 1);
			FillStar(star2, starslevel, 2);
			FillStar(star3, starslevel, 3);
			FillStar(star4, starslevel, 4);
			FillStar(star5, starslevel, 5);
            Button fellowHead = FindElement<Button>(itemObj, "ImgFrame/SkinFellow1.1/ImgFellow");
			int tempIndex = i;//用i的话存储的是上同方法的i
            // The slot index reaches OnClickPlayer as the button's argument and becomes openIndex
            // there.
            AddButtonEventListener(fellowHead, OnClickPlayer, tempIndex);
		}
		//没有的就显示不可编辑
		if (length < 5) {
			// Empty slots lose their captain mark and frame, which overrides anything the first
			// loop set for them.
			for (int i = length; i < 5; i++) {
                GameObject itemObj = FindElementGo(mainObj, "GrpDown/GrpFellow/Item" + i);
				//队长
                GameObject captain = FindElementGo(itemObj, "ImgCaptain");
                GameObject ImgFrame = FindElementGo(itemObj, "ImgFrame");
				DisActiveGo(captain);
                DisActiveGo(ImgFrame);
                GameObject ImgNo = FindElementGo(itemObj, "ImgNo");
                ActiveGo(ImgNo);
			}
		}
	}
	//战斗玩家的数据
	public FightTeamPrefab TeamData
	{
		// Cached after the first build, and the team info request is sent only then.
		get
		{
			if (mTeamData == null) {
				mTeamData = new FightTeamPrefab();
				for (int i = 0; i < 5; i++) {
					// Read again on every pass; it is the same Rankitems list that OnSetDetail
					// read.
					mItems1=mGoldClashSceneData.Rankitems;
					PlayerActor actor = null;				
					//在Npc库中查找到的英雄形象
					if (mItems1[rank].fellow_id[i] != 0) {
						actor = PlayerActor.CreatePlayerActor(mItems1[rank].fellow_id[i], mItems1[rank].fellow_lv[i]);
						mTeamData.TeamActors[i] = new TeamMember(actor.ID);
						// The captain test reads mItems, which is set only by OnSetDetail, so this
						// property must not be read before the data event.
						if (mItems[rank].chapter_id == mItems[rank].fellow_id[i]) {
							mTeamData.TeamActors[i].IsCaptain = true;
							actor.IsCaptain = true;
						}
						else {
							mTeamData.TeamActors[i].IsCaptain = false;
							actor.IsCaptain = false;
						}
						actor.Star = mItems1[rank].fellow_star[i];
						actor.Quality = mItems1[rank].fellow_quality[i];
					}
					else {
						mTeamData.TeamActors[i] = new TeamMember(0);
					}
					mTeamData.TeamActors[i].Actor = actor;
				}
				//玩家为true
				mTeamData.IsOtherPlayer = true;
				// characterId picks the ranked player for the team info request, and CombatPower
				// is taken from the entry's fight value.
				long playerChaId=mItems[rank].characterId;
				mTeamData.RequestTeamInfo(playerChaId);
				mTeamData.CombatPower=(SInt)mItems[rank].fight;
				
			}
			return mTeamData;
		}
	}

	/// <summary>
	/// A star is shown only when k is below starslevel, so each tier covers six levels. At level 12
	/// every star gives (12-k-1)/6+1 = 2, and at 13 star 0 gives 12/6+1 = 3.
	/// </summary>
	private void FillStar(Image star, int starslevel, int k)
	{
		if (starslevel > k) {
			ActiveGo(star.gameObject);
			FillImage(star, "ui/comm/framelib", "icon_star" + ((starslevel-k-1)/6 + 1));
		} else {
			DisActiveGo(star.gameObject);
		}
	}

	private void OnClickPlayer(object obj)
	{
		Log.d("已经点击了！！！！");
		int index = (int)obj;
		JSONObject jsonObj = new JSONObject();
		// The first click reads TeamData, which builds and caches the team and sends its team info
		// request then.
		jsonObj.AddField("OtherPlayerTeam", this.TeamData);
		jsonObj.AddField("OtherPlayerName", playerName);
		jsonObj.AddField("openIndex", index);
		jsonObj.AddField("hideAll", true);
		UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM, jsonObj);
	}
}
