/// <summary>
/// Reads one side of a match from a positional JSON array holding the six shared alliance fields
/// followed by win.
/// </summary>
public class ProtoMatchAllianceInfo
{
	public int serverid;
	public int alliance_id;
	public string alliance_name = string.Empty;
	public int alliance_icon_id;
	public int alliance_color_id;
	public int alliance_frame_id;
	public int win;

	public static ProtoMatchAllianceInfo CreateFromJson(JSONObject json)
	{
		ProtoMatchAllianceInfo self = new ProtoMatchAllianceInfo();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
		// A null or empty array returns before any read, leaving 0 IDs and an empty name for a
		// side sent as an empty array.
		if (json == null || json.Count == 0)
		{
			return;
		}
		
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
        
        win = json[index].i;
        ++index;
	}
}
