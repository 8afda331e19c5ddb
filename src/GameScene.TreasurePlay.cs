/*
 * Keeps client state for the island treasure mode. It holds one TreasureSceneItem per key of the
 * "badge_game_island" table, the selected island, the IDs of entered islands and one shared busy
 * flag. Each public Request method sets mbRequesting, sends one call through the rpc layer or
 * ProtocolProxy, and returns early while an earlier call is still pending. Its private callback
 * clears the flag, applies the reply to the islands or the local player, and dispatches a
 * CoreEvent with the result code, where 0 means success. CurrentTreasureScene must be set, or read
 * once so it picks a default, before choosing, entering, ending or sweeping, because those calls
 * read it.
 */
using System.Collections.Generic;

public class TreasurePlaySceneMgr
{
	public TreasurePlaySceneMgr()
	{
		Dictionary<int, TableBase> tableByName = DataTableMgr.Instance.GetTableByName("badge_game_island");
		if (tableByName != null)
		{
			// The list is sized to the table's row count, and its order follows the dictionary's
			// enumeration order, which mLastIndex indexes into.
			mAllTreasureScenes = new List<TreasureSceneItem>(tableByName.Count);
			foreach (int sceneID in tableByName.Keys)
			{
				TreasureSceneItem item = new TreasureSceneItem(sceneID);
				mAllTreasureScenes.Add(item);
			}
		}
		else
		{
			// A missing table gives an empty list, so GetIsland returns null and
			// CurrentTreasureScene stays null.
			mAllTreasureScenes = new List<TreasureSceneItem>();
		}
	}


	public bool IsRequesting
	{
		get
		{
			return mbRequesting;
		}
		set
		{
			mbRequesting = value;
		}
	}


	public List<TreasureSceneItem> AllTreasureScenes
	{
		get
		{
			return mAllTreasureScenes;
		}
	}


	public List<int> EnterList
	{
		get
		{
			return mEnterList;
		}
		set
		{
			mEnterList = value;
		}
	}


	public TreasureSceneItem CurrentTreasureScene
	{
		get
		{
			// A default is picked only while no island is selected: the island at mLastIndex, or
			// the next one if CheckUnlock allows it. Example: with four islands and mLastIndex 1,
			// index 2 is checked; if it is unlocked, mLastIndex becomes 2 and that island is
			// chosen. The choice is cached and returned until the setter replaces it.
			if (mCurrentTreasureScene == null && mAllTreasureScenes.Count > 0)
			{
				if (mAllTreasureScenes.Count > mLastIndex + 1 && mAllTreasureScenes[mLastIndex + 1].CheckUnlock())
				{
					mLastIndex++;
				}
				mCurrentTreasureScene = mAllTreasureScenes[mLastIndex];
			}
			return mCurrentTreasureScene;
		}
		set
		{
			mCurrentTreasureScene = value;
		}
	}


	public void Dispose()
	{
	}


	public TreasureSceneItem GetIsland(int islandID)
	{
		// Linear search; an ID that no table row produced gives null.
		for (int i = 0; i < mAllTreasureScenes.Count; i++)
		{
			TreasureSceneItem treasureSceneItem = mAllTreasureScenes[i];
			if (treasureSceneItem.IslandID == islandID)
			{
				return treasureSceneItem;
			}
		}
		return null;
	}


	public void RequestGetTreasurePlayInfo()
	{
		// A call made while any request is pending is dropped, and no event is sent for it.
		if (mbRequesting)
		{
			return;
		}
		mbRequesting = true;
		GameMgr.Instance.rpc.DesCall("badge_game_get_game_info", new object[0], new SelreNo.SelreNoCallback(OnRequestGetTreasurePlayInfo));
	}


