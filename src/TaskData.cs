/*
 * Defines the numeric task-type codes and which of them can be tracked, plus a task entry that
 * loads its static settings from the task data table for a given ID. ConfigTaskItem fills the
 * name, level, condition, target, score, rewards and jump path from that table row, and marks the
 * task active by comparing the task level with the local player's level. Progress is kept in Data
 * and completion in IsDone, both set from outside, and GetTaskStatus turns them into display text.
 * Track, GetStatus and Dispose forward to Lua functions that must first be assigned through the
 * write-only setters, and each call passes the assigned Lua task table.
 */
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// 任务类型定义
/// </summary>
public class TaskIDs
{
	/// <summary>
	/// Codes are matched against the TaskType column that ConfigTaskItem copies into mType. The
	/// numbering has gaps: 31, 35 and 43 to 45 have no constant here. The TYPE_ codes share one
	/// number space with the TASK_ codes.
	/// </summary>
	public const int TASK_SUMMON_FELLOW			= 1;	 // 招募伙伴（白、绿、蓝、紫、橙（映射31、32、33）、金（映射34））
	public const int TASK_QUALITY_UP			= 2;	 // 伙伴进阶（绿、蓝、紫、金）
	public const int TASK_DUNGEON_PASS			= 3;	 // 试炼
	public const int TASK_LEAGUE_LV_UP			= 4;	 // 公会等级（该任务已停用）
	public const int TASK_LEAGUE_LV_UP_2		= 5;	 // 公会等级（该任务已停用）
	public const int TASK_FELLOW_STAR			= 6;	 // 伙伴星级
	public const int TASK_DUNGEON_STAR			= 7;	 // 副本星级获取
	public const int TASK_ONLINE_DURATION		= 8;	 // 在线时长（，该任务已停用）
	public const int TASK_RECEIVE_STAMINA		= 9;	 // 领取体力(每日类型)
	public const int TASK_DUNGEON_PASS_2		= 10;	 // 主线/精英副本挑战
	public const int TASK_DUNGEON_TIMES			= 11;	 // 挑战精英副本次数
	public const int TASK_ARENA_TIMES			= 12;	 // 竞技场
	public const int TASK_SKILL_LV_UP_TIMES		= 13;	 // 技能升级（该任务已停用）
	public const int TASK_LOTTERY_TIMES			= 14;	 // 抽取(普通抽取和金币抽取)
	public const int TASK_SHOP_TIMES			= 15;	 // 商店
	public const int TASK_MONTH_CARD			= 16;	 // 尊享卡
	public const int TASK_CURRENCY_TIMES		= 17;	 // 抽取金币类型(每日+周)
	public const int TASK_DUNGEON_SPECIFIED_TIMES = 18;	 // 副本制定次数挑战（该任务已停用）
	public const int TASK_DUNGEON_SWEEP_TIMES	= 19;	 // 副本扫荡
	public const int TASK_EQUIP_BUILD_TIMES		= 20;	 // 打造装备
	public const int TASK_ENCHANT_TIMES			= 21;	 // 强化打造
	public const int TASK_DUNGEON_TIMES_2		= 22;    // 活动副本挑战
	public const int TASK_EQUIP_NUMBER			= 23;    // 穿戴装备数量
	public const int TASK_EQUIP_MASTER_LEVEL	= 24;    // 装备大师等级
	public const int TASK_EQUIP_GROUP			= 25;    // 装备套装(白、绿、蓝、紫、橙（映射31、32、33）)
	public const int TASK_EQUIP_STRENGTH_TIMES	= 26;	 // 装备强化
	public const int TASK_FELLOW_GREW_TIMES		= 27;    // 培养伙伴
	public const int TASK_EQUIP_STRENGTH_TIMES_2 = 28;   // 装备强化
	public const int TASK_EQUIP_REFINE_TIMES	= 29;    // 装备炼化
	public const int TASK_AREAN_RANK			= 30;    // 竞技场排名（该任务已停用）
	public const int TASK_GUILD_CONTRIBUTION_TIMES = 32; // 公会贡献（该任务已停用）
	public const int TASK_GEM_LEVEL_UP_TIMES	= 33;	 // 宝石升级
	public const int TASK_GEM_BLESS_TIMES		= 34;	 // 宝石祝福
	public const int TASK_CHALLENGE_HEIGHTEST   = 36;	 // 快速战斗最高层
	public const int TASK_CHALLENGE_TIMES		= 37;	 // 通过快速战斗挑战副本的次数
	public const int TASK_TRADE_TIMES			= 38;	 // 交易功能使用的次数
	public const int TASK_RESOURCES_DUNGEON_TIMES = 39;	 // 资源本关卡挑战次数+资源本扫荡次数
	public const int TASK_CREATE_DAYS			= 40;	 // 角色创建X天后登录游戏（该任务已停用）
	public const int TASK_BADGE_PLAYING_TIMES   = 41;	 // 徽章排名赛进入次数
	public const int TASK_WORLD_EXPLORE_TIMES	= 42;    // 大航海探险次数
	public const int TASK_SEA_BATTLE_TIMES		= 46;    // 海洋争霸战次数
	public const int TASK_TREASURE_SHIP_TIMES   = 47;	 // 夺宝次数
	public const int TASK_WORLD_OF_ADVENTURE_TIMES = 48; // 大航海冒险次数
	public const int TASK_WORLD_OF_ADVENTURE_HEIGHTEST = 49;// 大航海冒险最高关卡
	public const int TYPE_DAILY_QUEST_50		= 50;    //完成讨伐仙途魔族的入侵次数
	public const int TYPE_DAILY_QUEST_51		= 51;    //完成主线副本挑战次数
	public const int TYPE_DAILY_QUEST_52		= 52;    //完成活动副本（除主线，挑战，精英） 挑战次数
	public const int TYPE_DAILY_QUEST_53		= 53;    //完成竞技场挑战次数
	public const int TYPE_DAILY_QUEST_54		= 54;    //完成扫荡副本（扫主线，精英）次数（资源、活动扫荡分别替换id为49、52）
	public const int TYPE_DAILY_QUEST_55		= 55;    //完成赏金首领副本挑战次数
	public const int TYPE_DAILY_QUEST_56		= 56;    //在转盘抽奖中抽取钻石 结果为奖励次数
	public const int TYPE_DAILY_QUEST_57		= 57;    //在转盘抽奖中抽取徽章
	public const int TYPE_DAILY_QUEST_58		= 58;    //使用钻石付款次数
	public const int TYPE_ACCELERATED_TRAINING	= 59; //每天完成加速修行获得的奖励
	public const int TYPE_CUMULATIVE_GOLD_COST	= 61; //消耗金币累计结果
	public const int TYPE_TRAINING_TIMES		= 60; //修行次数累计
	public const int TYPE_EXPLORE_OPEN_BOX  	= 62; //探索中开启宝箱累计次数
	public const int TYPE_CUMULATIVE_COST		= 63; //消耗道具累计
	public const int TASK_CROSS_SERVER_ARENA_TIMES	= 64;	 //跨服竞技场

