/// <summary>
/// Reply to get_adventure_dungeon_rank_list: the boss box status and the fastest players.
/// </summary>
public class ProtoGetAdventureRankList : ProtoBase
{
	/// <summary>
	/// Read from slot 0 as a plain int, before the rank rows.
	/// </summary>
	public int status;
	public ProtoGetAdventureRankList_rankItems[] rankItems;

	public static ProtoGetAdventureRankList CreateFromJson(JSONObject json)
	{
		ProtoGetAdventureRankList self = new ProtoGetAdventureRankList();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	int index = 0;
        status = json[index].i;
        ++index;
        
       	// Rows come from slot 1; anything but a JSON array there gives an empty rankItems rather
       	// than null.
       	int LenRankitems = (json[index].type == JSONObject.Type.ARRAY) ? json[index].Count : 0;
        rankItems = new ProtoGetAdventureRankList_rankItems[LenRankitems];
        for (int i = 0; i < LenRankitems; ++i)
        {
            // Each row is a three-slot array read by the row type's own Parse.
            rankItems[i] = ProtoGetAdventureRankList_rankItems.CreateFromJson(json[index][i]);
        }
        ++index;
	}

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            // Only a 0 result fills status and rankItems; otherwise both keep their defaults, 0
            // and null.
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
            Log.E("protocol <ProtoGetAdventureRankList> parse error:{0}, {1}", ex.StackTrace, ex.Message);

            return false;
        }
    }
}

/// <summary>
/// One rank row; time is in milliseconds.
/// </summary>
public class ProtoGetAdventureRankList_rankItems
{
	/// <summary>
	/// Parse reads cid, nickname and time from slots 0 to 2; for [10087, "A", 65400], time is 65400
	/// ms, that is 65.4 seconds.
	/// </summary>
	public int cid;
	/// <summary>
	/// Starts empty but takes whatever str yields for slot 1 once parsed.
	/// </summary>
	public string nickname = string.Empty;
	public int time;

	public static ProtoGetAdventureRankList_rankItems CreateFromJson(JSONObject json)
	{
		ProtoGetAdventureRankList_rankItems self = new ProtoGetAdventureRankList_rankItems();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	int index = 0;
        cid = json[index].i;
        ++index;
        
        nickname = json[index].str;
        ++index;
        
        time = json[index].i;
        ++index;
	}
}
