/// <summary>
/// The alliance war map, the week the war may start and the server open time.
/// </summary>
public class ProtoSyncNewAllianceWarGetMapInfo : ProtoBase
{
	/// <summary>
	/// Zero until a successful parse, as the int default.
	/// </summary>
	public int map_id;
	public int can_start_week_num;
	/// <summary>
	/// Read through the float n and cast to long, unlike the int fields read via i.
	/// </summary>
	public long firsit_init_time;

	public static ProtoSyncNewAllianceWarGetMapInfo CreateFromJson(JSONObject json)
	{
		ProtoSyncNewAllianceWarGetMapInfo self = new ProtoSyncNewAllianceWarGetMapInfo();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	// Three fixed positions: map id, the week number, then the init time.
       	int index = 0;
        map_id = json[index].i;
        ++index;
        
        can_start_week_num = json[index].i;
        ++index;
        
        firsit_init_time = (long)json[index].n;
        ++index;
	}

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            // Only result 0 fills the three fields. Other codes are logged, the fields are left at
            // their current values, and true is still returned.
            result = (int)json [0].n;
            if (result == 0) 
            {
                Parse(json [1]);
            }
            else
            {
                Log.E("response error: result id {0}", result);
            }

            return true;
        }
        catch (System.Exception ex)
        {
            Log.E("protocol <ProtoSyncNewAllianceWarGetMapInfo> parse error:{0}, {1}", ex.StackTrace, ex.Message);

            return false;
        }
    }
}