	// 该类型任务是否可以追踪
	public static bool CanTrack(int typeId)
	{
		// Returns false for exactly the ten listed types and true for every other value, including
		// numbers with no constant such as 31. For example, CanTrack(9) is false and CanTrack(12)
		// is true.
		return typeId != TASK_LEAGUE_LV_UP
			&& typeId != TASK_LEAGUE_LV_UP_2
			&& typeId != TASK_ONLINE_DURATION
			&& typeId != TASK_RECEIVE_STAMINA
			&& typeId != TASK_MONTH_CARD
			&& typeId != TASK_EQUIP_NUMBER
			&& typeId != TASK_EQUIP_GROUP
			&& typeId != TASK_CREATE_DAYS
			&& typeId != TYPE_CUMULATIVE_COST
			&& typeId != TYPE_CUMULATIVE_GOLD_COST;
	}
}

// 每日任务
/// <summary>
/// 任务条目管理类：
/// 1.设置任务完成条件、完成目标、完成度
/// 2.生成任务包含的物品列表
/// 3.关联界面跳转的路径
/// </summary>
public class TaskItem 
{
	/// <summary>
	/// Copied from the table row's id, so it stays 0 when the requested ID is not found in the
	/// table.
	/// </summary>
	protected int mID; // 任务ID
	/// <summary>
	/// Task type code; GetTaskStatus switches on this, not on the ID.
	/// </summary>
	protected int mType;
	protected string mName;
	protected int mLevel;
	protected string mDescription;
	protected string mIcon;

