/*
 * Lets the player pick which heroes go into a team before a battle, or edit a named preset team
 * when opened with an "edit_prefab" parameter. InitOpenParam reads the open parameters.
 * InitializePage then loads the team and captain and wires the tabs and buttons. FillContent
 * builds the hero grid, the optional enemy and tip panels, and the five battle slots. Every click
 * handler edits the shared teamData array of hero IDs, where 0 marks an empty slot, and then
 * redraws the grid and battle slots from it. In normal mode the team is written back to the team
 * manager only when the start button succeeds.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DungeonStartPagePVP : UIBasePage
{
	/// <summary>
	/// Reset to 0 in InitOpenParam and not assigned anywhere else in this class; InitializePage
	/// wires the start button only when it is 0.
	/// </summary>
	int mOpenType;
	bool mShowEnemy;
	/// <summary>
	/// The tip text and level limit are read only when the "show_tip" field is present.
	/// </summary>
	bool mShowTip;
	string mTipStr = string.Empty;
	/// <summary>
	/// Minimum hero level for the grid; 0 means no level filter.
	/// </summary>
	int mLvLimit;

	/// <summary>
	/// Set by the mere presence of the "test" field, whatever its value; OnClickStartBattle then
	/// enters battle without saving the team.
	/// </summary>
	bool mIsTest;
	
	/// <summary>
	/// Filler frame backgrounds keyed by index, kept across tab switches so FillFellowBG can reuse
	/// or hide them.
	/// </summary>
	Dictionary<int, GameObject> mDictHeroBG = new Dictionary<int, GameObject>();
	/// <summary>
	/// Holds a PositionRuleType value cast to int; PositionRuleType.ALL shows every hero in the
	/// grid.
	/// </summary>
	int mTabPage;
	int mTabTeam;
	
	/// <summary>
	/// Hero IDs per team slot, 0 for empty. FillFightingPower and SortBattleTeam stop at the first
	/// 0, so the selected heroes are expected to sit packed at the front.
	/// </summary>
	int[] teamData;
	/// <summary>
	/// Hero ID of the captain, 0 for none.
	/// </summary>
	int captain;
	
	BattleStartEndMgr mBattleSEMgr;
	LocalPlayerInfoData mPlayerInfo;
	SceneItem mCurrentScene;
	GameObject mCurrTabTeamOn;

	/// <summary>
	/// Grid item per hero ID. It stays null until the first FillHeroList call builds the grid, and
	/// is then only refreshed.
	/// </summary>
	Dictionary<int, GameObject> mDictHeroItemGo;
	
	/// <summary>
	/// Maps each battle slot object to the hero it shows. NPC slots map to null, so they can't be
	/// removed or chosen as captain.
	/// </summary>
	Dictionary<GameObject, PlayerActor> heroItemActorMap = new Dictionary<GameObject, PlayerActor>();
	
	/// <summary>
	/// While true, clicking a battle slot sets the captain instead of removing the hero.
	/// </summary>
	bool selectCaptainMode = false;

	/// <summary>
	/// When non-empty, the page edits this preset: the team comes from the preset, the preset, team
	/// and start buttons are hidden, and CurrentMapItemData returns null.
	/// </summary>
	string editPrefabTeamName;
	
	public static UIBasePage Creator ()
	{
		// The page lives as a component on the shared UI root object.
		DungeonStartPagePVP page = UIManager.Instance.UIRoot.AddComponent<DungeonStartPagePVP> ();

		page.PageID = UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM_PVP;
		page.PageAnimInType = UIBasePage.ANIM_SCALEIN;
		page.PageAnimOutType = UIBasePage.ANIM_NO;
		page.IsLoadFromResource = false;
		page.IsTop = true;
		
		page.StrAssetBundle = new string[] {
			"ui/dungeon:DungeonStartPagePVP"
		};

		return page;
	}
	
	#region override
	public override void InitOpenParam()
	{
		mOpenType = 0;
		mShowEnemy = false;
		mShowTip = false;
		mLvLimit = 0;
		if (OpenPara != null) {
			if (OpenPara.HasField("show_enemy")) {
				mShowEnemy = OpenPara ["show_enemy"].b;
			}
			if (OpenPara.HasField("test")) {
				mIsTest = true;
			}
			// "tip" and "lv_limit" are nested under "show_tip", so a level limit passed without
			// "show_tip" is ignored.
			if (OpenPara.HasField("show_tip")) {
				mShowTip = OpenPara ["show_tip"].b;
				if (OpenPara.HasField("tip")) {
					mTipStr = OpenPara ["tip"].str;
				} 
				if (OpenPara.HasField("lv_limit")) {
					mLvLimit = (int)OpenPara ["lv_limit"].n;
				}
			}
			if(OpenPara.HasField("edit_prefab")){
				editPrefabTeamName = OpenPara["edit_prefab"].str;
			} else {
				editPrefabTeamName = null;
			}
		}
		
		base.InitOpenParam ();
	}
	
	/// <summary>
	/// Callers treat null as "no map rules": no hero cap in CheckMaxHeroCount or OnClickHeroItem,
	/// and no assist captain in the captain icon logic.
	/// </summary>
	public MapItemData CurrentMapItemData {
		get {
			if(!string.IsNullOrEmpty(editPrefabTeamName)){
				return null;
			}
			return DataMgr.Instance.GetMapItemData(mCurrentScene.CurrentDungeon.Id);
		}
	}

	public override void Dispose ()
	{
		// The preset picker registers this listener, so it is removed here in case the page closes
		// while the picker is open.
		EventMgr.Instance.RemoveEventListener (GameEventIDs.EID_UI_SELECT_PREFAB_TEAM, OnSelectPrefabTeam);
		mTipStr = null;
		editPrefabTeamName = null;
		mCurrTabTeamOn = null;
		mBattleSEMgr = null;
		mPlayerInfo = null;
		mCurrentScene = null;

		// The keys are copied into a list first, so the loop can write null into the dictionary
		// without changing the collection it is enumerating.
		List<int> keys = new List<int> (mDictHeroItemGo.Keys);
		List<int>.Enumerator d = keys.GetEnumerator ();
		while (d.MoveNext()) {
			if(mDictHeroItemGo[d.Current] != null)
				UnityEngineExtends.Destroy(mDictHeroItemGo[d.Current]);
			mDictHeroItemGo[d.Current] = null;
		}
		d.Dispose ();
		keys = null;
		mDictHeroItemGo = null;
		mDictHeroBG.Clear ();
		mDictHeroBG = null;
		
		heroItemActorMap.Clear();
		heroItemActorMap = null;

		Log.d("BuildTeamPage Dispose");
		
		base.Dispose ();
	}
	
	//init UIElements and add callbacks
	public override void InitializePage ()
	{
		base.InitializePage ();
		
		// These cached references are used by the start-battle and preset handlers later on.
		mPlayerInfo = GameMgr.Instance.LocalPlayerInfo;
		mBattleSEMgr = mPlayerInfo.BattleStartEndMgr;
		mCurrentScene = mPlayerInfo.SceneMgr.CurSceneItem;
		DungeonItem curDungeonItem;
		int curSceneType;

		// In normal mode the team saved for the current scene type is loaded and trimmed to the
		// map's hero cap. In preset mode the preset's team and captain are used without trimming.
		if(string.IsNullOrEmpty(editPrefabTeamName)){
			curDungeonItem = mCurrentScene.CurrentDungeon;
			curSceneType = mPlayerInfo.SceneMgr.CurSceneItem.Type;
			
			teamData = mPlayerInfo.TeamMgr.GetTeamByType(curSceneType);
			captain = mPlayerInfo.TeamMgr.GetCaptainID(curSceneType);
			CheckMaxHeroCount();
		} else {
			teamData = mPlayerInfo.TeamMgr.GetPrefabTeamData(editPrefabTeamName);
			captain = mPlayerInfo.TeamMgr.GetPrefabTeamCaptain(editPrefabTeamName);
		}

		GameObject heroList_battle = FindElementGo("DungeonStartPagePVP/GrpHeroListBattle");

		Button go = FindElement<Button>("DungeonStartPagePVP/BtnBack");
		AddButtonEventListener (go, OnClickBack);

		GameObject tab_go = FindElementGo ("DungeonStartPagePVP/GrpTap");

		//----- 左边列表相关
		Toggle toggle = FindElement<Toggle>(tab_go, "Tab0");
		AddToggleEventListener (toggle, OnClickTabAll);

		toggle = FindElement<Toggle>(tab_go, "Tab1");
		AddToggleEventListener (toggle, OnClickTabForward);

		toggle = FindElement<Toggle>(tab_go, "Tab2");
		AddToggleEventListener (toggle, OnClickTabMid);

		toggle = FindElement<Toggle>(tab_go, "Tab3");
		AddToggleEventListener (toggle, OnClickTabRear);

		// Preset switching, team-type buttons and the start button all belong to normal mode, so
		// they are hidden while a preset is being edited.
		go = FindElement<Button>(tab_go, "BtnTyplePreset");
		if (string.IsNullOrEmpty (editPrefabTeamName)) {
			AddButtonEventListener (go, OnClickTabPreset);
		} else {
			go.gameObject.SetActive (false);
		}
		
		//----- 队伍相关
		tab_go = FindElementGo ("DungeonStartPagePVP/GrpTeamTypeDown");

		go =  FindElement<Button>(tab_go, "BtnTeamBg");
		if (string.IsNullOrEmpty (editPrefabTeamName)) {
			AddButtonEventListener (go, OnClickTabSelfTeam);
		} else {
			go.gameObject.SetActive (false);
		}
		
		go =  FindElement<Button>(tab_go, "ImgMercenaryBg");
		if (string.IsNullOrEmpty (editPrefabTeamName)) {
			AddButtonEventListener (go, OnClickTabMercenary);
		} else {
			go.gameObject.SetActive (false);
		}
		//------- 已选编队中 开始按钮

		tab_go = FindElementGo ("DungeonStartPagePVP/GrpHeroListBattle");
		
		if (!string.IsNullOrEmpty (editPrefabTeamName)) {
			go = FindElement<Button> (heroList_battle, "BtnBattleBegain");
			go.gameObject.SetActive (false);
		} else {
			// Only open type 0 gets a start button listener; any other type leaves the button in
			// its prefab state.
			if (mOpenType == 0) {
			// in normal mode
				go = FindElement<Button> (heroList_battle, "BtnBattleBegain");
				go.gameObject.SetActive (true);
				AddButtonEventListener (go, OnClickStartBattle);
			}
		}
		
		// The page opens on the ALL tab, matching Tab0.
		mTabPage = (int)PositionRuleType.ALL;
		mTabTeam = 0; //just one tab for now
	}
	
	//fill data
	public override void FillContent ()
	{
		// FillHeroList must run before FillFellowBG's padding, and the battle slots are filled
		// last so they reflect the same teamData; Show is called only after everything is filled.
		base.FillContent ();
		
		if (mTabTeam == 0) {
			//cur selected tab
			FillHeroList ();
		}
		
		if (mShowEnemy) {
			FillEnemyTeam();
		}
		if( mShowTip) {
			FillTip();
		}

		FillBattleTeamList ();
		
		SetScrollContentSize ();
		
		Show();
	}
	#endregion

	#region private methods: fill UIElements with data
	/// <summary>
	/// The first call builds a grid item per hero. Later calls only toggle each item's visibility
	/// for the current tab and re-derive its selection mask from teamData.
	/// </summary>
	void FillHeroList ()
	{
		LocalPlayerInfoData playerInfo = GameMgr.Instance.LocalPlayerInfo;
		FellowData fellowData = playerInfo.FellowInventory;

		if (mDictHeroItemGo == null) {
			mDictHeroItemGo = new Dictionary<int, GameObject>();

			// "Hero" is a hidden template; each hero gets a clone under the same parent.
			GameObject goContent = FindElementGo ("DungeonStartPagePVP/GrpHeroList/GrpAutoArray/ScrollRectContent/HeroContent");
			GameObject goHero = FindElementGo (goContent, "Hero");
			goHero.SetActive (false);

			List<PlayerActor> lstActor = fellowData.GetAllFellow ();
			GameObject goNoRealHeroNote = FindElementGo ("DungeonStartPagePVP/GrpHeroList/GrpAutoArray/ImgNoHero");
			// With no heroes, the empty note is shown and FillFellowBG is skipped. The dictionary
			// stays empty but non-null, so later calls take the refresh branch.
			if (lstActor == null || lstActor.Count == 0) {
				goNoRealHeroNote.SetActive (true);
				return;
			} else {
				goNoRealHeroNote.SetActive (false);
			}

			// Heroes below the limit are nulled out, then the rest are copied in order into a new
			// list. Example: levels 30, 10, 40 with limit 20 give total 2; the copy loop skips the
			// null at index 1 and yields 30 and 40.
			if (mLvLimit != 0) {
				int total = lstActor.Count;
				for (int i = 0; i < lstActor.Count; i++) {
					if (lstActor [i].Level < mLvLimit) {
						lstActor[i] = null;
						total --;
					}
				}
				List<PlayerActor> l = new List<PlayerActor> ();

				int j = 0;
				for (int i = 0; i < total; i++) {
					while (lstActor [j] == null) {
						if (j + 1 < lstActor.Count) {
							j++;
						} else {
							break;
						}
					}
					l.Add (lstActor [j]);
					j ++;
				}
				lstActor = l;
			}
			
			GameObject goNew = null;
			for (int i=0; i<lstActor.Count; ++i) {
				// In the scene whose Id is 50001, heroes below level 25 get no grid item at all.
				if (((mCurrentScene != null && mCurrentScene.Id == 50001) && (lstActor[i].Level<25))) {
					continue;
				}
				goNew = GameObject.Instantiate (goHero) as GameObject;
				// OnClickHeroItem parses the ID back from the name after its first four
				// characters, so the prefix must stay exactly "Hero".
				goNew.name = string.Format ("Hero{0}", lstActor [i].ID);
				goNew.transform.parent = goHero.transform.parent;
				goNew.transform.localPosition = Vector3.zero;
				goNew.transform.localScale = goHero.transform.localScale;

				if (mTabPage == (int)PositionRuleType.ALL || mTabPage == (int)lstActor [i].PositionRule) {
					goNew.SetActive (true);
				} else {
					goNew.SetActive (false);
				}

				FillHeroItem (goNew, lstActor [i]);
				// Keyed by hero ID so the click handlers can find and re-mark an item when a hero
				// joins or leaves the team.
				mDictHeroItemGo [lstActor [i].ID] = goNew;
			}

		} else {
			// Refresh path: an item is marked selected when its hero's ID appears anywhere in
			// teamData.
			Dictionary<int, GameObject>.Enumerator enumerator = mDictHeroItemGo.GetEnumerator ();
			while (enumerator.MoveNext()) {
				PlayerActor actor = fellowData.GetFellow (enumerator.Current.Key);
				if (mTabPage == (int)PositionRuleType.ALL || (int)actor.PositionRule == mTabPage) {
					GameObject go = enumerator.Current.Value;
					enumerator.Current.Value.SetActive(true);
					FillHeroItemSelection (go, false);
					for (int i=0; i<teamData.Length; ++i) {
						if (teamData[i] == actor.ID) {
							FillHeroItemSelection (go, true);
							break;
						}
					}
				} else {
					enumerator.Current.Value.SetActive(false);
				}
			}
		}
		
		FillFellowBG ();
	}

	/// <summary>
	/// Pads the grid with empty frames for the current tab. At least 18 cells are shown; above 18,
	/// the count is rounded up to the next full row of 6.
	/// </summary>
	void FillFellowBG ()
	{
		FellowData fellowData = GameMgr.Instance.LocalPlayerInfo.FellowInventory;
		int iCount;
		if (mTabPage == (int)PositionRuleType.ALL) {
			List<PlayerActor> lstActor = fellowData.GetAllFellow ();
			iCount = lstActor == null ? 0 : lstActor.Count;
		} else {
			iCount = fellowData.GetClassifiedFellow (mTabPage).Length;
		}
		Log.d ("length:" + iCount);

		GameObject goContent = FindElementGo ("DungeonStartPagePVP/GrpHeroList/GrpAutoArray/ScrollRectContent/HeroContent");
		GameObject goFrameBG = FindElementGo (goContent, "ImgFrameBg");
		goFrameBG.SetActive (false);
		
		// Example: 20 heroes give 24 cells and 4 frames; 24 heroes give 30 cells and 6 frames; 5
		// heroes give 18 cells and 13 frames.
		int iTotal = iCount <= 18 ? 18 : (iCount / 6) * 6 + 6;
		// Loops over the larger of the frames needed and the frames already made, so leftovers
		// from an earlier tab get hidden. Example: 13 frames exist and 4 are needed, so indices 4
		// to 12 are set inactive.
		int iBGCount = mDictHeroBG.Count <= (iTotal - iCount) ? (iTotal - iCount) : mDictHeroBG.Count;
		for (int i = 0; i < iBGCount; ++i) {
			// An existing frame is found by its name; otherwise one is cloned from the hidden
			// ImgFrameBg template.
			GameObject goOneFrameBG = FindElementGo (goContent, "ImgFrameBg" + i);
			if (goOneFrameBG == null) {
				goOneFrameBG = GameObject.Instantiate (goFrameBG) as GameObject;
				if (!mDictHeroBG.ContainsKey(i)) {
					mDictHeroBG.Add (i, goOneFrameBG);
				}
				goOneFrameBG.transform.parent = goFrameBG.transform.parent ;
				goOneFrameBG.name = "ImgFrameBg" + i;
				goOneFrameBG.transform.localScale = goFrameBG.transform.localScale;
			}
			if(i >= iTotal - iCount) {
				goOneFrameBG.SetActive(false);
			} else {
				goOneFrameBG.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Redraws the five battle slots, the fighting power and the captain button from teamData.
	/// </summary>
	void FillBattleTeamList ()
	{
		GameObject heroList_battle = FindElementGo ("DungeonStartPagePVP/GrpHeroListBattle");
		GameObject heroBge = null;

		FillFightingPower (teamData);
		
		bool bSelected = false;
		List<PlayerActor> lstHeroId = new List<PlayerActor> ();
		// Zeros and IDs with no matching fellow are skipped wherever they sit in the array.
		foreach (int id in teamData) {
			if (id != 0) {
				PlayerActor actor = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(id);
				if (actor != null) {
					lstHeroId.Add (actor);
					bSelected = true;
				}
			}
		}
		// Sorts by PositionValue, highest first.
		lstHeroId.Sort (delegate(PlayerActor l, PlayerActor r) {
			if (l.PositionValue < r.PositionValue) {
				return 1;
			} else if (l.PositionValue == r.PositionValue) {
				return 0;
			} else {
				return -1;
			}
		});

		// Slots fill from ImgHero4 downward, taking heroes from the end of the sorted list.
		// Example: values 3, 2, 1 put 1 in ImgHero4, 2 in ImgHero3 and 3 in ImgHero2, and hide
		// ImgHero1 and ImgHero0. Only five heroes can be shown.
		for ( int i=0; i<5; ++i ) {
			heroBge = FindElementGo(heroList_battle, string.Format("ImgHero{0}/Hero0", 5 - i - 1));
			if (i >= lstHeroId.Count ) {
				heroBge.SetActive(false);
			} else {
				heroBge.SetActive(true);
				FillBattleHeroActorItem(heroBge, lstHeroId[lstHeroId.Count - i - 1]);
			}
		}

		bSelected &= (CurrentMapItemData == null || CurrentMapItemData.assistCaptain == 0);//disallow select captain
		bSelected=false;
		Button captainBtn = FindElement<Button>(heroList_battle, "BtnCaptain");
		// Listeners are cleared on every refresh so repeated fills don't stack handlers.
		captainBtn.onClick.RemoveAllListeners();
		if (bSelected) {
			AddButtonEventListener (captainBtn, OnBtnCaptainClick);
		}
		captainBtn.gameObject.SetActive (bSelected);
	}

	void FillHeroItem (GameObject go, PlayerActor actor)
	{
		Button btn = go.GetComponent<Button>();
		bool enbleNoQuardNote = true;
		// GetPersistentEventCount counts only listeners set up in the prefab, so the click handler
		// is added only when none exist there.
		if (btn.onClick.GetPersistentEventCount () == 0) {
			if (enbleNoQuardNote) {
				AddButtonEventListener (btn, OnClickHeroItem);
			}
		}
		
		Image img = null;
		img = FindElement<Image> (go, "ImgFrame");
		UIUtility.FillFrame(actor, img);

		img = FindElement<Image> (go, "ImgHero");
		UIUtility.FillIcon(actor, img);

		Text level = FindElement<Text> (go, "ImgLevelBg/LblNumberLevel");
		FillText (level, string.Format ("{0}", actor.Level));
		
		Image attribute = FindElement<Image> (go, "LblKind");
		UIUtility.FillFellowMainAttributeIcon(actor, attribute);
		
		GameObject goGrpStar = FindElementGo (go, "GrpFellowStar");
		// One star object is looked up per possible star (ImgFellowStar0 upward); FillFellowStar
		// then gets the actual star count.
		int iCount = actor.MaxStar;
		GameObject[] goArrStar = new GameObject[iCount];
		for (int i = 0; i < iCount; ++i) {
			goArrStar[i] = FindElementGo (goGrpStar, "ImgFellowStar" + i);
		}
		UIUtility.FillFellowStar(actor.Star, goArrStar);

		// The mask is cleared first, then set if the hero's ID is anywhere in teamData.
		FillHeroItemSelection (go, false);
		for (int i=0; i<teamData.Length; ++i) {
			if (teamData[i] == actor.ID) {
				FillHeroItemSelection (go, true);
			}
		}
	}

	/// <summary>
	/// Sums CombatPower up to the first empty slot and skips IDs with no fellow. Example: the array
	/// [12, 7, 0, 5] sums only the heroes with IDs 12 and 7.
	/// </summary>
	void FillFightingPower (int[] teamData)
	{
		Text fightingLbl = FindElement<Text> ("DungeonStartPagePVP/GrpHeroListBattle/LblNumberFightingForce");
		if (teamData [0] > 0) {
			int fp = 0;
			for (int i =0 ; i < teamData.Length; ++i) {
				if (teamData [i] == 0)
					break;
				PlayerActor a = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow (teamData [i]);
				if (a != null)
					fp += a.CombatPower;
			}
			FillText (fightingLbl, fp.ToString ());
		} else {
			FillText(fightingLbl, "0");
		}
	}
	
	/// <summary>
	/// A selected item is masked and its button disabled, so the same hero can't be added to the
	/// team twice.
	/// </summary>
	void FillHeroItemSelection (GameObject go, bool bSelection)
	{
		GameObject goSelecting = FindElementGo (go, "ImgSelectMask");
		goSelecting.SetActive (bSelection);
		Button btn = go.GetComponent<Button>();
		if (btn != null) {
			btn.enabled = !bSelection;
		}
	}
	
	void FillBattleHeroActorItem (GameObject go, PlayerActor actor)
	{
		Button btn = go.GetComponent<Button>();
		// Listeners and the actor mapping are cleared first so a reused slot doesn't keep its
		// previous hero.
		btn.onClick.RemoveAllListeners ();
		
		SetHeroItemActor (go, null);

		GameObject assistGo = FindElementGo(go, "LblAssitFighting");
		if (assistGo != null) {
			if(actor.IsNpc){
				assistGo.SetActive (true);
			} else {
				assistGo.SetActive (false);
			}
		}

		// NPC helpers get the assist label but no click listener, and stay mapped to null.
		if (!actor.IsNpc) {
			//only self hero can be deselected
			AddButtonEventListener (btn, OnClickBattleHeroItem);
			SetHeroItemActor (go, actor);
		}
		
		GameObject captainGo = FindElementGo (go, "ImgCaptain");
		if (captainGo != null) {
			captainGo.SetActive (false);
			
			// When the map defines an assist captain, only the NPC with that npcId shows the
			// captain icon and the player's captain is ignored; otherwise the icon follows the
			// captain field.
			if(CurrentMapItemData != null && CurrentMapItemData.assistCaptain > 0){
				if( actor.IsNpc && actor.NpcData.npcId == CurrentMapItemData.assistCaptain ){
					captainGo.SetActive (true);
				}
			} else if (captain > 0 && actor.ID == captain) {
				captainGo.SetActive (true);
			}
		}
		
		Image img = this.FindElement<Image>(go, "ImgHero");
		UIUtility.FillIcon(actor, img);
		
		img = this.FindElement<Image>(go, "ImgFrame");
		UIUtility.FillFrame(actor, img);

		Text level = FindElement<Text> (go, "ImgLevelBg/LblNumberLevel");
		FillText (level, string.Format ("{0}", actor.Level));
		
		Image attribute = FindElement<Image> (go, "LblKind");
		UIUtility.FillFellowMainAttributeIcon(actor, attribute);
		
		GameObject goGrpStar = FindElementGo (go, "GrpFellowStar");
		int iCount = actor.MaxStar;
		GameObject[] goArrStar = new GameObject[iCount];
		for (int i = 0; i < iCount; ++i) {
			goArrStar[i] = FindElementGo (goGrpStar, "ImgFellowStar" + i);
		}
		UIUtility.FillFellowStar(actor.Star, goArrStar);
	}

	/// <summary>
	/// Shows up to five enemies from the first entry of the dungeon's RightMonstersSpecial and sums
	/// their combat power. Slots with no enemy are hidden, and the panel still shows with 0 when
	/// there are no enemies.
	/// </summary>
	void FillEnemyTeam()
	{
		PlayerActor[] enemies = mCurrentScene.CurrentDungeon.RightMonstersSpecial == null ? null : mCurrentScene.CurrentDungeon.RightMonstersSpecial [0];
		GameObject go = FindElementGo("DungeonStartPagePVP/GrpEnemyHero");
		Text power = FindElement<Text>(go, "LblEnemyFighting/EnemyFighting");
		int total = 0;
		for (int i = 0; i < 5; ++i) {
			GameObject child = FindElementGo(go, "GrpEnemy/EnemyHero"+i+"/GrpSettingHero");
			if (enemies == null) {
				child.SetActive(false);
				continue;
			}
			if (i >= enemies.Length) {
				child.SetActive(false);
				continue;
			}
			Image header = FindElement<Image>(child, "ImgHero");
			Image backgroud = FindElement<Image>(child, "ImgFrame");
			Text level = FindElement<Text>(child, "LblLevel");
			Image attribute = FindElement<Image>(child, "LblKind");
			UIUtility.FillFellowMainAttributeIcon(enemies[i], attribute);
			int iCount = enemies[i].MaxStar;
			GameObject[] goArrStar = new GameObject[iCount];
			for (int j = 0; j < goArrStar.Length; ++j) {
				goArrStar[j] = FindElementGo(child, "GrpStar/ImgStar"+j);
			}
			if (i < enemies.Length) {
				UIUtility.FillFellow(enemies[i], header, backgroud, goArrStar, level);
			} else {
				UIUtility.FillFellow(null, header, backgroud, goArrStar, level);
			}
			total += enemies[i].CombatPower;
		}
		FillText(power, total.ToString());
		go.SetActive(true);
	}
	
	/// <summary>
	/// Shows mTipStr in the label group above the hero grid.
	/// </summary>
	void FillTip()
	{
		GameObject go = FindElementGo("DungeonStartPagePVP/GrpHeroList/GrpAutoArray/GrpLable");
		Text dia_lb = FindElement<Text> (go, "LblDungeonLimit");
		FillText(dia_lb, mTipStr);
		go.SetActive(true);
	}

	void SetScrollContentSize ()
	{
		if (mShowEnemy || mShowTip) {
			GameObject sv = FindElementGo("DungeonStartPagePVP/GrpHeroList/GrpAutoArray/ScrollRectContent");
		}
	}
	#endregion

	#region private methods: callbacks
	/// <summary>
	/// Closes without writing teamData back; in normal mode the team is saved only by a successful
	/// start-battle click.
	/// </summary>
	void OnClickBack ()
	{
		Close ();
	}
	
	
	//tab 
	void OnClickTabAll (bool b)
	{
		// The toggle value is ignored; the early return makes a repeat event for the active tab a
		// no-op.
		if (mTabPage == (int)PositionRuleType.ALL) {
			return;
		}
		
		// The preset panel hides this group, so each tab switch shows it again.
		FindElementGo ("DungeonStartPagePVP/GrpHeroList/GrpAutoArray").SetActive (true);
		
		mTabPage = (int)PositionRuleType.ALL;
		ChangeTabText (0);
		FillHeroList ();
	}
	
	void OnClickTabForward (bool b)
	{
		if (mTabPage == (int)PositionRuleType.Froward) {
			return;
		}
		
		FindElementGo ("DungeonStartPagePVP/GrpHeroList/GrpAutoArray").SetActive (true);
		
		mTabPage = (int)PositionRuleType.Froward;
		ChangeTabText (1);
		FillHeroList ();
	}

	void OnClickTabMid (bool b)
	{
		if (mTabPage == (int)PositionRuleType.Middle) {
			return;
		}
		
		FindElementGo ("DungeonStartPagePVP/GrpHeroList/GrpAutoArray").SetActive (true);
		
		mTabPage = (int)PositionRuleType.Middle;
		ChangeTabText (2);
		FillHeroList ();
	}
	
	void OnClickTabRear (bool b)
	{
		if (mTabPage == (int)PositionRuleType.Rear) {
			return;
		}
		
		FindElementGo ("DungeonStartPagePVP/GrpHeroList/GrpAutoArray").SetActive (true);
		
		mTabPage = (int)PositionRuleType.Rear;
		ChangeTabText (3);
		FillHeroList ();
	}

	//change改变tab图标文本
	void ChangeTabText (int tabNum)
	{
		if (tabNum < 0 || tabNum > 4) {
			return;
		}
		
		// The chosen tab shows its LblUp label; every other tab shows LblDown.
		for (int i=0; i<4; ++i) {
			GameObject goUp = FindElementGo ("DungeonStartPagePVP/GrpTap/Tab" + i + "/LblUp");
			GameObject goDown = FindElementGo ("DungeonStartPagePVP/GrpTap/Tab" + i + "/LblDown");
			
			if (i == tabNum) {
				goUp.SetActive (true);
				goDown.SetActive (false);
			} else {
				goUp.SetActive (false);
				goDown.SetActive (true);
			}
		}
	}

	//预设
	void OnClickTabPreset ()
	{
		// Hides the grid and shows the preset panel, adding PresetTeamPage in select mode only the
		// first time.
		FindElementGo("DungeonStartPagePVP/GrpHeroList/GrpAutoArray").SetActive(false);
		GameObject grp = FindElementGo ("DungeonStartPagePVP/GrpHeroList/GrpPreTeam");
		PresetTeamPage preset = grp.GetComponent<PresetTeamPage> ();
		if (preset == null) {
			preset = grp.AddComponent<PresetTeamPage> ();
			preset.selectMode = true;
		}
		grp.SetActive (true);
		// Removing before adding keeps exactly one registration however often the button is
		// pressed.
		EventMgr.Instance.RemoveEventListener (GameEventIDs.EID_UI_SELECT_PREFAB_TEAM, OnSelectPrefabTeam);
		EventMgr.Instance.AddEventListener (GameEventIDs.EID_UI_SELECT_PREFAB_TEAM, OnSelectPrefabTeam);
	}
	/// <summary>
	/// An empty or null team name just closes the panel. The listener is removed at the end, so
	/// each selection is handled once.
	/// </summary>
	void OnSelectPrefabTeam(CoreEvent evt){
		string teamName = evt.Data as string;
		if (!string.IsNullOrEmpty (teamName)) {
			// The preset's array is cloned so that later edits to teamData don't write into the
			// preset's array.
			teamData = (int[])mPlayerInfo.TeamMgr.GetPrefabTeamData(teamName).Clone();
			captain = mPlayerInfo.TeamMgr.GetPrefabTeamCaptain(teamName);
			// A preset can hold more heroes than this map allows, so its copy is trimmed before
			// the lists are redrawn; the preset itself stays as it is.
			CheckMaxHeroCount();
			FillHeroList ();
			FillBattleTeamList();
		}
		FindElementGo("DungeonStartPagePVP/GrpHeroList/GrpPreTeam").SetActive (false);
		FindElementGo("DungeonStartPagePVP/GrpHeroList/GrpAutoArray").SetActive (true);
		EventMgr.Instance.RemoveEventListener (GameEventIDs.EID_UI_SELECT_PREFAB_TEAM, OnSelectPrefabTeam);
	}

	//self team button
	void OnClickTabSelfTeam ()
	{
	}
	
	//npc team button
	void OnClickTabMercenary ()
	{
	}

	//start battle
	void OnClickStartBattle ()
	{
		// Test mode enters battle without storing the team. Normal mode clears the dungeon's
		// special-hero fields, stores the team and captain under the current scene type, saves the
		// cache and starts the battle. Both modes need at least one selected hero.
		if (mIsTest) {
			if (SelectHeroCount > 0) {
				mBattleSEMgr.SetState ();
				mBattleSEMgr.EnterBattle ();
			} else {
				UIManager.Instance.MessagePopUp (KeywordsMgr.T("MSG_BUILDTEAM_RESET_TEAM"));
				return;
			}
		} else {
			if (SelectHeroCount > 0) {
				DungeonItem dungeonItem = mCurrentScene.CurrentDungeon;
				dungeonItem.SpecialHeroId = 0;
				dungeonItem.SpecialHeroIds.Initialize();
				int curSceneType = mPlayerInfo.SceneMgr.CurSceneItem.Type;
				mPlayerInfo.TeamMgr.SetTeamByType (curSceneType, teamData, captain);
				DataMgr.Instance.SaveCache();
				mBattleSEMgr.StartBattle ();
			} else {
				UIManager.Instance.MessagePopUp (string.Format (KeywordsMgr.T("MSG_BUILDTEAM_MIN_SET_TEAM"), 1));
			}
		}
	}
	
	/// <summary>
	/// Outside captain mode this removes the clicked hero; in captain mode it toggles that hero as
	/// captain and leaves the mode.
	/// </summary>
	void OnClickBattleHeroItem (Button btn)
	{
		if (!selectCaptainMode) {
			// Move a hero from battle team to hero team.
			PlayerActor actor = GetHeroItemActor (btn.gameObject);
			if (actor != null && !actor.IsNpc) {
				// battle team
				bool bActorFound = false;
				// Once the hero is found, each later entry shifts one slot left and the last
				// becomes 0. Example: [5, 8, 3, 0, 0] with 8 removed becomes [5, 3, 0, 0, 0].
				for (int i = 0; i < teamData.Length; ++i) {
					if (!bActorFound && teamData [i] == actor.ID) {
						bActorFound = true;
					}
					if (bActorFound) {
						if (i + 1 < teamData.Length) {
							teamData [i] = teamData [i + 1];
						} else {
							teamData [i] = 0;
						}
					}
				}
				
				if (bActorFound) {
					// hero team
					GameObject go;
					if (mDictHeroItemGo.TryGetValue (actor.ID, out go) && go != null) {
						go.GetComponent<Button>().enabled = true; // Reuse hero item, clear its selected state.
						FillHeroItemSelection(go, false);
					}
					FillBattleTeamList ();
				}
			}
		} else {
			// Set captain
			PlayerActor actor = GetHeroItemActor (btn.gameObject);
			if (actor != null && ! actor.IsNpc) {
				// Clicking the current captain clears the captain; clicking any other hero makes
				// it captain.
				if (actor.ID == captain) {
					captain = 0;
				} else {
					captain = actor.ID;
				}
				DisableSelectCaptainMode ();
				FillBattleTeamList ();
			}
		}
	}
	
	/// <summary>
	/// Adds the clicked grid hero to the first empty slot, then sorts and redraws the team.
	/// </summary>
	void OnClickHeroItem (Button btn)
	{
		int iHeroID = 0;
		if (int.TryParse (btn.transform.name.Substring (4), out iHeroID)) {

			int newHeroID = iHeroID;
			bool bHasHeroItem = false;
			for (int i = 0; i < teamData.Length; ++i) {
				// The cap is checked at the empty slot. Example: with maxHeroCount 3 and [4, 9, 2,
				// 0, 0], SelectHeroCount is 3, so no slot is taken and nothing changes.
				if (teamData [i] == 0 && (CurrentMapItemData == null || SelectHeroCount < CurrentMapItemData.maxHeroCount)) {
					teamData [i] = newHeroID;
					bHasHeroItem = true;
					break;
				}
			}
			if (bHasHeroItem) {
				GameObject go = mDictHeroItemGo[newHeroID];
				FillHeroItemSelection (go, true);

				SortBattleTeam();

				FillBattleTeamList ();
			}
		}
	}
	#endregion
		
	#region helper methods
	/// <summary>
	/// Counts non-zero IDs anywhere in the array, not just up to the first 0.
	/// </summary>
	int SelectHeroCount {
		get {
			int selected = 0;
			for (int ih=0; ih<teamData.Length; ih++) {
				if( teamData[ih]!=0 ) {
					++selected;
				}
			}
			return selected;
		}
	}

	/// <summary>
	/// Keeps the first maxHeroCount non-zero IDs and zeroes every entry after that. Example: a cap
	/// of 2 turns [4, 0, 9, 6] into [4, 0, 9, 0]. Does nothing in preset mode.
	/// </summary>
	void CheckMaxHeroCount() {
		if( CurrentMapItemData != null ) {
			int count = 0;
			for (int ih=0; ih<teamData.Length; ih++) {
				if( count>= CurrentMapItemData.maxHeroCount ) {
					teamData[ih]=0;
				} else if( teamData[ih]!=0 ) {
					++count;
				}
			}
		}
	}

	/// <summary>
	/// Reads IDs up to the first 0 and drops those with no fellow. It then bubble-sorts by
	/// ascending PositionValue (equal values keep their order) and writes them packed into a new
	/// array of the same length. Example: values 3, 1, 2 become the order 1, 2, 3.
	/// </summary>
	void SortBattleTeam() {
		List<PlayerActor> list = new List<PlayerActor> ();
		int i;
		for (i = 0; i < teamData.Length; i++) {
			if( teamData[i]==0 ){
				break;
			}
			PlayerActor a = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(teamData[i]);
			if (a != null)
				list.Add(a);
		}
		
		int[] newteam = new int[teamData.Length];
		for (i = 0; i < list.Count; i++) {
			for(int j = list.Count-1; j > i; j--) {
				if(list[j].PositionValue < list[j-1].PositionValue) {
					PlayerActor a = list[j];
					list[j]=list[j-1];
					list[j-1]=a;
				}
			}
		}
		
		for (i = 0; i < list.Count; i++) {
			newteam [i] = list [i].ID;
			Log.d("position"+list[i].PositionValue);
		}
		// teamData now refers to the new array, not the one it held before.
		teamData = newteam;
	}
	#endregion

	#region select captain
	void OnBtnCaptainClick(Button btn) {
		EnableSelectCaptainMode ();
	}
	/// <summary>
	/// Highlights each visible slot that holds a player hero, showing which slots can become
	/// captain; a second call while already in the mode does nothing.
	/// </summary>
	void EnableSelectCaptainMode() {
		if (selectCaptainMode) {
			return;
		}
		selectCaptainMode = true;

		GameObject goBattleList = FindElementGo ("DungeonStartPagePVP/GrpHeroListBattle");
		for(int i=0; i<5; i++) {
			GameObject go = FindElementGo(goBattleList, string.Format("ImgHero{0}/Hero0", i));
			if (go != null) {
				if (go.activeInHierarchy) {
					PlayerActor actor = GetHeroItemActor(go);
					GameObject goHeroHighLight = FindElementGo(go, "ImgHighLight");
					if (goHeroHighLight != null) {
						if(actor != null) {
							goHeroHighLight.SetActive(true);
						} else {
							goHeroHighLight.SetActive(false);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Turns off every slot highlight; does nothing when the mode is already off.
	/// </summary>
	void DisableSelectCaptainMode() {
		if (! selectCaptainMode) {
			return;
		}
		selectCaptainMode = false;
		
		GameObject goBattleList = FindElementGo ("DungeonStartPagePVP/GrpHeroListBattle");
		for(int i=0; i<5; i++) {
			GameObject go = FindElementGo(goBattleList, string.Format("ImgHero{0}/Hero0", i));
			if (go != null) {
				if( go.activeInHierarchy ) {
					GameObject goHeroHighLight = FindElementGo(go, "ImgHighLight");
					if (goHeroHighLight != null) {
						goHeroHighLight.SetActive(false);
					}
				}
			}
		}
	}

	/// <summary>
	/// Inserts or overwrites, so a slot reused across refreshes always maps to its latest hero.
	/// </summary>
	void SetHeroItemActor(GameObject go, PlayerActor actor) {
		if (heroItemActorMap.ContainsKey (go)) {
			heroItemActorMap [go] = actor;
		} else {
			heroItemActorMap.Add(go, actor);
		}
	}
	
	/// <summary>
	/// Returns null for slots never filled and for NPC slots.
	/// </summary>
	PlayerActor GetHeroItemActor(GameObject go) {
		if (heroItemActorMap.ContainsKey (go)) {
			return heroItemActorMap [go];
		} else {
			return null;
		}
	}

	/// <summary>
	/// Writes teamData and the captain into the preset named editPrefabTeamName, saves the cache
	/// and closes the page.
	/// </summary>
	void OnClickPrefabTeamConfirm () {
		mPlayerInfo.TeamMgr.SetPrefabTeam (editPrefabTeamName, teamData, captain);
		DataMgr.Instance.SaveCache ();
		Close ();
	}
	#endregion
}
