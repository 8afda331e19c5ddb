/// <summary>
/// Decodes the rank response into two boards, kill and honor, each holding the player's own rank,
/// the player's own total and a list of ranked players. ParseFromJSON requires a result code of 0
/// at element 0 before handing element 1 to Parse. Parse reads the kill board at position 0 and the
/// honor board at position 1. The two board classes and their row classes share one layout and
/// differ only in the name of the final count field, so a change to the server order must be
/// mirrored in both.
/// </summary>
public class ProtoNewAllianceWarGetRank : ProtoBase
{
	public ProtoNewAllianceWarGetRank_kill_rank kill_rank;
	public ProtoNewAllianceWarGetRank_honor_rank honor_rank;

	public static ProtoNewAllianceWarGetRank CreateFromJson(JSONObject json)
	{
		ProtoNewAllianceWarGetRank self = new ProtoNewAllianceWarGetRank();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	int index = 0;
        // Swapping these two reads would put honor data into kill_rank without any error, because
        // both boards have the same shape.
        kill_rank = ProtoNewAllianceWarGetRank_kill_rank.CreateFromJson(json[index]);
        ++index;
        
        honor_rank = ProtoNewAllianceWarGetRank_honor_rank.CreateFromJson(json[index]);
        ++index;
	}

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            // Result 0 means success; with any other code Parse is skipped and kill_rank and
            // honor_rank stay null.
            result = (int)json [0].n;
            if (result == 0) 
            {
                Parse(json [1]);		
            }
            else
            {
                Log.E("response error: result id {0}", result);
            }

            // Returning true does not mean the boards were filled. An exception anywhere in the
            // nested boards lands in the catch and returns false instead.
            return true;
        }
        catch (System.Exception ex)
        {
            Log.E("protocol <ProtoNewAllianceWarGetRank> parse error:{0}, {1}", ex.StackTrace, ex.Message);

            return false;
        }
    }
}

/// <summary>
/// Kill board layout: position 0 is the player's own rank, position 1 their kill count and position
/// 2 the list of ranked rows.
/// </summary>
public class ProtoNewAllianceWarGetRank_kill_rank
{
	public int my_rank;
	public int kill_num;
	public ProtoNewAllianceWarGetRank_kill_rank_kill_rank_list[] kill_rank_list;

	public static ProtoNewAllianceWarGetRank_kill_rank CreateFromJson(JSONObject json)
	{
		ProtoNewAllianceWarGetRank_kill_rank self = new ProtoNewAllianceWarGetRank_kill_rank();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	int index = 0;
        my_rank = json[index].i;
        ++index;
        
        kill_num = json[index].i;
        ++index;
        
       	// A non-array entry gives an empty list instead of null, so a board with no ranked players
       	// can still be iterated.
       	int LenKillRankList = (json[index].type == JSONObject.Type.ARRAY) ? json[index].Count : 0;
        kill_rank_list = new ProtoNewAllianceWarGetRank_kill_rank_kill_rank_list[LenKillRankList];
        for (int i = 0; i < LenKillRankList; ++i)
        {
            kill_rank_list[i] = ProtoNewAllianceWarGetRank_kill_rank_kill_rank_list.CreateFromJson(json[index][i]);
        }
        ++index;
	}
}

/// <summary>
/// One kill-board row of seven positional entries; nick_name and alliance_name are strings, the
/// rest are ints, and the row ends with kill.
/// </summary>
public class ProtoNewAllianceWarGetRank_kill_rank_kill_rank_list
{
	public int cid;
	public int serverid;
	public string nick_name = string.Empty;
	public int head_id;
	public string alliance_name = string.Empty;
	public int might;
	public int kill;

	public static ProtoNewAllianceWarGetRank_kill_rank_kill_rank_list CreateFromJson(JSONObject json)
	{
		ProtoNewAllianceWarGetRank_kill_rank_kill_rank_list self = new ProtoNewAllianceWarGetRank_kill_rank_kill_rank_list();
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
        
        nick_name = json[index].str;
        ++index;
        
        head_id = json[index].i;
        ++index;
        
        alliance_name = json[index].str;
        ++index;
        
        might = json[index].i;
        ++index;
        
        kill = json[index].i;
        ++index;
	}
}

/// <summary>
/// Honor board with the same layout as the kill board: own rank, honor total, then the ranked rows.
/// </summary>
public class ProtoNewAllianceWarGetRank_honor_rank
{
	public int my_rank;
	public int honor_num;
	public ProtoNewAllianceWarGetRank_honor_rank_honor_rank_list[] honor_rank_list;

	public static ProtoNewAllianceWarGetRank_honor_rank CreateFromJson(JSONObject json)
	{
		ProtoNewAllianceWarGetRank_honor_rank self = new ProtoNewAllianceWarGetRank_honor_rank();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	int index = 0;
        my_rank = json[index].i;
        ++index;
        
        honor_num = json[index].i;
        ++index;
        
       	// Uses the same empty-list fallback as the kill board when the entry is not an array.
       	int LenHonorRankList = (json[index].type == JSONObject.Type.ARRAY) ? json[index].Count : 0;
        honor_rank_list = new ProtoNewAllianceWarGetRank_honor_rank_honor_rank_list[LenHonorRankList];
        for (int i = 0; i < LenHonorRankList; ++i)
        {
            honor_rank_list[i] = ProtoNewAllianceWarGetRank_honor_rank_honor_rank_list.CreateFromJson(json[index][i]);
        }
        ++index;
	}
}

/// <summary>
/// Honor row, identical to the kill row except that the last entry goes into honor.
/// </summary>
public class ProtoNewAllianceWarGetRank_honor_rank_honor_rank_list
{
	public int cid;
	public int serverid;
	public string nick_name = string.Empty;
	public int head_id;
	public string alliance_name = string.Empty;
	public int might;
	public int honor;

	public static ProtoNewAllianceWarGetRank_honor_rank_honor_rank_list CreateFromJson(JSONObject json)
	{
		ProtoNewAllianceWarGetRank_honor_rank_honor_rank_list self = new ProtoNewAllianceWarGetRank_honor_rank_honor_rank_list();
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
        
        nick_name = json[index].str;
        ++index;
        
        head_id = json[index].i;
        ++index;
        
        alliance_name = json[index].str;
        ++index;
        
        might = json[index].i;
        ++index;
        
        honor = json[index].i;
        ++index;
	}
}
