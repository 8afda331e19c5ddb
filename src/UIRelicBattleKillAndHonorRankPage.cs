/*
 * Shows a two-tab ranking window for the relic battle: one tab for kills and one for honor, whose
 * labels read "Glory". InitializePage caches both rank blocks from
 * RelicFightMgr.Instance.RankData, wires the close button, the close event and the two toggles,
 * and selects tab 1 (kills). FillContent then draws the kill tab and shows the page. Switching
 * tabs rebuilds mAllList from the chosen block and resets the LoopScrollRect count; the scroll
 * then calls OnUpdateItem for each visible cell, which picks the row layout by the entry's runtime
 * type. mToggleIndex must match the tab on screen, since OnToggleChange ignores an on event for
 * the current index.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class UIRelicBattleKillAndHonorRankPage : UIBasePage {
    /// <summary>
    /// Factory the UI manager calls to build this page: it adds the component to the shared UI root
    /// and sets its page id, its fade in and fade out animations, and the asset bundle entry that
    /// holds the prefab.
    /// </summary>
    public static UIBasePage Creator () {
        var m = UIManager.Instance.UIRoot.AddComponent<UIRelicBattleKillAndHonorRankPage> ();
        m.PageID = UIPageIDs.PAGE_ID_RELIC_KILL_HONOR_RANK;
        m.PageAnimInType = (int)UIBasePage.ANIM_FADEIN;
        m.PageAnimOutType = (int)UIBasePage.ANIM_FADEOUT;
        m.IsLoadFromResource = false;
        m.IsTop = true;
        m.StrAssetBundle = new string[] { "ui/dungeon:RelicsRankUIPage"};
        return m;
    }
    //总
    GameObject mRoot;
    //左侧
    GameObject mImgFrame;
    //右侧
    GameObject mImgTitle;
    /// <summary>
    /// Holds the player's own rank summary and the scroll area; both fill methods look up their
    /// header texts under it.
    /// </summary>
    GameObject mGrpRank;
    GameObject mList;
    public override void InitOpenParam ()
    {
        base.InitOpenParam ();
    }
    public override void InitializePage()
    {
        base.InitializePage ();
        // Lets other code close the page by raising RelicBattlePanelClose; Dispose removes the
        // same listener, so the two must stay paired.
        EventMgr.Instance.AddEventListener ((int)InnerEventType.RelicBattlePanelClose,OnClose);
        // Both rank blocks are read once here and kept in fields, so the tab handlers use these
        // references rather than reading RankData again.
        kill_Rank = RelicFightMgr.Instance.RankData.kill_rank;
        honor_Rank = RelicFightMgr.Instance.RankData.honor_rank;
        mToggList = new Toggle[2];
        mRoot = FindElementGo ("RelicsRankUIPage");
        mImgFrame = FindElementGo (mRoot, "ImgFrame");
        mImgTitle = FindElementGo (mImgFrame, "ImgTitle");
        mGrpRank = FindElementGo (mImgFrame, "GrpRank");
        mList = FindElementGo (mGrpRank, "Mask/List");
        // OnUpdateItem is bound only when a LoopScrollRect is found under Mask.
        mScroll = FindElement<LoopScrollRect> (mGrpRank, "Mask");
        if(mScroll !=null)
        {
            mScroll.CellCallback = OnUpdateItem;
        }
        AddButtonEventListener (FindElementGo (mImgFrame, "BtnClose"), () => Close (null));
        // Tabs are found as GrpTap/Tab0 and GrpTap/Tab1, and each toggle passes its loop index to
        // OnToggleChange, so Tab0 means honor and Tab1 means kills.
        for (int i = 0; i < 2; i++)
        {
            var toggle = FindElement<Toggle> (mRoot, "GrpTap/Tab"+i);
            mToggList [i] = toggle;
            // isOn is set before the listener is added, so setting this initial state does not
            // call OnToggleChange.
            toggle.isOn = i == 1;
            AddToggleEventListener (toggle, OnToggleChange, i);
        }
        // Records kills as the current tab, so a later on event from Tab1 is ignored instead of
        // redrawing the same list.
        mToggleIndex = 1;
    }
    public override void FillContent ()
    {
 
        base.FillContent ();
		// The kill tab is drawn first because Tab1 is the toggle turned on in InitializePage.
		FillKillContent ();
		Show ();


    }
    public override void Dispose ()
    {
		// Removes the handler added in InitializePage before the base class tears the page down.
		EventMgr.Instance.RemoveEventListener ((int)InnerEventType.RelicBattlePanelClose,OnClose);
        base.Dispose ();
    }

    /// <summary>
    /// Runs for both the on and the off change of a tab; only the on event of a tab that differs
    /// from mToggleIndex redraws. Example: from the kill tab, clicking Tab0 sets mToggleIndex to 0
    /// and calls FillHoronContent, while the off event from Tab1 does nothing.
    /// </summary>
    void OnToggleChange (bool isOn,object index)
    {
        var i = (int)index;
        if(isOn)
        {
            if(mToggleIndex == i)
                return;
            mToggleIndex = i;
            switch(i)
            {
                case 0:
                    FillHoronContent();
                    break;
            case 1:
                FillKillContent();
                break;
            }
        }
		 
    }
    /// <summary>
    /// Writes the kill title, the player's own rank and kill count into the header, hides the
    /// ItemKill object, then loads kill_rank_list into mAllList so the scroll shows one cell per
    /// entry; an empty list sets totalCount to 0.
    /// </summary>
    void FillKillContent()
    {
		FillText (FindElement<Text> (mImgTitle,"Title"), "Kills Ranking");
		FillText (FindElement<Text> (mGrpRank,"MyRank"), "MyRank");
		var rank = kill_Rank.my_rank;
			FillText (FindElement<Text> (mGrpRank, "Rank"), rank.ToString());
		FillText (FindElement<Text> (mGrpRank,"HighestFight"), "My Kills:");

		var fight =kill_Rank.kill_num;
        Debug.Log(fight);
			FillText (FindElement<Text> (mGrpRank, "Fight"), fight.ToString());

		var go = FindElementGo (mGrpRank,"ItemKill");
        // The honor fill does not touch ItemKill, so it stays hidden after a tab switch.
        DisActiveGo(go);

		//滚动	
		var killRanks = kill_Rank.kill_rank_list;
		
        int allCount=killRanks.Length;
        // A new list replaces the old one so entries of the other tab never mix in; OnUpdateItem
        // indexes it directly, so totalCount must equal its length.
        mAllList = new List<object>();
        mAllList.AddRange(killRanks);

        mScroll.totalCount = allCount;
		 mScroll.RefreshCells();


    }
    
    /// <summary>
    /// 填充list
    /// </summary>
    void FillItem(GameObject go,object info,int i)
    {
		// Row texts live under the GrpRank child of the cell; i is the zero-based position and
		// also picks the rank badge.
		GameObject itemGo = FindElementGo(go,"GrpRank");

        if (info is ProtoNewAllianceWarGetRank_kill_rank_kill_rank_list)
        {
            //ItemKill
            Debug.Log("我的名字：" + (info as ProtoNewAllianceWarGetRank_kill_rank_kill_rank_list).nick_name);
            Debug.Log("我的战斗力：" + (info as ProtoNewAllianceWarGetRank_kill_rank_kill_rank_list).might);
            Debug.Log("我的公会名："+ (info as ProtoNewAllianceWarGetRank_kill_rank_kill_rank_list).alliance_name);
            Debug.Log("我的击杀数：" + (info as ProtoNewAllianceWarGetRank_kill_rank_kill_rank_list).kill);
            Debug.Log("我的头像：" + (info as ProtoNewAllianceWarGetRank_kill_rank_kill_rank_list).head_id);
            // Ranks 1 to 3 use named badge sprites; from the fourth row on, the sprite name is
            // built from i+1, so i = 3 loads arena_num_4.
            switch (i)
            {
                case 0:
                    UIUtility.FillImage(itemGo.transform,"ImgRank", ResMgr.Instance.LoadSprite("res/atlas_maincity", "arena_num_1st"), true);
                    break;
                case 1:
                    UIUtility.FillImage(itemGo.transform,"ImgRank", ResMgr.Instance.LoadSprite("res/atlas_maincity",  "arena_num_2nd"), true);
                    break;
                case 2:
                    UIUtility.FillImage(itemGo.transform,"ImgRank", ResMgr.Instance.LoadSprite("res/atlas_maincity",  "arena_num_3rd"), true);
                    break;
                default:
                    UIUtility.FillImage(itemGo.transform,"ImgRank", ResMgr.Instance.LoadSprite("res/atlas_maincity",  "arena_num_"+(i+1)), true);
                    break;
            }
            UIUtility.FillPlayerSpecialIcon((info as ProtoNewAllianceWarGetRank_kill_rank_kill_rank_list).head_id, FindElement<Image>(itemGo, "Head"));
            FillText(FindElement<Text>(itemGo, "Name"),(info as ProtoNewAllianceWarGetRank_kill_rank_kill_rank_list).nick_name);
            FillText(FindElement<Text>(itemGo, "Fight"), (info as ProtoNewAllianceWarGetRank_kill_rank_kill_rank_list).might);
            FillText(FindElement<Text>(itemGo, "GuildName"), (info as ProtoNewAllianceWarGetRank_kill_rank_kill_rank_list).alliance_name);
            // For this entry type HonorNum carries the kill count, and text2 labels it as Kill.
            FillText(FindElement<Text>(itemGo, "HonorNum"), (info as ProtoNewAllianceWarGetRank_kill_rank_kill_rank_list).kill);
            FillText(FindElement<Text>(itemGo, "text2"), "Kill");
        }
        else if (info is ProtoNewAllianceWarGetRank_honor_rank_honor_rank_list)
        {
			switch (i)
			{
				case 0:
                        UIUtility.FillImage(itemGo.transform,"ImgRank", ResMgr.Instance.LoadSprite("res/atlas_maincity",  "arena_num_1st"), true);
					break;
				case 1:
                        UIUtility.FillImage(itemGo.transform,"ImgRank", ResMgr.Instance.LoadSprite("res/atlas_maincity",  "arena_num_2nd"), true);
					break;
				case 2:
                        UIUtility.FillImage(itemGo.transform,"ImgRank", ResMgr.Instance.LoadSprite("res/atlas_maincity",  "arena_num_3rd"), true);
					break;
				default:
                        UIUtility.FillImage(itemGo.transform,"ImgRank", ResMgr.Instance.LoadSprite("res/atlas_maincity","arena_num_"+ (i+1)), true);
					break;
			}
            UIUtility.FillPlayerSpecialIcon((info as ProtoNewAllianceWarGetRank_honor_rank_honor_rank_list).head_id, FindElement<Image>(itemGo, "Head"));
            FillText(FindElement<Text>(itemGo, "Name"),(info as ProtoNewAllianceWarGetRank_honor_rank_honor_rank_list).nick_name);
            FillText(FindElement<Text>(itemGo, "Fight"),(info as ProtoNewAllianceWarGetRank_honor_rank_honor_rank_list).might);
            FillText(FindElement<Text>(itemGo, "GuildName"),(info as ProtoNewAllianceWarGetRank_honor_rank_honor_rank_list).alliance_name);
            FillText(FindElement<Text>(itemGo, "HonorNum"), (info as ProtoNewAllianceWarGetRank_honor_rank_honor_rank_list).honor);
			FillText(FindElement<Text>(itemGo, "text2"), "Glory");
        }
        else
        {
            Debug.Log("填充排行榜信息出现错误");
        }
		// The cell is shown only after all its fields are written.
		ActiveGo(go);
    }
    /// <summary>
    /// Follows the same header and list steps as FillKillContent but reads honor_Rank, with the
    /// Glory title and honor_num as the player's own value; each entry is an honor list record, so
    /// OnUpdateItem takes its honor branch.
    /// </summary>
    void FillHoronContent()
    {
        Debug.Log("我点击了");
			FillText (FindElement<Text> (mImgTitle,"Title"), "Glory Ranking");
			FillText (FindElement<Text> (mGrpRank,"MyRank"), "My Ranking");
			var rank = honor_Rank.my_rank;
			FillText (FindElement<Text> (mGrpRank, "Rank"), rank.ToString());
			FillText (FindElement<Text> (mGrpRank,"HighestFight"), "My Glory");

			var fight =honor_Rank.honor_num;
			FillText (FindElement<Text> (mGrpRank, "Fight"), fight.ToString());
		var go = FindElementGo (mGrpRank,"ItemKill");
		var honorRanks = honor_Rank.honor_rank_list;
		
        int allCount=honorRanks.Length;
        mAllList = new List<object>();
        mAllList.AddRange(honorRanks);

        mScroll.totalCount = allCount;
		 mScroll.RefreshCells();
    }
    /// <summary>
    /// Scroll callback for the cell at position idex. The entry's type, not mToggleIndex, decides
    /// which fields are read, so the same method serves both tabs. idex is both the index into
    /// mAllList and the rank shown, so the lists are taken to be in rank order: idex 0 gets the
    /// first-place badge, and idex 9 loads arena_num_10.
    /// </summary>
    void OnUpdateItem (GameObject go, int idex)
    {
        object info = mAllList[idex];
		GameObject itemGo = FindElementGo(go,"GrpRank");
        if (info is ProtoNewAllianceWarGetRank_kill_rank_kill_rank_list)
        {
			switch (idex)
			{
				case 0:
                        UIUtility.FillImage(itemGo.transform,"ImgRank", ResMgr.Instance.LoadSprite("res/atlas_maincity",  "arena_num_1st"), true);
					break;
				case 1:
                        UIUtility.FillImage(itemGo.transform,"ImgRank", ResMgr.Instance.LoadSprite("res/atlas_maincity",  "arena_num_2nd"), true);
					break;
				case 2:
                        UIUtility.FillImage(itemGo.transform,"ImgRank", ResMgr.Instance.LoadSprite("res/atlas_maincity",  "arena_num_3rd"), true);
					break;
				default:
                        UIUtility.FillImage(itemGo.transform,"ImgRank", ResMgr.Instance.LoadSprite("res/atlas_maincity", "arena_num_"+ (idex+1)), true);
					break;
			}
			UIUtility.FillPlayerSpecialIcon((info as ProtoNewAllianceWarGetRank_kill_rank_kill_rank_list).head_id, FindElement<Image>(itemGo, "Head"));
			FillText(FindElement<Text>(itemGo, "Name"),(info as ProtoNewAllianceWarGetRank_kill_rank_kill_rank_list).nick_name);
			FillText(FindElement<Text>(itemGo, "Fight"), (info as ProtoNewAllianceWarGetRank_kill_rank_kill_rank_list).might);
			FillText(FindElement<Text>(itemGo, "GuildName"), (info as ProtoNewAllianceWarGetRank_kill_rank_kill_rank_list).alliance_name);
            FillText(FindElement<Text>(itemGo, "HonorNum"), (info as ProtoNewAllianceWarGetRank_kill_rank_kill_rank_list).kill);
			FillText(FindElement<Text>(itemGo, "text2"),"Kill");
            
        }
        else if (info is ProtoNewAllianceWarGetRank_honor_rank_honor_rank_list)
        {

			switch (idex)
			{
				case 0:
                        UIUtility.FillImage(itemGo.transform,"ImgRank", ResMgr.Instance.LoadSprite("res/atlas_maincity",  "arena_num_1st"), true);
					break;
				case 1:
                        UIUtility.FillImage(itemGo.transform,"ImgRank", ResMgr.Instance.LoadSprite("res/atlas_maincity",  "arena_num_2nd"), true);
					break;
				case 2:
                        UIUtility.FillImage(itemGo.transform,"ImgRank", ResMgr.Instance.LoadSprite("res/atlas_maincity",  "arena_num_3rd"), true);
					break;
				default:
                        UIUtility.FillImage(itemGo.transform,"ImgRank", ResMgr.Instance.LoadSprite("res/atlas_maincity","arena_num_"+ (idex+1)), true);
					break;
			}
			// The honor value goes into HonorNum with the label Glory, the same layout the kill
			// branch uses for kills.
			UIUtility.FillPlayerSpecialIcon((info as ProtoNewAllianceWarGetRank_honor_rank_honor_rank_list).head_id, FindElement<Image>(itemGo, "Head"));
			FillText(FindElement<Text>(itemGo, "Name"),(info as ProtoNewAllianceWarGetRank_honor_rank_honor_rank_list).nick_name);
			FillText(FindElement<Text>(itemGo, "Fight"),(info as ProtoNewAllianceWarGetRank_honor_rank_honor_rank_list).might);
			FillText(FindElement<Text>(itemGo, "GuildName"),(info as ProtoNewAllianceWarGetRank_honor_rank_honor_rank_list).alliance_name);
            FillText(FindElement<Text>(itemGo, "HonorNum"), (info as ProtoNewAllianceWarGetRank_honor_rank_honor_rank_list).honor);
			FillText(FindElement<Text>(itemGo, "text2"), "Glory");
        }
        else
        {
            // Any other entry type only logs a message and leaves the cell as it was.
            Debug.Log("填充排行榜信息出现错误");
        }
    }
	/// <summary>
	/// Handler for the RelicBattlePanelClose event; the event data is not read.
	/// </summary>
	void OnClose(CoreEvent evt)
	{
		Close(null);
	}

    ProtoNewAllianceWarGetRank_kill_rank kill_Rank;
    ProtoNewAllianceWarGetRank_honor_rank honor_Rank;
    /// <summary>
    /// Entries behind the scroll cells for the current tab; each tab fill replaces it.
    /// </summary>
    List<object> mAllList = new List<object>();
    Toggle[] mToggList;
    /// <summary>
    /// 0 for the honor tab and 1 for the kill tab, as passed by the toggles.
    /// </summary>
    int mToggleIndex;
    LoopScrollRect mScroll;
}
