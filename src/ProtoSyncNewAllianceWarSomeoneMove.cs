/// <summary>
/// A player's move, pushed by sync_new_alliance_war_someone_move.
/// </summary>
public class ProtoSyncNewAllianceWarSomeoneMove : ProtoBase
{
	/// <summary>
	/// Identifies the moving player, and is zero until parsed.
	/// </summary>
	public int cid;
	public int pos_start;
	public int pos_end;
	/// <summary>
	/// Stored as an int through i, unlike firsit_init_time in the map info, which is cast to long
	/// from n.
	/// </summary>
	public int last_move_time;

	public static ProtoSyncNewAllianceWarSomeoneMove CreateFromJson(JSONObject json)
	{
		ProtoSyncNewAllianceWarSomeoneMove self = new ProtoSyncNewAllianceWarSomeoneMove();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	// Four positions in order: cid, start position, end position, last move time.
       	int index = 0;
        cid = json[index].i;
        ++index;
        
        pos_start = json[index].i;
        ++index;
        
        pos_end = json[index].i;
        ++index;
        
        last_move_time = json[index].i;
        ++index;
	}

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            // Result 0 fills the move. Any other code is logged and the method still returns true;
            // false comes only from an exception.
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
            Log.E("protocol <ProtoSyncNewAllianceWarSomeoneMove> parse error:{0}, {1}", ex.StackTrace, ex.Message);

            return false;
        }
    }
}
