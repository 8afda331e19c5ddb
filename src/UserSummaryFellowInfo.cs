// userSummaryFellowInfo中副将信息
public struct UserSummaryFellowInfo
{
	public int               fellow_id;     // role_training fellow_id
	public int               fellow_level;
	/// <summary>
	/// star and quality are plain ints, and nothing here checks their range.
	/// </summary>
	public int               star;
	public int               quality;
};
