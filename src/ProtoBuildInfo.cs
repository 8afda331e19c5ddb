/// <summary>
/// Fills one building's state from a five-element positional JSON array: build ID, status, hold
/// point, alliance ID and occupying alliance ID, in that order, with no length or null check.
/// </summary>
public class ProtoBuildInfo
{
	public int build_id;
	public int status;
	public int hold_point;
	public int alliance_id;
	public int occupy_alliance_id;
	
	public static ProtoBuildInfo CreateFromJson(JSONObject json)
	{
	    ProtoBuildInfo self = new ProtoBuildInfo();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
	
       	int index = 0;
        build_id = json[index].i;
        ++index;
        
        status = json[index].i;
        ++index;
        
        hold_point = json[index].i;
        ++index;
        
        alliance_id = json[index].i;
        ++index;
        
        occupy_alliance_id = json[index].i;
        ++index;
	}
}
