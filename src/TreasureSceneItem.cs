/*
 * Holds one treasure-mode island: fixed settings loaded once from the island table, and progress
 * fields that the manager's replies overwrite. The island ID also serves as the difficulty key
 * into the island row's data dictionary. CurrentDungeonID is the dungeon to enter next, and
 * setting it, or its first lazy read, loads the fight scene and enemies from the scene table.
 * CurrentCommonDungeonID tracks the regular dungeon reached while a myst dungeon is the target.
 * CheckUnlock and ResetIsland reach back into the manager held by the local player.
 */
using System.Collections.Generic;

public class TreasureSceneItem
{
	public TreasureSceneItem(int sceneID)
	{
		this.ConfigData(sceneID);
	}


	[NoToLua]
	public int IslandID
	{
		get
		{
			return mIslandID;
		}
	}


	[NoToLua]
	public int DifficultyID
	{
		get
		{
			return mDifficultyID;
		}
	}


	[NoToLua]
	public string DifficultyDescription
	{
		get
		{
			return mDifficultyDescription;
		}
	}


	[NoToLua]
	public int UnLockLevel
	{
		get
		{
			return mUnLockLevel;
		}
	}


	[NoToLua]
	public int PreIslandID
	{
		get
		{
			return mPreIslandID;
		}
	}


	[NoToLua]
	public int RecommendedMight
	{
		get
		{
			return mRecommendedMight;
		}
	}


	[NoToLua]
	public int BestDropID
	{
		get
		{
			return mBestDropID;
		}
	}


	[NoToLua]
	public List<ItemData> DropIDList
	{
		get
		{
			return mDropIDList;
		}
	}


	[NoToLua]
	public List<int> DungeonIDs
	{
		get
		{
			return mDungeonIDs;
		}
	}


	[NoToLua]
	public int MystID
	{
		get
		{
			return mMystID;
		}
		set
		{
			// Only a changed, nonzero ID loads the duration; setting 0 leaves the previous total
			// time in place.
			if (mMystID != value)
			{
				mMystID = value;
				if (mMystID != 0)
				{
					TreasureGameSceneTable treasureGameSceneTable = DataTableMgr.Instance.GetTreasureGameSceneTable(mMystID);
					if (treasureGameSceneTable != null)
					{
						mMystTotalTime = treasureGameSceneTable.Duration;
					}
				}
			}
		}
	}


	[NoToLua]
	public long MystOpenTime
	{
		get
		{
			return mMystOpenTime;
		}
		set
		{
			mMystOpenTime = value;
		}
	}


	[NoToLua]
	public long MystTotalTime
	{
		get
		{
			return mMystTotalTime;
		}
	}


	[NoToLua]
	public bool IsWin
	{
		get
		{
			return mIsWin;
		}
		set
		{
			mIsWin = value;
		}
	}


	[NoToLua]
	public bool IsOpenMyst
	{
		get
		{
			return mIsOpenMyst;
		}
		set
		{
			mIsOpenMyst = value;
		}
	}


	[NoToLua]
	public int PreDungeonID
	{
		get
		{
			return mPreDungeonID;
		}
		set
		{
			mPreDungeonID = value;
		}
	}


	[NoToLua]
	public bool IsPass
	{
		get
		{
			return mIsPass;
		}
		set
		{
			mIsPass = value;
		}
	}


	[NoToLua]
	public int CurrentCommonDungeonID
	{
		get
		{
			// Zero counts as unset and falls back to the first dungeon, which is then cached.
			if (mCurrentCommonDungeonID == 0 && mDungeonIDs != null && mDungeonIDs.Count > 0)
			{
				mCurrentCommonDungeonID = mDungeonIDs[0];
			}
			return mCurrentCommonDungeonID;
		}
		set
		{
			mCurrentCommonDungeonID = value;
		}
	}


	[NoToLua]
	public int CurrentDungeonID
	{
		get
		{
			// A zero ID lazily becomes the first dungeon and loads that dungeon's fight scene and
			// enemies.
			if (mCurrentDungeonID == 0 && mDungeonIDs != null && mDungeonIDs.Count > 0)
			{
				mCurrentDungeonID = mDungeonIDs[0];
				this.SetDungeonInfo();
			}
			return mCurrentDungeonID;
		}
		set
		{
			// Assigning the same ID again skips the scene-table lookup.
			if (mCurrentDungeonID != value)
			{
				mCurrentDungeonID = value;
				this.SetDungeonInfo();
			}
		}
	}


	[NoToLua]
	public int CurrentFightSceneID
	{
		get
		{
			return mCurrentFightSceneID;
		}
	}


	[NoToLua]
	public List<List<int>> Enemy
	{
		get
		{
			return mEnemy;
		}
	}


