/// <summary>
/// Achievement kinds with explicit values 0 to 2, tracking team level or fellow counts.
/// </summary>
public enum AchievementType
{
	TeamLevel   = 0,
	FellowCount = 1,//开放角色引导数量
	SFellowCount = 2,//开放角色引导数量(包括不可招募的)
}