	/// <summary>
	/// GetTaskStatus uses this flag to choose between the two messages of each yes/no type.
	/// </summary>
	protected bool mIsDone = false;     // 是否完成
	protected bool mIsActive = false;   // 是否激活
	protected int mQuestType;           // 任务类别
	protected int mSequence;            // 任务顺序
	protected bool mIsGetReward = false;
	/// <summary>
	/// Current progress, shown as the left number in the "(data/target)" status text.
	/// </summary>
	protected int mData = 0;// 任务值
	/// <summary>
	/// mTarget comes from TaskValue[1] and mCondition from TaskValue[0]. Both stay unchanged (0 on
	/// a new task) when the table list has fewer than two values.
	/// </summary>
	protected int mTarget;  // 目标值
	protected int mCondition;// 事件条件值
	/// <summary>
	/// Reward items without any TaskScore entry; this is null after Dispose.
	/// </summary>
	protected List<VirtualItem> mReward; // 任务奖励
	protected int mTaskScore;            // 每个任务对应的积分
	/// <summary>
	/// Null unless the first location id resolves to a path row.
	/// </summary>
	protected PathInfo mTaskPath; // 查看后往哪里走,仅对本地有效

	/// <summary>
	/// Lua callbacks and the table passed to them. They can only be set from outside, through the
	/// write-only properties below.
	/// </summary>
	private LuaFunction mLuaTrack;
	private LuaFunction mLuaGetStatus;
	private LuaFunction mLuaDispose; 
	private LuaTable mLuaTaskTable;

    protected TaskItem(int ID)
    {
        ConfigTaskItem(ID);
    }

    /// <summary>
    /// Progress is stored after configuration has filled the static fields.
    /// </summary>
    protected TaskItem(int ID, int data)
    {
        ConfigTaskItem(ID);
        mData = data;
    }

    public int ID
    {
        get { return mID; }
    }
    
	public int Type
	{
		get { return mType; }
	}
    public string Name
    {
		get { return mName; }
    }

	public int Level
	{
		get { return mLevel; }
	}

    public string Description
    {
		get { return mDescription; }
    }

    public string Icon
    {
		get { return mIcon; }
    }

	public bool IsGetReward
	{
		get { return mIsGetReward;  }
		set { mIsGetReward = value; }
	}

	// 是否完成
	public bool IsDone
	{
		get { return mIsDone; }
		set { mIsDone = value; }
	}

	// 是否可以完成
	public bool IsActive
	{
		get { return mIsActive; }
		set { mIsActive = value; }
	}

	public int QuestType
	{
		get { return mQuestType; }
	}
	public int Sequence
	{
		get { return mSequence;  }
	}
	public int Data
	{
		get { return mData; }
		set { mData = value; }
	}

	public int Target
	{
		get { return mTarget; }
	}
	public int Condition
	{
		get { return mCondition; }
	}

	// 奖励物品列表
	public VirtualItem[] Reward
	{
		get 
		{
			// ToArray builds a new array on every call, so editing the result leaves the task's
			// list unchanged. mReward is null after Dispose, so read this only before disposing.
			return mReward.ToArray(); 
		}
	}

