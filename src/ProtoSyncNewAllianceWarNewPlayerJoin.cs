/// <summary>
/// A player who joined the war, pushed by sync_new_alliance_war_player_join.
/// </summary>
public class ProtoSyncNewAllianceWarNewPlayerJoin : ProtoBase
{
	/// <summary>
	/// Read via i, like the other numeric fields of the join push.
	/// </summary>
	public int cid;
	public int serverid;
	/// <summary>
	/// An empty string until parsed, then the str at position 2.
	/// </summary>
	public string nick_name = string.Empty;
	public int alliance_id;
	public int vip_level;
	public int ship_id;

	public static ProtoSyncNewAllianceWarNewPlayerJoin CreateFromJson(JSONObject json)
	{
		ProtoSyncNewAllianceWarNewPlayerJoin self = new ProtoSyncNewAllianceWarNewPlayerJoin();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	// Six fixed positions: cid, serverid, nick name, alliance id, vip level, ship id.
       	// Reordering these reads would misassign every later field.
       	int index = 0;
        cid = json[index].i;
        ++index;
        
        serverid = json[index].i;
        ++index;
        
        nick_name = json[index].str;
        ++index;
        
        alliance_id = json[index].i;
        ++index;
        
        vip_level = json[index].i;
        ++index;
        
        ship_id = json[index].i;
        ++index;
	}

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            // On a non-zero result only a log line is written and the fields keep their current
            // values. The method still reports true.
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
            Log.E("protocol <ProtoSyncNewAllianceWarNewPlayerJoin> parse error:{0}, {1}", ex.StackTrace, ex.Message);

            return false;
        }
    }
}