	private void OnRequestGetTreasurePlayInfo(JSONObject response)
	{
		Log.d("OnRequestGetTreasurePlayInfo:" + response, new object[0]);
		mbRequesting = false;
		// Element 0 is the result code, and element 1 is the array of per-island arrays read
		// below.
		int num = (int)response[0].n;
		if (num == 0)
		{
			// mLastIndex is rebuilt from zero using the pass flags in this reply.
			mLastIndex = 0;
			JSONObject islands = response[1];
			// The list is replaced rather than appended to, so it holds only the islands listed in
			// this reply.
			mEnterList = new List<int>();
			for (int i = 0; i < islands.Count; i++)
			{
				JSONObject islandJson = islands[i];
				// An island ID of 0 is skipped and adds nothing to the entered list.
				int islandId = (int)islandJson[0].n;
				if (islandId != 0)
				{
					mEnterList.Add(islandId);
					TreasureSceneItem island = GetIsland(islandId);
					if (island != null)
					{
						// Per-island fields by position: 2 is the myst ID, 3 the myst open time, 4
						// the previous dungeon ID and 5 the pass flag, where 1 means passed.
						island.MystID = (int)islandJson[2].n;
						island.MystOpenTime = islandJson[3].n;
						island.PreDungeonID = (int)islandJson[4].n;
						island.IsPass = ((int)islandJson[5].n == 1);
						// Counts passed islands, capped at the reply's last index. Example: with
						// three entries and the first two passed, mLastIndex goes 0 to 1 to 2; a
						// third pass would stay at 2.
						if (island.IsPass && mLastIndex != islands.Count - 1)
						{
							mLastIndex++;
						}
						List<int> dungeonIDs = island.DungeonIDs;
						// Derives the next dungeon from the previous one. With DungeonIDs [101,
						// 102, 103]: previous 0 and no myst gives 101; previous 0 with a myst
						// keeps the common ID at 103 and targets the myst; previous 102 gives 103;
						// previous 103 gives the myst if set, else 103 again. A previous ID not in
						// the list leaves both IDs unchanged.
						if (island.PreDungeonID == 0)
						{
							if (island.MystID == 0)
							{
								if (dungeonIDs.Count > 0)
								{
									island.CurrentCommonDungeonID = dungeonIDs[0];
									island.CurrentDungeonID = dungeonIDs[0];
								}
							}
							else
							{
								island.CurrentCommonDungeonID = dungeonIDs[dungeonIDs.Count - 1];
								island.CurrentDungeonID = island.MystID;
							}
						}
						else
						{
							for (int j = 0; j < dungeonIDs.Count; j++)
							{
								if (dungeonIDs[j] == island.PreDungeonID)
								{
									if (j < dungeonIDs.Count - 1)
									{
										island.CurrentCommonDungeonID = dungeonIDs[j + 1];
										island.CurrentDungeonID = dungeonIDs[j + 1];
									}
									else if (island.MystID != 0)
									{
										island.CurrentCommonDungeonID = dungeonIDs[dungeonIDs.Count - 1];
										island.CurrentDungeonID = island.MystID;
									}
									else
									{
										island.CurrentCommonDungeonID = dungeonIDs[dungeonIDs.Count - 1];
										island.CurrentDungeonID = dungeonIDs[dungeonIDs.Count - 1];
									}
								}
							}
						}
					}
				}
			}
		}
		// Sent for every reply, failures included, with the code as payload.
		EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_TREASURE_PLAY_GET_INFO, num));
	}


	public int RequestTreasurePlayChooseLevel(int islandID, int diff)
	{
		if (mbRequesting)
		{
			// Returns 1 when busy and 0 once the call is sent; the outcome arrives later through
			// the choose-scene event.
			return 1;
		}
		mbRequesting = true;
		GameMgr.Instance.rpc.DesCall("badge_game_choose_level", new object[]
		{
			islandID,
			diff
		}, new SelreNo.SelreNoCallback(OnRequestTreasurePlayChooseLevel));
		return 0;
	}


	private void OnRequestTreasurePlayChooseLevel(JSONObject response)
	{
		Log.d("OnRequestTreasurePlayChooseLevel:" + response, new object[0]);
		mbRequesting = false;
		int num = (int)response[0].n;
		if (num == 0)
		{
			// Records the selected island rather than the islandID argument, and relies on
			// mEnterList having been created by an earlier info reply.
			mEnterList.Add(mCurrentTreasureScene.IslandID);
		}
		EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_TREASURE_PLAY_CHOOSE_SCENE, num));
	}


	public void RequestTreasurePlayEnterBattle()
	{
		if (mbRequesting)
		{
			return;
		}
		mbRequesting = true;
		// Enters whatever CurrentDungeonID the selected island holds, which can be its myst
		// dungeon.
		GameMgr.Instance.rpc.DesCall("badge_game_enter_scene", new object[]
		{
			mCurrentTreasureScene.CurrentDungeonID
		}, new SelreNo.SelreNoCallback(OnRequestTreasurePlayEnterBattle));
	}


	private void OnRequestTreasurePlayEnterBattle(JSONObject response)
	{
		Log.d("OnRequestTreasurePlayEnterBattle:" + response, new object[0]);
		// Cleared before the skip branch so that the chained end-dungeon call passes its busy
		// check.
		mbRequesting = false;
		int num = (int)response[0].n;
		if (num == 0)
		{
			// On success, element 1 holds the player's new credit and energy, in that order.
			GameMgr.Instance.LocalPlayerInfo.Credit = (int)response[1][0].n;
			GameMgr.Instance.LocalPlayerInfo.Energy = (int)response[1][1].n;
			if (mIsSkipBattle)
			{
				// When skipping, a win is reported at once and the battle is never played.
				RequestTreasurePlayEndDungeon(1);
			}
		}
		else
		{
			// A failed enter cancels the skip, so a later normal battle is not ended
			// automatically.
			mIsSkipBattle = false;
		}
		EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_START_DUNGEON, num));
	}


	public void RequestTreasurePlayEndDungeon(int won)
	{
		if (mbRequesting)
		{
			return;
		}
		// IsWin is stored before the branch, so a loss is recorded even though no server call
		// follows.
		mCurrentTreasureScene.IsWin = (won == 1);
		if (won != 1)
		{
			// A loss is handled locally: only the end event with code 0 is dispatched.
			EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_END_DUNGEON, 0));
		}
		else
		{
			GameMgr.Instance.LocalPlayerInfo.SceneMgr.StartedBattle = false;
			mbRequesting = true;
			ProtocolProxy.Request<PrototTreasurePlayEndDungeon>("badge_game_fight_over", new object[0], new ResponseCallBack<PrototTreasurePlayEndDungeon>(OnProtoTreasurePlayEndDungeon), false);
		}
	}


	private void OnProtoTreasurePlayEndDungeon(PrototTreasurePlayEndDungeon response)
	{
		mbRequesting = false;
		if (response.Result == 0)
		{
			LocalPlayerInfoData localPlayerInfo = GameMgr.Instance.LocalPlayerInfo;
			SceneItem curSceneItem = localPlayerInfo.SceneMgr.CurSceneItem;
			if (mIsSkipBattle)
			{
				// CurrentDungeonID is read before the island loop below updates it, so the popup
				// names the dungeon just cleared.
				TreasureGameSceneTable treasureGameSceneTable = DataTableMgr.Instance.GetTreasureGameSceneTable(mCurrentTreasureScene.CurrentDungeonID);
				if (treasureGameSceneTable != null)
				{
					string sceneName = treasureGameSceneTable.SceneName;
					string desc = string.Format(KeywordsMgr.T("MSG_TREASURE_PLAY_SKIP_BATTLE_GET"), sceneName);
					UIManager.Instance.MessagePopupSkipBattleItemInfos(RewardProcess.GetDiffRewardsForShow(response.items, null, RewardFrom.Unknown, 0), desc, 0);
				}
				mIsSkipBattle = false;
			}
			// The battle result takes the general scene manager's current dungeon and this reply's
			// reward items.
			localPlayerInfo.BattleResult.UpdateResult(curSceneItem.CurrentDungeon, 3, localPlayerInfo.Level, localPlayerInfo.CurrentExp, localPlayerInfo.Gold, response.items, new ProtoFellowInfo[0], 0, null, null);
			RewardProcess.ProcessReward(RewardFrom.EndDungeon, response.items, false);
			// Each returned island is refreshed, and its next dungeon is derived as in the info
			// reply; a nonzero myst ID also sets IsOpenMyst.
			for (int i = 0; i < response.islands.Length; i++)
			{
				TreasureSceneItem island = GetIsland(response.islands[i].IslandID);
				if (island != null)
				{
					island.MystID = response.islands[i].MystID;
					island.MystOpenTime = response.islands[i].MystOpenTime;
					island.PreDungeonID = response.islands[i].PreDungeonID;
					island.IsPass = response.islands[i].IsPass;
					if (island.MystID != 0)
					{
						island.IsOpenMyst = true;
					}
					List<int> dungeonIDs = island.DungeonIDs;
					if (island.PreDungeonID == 0)
					{
						if (island.MystID == 0)
						{
							if (dungeonIDs.Count > 0)
							{
								island.CurrentCommonDungeonID = dungeonIDs[0];
								island.CurrentDungeonID = dungeonIDs[0];
							}
						}
						else
						{
							island.CurrentCommonDungeonID = dungeonIDs[dungeonIDs.Count - 1];
							island.CurrentDungeonID = island.MystID;
						}
					}
					else
					{
						for (int j = 0; j < dungeonIDs.Count; j++)
						{
							if (dungeonIDs[j] == island.PreDungeonID)
							{
								if (j < dungeonIDs.Count - 1)
								{
									island.CurrentCommonDungeonID = dungeonIDs[j + 1];
									island.CurrentDungeonID = dungeonIDs[j + 1];
								}
								else if (island.MystID != 0)
								{
									island.CurrentCommonDungeonID = dungeonIDs[dungeonIDs.Count - 1];
									island.CurrentDungeonID = island.MystID;
								}
								else
								{
									island.CurrentCommonDungeonID = dungeonIDs[dungeonIDs.Count - 1];
									island.CurrentDungeonID = dungeonIDs[dungeonIDs.Count - 1];
								}
							}
						}
					}
				}
			}
		}
		EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_END_DUNGEON, response.Result));
	}


	public int RequestTreasurePlaySweepDungeon()
	{
		if (mbRequesting)
		{
			return 1;
		}
		// As with a won end-dungeon request, the general battle is marked as not started before
		// sending.
		GameMgr.Instance.LocalPlayerInfo.SceneMgr.StartedBattle = false;
		mbRequesting = true;
		// Sweeps the selected island by its island ID rather than a single dungeon.
		ProtocolProxy.Request<PrototTreasurePlaySweepDungeon>("badge_game_fastPassIsland", new object[]
		{
			mCurrentTreasureScene.IslandID
		}, new ResponseCallBack<PrototTreasurePlaySweepDungeon>(OnProtoTreasurePlaySweepDungeon), false);
		return 0;
	}


	private void OnProtoTreasurePlaySweepDungeon(PrototTreasurePlaySweepDungeon response)
	{
		mbRequesting = false;
		if (response.Result == 0)
		{
			LocalPlayerInfoData localPlayerInfo = GameMgr.Instance.LocalPlayerInfo;
			SceneItem curSceneItem = localPlayerInfo.SceneMgr.CurSceneItem;
			localPlayerInfo.BattleResult.UpdateResult(curSceneItem.CurrentDungeon, 3, localPlayerInfo.Level, localPlayerInfo.CurrentExp, localPlayerInfo.Gold, response.items, new ProtoFellowInfo[0], 0, null, null);
			RewardProcess.ProcessReward(RewardFrom.EndDungeon, response.items, true);
			// Energy and credit come from named reply fields here, unlike the enter reply's array.
			localPlayerInfo.Energy = response.energy;
			localPlayerInfo.Credit = response.credit;
			// Same island refresh and next-dungeon derivation as the end-dungeon reply.
			for (int i = 0; i < response.islands.Length; i++)
			{
				TreasureSceneItem island = GetIsland(response.islands[i].IslandID);
				if (island != null)
				{
					island.MystID = response.islands[i].MystID;
					island.MystOpenTime = response.islands[i].MystOpenTime;
					island.PreDungeonID = response.islands[i].PreDungeonID;
					island.IsPass = response.islands[i].IsPass;
					if (island.MystID != 0)
					{
						island.IsOpenMyst = true;
					}
					List<int> dungeonIDs = island.DungeonIDs;
					if (island.PreDungeonID == 0)
					{
						if (island.MystID == 0)
						{
							if (dungeonIDs.Count > 0)
							{
								island.CurrentCommonDungeonID = dungeonIDs[0];
								island.CurrentDungeonID = dungeonIDs[0];
							}
						}
						else
						{
							island.CurrentCommonDungeonID = dungeonIDs[dungeonIDs.Count - 1];
							island.CurrentDungeonID = island.MystID;
						}
					}
					else
					{
						for (int j = 0; j < dungeonIDs.Count; j++)
						{
							if (dungeonIDs[j] == island.PreDungeonID)
							{
								if (j < dungeonIDs.Count - 1)
								{
									island.CurrentCommonDungeonID = dungeonIDs[j + 1];
									island.CurrentDungeonID = dungeonIDs[j + 1];
								}
								else if (island.MystID != 0)
								{
									island.CurrentCommonDungeonID = dungeonIDs[dungeonIDs.Count - 1];
									island.CurrentDungeonID = island.MystID;
								}
								else
								{
									island.CurrentCommonDungeonID = dungeonIDs[dungeonIDs.Count - 1];
									island.CurrentDungeonID = dungeonIDs[dungeonIDs.Count - 1];
								}
							}
						}
					}
				}
			}
		}
		// A sweep is reported through the get-info event rather than a battle event.
		EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_TREASURE_PLAY_GET_INFO, response.Result));
	}


	public int RequestTreasurePlayRestart()
	{
		if (mbRequesting)
		{
			return 1;
		}
		mbRequesting = true;
		GameMgr.Instance.rpc.DesCall("badge_game_restart", new object[0], new SelreNo.SelreNoCallback(OnRequestTreasurePlayRestart));
		return 0;
	}


	public void OnRequestTreasurePlayRestart(JSONObject response)
	{
		mbRequesting = false;
		// No island state changes here; listeners receive only the result code.
		int num = (int)response[0].n;
		EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_TREASURE_PLAY_RESTART, num));
	}


	public void DoSkipBattle()
	{
		// The flag stays set until a won end-of-dungeon reply clears it. If entering fails, the
		// enter reply clears it.
		if (mbRequesting)
		{
			return;
		}
		mIsSkipBattle = true;
		RequestTreasurePlayEnterBattle();
	}


	/// <summary>
	/// One busy flag is shared by every request; it is set when a call is sent and cleared first in
	/// each callback.
	/// </summary>
	private bool mbRequesting;


	private List<TreasureSceneItem> mAllTreasureScenes;


	private TreasureSceneItem mCurrentTreasureScene;


	/// <summary>
	/// IDs of entered islands: the info reply fills it, a successful choose reply adds to it, and
	/// TreasureSceneItem.ResetIsland removes from it.
	/// </summary>
	private List<int> mEnterList;


	/// <summary>
	/// Index into mAllTreasureScenes set from the info reply's pass count and read only when
	/// CurrentTreasureScene picks a default.
	/// </summary>
	private int mLastIndex;


	/// <summary>
	/// Set by DoSkipBattle; it makes a successful enter reply end the dungeon as a win and makes
	/// the end reply show a reward popup.
	/// </summary>
	private bool mIsSkipBattle;
}