	// 此任务对应的积分值
	public int TaskScore
	{
		get { return mTaskScore; }
	}

	// 查看任务后系统往此方向走
	public PathInfo TaskPath
	{ get { return mTaskPath; } }

	/// <summary>
	/// Write-only. Track, GetStatus and Dispose skip their Lua call while the matching function is
	/// null, and each call passes the table set here as its only argument.
	/// </summary>
	public LuaFunction LuaTrack { set { mLuaTrack = value; } }
	public LuaFunction LuaGetStatus { set { mLuaGetStatus = value; } }
	public LuaFunction LuaDispose { set { mLuaDispose = value; } }
	public LuaTable LuaTaskTable { set { mLuaTaskTable = value; } }

	/// <summary>
	/// Builds a base TaskItem whose Initialize, UpdateData, CheckCondition and CompleteTask hooks
	/// do nothing, with progress taken from data.
	/// </summary>
	public static TaskItem Creator(int ID, int data)
	{
		TaskItem task = new TaskItem(ID, data);
		return task;
	}

    // 任务配置
    public void ConfigTaskItem(int ID)
    {
        // A new list is created first, so Reward returns an empty array even when the ID is
        // missing from the table.
        mReward = new List<VirtualItem>();

        TaskInfoTable task = DataTableMgr.Instance.GetTaskInfoTable(ID);
        // This is read before the null check, so the local player info must be available even for
        // an unknown ID.
        int playerLevel = GameMgr.Instance.LocalPlayerInfo.Level;
		if (task !=  null)
		{
			mID = task.id;
			mDescription = task.Des;
			mIcon = task.Icon;
			mName = task.Name;
			mLevel = task.Level;
			mQuestType = task.QuestType;
			mSequence = task.TaskSeq;
            mType = task.TaskType;
            
            // 设置任务是否已经激活
            if (playerLevel >= task.Level)
            {
                IsActive = true;
            }
            else
            {
                IsActive = false;
            }

            List<int> taskValue = task.TaskValue;
            // At least two values are needed. For example, TaskValue [3, 20] gives condition 3 and
            // target 20.
            if (taskValue != null && taskValue.Count > 1)
            {
                mCondition = taskValue[0];
                mTarget = taskValue[1];
            }

            mTaskScore = task.TaskScore;

            
            // The loop condition also covers a null reward array, which leaves the list empty.
            for (int i = 0; task.TaskReward != null && i < task.TaskReward.Length; i++)
            {
                ItemData data = task.TaskReward[i];
                int itemType = data.Type;
                int itemID = data.ID;
                int itemCount = data.Count;
                // Reward entries with the TaskScore item ID are left out of the item list. The
                // score itself comes from the TaskScore column into mTaskScore.
                if (itemID != (int)EItemID.TaskScore)
                {
                    mReward.Add(VirtualItem.Creator(itemID, itemType, itemCount));
                }
            }

            List<int> locations = task.Location;
			// Only the first location id is used.
			if (locations.Count > 0)
			{
				ItemPathTable taskpath = DataTableMgr.Instance.GetItemPathTable(locations [0]);
				if (taskpath != null)
				{
					mTaskPath = new PathInfo ();
					mTaskPath.Description = taskpath.Description;
					// The path location is a colon-separated list of integers. "5:12:3" gives Type
					// 5, ID 12 and Argument 3, while "5" sets only Type. int.Parse throws on a
					// segment that is not a number.
					string[] locationValues = taskpath.Location.Split (':');
					// If the first value is 100 or more, the path keeps only its description, and
					// Type, ID and Argument stay at their defaults.
					if (int.Parse (locationValues [0]) < 100)
					{
						mTaskPath.Type = int.Parse (locationValues [0]);
						if (locationValues.Length > 1)
						{
							mTaskPath.ID = int.Parse (locationValues [1]);
						}
						if (locationValues.Length > 2)
						{
							mTaskPath.Argument = int.Parse (locationValues [2]);
						}
					}
				}
			}
		}
		else
		{
			// An unknown ID is only logged, so every field keeps its default and mReward stays an
			// empty list.
			Log.d (KeywordsMgr.T("MSG_TASK_ID_NOT_EXIST") + ID);
		}
    }

