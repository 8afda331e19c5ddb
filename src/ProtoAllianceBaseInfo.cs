/// <summary>
/// Fills an alliance summary from a JSON array whose elements are read strictly by position: server
/// ID, alliance ID, name, icon, colour and frame. A null or empty array leaves every field at its
/// default of 0 or the empty string instead of reading anything.
/// </summary>
public class ProtoAllianceBaseInfo
{
	public int serverid;
	public int alliance_id;
	public string alliance_name = string.Empty;
	public int alliance_icon_id;
	public int alliance_color_id;
	public int alliance_frame_id;
	
	public static ProtoAllianceBaseInfo CreateFromJson(JSONObject json)
	{
    	ProtoAllianceBaseInfo self = new ProtoAllianceBaseInfo();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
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
	}
}
