/*
 * Keeps the client-side state of guild training: the training slots, the members currently
 * training and how often each was sped up, the speed-up records, and a map of trainer IDs. The
 * constructor builds the trainer map from data tables. Each request method sends an RPC only when
 * a single shared busy flag is clear. Each callback clears the flag, replaces the stored lists
 * with the response contents in order, and dispatches an event for the UI. The speed-up callback
 * also shows a popup for the chosen member and plays any rewards one by one.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class GuildTrainingData
{
	public const int State_Lock_Training = -1;				//未开放
	public const int State_Before_Training = 0;				//待训练
	public const int State_Doing_Training = 1;				//训练中
	public const int State_After_Training = 2;				//已完成
	public static int TRAINING_CHANGE_COST = 200; 			//更换训练师费用

	public const int GetState = 0;
	public const int RefreshMid = 1;
	public const int RefreshBottom = 2;
	public const int ChangeNpc = 3;
	public const int GetReward = 4;
	public const int StartTraining = 5;
	public const int SelectHero = 6;

	/// <summary>
	/// One flag guards every request method, so any request in flight blocks all the others until
	/// its callback runs.
	/// </summary>
	bool mbRequesting;
	List<GuildTrainingInfo> mGuildTrainingInfos = new List<GuildTrainingInfo>();
	List<GuildMemberData> mTrainingMember = new List<GuildMemberData>();
	int mAcceleratedOtherNum;
	List<string> mNameList = new List<string>();
	List<SpeedUpRecord> mSpeedUpRecords = new List<SpeedUpRecord>();
	int mHaveAccelerateTimesNum;
	int totalNum;
	Dictionary<int, List<int>> mTrainerIDs = new Dictionary<int, List<int>>();

	public GuildTrainingData()
	{
		ConfigTrainerList();
	}

	public List<GuildTrainingInfo> GuildTrainingInfos
	{
		get { return mGuildTrainingInfos; }
	}

	public List<GuildMemberData> TrainingMember
	{
		get { return mTrainingMember; }
	}

	public List<string> NameList
	{
		get 
		{
			if (mNameList == null)
			{
				mNameList = new List<string>();
			}
			return mNameList; 
		}
	}

	public List<SpeedUpRecord> SpeedUpRecords
	{
		get 
		{ 
			if (mSpeedUpRecords == null)
			{
				mSpeedUpRecords = new List<SpeedUpRecord>();
			}
			return mSpeedUpRecords; 
		}
	}

	public Dictionary<int, List<int>> TrainerIDs
	{
		get { return mTrainerIDs; }
	}

	public int AcceleratedOtherNum
	{
		get { return mAcceleratedOtherNum; }
		set { mAcceleratedOtherNum = value; }
	}

	public int HaveAccelerateTimesNum{get{return mHaveAccelerateTimesNum;}}

	/// <summary>
	/// 计算可以花费的金币总额
	/// </summary>
	/// <returns>The coin count.</returns>
	public int CostCoinCount()
	{
		int TrainingCount = 0;
		for (int i = 0; i < GuildTrainingInfos.Count; i++)
		{
			if (GuildTrainingInfos[i].TrainingState == State_Doing_Training)
			{
				TrainingCount++;
			}
		}

		FellowTrainingFieldSchedulingTable fellowTrainFieldSchedul = DataTableMgr.Instance.GetFellowTrainingFieldSchedulingTable(TrainingCount + 1);
		int CoinCount = 0;

		for (int i = 0; i < fellowTrainFieldSchedul.TrainingCost.Length; i++)
		{
			if (fellowTrainFieldSchedul.TrainingCost[i].ID == (int)EItemID.PRESTIGE)
			{
				CoinCount += fellowTrainFieldSchedul.TrainingCost[i].Count;
			}
		}

		return CoinCount;
	}

	/// <summary>
	/// 获取所有菜单的训练师数据
	/// </summary>
	void ConfigTrainerList()
	{
		mTrainerIDs.Clear();
		List<int> labelIDs = new List<int>();

		Dictionary<int, TableBase> lDicTable = DataTableMgr.Instance.GetTableByName("fellow_training");
		foreach (KeyValuePair<int, TableBase> item in lDicTable)
		{
			FellowTrainingTable table = item.Value as FellowTrainingTable;
			if (table != null)
			{
				List<int> npcIDs = new List<int>();

				List<List<int>> pool = table.TrainingNPCPool;
				for (int i = 0; i < pool.Count; i++)
				{
					if (pool[i].Count > 0)
					{
						int id = pool[i][0];
						FellowTrainingNpcPoolTable poolItem = DataTableMgr.Instance.GetFellowTrainingNpcPoolTable(id);
						if (poolItem != null)
						{
							Dictionary<int, int> fellowData = poolItem.FellowData;
							foreach (int fellowID in fellowData.Keys)
							{
								if (!labelIDs.Contains(fellowID))
								{
									labelIDs.Add(fellowID);
									npcIDs.Add(fellowID);
								}
							}
						}
					}
				}

				if (npcIDs.Count > 0)
				{
					mTrainerIDs.Add(item.Key, npcIDs);
				}
			}
		}
	}

	/// <summary>
	/// 查看伙伴是否已经处于训练状态
	/// </summary>
	/// <param name="actor">Actor.</param>
	public bool IsTraining(PlayerActor actor)
	{
		for (int i = 0; i < mGuildTrainingInfos.Count; i++)
		{
			GuildTrainingInfo tmpInfo = mGuildTrainingInfos[i];
			if (tmpInfo.TrainingState == State_Doing_Training)
			{
				if (tmpInfo.MyFellow == null)
					continue;
				if (tmpInfo.MyFellow.ID == actor.ID)
				{
					return true;
				}
			}
		}
		return false;
	}

	public bool IsRequesting
	{
		get { return mbRequesting; }
		set { mbRequesting = value; }
	}


	/// <summary>
	/// Linear search over the current training list. Returns null when the ID is not there.
	/// </summary>
	public GuildMemberData GetTrainingMember(long memberID)
	{
		for (int i = 0; i < mTrainingMember.Count; i++)
		{
			GuildMemberData tmpMember = mTrainingMember[i];
			if (tmpMember.ID == memberID)
			{
				return tmpMember;
			}
		}
		return null;
	}

	/// <summary>
	/// Pairwise swap sort. A member sped up 6 or more times is moved behind one below 6. Among two
	/// members below 6, the earlier TrainEndTime comes first. Pairs where both are at 6 or more are
	/// left as they are. For example, counts (6, 2) swap, and ends (500, 300) with both counts
	/// below 6 swap too.
	/// </summary>
	void SortTrainingMembers()
	{
		for (int i = 0; i < mTrainingMember.Count - 1; i++)
		{
			for (int j = i + 1; j < mTrainingMember.Count; j++)
			{
				GuildMemberData tmpMember1 = mTrainingMember[i];
				GuildMemberData tmpMember2 = mTrainingMember[j];

				if (tmpMember1.BeAcceleratedCount >= 6 && tmpMember2.BeAcceleratedCount < 6)
				{
					GuildMemberData member = tmpMember1;
					mTrainingMember[i] = tmpMember2;
					mTrainingMember[j] = member;
				}
				else if (tmpMember1.BeAcceleratedCount < 6 && tmpMember2.BeAcceleratedCount < 6)
				{
					if (tmpMember1.TrainEndTime > tmpMember2.TrainEndTime)
					{
						GuildMemberData member = tmpMember1;
						mTrainingMember[i] = tmpMember2;
						mTrainingMember[j] = member;
					}
				}
			}
		}
	}

	#region Request
	/// <summary>
	/// Returns 1 without sending when busy, and 0 once sent.
	/// </summary>
	public int RequestTrainingState()
	{
		if (mbRequesting) return 1;
		mbRequesting = true;
		GameMgr.Instance.rpc.Call("fellow_training_get_status", new object[] { }, OnRequestTrainingState);
		return 0;
	}

	/// <summary>
	/// On success, the slot list is replaced in response order. The event always carries 0,
	/// whatever retCode was.
	/// </summary>
	void OnRequestTrainingState(JSONObject response)
	{
		mbRequesting = false;
		int retCode = (Int32)response[0].n;
		if (retCode == 0)
		{
			JSONObject robInfo = response[1];
			if (mGuildTrainingInfos.Count > 0)
			{
				mGuildTrainingInfos.Clear();
			}
			for (int i = 0; i < robInfo.Count; i++)
			{
				GuildTrainingInfo info = new GuildTrainingInfo();
				info.Parse(robInfo[i]);
				mGuildTrainingInfos.Add(info);
			}
		}
		EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.GetTraningState, 0));
	}

	public int RequestTrainingAcceleratedState()
	{
		if (mbRequesting) return 1;
		mbRequesting = true;
		GameMgr.Instance.rpc.Call("fellow_training_speed_up_info", new object[] { }, OnRequestTrainingAcceleratedState);
		return 0;
	}

	/// <summary>
	/// The payload is [[otherNum, records], members]. Each record is [type, cid, nickname] and each
	/// member entry is [id, train end, speed-up count]. mHaveAccelerateTimesNum counts the members
	/// whose count is below 6.
	/// </summary>
	void OnRequestTrainingAcceleratedState(JSONObject response)
	{
		mbRequesting = false;
		int retCode = (Int32)response[0].n;
		if (retCode == 0)
		{
			JSONObject jsonData = response[1];

			JSONObject otherData = jsonData[0];
			mAcceleratedOtherNum = (Int32)otherData[0].n;
			mNameList.Clear();
			mSpeedUpRecords.Clear();
			JSONObject arrayNames = otherData[1];
			for (int i = 0; i < arrayNames.Count; i++)
			{
				JSONObject name = arrayNames[i];
				SpeedUpRecord record = new SpeedUpRecord();
				record.Type = (Int32)name[0].n;
				record.Cid = name[1].n;
				record.NickName = name[2].str;
				mSpeedUpRecords.Add(record);
			}

			mTrainingMember.Clear();
			JSONObject arrayMember = jsonData[1];
			mHaveAccelerateTimesNum = 0;

			GuildItem guildItem = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem;
			for (int i = 0; i < arrayMember.Count; i++)
			{
				// Requires a current guild containing every listed ID. The returned guild member
				// objects are updated in place and shared with the guild's own list.
				GuildMemberData member = guildItem.GetMember(arrayMember[i][0].n);
				member.TrainEndTime = arrayMember[i][1].n;
				member.BeAcceleratedCount = (Int32)arrayMember[i][2].n;
				if (member.BeAcceleratedCount < 6)
				{
					mHaveAccelerateTimesNum++;
				}
				mTrainingMember.Add(member);
			}

			SortTrainingMembers();
		}
		EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.GetTrainingAlloState, retCode));
	}

	public int RequestAccelerateTraining(long memberID)
	{
		if (mbRequesting) return 1;
		mbRequesting = true;
		// Kept so the callback can tell which returned member the popup should name.
		mAccelerateMemberID = memberID;
		GameMgr.Instance.rpc.Call("fellow_training_speed_up", memberID, OnRequestAccelerateTraining);
		return 0;
	}
	long mAccelerateMemberID;
	/// <summary>
	/// Parses like the state callback but leaves mNameList untouched. It also reads rewards from
	/// the third payload element. rewards starts empty, so a failed call shows nothing.
	/// </summary>
	void OnRequestAccelerateTraining(JSONObject response)
	{
		mbRequesting = false;
		ProtoItemInfo[] rewards = new ProtoItemInfo[0];
		int retCode = (Int32)response[0].n;
		if (retCode == 0)
		{
			JSONObject jsonData = response[1];

			JSONObject otherData = jsonData[0];
			mAcceleratedOtherNum = (Int32)otherData[0].n;
			mSpeedUpRecords.Clear();
			JSONObject arrayNames = otherData[1];
			for (int i = 0; i < arrayNames.Count; i++)
			{
				JSONObject name = arrayNames[i];
				SpeedUpRecord record = new SpeedUpRecord();
				record.Type = (Int32)name[0].n;
				record.Cid = name[1].n;
				record.NickName = name[2].str;
				mSpeedUpRecords.Add(record);
			}

			mTrainingMember.Clear();
			JSONObject arrayMember = jsonData[1];
			mHaveAccelerateTimesNum = 0;

			GuildItem guildItem = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem;
			for (int i = 0; i < arrayMember.Count; i++)
			{
				GuildMemberData member = guildItem.GetMember(arrayMember[i][0].n);
				member.TrainEndTime = arrayMember[i][1].n;
				member.BeAcceleratedCount = (Int32)arrayMember[i][2].n;
				if (member.BeAcceleratedCount < 6)
				{
					mHaveAccelerateTimesNum++;
				}

				mTrainingMember.Add(member);

				if (mAccelerateMemberID == member.ID)
				{
					UIManager.Instance.MessagePopUp(string.Format(KeywordsMgr.T("MSG_GUILD_TRAIN_ACCELERATED_MEMBER"), member.Name));
				}
			}
	
			rewards = ProtoItemInfo.ParseArray(jsonData[2]);

			SortTrainingMembers();
		}
		// The event fires before the rewards are processed, so listeners see the refreshed lists
		// first.
		EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.GetTrainingAlloState, retCode));

		//字符显示奖励
		if (rewards.Length > 0)
		{
			RewardProcess.ProcessReward(RewardFrom.Unknown, rewards, true, 
				(diffs, extra) =>
			{
				// Runs the coroutine on the GameMgr instance, with the item differences from
				// reward processing converted to VirtualItem.
				GameMgr.Instance.StartCoroutine(
					ShowGet(PocHelper.ConvertArray<ProtoItemInfo, VirtualItem>(diffs, VirtualItem.Creator)));
			});
		}
	}

	/// <summary>
	/// Waits one second before each popup, so three items appear at 1, 2 and 3 seconds.
	/// </summary>
	IEnumerator ShowGet(VirtualItem[] mItem)
	{
		for (int i = 0; i < mItem.Length; i++)
		{
			yield return new UnityEngine.WaitForSeconds(1.0f);
			UIMessage.Instance.MessagePopUp(mItem[i]);
		}
		yield return 1;
	}
	#endregion
}

/// <summary>
/// A VirtualItem that carries a settable must-drop flag.
/// </summary>
public class TrainingItem : VirtualItem
{
	bool mIsMustDrop;
	public TrainingItem(int id) : base(id)
	{

	}

	public bool IsMustDrop
	{
		set{ mIsMustDrop = value; }
		get{ return mIsMustDrop; }
	}
}

/// <summary>
/// One entry of the speed-up history, filled from a [type, cid, nickname] array in the speed-up
/// responses.
/// </summary>
public class SpeedUpRecord
{
	public int Type;
	public long Cid;
	public string NickName;
}
