/// <summary>
/// A player on a kill streak.
/// </summary>
public class ProtoSyncNewAllianceWarContinuousKill_continuous_kill_info
{
	/// <summary>
	/// Starts as an empty string and is replaced by the str of position 0 when parsed.
	/// </summary>
	public string nick_name = string.Empty;
	public int kill_num;

	public static ProtoSyncNewAllianceWarContinuousKill_continuous_kill_info CreateFromJson(JSONObject json)
	{
		ProtoSyncNewAllianceWarContinuousKill_continuous_kill_info self = new ProtoSyncNewAllianceWarContinuousKill_continuous_kill_info();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	// Positions are nick name first, kill count second.
       	int index = 0;
        nick_name = json[index].str;
        ++index;
        
        kill_num = json[index].i;
        ++index;
	}
}