	// 任务完成状态
    public string GetTaskStatus()
    {
        string taskStatus = string.Empty;

        switch (mType)
        {
            // For yes/no types the text is one of two localized messages chosen by mIsDone, with
            // no count shown.
            case TaskIDs.TASK_RECEIVE_STAMINA:
                if (mIsDone)
                {
                    taskStatus = KeywordsMgr.T("MSG_TASK_RECEIVE_STAMINA_CAN_GET");
                }
                else
                {
					taskStatus = KeywordsMgr.T("MSG_TASK_RECEIVE_STAMINA_CANNOT_GET");
                }
                break;
			case TaskIDs.TASK_DUNGEON_PASS:
			case TaskIDs.TASK_DUNGEON_PASS_2:
			case TaskIDs.TASK_WORLD_OF_ADVENTURE_HEIGHTEST:
			case TaskIDs.TYPE_DAILY_QUEST_54:
			{
				if (mIsDone)
				{
					taskStatus = KeywordsMgr.T("MSG_TASK_DUNGEON_PASS");
				}
				else
				{
					taskStatus = KeywordsMgr.T("MSG_TASK_DUNGEON_PASS_NOT");
				}
				break;
			}
			case TaskIDs.TASK_MONTH_CARD:
                if (mIsDone)
                {
					taskStatus = KeywordsMgr.T("MSG_VIP_HAVE_BUY");
                }
                else
                {
					taskStatus = KeywordsMgr.T("MSG_VIP_NOT_HAVE_BUY");
                }
                break;
			case TaskIDs.TASK_EQUIP_GROUP:
				if (mIsDone)
				{
					taskStatus = KeywordsMgr.T("MSG_TASK_EQUIP_GROUP_PASS");
				}
				else
				{
					taskStatus = KeywordsMgr.T("MSG_TASK_EQUIP_GROUP_PASS_NOT");
				}
				break;
			// Arena rank shows no status text.
			case TaskIDs.TASK_AREAN_RANK:
                taskStatus = string.Empty;
                break;
            default:
				// Counter types show progress over target. For example, data 3 and target 5 give
				// "(3/5)".
				taskStatus = "(" + mData + "/" + mTarget + ")";
                break;
        }

        return taskStatus;
    }

    /// <summary>
    /// These base hooks are empty. A task built through Creator never updates itself, so Data and
    /// IsDone have to be set from outside.
    /// </summary>
    public virtual void Initialize()
	{ }

    public virtual void UpdateData(CoreEvent evt)
	{ }

    public virtual void CheckCondition()
    { }

    public virtual void CompleteTask()
    { }

    public virtual void Track()
    {
        if (mLuaTrack != null)
        {
            mLuaTrack.Call(mLuaTaskTable);
        }
    }

    public virtual string GetStatus()
    {
		if (mLuaGetStatus != null)
		{
			// Only the first Lua return value is used, cast to string. An empty string is returned
			// when no function is set.
			return (string)mLuaGetStatus.Call(mLuaTaskTable)[0];
		}
		return string.Empty;
    }

    public virtual void Dispose()
    {
        // The Lua dispose callback runs first, while the task table reference is still set, and
        // only then are the references dropped.
        if (mLuaDispose != null)
        {
            mLuaDispose.Call(mLuaTaskTable);
        }

        mLuaTrack = null;
        mLuaDispose = null;
        mLuaTaskTable = null;

        // The reward list and path are cleared and dropped. ConfigTaskItem has to run again before
        // Reward can be read.
        if (mReward != null)
        {
            mReward.Clear();
            mReward = null;
        }
        if(mTaskPath != null)
        {
            mTaskPath = null;
        }
    }
}
