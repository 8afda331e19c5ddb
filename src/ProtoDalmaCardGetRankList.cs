/// <summary>
/// Reply to dalmcard_get_rank_list: one page of the rank.
/// </summary>
public class ProtoDalmaCardGetRankList : ProtoBase
{
	/// <summary>
	/// Row parsing is left to ProtoDalmaCardRankItem.ParseArray; this class adds only the envelope
	/// handling.
	/// </summary>
	public ProtoDalmaCardRankItem[] rankItems;

	public static ProtoDalmaCardGetRankList CreateFromJson(JSONObject json)
	{
		ProtoDalmaCardGetRankList self = new ProtoDalmaCardGetRankList();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	int index = 0;
        // The payload is a one-slot array whose only element is the row list.
        rankItems = ProtoDalmaCardRankItem.ParseArray(json[index]);
        ++index;
	}

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            // Zero means success; any other code is logged and rankItems is left null.
            result = (int)json [0].n;
            if (result == 0) 
            {
                Parse(json [1]);
            }
            else
            {
                Log.E("response error: result id {0}", result);
            }

            // Returns true for both branches above.
            return true;
        }
        catch (System.Exception ex)
        {
            Log.E("protocol <ProtoDalmaCardGetRankList> parse error:{0}, {1}", ex.StackTrace, ex.Message);

            return false;
        }
    }
}
