/// <summary>
/// Reads an alliance's summary from a positional JSON array of seven entries: the same six as the
/// other alliance records, followed by point. Unlike ProtoAllianceBaseInfo there is no null or
/// empty guard, so every position must be present.
/// </summary>
public class ProtoJoinAllianceInfo
{
	public int serverid;
	public int alliance_id;
	public string alliance_name = string.Empty;
	public int alliance_icon_id;
	public int alliance_color_id;
	public int alliance_frame_id;
	public int point;

	public static ProtoJoinAllianceInfo CreateFromJson(JSONObject json)
	{
		ProtoJoinAllianceInfo self = new ProtoJoinAllianceInfo();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
		int index = 0;
		
        serverid = json[index].i;
        ++index;
        
        alliance_id = json[index].i;
        ++index;
        
        alliance_name = json[index].str;
        ++index;
        
        alliance_icon_id = json[index].i;
        ++index;
        
        alliance_color_id = json[index].i;
        ++index;

        alliance_frame_id = json[index].i;
        ++index;
        
        point = json[index].i;
        ++index;
	}
}
