
/// <summary>
/// Holds one honour level's display and reward settings. The constructor looks up the
/// AllianceHonorTable row for the level and copies its name, icon, week, weekly rewards and minimum
/// honour. When no row exists, those fields keep their null or zero defaults.
/// </summary>
public class GuildMemberHonourData
{
	int mLevel;
	string mName;
	string mIcon;
	int mMinHonor;
	int mWeek;
	ItemData[] mWeeklyRewards;

	public GuildMemberHonourData(int level)
	{
		mLevel = level;
		ConfigGuildMemberHonourData();
	}

	public int Level{get{return mLevel;}}
	public int MinHonor{ get { return mMinHonor; } }
	public string Name
	{
		get { return mName; }
	}

	public string Icon
	{
		get { return mIcon; }
	}

	public int Week
	{
		get { return mWeek; }
	}

	public ItemData[] WeeklyRewards
	{
		get { return mWeeklyRewards; }
	}

	void ConfigGuildMemberHonourData()
	{
		AllianceHonorTable iTable = DataTableMgr.Instance.GetAllianceHonorTable(mLevel);
		if (iTable != null)
		{
			mName = iTable.Name;
			mIcon = iTable.Icon;
			mWeek = iTable.Week;
			mWeeklyRewards = iTable.WeeklyRewards;
			mMinHonor = iTable.MinHonor;
		}
	}
}
