/// <summary>
/// Decodes the match list response, where payload element 1 is itself the array of pairings rather
/// than an array containing it. Each entry becomes a left and a right ProtoMatchAllianceInfo.
/// </summary>
public class ProtoNewAllianceWarGetMatchInfo : ProtoBase
{
	public ProtoNewAllianceWarGetMatchInfo_match_info_list[] match_info_list;

	public static ProtoNewAllianceWarGetMatchInfo CreateFromJson(JSONObject json)
	{
		ProtoNewAllianceWarGetMatchInfo self = new ProtoNewAllianceWarGetMatchInfo();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	// The whole argument is the list, so a non-array payload yields an empty match_info_list.
       	int LenMatchInfoList = (json.type == JSONObject.Type.ARRAY) ? json.Count : 0;
        match_info_list = new ProtoNewAllianceWarGetMatchInfo_match_info_list[LenMatchInfoList];
        for (int i = 0; i < LenMatchInfoList; ++i)
        {
            match_info_list[i] = ProtoNewAllianceWarGetMatchInfo_match_info_list.CreateFromJson(json[i]);
        }
	}

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            // The result code comes from the numeric field n cast to int. Only 0 leads to parsing;
            // any other code is logged, and the method still returns true.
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
            Log.E("protocol <ProtoNewAllianceWarGetMatchInfo> parse error:{0}, {1}", ex.StackTrace, ex.Message);

            return false;
        }
    }
}

/// <summary>
/// Holds one pairing, read from positions 0 and 1 of its array; an empty side parses to defaults
/// because ProtoMatchAllianceInfo returns early on null or empty input.
/// </summary>
public class ProtoNewAllianceWarGetMatchInfo_match_info_list
{
    public ProtoMatchAllianceInfo left_alliance_info;
    public ProtoMatchAllianceInfo right_alliance_info;
        
	public static ProtoNewAllianceWarGetMatchInfo_match_info_list CreateFromJson(JSONObject json)
	{
		ProtoNewAllianceWarGetMatchInfo_match_info_list self = new ProtoNewAllianceWarGetMatchInfo_match_info_list();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	int index = 0;
        left_alliance_info = ProtoMatchAllianceInfo.CreateFromJson(json[index]);
        ++index;
        
        right_alliance_info = ProtoMatchAllianceInfo.CreateFromJson(json[index]);
        ++index;
	}
}
