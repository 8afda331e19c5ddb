/// <summary>
/// Registers the guild dungeon box tab point with no children. Its check only calls the base check
/// and neither resets nor changes mResStateRef here, so its state is whatever BaseRedPoint keeps.
/// </summary>
public class GuildDungeonBoxTabRedPoint : BaseRedPoint
{
	public GuildDungeonBoxTabRedPoint(int id)
		: base(id)
	{ }

	public static BaseRedPoint Creator()
	{
		GuildDungeonBoxTabRedPoint redpoint = new GuildDungeonBoxTabRedPoint(ERedPointIDs.ERD_GUILD_DUNGEON_BOX_TAB);

		return redpoint;
	}


	public override void Initialize()
	{
		base.Initialize();
		mChildID = new int[]
        {
        };
	}


	protected override void RegisterEventListner()
	{
		base.RegisterEventListner();

	}


	public override void InitRedPointStatus()
	{
		base.InitRedPointStatus();
	}


	public override void CheckRedPointStatus()
	{
		base.CheckRedPointStatus();
	}


	public override void Dispose()
	{
		base.Dispose();
	}
}
