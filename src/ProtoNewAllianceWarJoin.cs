/// <summary>
/// Decodes the response for joining the alliance war: base info with both alliances and the MVP,
/// then player states, then building states. ParseFromJSON checks for a result code of 0 at element
/// 0 before parsing element 1. Parse reads the three parts strictly in that order.
/// </summary>
public class ProtoNewAllianceWarJoin : ProtoBase
{
	public ProtoNewAllianceWarJoin_base_info base_info;
	public ProtoNewAllianceWarJoin_player_info[] player_info;
	public ProtoBuildInfo[] build_info;

	public static ProtoNewAllianceWarJoin CreateFromJson(JSONObject json)
	{
		ProtoNewAllianceWarJoin self = new ProtoNewAllianceWarJoin();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	int index = 0;
        // base_info must come first; its nested alliances take positions 0 and 1 of this entry and
        // mvp_cid takes position 2.
        base_info = ProtoNewAllianceWarJoin_base_info.CreateFromJson(json[index]);
        ++index;

       	// Non-array player or building entries give empty arrays rather than null.
       	int LenPlayerInfo = (json[index].type == JSONObject.Type.ARRAY) ? json[index].Count : 0;
        player_info = new ProtoNewAllianceWarJoin_player_info[LenPlayerInfo];
        for (int i = 0; i < LenPlayerInfo; ++i)
        {
            player_info[i] = ProtoNewAllianceWarJoin_player_info.CreateFromJson(json[index][i]);
        }
        ++index;
        
       	int LenBuildInfo = (json[index].type == JSONObject.Type.ARRAY) ? json[index].Count : 0;
        build_info = new ProtoBuildInfo[LenBuildInfo];
        for (int i = 0; i < LenBuildInfo; ++i)
        {
            build_info[i] = ProtoBuildInfo.CreateFromJson(json[index][i]);
        }
        ++index;
	}

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            result = (int)json [0].n;
            if (result == 0) 
            {
                Parse(json [1]);		
            }
            else
            {
                Log.E("response error: result id {0}", result);
            }

            // True means the response was read, even when the result code was nonzero and nothing
            // was parsed; false only follows an exception.
            return true;
        }
        catch (System.Exception ex)
        {
            Log.E("protocol <ProtoNewAllianceWarJoin> parse error:{0}, {1}", ex.StackTrace, ex.Message);

            return false;
        }
    }
}

public class ProtoNewAllianceWarJoin_base_info
{
    public ProtoJoinAllianceInfo left_alliance_info;
    public ProtoJoinAllianceInfo right_alliance_info;
    public int mvp_cid;
        
	public static ProtoNewAllianceWarJoin_base_info CreateFromJson(JSONObject json)
	{
		ProtoNewAllianceWarJoin_base_info self = new ProtoNewAllianceWarJoin_base_info();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	int index = 0;
       	left_alliance_info = ProtoJoinAllianceInfo.CreateFromJson(json[index]);
       	++index;
       	
       	right_alliance_info = ProtoJoinAllianceInfo.CreateFromJson(json[index]);
       	++index;
       	
        mvp_cid = json[index].i;
        ++index;
	}
}

/// <summary>
/// One player's war state, thirteen entries read by position: identity, alliance, VIP level, start
/// and end positions, last move time, reborn time, an HP list, kill count and ship ID.
/// </summary>
public class ProtoNewAllianceWarJoin_player_info
{
	public int cid;
	public int serverid;
	public int alliance_id;
	public string nick_name = string.Empty;
	public int head_id;
	public int vip_level;
	public int pos_start;
	public int pos_end;
	public int last_move_time;
	public int reborn_time;
	public int[] hp;
	public int kill_num;
	public int ship_id;

	public static ProtoNewAllianceWarJoin_player_info CreateFromJson(JSONObject json)
	{
		ProtoNewAllianceWarJoin_player_info self = new ProtoNewAllianceWarJoin_player_info();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
		
       	int index = 0;
        cid = json[index].i;
        ++index;
        
        serverid = json[index].i;
        ++index;
        
        alliance_id = json[index].i;
        ++index;
        
        nick_name = json[index].str;
        ++index;
        
        head_id = json[index].i;
        ++index;
        
        vip_level = json[index].i;
        ++index;
        
        pos_start = json[index].i;
        ++index;
        
        pos_end = json[index].i;
        ++index;
        
        last_move_time = json[index].i;
        ++index;
        
        reborn_time = json[index].i;
        ++index;
        
       	// hp is a nested array inside the row. A non-array value yields an empty hp array, and the
       	// later fields keep their positions because index still advances by one.
       	int LenHp = (json[index].type == JSONObject.Type.ARRAY) ? json[index].Count : 0;
        hp = new int[LenHp];
        for (int i = 0; i < LenHp; ++i)
        {
            hp[i] = json[index][i].i;
        }
        ++index;
        
        kill_num = json[index].i;
        ++index;

        // ship_id is the last positional entry, so extra trailing server fields would be ignored,
        // while inserted ones would shift this read.
        ship_id  = json[index].i;
        ++index;
	}
}
