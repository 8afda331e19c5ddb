/// <summary>
/// Reply to new_alliance_war_get_top_two: the two leading alliances and the own rank.
/// </summary>
public class ProtoSyncNewAllianceWarGetTopTwo : ProtoBase
{
	/// <summary>
	/// Null until Parse runs. Afterwards it is always a fresh object built by CreateFromJson.
	/// </summary>
	public ProtoSyncNewAllianceWarGetTopTwo_top_two top_two;
	public ProtoSyncNewAllianceWarGetTopTwo_my_rank my_rank;

	public static ProtoSyncNewAllianceWarGetTopTwo CreateFromJson(JSONObject json)
	{
		ProtoSyncNewAllianceWarGetTopTwo self = new ProtoSyncNewAllianceWarGetTopTwo();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	// Position 0 of the payload is a two-element array for the top two, and position 1 is a
       	// two-element array for the own rank. Each is handed to its own entry class.
       	int index = 0;
        top_two = ProtoSyncNewAllianceWarGetTopTwo_top_two.CreateFromJson(json[index]);
        ++index;
        
        my_rank = ProtoSyncNewAllianceWarGetTopTwo_my_rank.CreateFromJson(json[index]);
        ++index;
	}

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            // Returns true for any result code that parses without throwing. Only result 0 fills
            // top_two and my_rank.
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
            Log.E("protocol <ProtoSyncNewAllianceWarGetTopTwo> parse error:{0}, {1}", ex.StackTrace, ex.Message);

            return false;
        }
    }
}

/// <summary>
/// The first and the second alliance.
/// </summary>
public class ProtoSyncNewAllianceWarGetTopTwo_top_two
{
	public ProtoAllianceBaseInfo champion;
	public ProtoAllianceBaseInfo second_place;

	public static ProtoSyncNewAllianceWarGetTopTwo_top_two CreateFromJson(JSONObject json)
	{
		ProtoSyncNewAllianceWarGetTopTwo_top_two self = new ProtoSyncNewAllianceWarGetTopTwo_top_two();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	// Positions 0 and 1 of the sub-array go to champion and second place, each parsed by
       	// ProtoAllianceBaseInfo.CreateFromJson.
       	int index = 0;
        champion = ProtoAllianceBaseInfo.CreateFromJson(json[index]);
        ++index;
        
        second_place = ProtoAllianceBaseInfo.CreateFromJson(json[index]);
        ++index;
	}
}

/// <summary>
/// The own alliance's battle type (0 none, 1 own server, 2 cross server) and rank.
/// </summary>
public class ProtoSyncNewAllianceWarGetTopTwo_my_rank
{
	/// <summary>
	/// Stored as sent from position 0, with no check against the values the summary lists.
	/// </summary>
	public int battle_type;
	/// <summary>
	/// Position 1 of the sub-array, read as an int.
	/// </summary>
	public int rank;

	public static ProtoSyncNewAllianceWarGetTopTwo_my_rank CreateFromJson(JSONObject json)
	{
		ProtoSyncNewAllianceWarGetTopTwo_my_rank self = new ProtoSyncNewAllianceWarGetTopTwo_my_rank();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	int index = 0;
        battle_type = json[index].i;
        ++index;
        
        rank = json[index].i;
        ++index;
	}
}
