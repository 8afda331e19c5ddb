/// <summary>
/// Describes one way to obtain an item and whether the local player can use it.
/// </summary>
public class PathInfo
{
	public int Type;

	public int ID;

	public int Argument;

	public string Description;

	public bool IsUnlock;

	/// <summary>
	/// Returns an empty string when nothing blocks the route.
	/// </summary>
	public string GetUnlockDes()
	{
		string result = string.Empty;
		int num = 0;
		LocalPlayerInfoData localPlayerInfo = GameMgr.Instance.LocalPlayerInfo;
		System.Collections.Generic.Dictionary<int, FunctionItem> allData = localPlayerInfo.FunctionOpen.AllData;
		switch (Type)
		{
		case 0:
			if (ID == 101)
			{
				if (Argument == 3)
				{
					num = 102;
				}
				else if (Argument == 5)
				{
					num = 107;
				}
				else if (Argument == 4)
				{
					num = 105;
					if (localPlayerInfo.GuildID == 0)
					{
						result = KeywordsMgr.T("MSG_SHOP_GUILD_UNLOCK");
					}
				}
			}
			else
			{
				num = ID;
			}
			break;
		case 1:
			num = 121;
			break;
		case 2:
			num = 114;
			break;
		}
		FunctionItem value = null;
		if (allData.TryGetValue(num, out value))
		{
			if (!UIManager.Instance.CheckFunction(num))
			{
				result = localPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(num);
			}
			// The guild message overrides any feature-unlock hint for route 105 when the
			// player is not in a guild.
			if(num == 105)
			{
				if (localPlayerInfo.GuildID == 0)
				{
					result = KeywordsMgr.T("MSG_SHOP_GUILD_UNLOCK");
				}
			}
			else if (num == 121 || num == 114)
			{
				DungeonItem dungeonItem = new DungeonItem(ID, Argument, true);
				int turn = dungeonItem.Turn;
				// A first-turn stage (Turn 1 or lower) gets no stage hint, keeping the feature
				// hint or an empty string.
				if (turn > 1)
				{
					System.Collections.Generic.Dictionary<int, TableBase> tableByName = DataTableMgr.Instance.GetTableByName("scene");
					System.Collections.Generic.Dictionary<int, TableBase>.KeyCollection.Enumerator enumerator = tableByName.Keys.GetEnumerator();
					while (enumerator.MoveNext())
					{
						SceneTable sceneTable = DataTableMgr.Instance.GetSceneTable(enumerator.Current);
						if (sceneTable != null)
						{
							System.Collections.Generic.Dictionary<int, stSceneItem>.ValueCollection.Enumerator enumerator2 = sceneTable.Items.Values.GetEnumerator();
							while (enumerator2.MoveNext())
							{
								stSceneItem current = enumerator2.Current;
								// A stage with Turn t is unlocked by passing the stage of the same
								// type with Turn t-1; for Turn 3 the hint names the Turn 2 stage.
								if (current.Turn == turn - 1 && current.Type == dungeonItem.Type)
								{
									string arg = (current.Type != 1) ? KeywordsMgr.T("SCENE_TYPE_ELITE") : KeywordsMgr.T("SCENE_TYPE_COMMON");
									string[] array = current.Name.Split(' ');
									// Only the first space-separated part of the scene name is put
									// in the hint.
									result = string.Format(KeywordsMgr.T("MSG_UNLOCK_BY_PASS_SCENE"), arg, array[0]);
									// This break leaves only the inner loop, so the outer loop
									// keeps scanning and a later match overwrites the hint.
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

	public bool CheckUnlock()
	{
		bool result = true;
		int num = 0;
		switch (Type)
		{
		case 0:
			if (ID == 101)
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
					num = 105;
				}
				else if (Argument == 3)
				{
					num = 102;
				}
				else if (Argument == 5)
				{
					num = 107;
				}
			}
			else
			{
				num = ID;
			}
			break;
		case 1:
		case 2:
			if (Type == 2)
			{
				num = 114;
			}
			else
			{
				num = 121;
			}
			SceneItem sceneItem = new SceneItem(ID);
			if (sceneItem != null)
			{
				DungeonItem dungeonItem = sceneItem.GetDungeonItem(Argument);
				if (dungeonItem != null)
				{
					if (sceneItem.Type == 2)
					{
						SceneItem sceneItem2 = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetSceneItem(sceneItem.Type, sceneItem.Id);
						if (sceneItem2 != null)
						{
							UnLockItem unLockItemBySceneID = UnLockData.Instance.GetUnLockItemBySceneID(sceneItem.Id);
							if (unLockItemBySceneID != null && unLockItemBySceneID.CheckEnterCondition())
							{
								DungeonItem dungeonItem2 = sceneItem2.GetDungeonItem(dungeonItem.Id);
								// An elite stage counts as unlocked once its turn is no later than
								// the player's current turn for that scene type.
								if (dungeonItem2 != null && dungeonItem2.Turn <= GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetCurrentTurn(sceneItem.Type))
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
					else if (sceneItem.Type == 1)
					{
						SceneItem sceneItem3 = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetSceneItem(sceneItem.Type, sceneItem.Id);
						DungeonItem dungeonItem3 = null;
						if (sceneItem3 != null)
						{
							dungeonItem3 = sceneItem3.GetDungeonItem(dungeonItem.Id);
						}
						// A common stage needs HasPassed to be nonzero on the player's own copy.
						if (sceneItem3 != null && dungeonItem3 != null && dungeonItem3.HasPassed != 0)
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
		// A locked feature overrides any earlier true result; a num with no entry, such as 0 for
		// an unmatched shop argument, leaves the result as is.
		if (GameMgr.Instance.LocalPlayerInfo.FunctionOpen.AllData.TryGetValue(num, out value) && !UIManager.Instance.CheckFunction(num))
		{
			result = false;
		}
		return result;
	}
}
