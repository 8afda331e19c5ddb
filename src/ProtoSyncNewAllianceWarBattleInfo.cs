/// <summary>
/// Battles fought in the alliance war, pushed by sync_new_alliance_war_battle_info.
/// </summary>
public class ProtoSyncNewAllianceWarBattleInfo : ProtoBase
{
	/// <summary>
	/// Never null after Parse: a payload that is not an array yields an empty array.
	/// </summary>
	public ProtoSyncNewAllianceWarBattleInfo_battle_info_list[] battle_info_list;

	public static ProtoSyncNewAllianceWarBattleInfo CreateFromJson(JSONObject json)
	{
		ProtoSyncNewAllianceWarBattleInfo self = new ProtoSyncNewAllianceWarBattleInfo();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	int index = 0;
       	// The list length comes from position 0 only if it is a JSON array, and any other type
       	// counts as zero entries. For example, an array of three battle arrays gives three
       	// entries, and a number there gives none.
       	int LenBattleInfoList = (json[index].type == JSONObject.Type.ARRAY) ? json[index].Count : 0;
        battle_info_list = new ProtoSyncNewAllianceWarBattleInfo_battle_info_list[LenBattleInfoList];
        for (int i = 0; i < LenBattleInfoList; ++i)
        {
            battle_info_list[i] = ProtoSyncNewAllianceWarBattleInfo_battle_info_list.CreateFromJson(json[index][i]);
        }
        ++index;
	}

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            // Result 0 parses position 1. Other codes are only logged, and true is returned unless
            // something throws.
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
            Log.E("protocol <ProtoSyncNewAllianceWarBattleInfo> parse error:{0}, {1}", ex.StackTrace, ex.Message);

            return false;
        }
    }
}

/// <summary>
/// One battle: both players and their hp after it.
/// </summary>
public class ProtoSyncNewAllianceWarBattleInfo_battle_info_list
{
	public int left_cid;
	public int right_cid;
	public int[] left_hp;
	public int[] right_hp;

	public static ProtoSyncNewAllianceWarBattleInfo_battle_info_list CreateFromJson(JSONObject json)
	{
		ProtoSyncNewAllianceWarBattleInfo_battle_info_list self = new ProtoSyncNewAllianceWarBattleInfo_battle_info_list();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	// Each battle is a four-position array: left cid, right cid, then the two hp arrays in the
       	// same left-right order.
       	int index = 0;
        left_cid = json[index].i;
        ++index;
        
        right_cid = json[index].i;
        ++index;
        
        // IntArrayFromJson is called through ProtoBase because this entry class does not derive
        // from it.
        left_hp = ProtoBase.IntArrayFromJson(json[index]);
        ++index;
        
        right_hp = ProtoBase.IntArrayFromJson(json[index]);
        ++index;
	}
}
