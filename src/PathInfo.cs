/// <summary>
/// Decides whether a path (a Type, ID and Argument) is open to the local player, and builds the
/// hint to show when it is not. Both methods map the path to a function id in the same way: Type 0
/// uses ID, or picks the arena, gem or guild function for a shop Argument of 3, 5 or 4; Type 1 uses
/// the common dungeon function; Type 2 uses the elite one. They then check that id against the
/// player's function-open data and UIManager.CheckFunction. Dungeon paths also look at the player's
/// scene progress, or at the scene table for the previous turn.
/// </summary>
public class PathInfo
{
	public int Type;

	public int ID;

	public int Argument;

	public string Description;

	public bool IsUnlock;

	public string GetUnlockDes()
	{
		// An empty result means no hint; it stays empty when the function id has no entry in
		// AllData and no guild message was set.
		string result = string.Empty;
		// Stays 0 for a shop Argument other than 3, 4 or 5, so the AllData lookup below then runs
		// with key 0.
		int functionId = 0;
		LocalPlayerInfoData localPlayerInfo = GameMgr.Instance.LocalPlayerInfo;
		System.Collections.Generic.Dictionary<int, FunctionItem> allData = localPlayerInfo.FunctionOpen.AllData;
		switch (Type)
		{
		case 0:
			if (ID == FunctionID.Shop)
			{
				if (Argument == 3)
				{
					functionId = FunctionID.Arena;
				}
				else if (Argument == 5)
				{
					functionId = FunctionID.Gem;
				}
				else if (Argument == 4)
				{
					functionId = FunctionID.Guild;
					// If the guild function has no AllData entry, the block below is skipped and
					// this message is what gets returned.
					if (localPlayerInfo.GuildID == 0)
					{
						result = KeywordsMgr.T("MSG_SHOP_GUILD_UNLOCK");
					}
				}
			}
			else
			{
				functionId = ID;
			}
			break;
		case 1:
			functionId = FunctionID.CommonDungeon;
			break;
		case 2:
			functionId = FunctionID.EliteDungeon;
			break;
		}
		FunctionItem value = null;
		if (allData.TryGetValue(functionId, out value))
		{
			if (!UIManager.Instance.CheckFunction(functionId))
			{
				result = localPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(functionId);
			}
			// The guild message overrides any feature-unlock hint for route 105 when the
			// player is not in a guild.
			if(functionId == FunctionID.Guild)
			{
				if (localPlayerInfo.GuildID == 0)
				{
					result = KeywordsMgr.T("MSG_SHOP_GUILD_UNLOCK");
				}
			}
			else if (functionId == FunctionID.CommonDungeon || functionId == FunctionID.EliteDungeon)
			{
				DungeonItem dungeonItem = new DungeonItem(ID, Argument, true);
				int turn = dungeonItem.Turn;
				// Turn 1 has no earlier turn to point to. For turn 3, the loop looks for a stage
				// with Turn 2 and the same Type as the dungeon.
				if (turn > 1)
				{
					System.Collections.Generic.Dictionary<int, TableBase> tableByName = DataTableMgr.Instance.GetTableByName("scene");
					System.Collections.Generic.Dictionary<int, TableBase>.KeyCollection.Enumerator enumerator = tableByName.Keys.GetEnumerator();
					while (enumerator.MoveNext())
					{
						SceneTable sceneTable = DataTableMgr.Instance.GetSceneTable(enumerator.Current);
						if (sceneTable != null)
						{
							System.Collections.Generic.Dictionary<int, stSceneItem>.ValueCollection.Enumerator stageEnumerator = sceneTable.Items.Values.GetEnumerator();
							while (stageEnumerator.MoveNext())
							{
								stSceneItem stage = stageEnumerator.Current;
								if (stage.Turn == turn - 1 && stage.Type == dungeonItem.Type)
								{
									// Stage Type 1 gets the common label, and any other type gets
									// the elite label.
									string arg = (stage.Type != 1) ? KeywordsMgr.T("SCENE_TYPE_ELITE") : KeywordsMgr.T("SCENE_TYPE_COMMON");
									// Only the first space-separated part of the name is shown, so
									// a name "3-2 Forest" gives "3-2".
									string[] nameParts = stage.Name.Split(' ');
									result = string.Format(KeywordsMgr.T("MSG_UNLOCK_BY_PASS_SCENE"), arg, nameParts[0]);
									// This only leaves the inner loop, so the outer loop keeps
									// scanning scenes and a later match overwrites the result.
									break;
								}
							}
						}
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Starts as true, so the dungeon checks or the function-open check below must find a reason to
	/// lock the path.
	/// </summary>
	public bool CheckUnlock()
	{
		bool result = true;
		int functionId = 0;
		switch (Type)
		{
		case 0:
			if (ID == FunctionID.Shop)
			{
				if (Argument == 4)
				{
					if (GameMgr.Instance.LocalPlayerInfo.GuildID == 0)
					{
						result = false;
					}
					else
					{
						result = true;
					}
					functionId = FunctionID.Guild;
				}
				else if (Argument == 3)
				{
					functionId = FunctionID.Arena;
				}
				else if (Argument == 5)
				{
					functionId = FunctionID.Gem;
				}
			}
			else
			{
				functionId = ID;
			}
			break;
		case 1:
		case 2:
			if (Type == 2)
			{
				functionId = FunctionID.EliteDungeon;
			}
			else
			{
				functionId = FunctionID.CommonDungeon;
			}
			SceneItem sceneItem = new SceneItem(ID);
			if (sceneItem != null)
			{
				// If the scene has no dungeon for Argument, the result stays true and only the
				// function-open check can lock it.
				DungeonItem dungeonItem = sceneItem.GetDungeonItem(Argument);
				if (dungeonItem != null)
				{
					if (sceneItem.Type == SceneData.SCENE_TYPE_ELITE)
					{
						SceneItem playerSceneItem = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetSceneItem(sceneItem.Type, sceneItem.Id);
						if (playerSceneItem != null)
						{
							UnLockItem unLockItemBySceneID = UnLockData.Instance.GetUnLockItemBySceneID(sceneItem.Id);
							if (unLockItemBySceneID != null && unLockItemBySceneID.CheckEnterCondition())
							{
								DungeonItem playerDungeonItem = playerSceneItem.GetDungeonItem(dungeonItem.Id);
								// Open only if the dungeon's turn is not past the player's current
								// turn; with current turn 2, a turn 3 dungeon gives false.
								if (playerDungeonItem != null && playerDungeonItem.Turn <= GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetCurrentTurn(sceneItem.Type))
								{
									result = true;
								}
								else
								{
									result = false;
								}
							}
							else
							{
								result = false;
							}
						}
						else
						{
							result = false;
						}
					}
					else if (sceneItem.Type == SceneData.SCENE_TYPE_COMMON)
					{
						SceneItem playerSceneItem = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetSceneItem(sceneItem.Type, sceneItem.Id);
						DungeonItem playerDungeonItem = null;
						if (playerSceneItem != null)
						{
							playerDungeonItem = playerSceneItem.GetDungeonItem(dungeonItem.Id);
						}
						// A common dungeon counts as open only once the player has a record of it
						// with a nonzero HasPassed.
						if (playerSceneItem != null && playerDungeonItem != null && playerDungeonItem.HasPassed != 0)
						{
							result = true;
						}
						else
						{
							result = false;
						}
					}
				}
			}
			break;
		}
		FunctionItem value = null;
		// A locked feature overrides any earlier true result; a functionId with no entry, such as 0
		// for an unmatched shop argument, leaves the result as is.
		if (GameMgr.Instance.LocalPlayerInfo.FunctionOpen.AllData.TryGetValue(functionId, out value) && !UIManager.Instance.CheckFunction(functionId))
		{
			result = false;
		}
		return result;
	}
}