	[NoToLua]
	public string UnlockConditionDes
	{
		get
		{
			// Builds up to two lines: the pre-island requirement if that island row exists, then
			// the level requirement. Without the row, the text begins with a newline.
			string text = string.Empty;
			TreasureGameIslandTable treasureGameIslandTable = DataTableMgr.Instance.GetTreasureGameIslandTable(mPreIslandID);
			if (treasureGameIslandTable != null)
			{
				string islandName = treasureGameIslandTable.IslandName;
				text = string.Format(KeywordsMgr.T("MSG_TREASURE_PLAY_ISLAND_OPEN_ONLY_DIFF"), islandName);
			}
			text = text + "\n" + string.Format(KeywordsMgr.T("MSG_TREASURE_PLAY_ISLAND_OPEN_ONLY_LEVEL"), mUnLockLevel);
			return text;
		}
	}


	public void Dispose()
	{
	}


	private void ConfigData(int sceneID)
	{
		mIslandID = sceneID;
		// Island and difficulty share one ID, so the row's data dictionary is looked up by the
		// island ID itself.
		mDifficultyID = sceneID;
		TreasureGameIslandTable treasureGameIslandTable = DataTableMgr.Instance.GetTreasureGameIslandTable(mIslandID);
		if (treasureGameIslandTable != null)
		{
			ItemData[] mainOutput = treasureGameIslandTable.MainOutput;
			// The best drop is the first main-output item; an empty array leaves it 0.
			if (mainOutput.Length > 0)
			{
				ItemData itemData = mainOutput[0];
				mBestDropID = itemData.ID;
			}
			Dictionary<int, stTreasureGameIslandParam> data = treasureGameIslandTable.data;
			mDropIDList = new List<ItemData>();
			stTreasureGameIslandParam stTreasureGameIslandParam;
			if (data.TryGetValue(mDifficultyID, out stTreasureGameIslandParam))
			{
				mDifficultyDescription = stTreasureGameIslandParam.LevelName;
				mUnLockLevel = stTreasureGameIslandParam.UnlockLevel;
				mPreIslandID = stTreasureGameIslandParam.PreIslandId;
				mRecommendedMight = stTreasureGameIslandParam.Might;
				ItemData[] dropItemList = stTreasureGameIslandParam.DropItemList;
				for (int i = 0; i < dropItemList.Length; i++)
				{
					mDropIDList.Add(dropItemList[i]);
				}
				// If that key is missing, mDungeonIDs stays null, and the dungeon callbacks would
				// throw.
				mDungeonIDs = stTreasureGameIslandParam.SceneId;
			}
		}
		else
		{
			// An island with no table row gets an empty dungeon list, so the lazy dungeon getters
			// stay at 0.
			mDungeonIDs = new List<int>();
		}
	}


	private void SetDungeonInfo()
	{
		TreasureGameSceneTable treasureGameSceneTable = DataTableMgr.Instance.GetTreasureGameSceneTable(mCurrentDungeonID);
		// An unknown dungeon ID keeps the previous fight scene and enemy list.
		if (treasureGameSceneTable != null)
		{
			mCurrentFightSceneID = treasureGameSceneTable.FightScene;
			mEnemy = treasureGameSceneTable.Opponent;
		}
	}


	public void ResetIsland()
	{
		// These fields are written directly, bypassing the MystID setter, so MystTotalTime and
		// IsPass keep their values.
		mMystID = 0;
		mMystOpenTime = 0L;
		mPreDungeonID = 0;
		if (mDungeonIDs != null && mDungeonIDs.Count > 0)
		{
			mCurrentCommonDungeonID = mDungeonIDs[0];
			// Assigned through the setter so the fight scene and enemies follow the first dungeon.
			this.CurrentDungeonID = mDungeonIDs[0];
		}
		// Also removes this island from the manager's entered list, which must already exist.
		GameMgr.Instance.LocalPlayerInfo.SceneMgr.TreasurePlaySceneMgr.EnterList.Remove(mIslandID);
	}


	public bool CheckUnlock()
	{
		bool result = false;
		LocalPlayerInfoData localPlayerInfo = GameMgr.Instance.LocalPlayerInfo;
		// Unlocking needs the player's level and a passed pre-island; a pre-island ID that matches
		// no island leaves the level as the only test. Example: level 30 against UnLockLevel 25,
		// with the pre-island not passed, gives false.
		if (localPlayerInfo.Level >= mUnLockLevel)
		{
			result = true;
		}
		TreasureSceneItem island = localPlayerInfo.SceneMgr.TreasurePlaySceneMgr.GetIsland(mPreIslandID);
		if (island != null && !island.IsPass)
		{
			result = false;
		}
		return result;
	}


	private int mIslandID;


	private int mDifficultyID;


	private string mDifficultyDescription;


	private int mUnLockLevel;


	private int mPreIslandID;


	private int mRecommendedMight;


	private int mBestDropID;


	private List<ItemData> mDropIDList;


	private List<int> mDungeonIDs;


	private bool mIsPass;


	private int mMystID;


	private long mMystOpenTime;


	private long mMystTotalTime;


	private bool mIsOpenMyst;


	private int mPreDungeonID;


	private int mCurrentCommonDungeonID;


	private int mCurrentDungeonID;


	private int mCurrentFightSceneID;


	private List<List<int>> mEnemy;


	private bool mIsWin;
}
