/// <summary>
/// The war's result, pushed by sync_new_alliance_war_result_info: the winner, the overall mvp and each alliance's mvp.
/// </summary>
public class ProtoSyncNewAllianceWarResultInfo : ProtoBase
{
	public int winner_alliance;
	/// <summary>
	/// Uses the same entry type as each alliance's mvp, so the overall mvp also carries its
	/// alliance id.
	/// </summary>
	public ProtoSyncNewAllianceWarResultInfo_alliance_mvp total_mvp;
	/// <summary>
	/// Never null after Parse. It is empty when position 2 is not an array.
	/// </summary>
	public ProtoSyncNewAllianceWarResultInfo_alliance_mvp[] alliance_mvp;

	public static ProtoSyncNewAllianceWarResultInfo CreateFromJson(JSONObject json)
	{
		ProtoSyncNewAllianceWarResultInfo self = new ProtoSyncNewAllianceWarResultInfo();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	// Layout: the winner at position 0, the overall mvp's four-value array at position 1, the
       	// per-alliance mvp list at position 2.
       	int index = 0;
        winner_alliance = json[index].i;
        ++index;
        
        total_mvp = ProtoSyncNewAllianceWarResultInfo_alliance_mvp.CreateFromJson(json[index]);
        ++index;
        
       	// Same length guard as the other list pushes: a JSON array gives its Count, anything else
       	// gives 0. For example, two alliance entries give a two-element alliance_mvp.
       	int LenAllianceMvp = (json[index].type == JSONObject.Type.ARRAY) ? json[index].Count : 0;
        alliance_mvp = new ProtoSyncNewAllianceWarResultInfo_alliance_mvp[LenAllianceMvp];
        for (int i = 0; i < LenAllianceMvp; ++i)
        {
            alliance_mvp[i] = ProtoSyncNewAllianceWarResultInfo_alliance_mvp.CreateFromJson(json[index][i]);
        }
        ++index;
	}

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            // Only result 0 reaches Parse. Other codes are logged, the fields are left unchanged,
            // and true is still returned.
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
            Log.E("protocol <ProtoSyncNewAllianceWarResultInfo> parse error:{0}, {1}", ex.StackTrace, ex.Message);

            return false;
        }
    }
}

/// <summary>
/// An mvp and the alliance it played for.
/// </summary>
public class ProtoSyncNewAllianceWarResultInfo_alliance_mvp
{
	public int alliance_id;
	public int cid;
	public string nick_name = string.Empty;
	public int head_id;

	public static ProtoSyncNewAllianceWarResultInfo_alliance_mvp CreateFromJson(JSONObject json)
	{
		ProtoSyncNewAllianceWarResultInfo_alliance_mvp self = new ProtoSyncNewAllianceWarResultInfo_alliance_mvp();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	// Each mvp has four positions: alliance id, cid, nick name, head id. The same layout
       	// serves total_mvp and every list element.
       	int index = 0;
        alliance_id = json[index].i;
        ++index;
        
        cid = json[index].i;
        ++index;
        
        nick_name = json[index].str;
        ++index;
        
        head_id = json[index].i;
        ++index;
	}
}
