/// <summary>
/// Reply to get_adventure_rank_num_one: the champion of each dungeon.
/// </summary>
public class ProtoGetAdventureRankNumOne : ProtoBase
{
	/// <summary>
	/// One entry per champion row in the payload, in reply order.
	/// </summary>
	public ProtoGetAdventureRankNumOne_champion_list[] champion_list;

	public static ProtoGetAdventureRankNumOne CreateFromJson(JSONObject json)
	{
		ProtoGetAdventureRankNumOne self = new ProtoGetAdventureRankNumOne();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	int index = 0;
       	// The list is the payload's only slot; if it is not a JSON array the length is 0 and
       	// champion_list is empty, not null.
       	int LenChampionList = (json[index].type == JSONObject.Type.ARRAY) ? json[index].Count : 0;
        champion_list = new ProtoGetAdventureRankNumOne_champion_list[LenChampionList];
        for (int i = 0; i < LenChampionList; ++i)
        {
            // Each champion row is its own array, handed whole to the row type's Parse.
            champion_list[i] = ProtoGetAdventureRankNumOne_champion_list.CreateFromJson(json[index][i]);
        }
        ++index;
	}

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            // A nonzero code skips Parse, so champion_list stays null rather than empty.
            result = (int)json [0].n;
            if (result == 0) 
            {
                Parse(json [1]);
            }
            else
            {
                Log.E("response error: result id {0}", result);
            }

            // true is returned for success and error codes alike.
            return true;
        }
        catch (System.Exception ex)
        {
            Log.E("protocol <ProtoGetAdventureRankNumOne> parse error:{0}, {1}", ex.StackTrace, ex.Message);

            return false;
        }
    }
}

/// <summary>
/// One dungeon's champion.
/// </summary>
public class ProtoGetAdventureRankNumOne_champion_list
{
	/// <summary>
	/// Four slots in declared order: dungeon_id, cid, nickname and head_id; for [301, 10087, "A",
	/// 7], head_id is 7.
	/// </summary>
	public int dungeon_id;
	public int cid;
	public string nickname = string.Empty;
	public int head_id;

	public static ProtoGetAdventureRankNumOne_champion_list CreateFromJson(JSONObject json)
	{
		ProtoGetAdventureRankNumOne_champion_list self = new ProtoGetAdventureRankNumOne_champion_list();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	int index = 0;
        dungeon_id = json[index].i;
        ++index;
        
        cid = json[index].i;
        ++index;
        
        // The nickname is the only slot read through str; the others are read as ints.
        nickname = json[index].str;
        ++index;
        
        head_id = json[index].i;
        ++index;
	}
}
