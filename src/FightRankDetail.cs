/*
 * Holds and shows another player's profile. FightRankDetailData is built either from a server user
 * summary or from a guild member record. It copies name, level, power and rank, plus up to five
 * team fellows with names and icons from the data tables. FightRankDetail wires the chat, friend
 * and kick buttons in Start, redraws whenever DetailData is assigned, and opens the team page when
 * a fellow portrait is clicked. TeamData builds a FightTeamPrefab from the fellows on first use
 * and caches it.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class FightRankDetailData
{
	public string name;
	public int fightingValue;
	public int level;
	public int rankValue;
	public string guildName;
	/// <summary>
	/// One slot per team position; an id of 0 marks an empty slot for both the view and TeamData.
	/// </summary>
	public RankFellowInfo[] teamFellows = new RankFellowInfo[5];
	public int cid;
	public bool isShowKick;
	public bool isShowChat = true;

	FightTeamPrefab mTeamData;
	
	public int headid;

	public int activeShipId; // 当前出战船
	public int activeShipCaptainId;

	public FightRankDetailData(ProtoUserSummary response)
	{
		cid = response.cid;
		name = response.nick_name;
		fightingValue = response.might;
		level = response.level;
		rankValue = response.rank_of_history_max_might;
		guildName = response.alli_name;
		activeShipId = response.active_ship_id;
		activeShipCaptainId = response.active_ship_captain_id;
		// Source entries beyond five are ignored; when there are fewer, the remaining slots get id
		// 0 and an empty name.
		for(int i = 0; i < teamFellows.Length; ++i)
		{
			if (i < response.team_fellow_info_li.Length)
			{
				teamFellows[i].id = response.team_fellow_info_li[i].fellow_id;
				// The fellow id keys both the role table, for the name, and the item table, for
				// the icon; a missing row leaves that field unchanged.
				RoleTable role = DataTableMgr.Instance.GetRoleTable(teamFellows[i].id);
				if (role != null) {
					teamFellows[i].name = role.Name;
				}
				teamFellows[i].level = response.team_fellow_info_li[i].fellow_level;
				teamFellows[i].quality = response.team_fellow_info_li[i].quality;
				teamFellows[i].star = response.team_fellow_info_li[i].star;
				ItemTable item = DataTableMgr.Instance.GetItemTable(teamFellows[i].id);
				if (item != null) {
					teamFellows[i].icon = item.Icon;
				}
			}
			else
			{
				teamFellows[i].id = 0;
				teamFellows[i].name = string.Empty;	
			}
		}
	}

	public FightRankDetailData(GuildMemberData memberData)
	{
		cid = (int)memberData.ID;
		name = memberData.Name;
		fightingValue = memberData.CombatPower;
		level = memberData.Level;
		// Guild members carry no rank or guild name here. Rank 0 and an empty guild name make
		// ValidateData hide those labels.
		rankValue = 0;
		guildName = string.Empty;
		for (int i = 0; i < teamFellows.Length; ++i)
		{
			if (i < memberData.TeamFellows.Count)
			{
				PlayerActor actor = memberData.TeamFellows[i];
				teamFellows[i].id = actor.ID;
				RoleTable role = DataTableMgr.Instance.GetRoleTable(teamFellows[i].id);
				if (role != null) {
					teamFellows[i].name = role.Name;
				}
				teamFellows[i].level = actor.Level;
				teamFellows[i].quality = actor.Quality;
				teamFellows[i].star = actor.Star;
				ItemTable item = DataTableMgr.Instance.GetItemTable(teamFellows[i].id);
				if (item != null) {
					teamFellows[i].icon = item.Icon;
				}
			}
			else
			{
				teamFellows[i].id = 0;
				teamFellows[i].name = string.Empty;	
			}
		}
	}

	public FightTeamPrefab TeamData
	{
		get {
			// Built once and cached, so later edits to teamFellows do not reach it. An occupied
			// slot gets a PlayerActor at the stored level, with captain, star and quality copied;
			// an empty slot gets TeamMember(0) and a null actor.
			if (mTeamData == null) {
				mTeamData = new FightTeamPrefab();
				for (int i = 0; i < 5; ++i ) {
					RankFellowInfo info = teamFellows[i];
					PlayerActor actor = null;
					if (info.id != 0) {
						actor = PlayerActor.CreatePlayerActor(info.id, info.level);
						mTeamData.TeamActors[i] = new TeamMember(actor.ID);
						mTeamData.TeamActors[i].IsCaptain = info.isCaptain;
						actor.IsCaptain = info.isCaptain;
						actor.Star = info.star;
						actor.Quality = info.quality;
					}
					else {
						mTeamData.TeamActors[i] = new TeamMember(0);
					}
					mTeamData.TeamActors[i].Actor = actor;
				}
				mTeamData.IsOtherPlayer = true;
				mTeamData.CombatPower = (SInt)fightingValue;
			}
			return mTeamData;
		}
	}
}


public class FightRankDetail : MonoBehaviour
{
	FightRankDetailData data;

	// Use this for initialization
	void Start()
	{
		Button btnChat = UIUtility.GetComponentByPath<Button>(this.transform, "BtnChat", false);
		BelongPage.SetButtonEventListener(btnChat, OnClickChat);
		BelongPage.SetButtonEventListener(UIUtility.GetComponentByPath<Button>(this.transform, "BtnFriend", false), OnClickFriend);
		// Chat is hidden when Banshu or AppleCheck is set; the same rule is applied again below.
		if (GameMgr.Instance.Banshu || GameMgr.Instance.AppleCheck)
		{
			if(btnChat!=null)
			{
				btnChat.gameObject.SetActive(false);
			}
		}

		// Reads data, so DetailData must be assigned before Start runs.
		Button btnKick = UIUtility.GetComponentByPath<Button>(this.transform, "BtnKick", false);
		BelongPage.SetButtonEventListener(btnKick, OnClickKickOut);
		if (btnKick != null) {
			btnKick.gameObject.SetActive(data.isShowKick);
			RectTransform rtrfChat = UIUtility.GetComponentByPath<RectTransform>(this.transform, "BtnChat", false);
			// Chat moves left to make room when the kick button shows, and is centred otherwise.
			if (data.isShowKick) {
				rtrfChat.anchoredPosition = new Vector2(-150, -166);
			}
			else {
				rtrfChat.anchoredPosition = new Vector2(0, -166);
			}
		}

		if (btnChat != null) {
			btnChat.gameObject.SetActive(data.isShowChat && !(GameMgr.Instance.Banshu || GameMgr.Instance.AppleCheck));
		}
	}

	void OnClickChat()
	{
		UIManager.Instance.Whisper(data.cid, data.name);
	}

	void OnClickKickOut()
	{
		GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.RequestKickMemberOut(data.cid);
	}
	
	void OnClickFriend()
	{

	}

	public FightRankDetailData DetailData
	{
		get
		{
			return data;
		}
		set
		{
			// Assigning the data redraws the whole panel at once.
			data = value;
			ValidateData();
		}
	}

	public UIBasePage BelongPage
	{
		get;
		set;
	}

	void ValidateData()
	{
		UIUtility.FillText(this.transform, "GrpUp/Name", data.name);
		UIUtility.FillText(this.transform, "GrpUp/LblLevel/Level", data.level.ToString());
		// Rank 0 hides the rank label, and an empty guild name hides the guild label.
		if (data.rankValue != 0) {
			UIUtility.SetVisible(this.transform, "GrpUp/LblRank", true);
			UIUtility.FillText(this.transform, "GrpUp/LblRank/Rank", data.rankValue.ToString());
		}
		else {
			UIUtility.SetVisible(this.transform, "GrpUp/LblRank", false);
		}
		if (data.guildName != string.Empty) {
			UIUtility.SetVisible(this.transform, "GrpUp/LblGuild", true);
			UIUtility.FillText(this.transform, "GrpUp/LblGuild/Guild", data.guildName);
		}
		else {
			UIUtility.SetVisible(this.transform, "GrpUp/LblGuild", false);
		}
		UIUtility.FillText(this.transform, "GrpUp/Fight", data.fightingValue.ToString());
		UIUtility.FillImage(this.transform, "GrpUp/Head", PortraitData.Instance.LoadIcon(data.headid));

    	// Nodes BtnFellow0 to BtnFellow4 match the five teamFellows slots; a slot whose node is
    	// missing is skipped.
    	for (int i = 0; i < 5; ++i) {
			Transform trfrm = this.transform.Find("GrpDown/GridContent/BtnFellow" + i);
			if (trfrm == null) {
				continue;
			}
			if (data.teamFellows[i].id == 0)
			{
				UIUtility.SetVisible(trfrm, "ImgNo", true);	
				UIUtility.SetVisible(trfrm, "Hero0", false);
			}
			else
			{
				UIUtility.SetVisible(trfrm, "ImgNo", false);	
				Transform Hero0 = UIUtility.SetVisible(trfrm, "Hero0", true);
				Transform trfrmTemp = UIUtility.SetVisible(Hero0, "ImgCaptain", data.teamFellows[i].isCaptain);
				if (trfrmTemp != null) {
					// Moved to last sibling so the captain badge draws above the fellow skin.
					trfrmTemp.SetAsLastSibling();
				}
				Transform transform = trfrm.Find("Hero0");
				if(transform!=null && transform.childCount > 0)
				{
					UIUtility.FillFellowSkin((data.teamFellows[i]), transform.GetChild(0).gameObject, true, true);
				}
				
				Transform imgTrans = transform.GetChild(0).Find("ImgFellow");
				if (imgTrans != null)
				{
					Button btnComp = imgTrans.GetComponent<Button>();
					// Listeners are cleared because the panel can be redrawn on the same objects.
					// The index is copied into a local so each button reports its own slot.
					if (null == btnComp)
						btnComp = imgTrans.gameObject.AddComponent<Button>();
					else
						btnComp.onClick.RemoveAllListeners();
					int indextemp = i;
					BelongPage.AddButtonEventListener(btnComp, OnClickPlayer, indextemp);
				}
			}
		}
		UIUtility.EnableButton(UIUtility.GetComponentByPath<Button>(this.gameObject, "BtnChat", false), true);

		// Team details are requested only for teams not flagged as NPC.
		if (!data.TeamData.IsNpc) {
			data.TeamData.RequestTeamInfo(data.cid);
		}
		
	}

	public void OnClickPlayer(object obj)
	{
		// NPC teams cannot be viewed; a message is shown instead.
		if (data.TeamData.IsNpc) {
			UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_NO_SEE_NPC"));
			return;
		}
		int index = (int)obj;
		JSONObject jsonObj = new JSONObject();
		// Passes the team, name and active ship ids to the team page, with the clicked slot as
		// openIndex.
		jsonObj.AddField("OtherPlayerTeam", data.TeamData);
		jsonObj.AddField("OtherPlayerName", data.name);
		jsonObj.AddField("OtherPlayerActiveShip", data.activeShipId);
		jsonObj.AddField("OtherPlayerActiveShipCaptain", data.activeShipCaptainId);
		jsonObj.AddField("openIndex", index);
		jsonObj.AddField("hideAll", true);
		UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM, jsonObj);
	}
}
