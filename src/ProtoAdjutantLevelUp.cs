/// <summary>
/// Reply to edit_fellow_adjutant_cabin_level: the new cabin level and the items given.
/// </summary>
public class ProtoAdjutantLevelUp : ProtoBase
{
	public int level;
	public ProtoItemInfo[] items;

	public static ProtoAdjutantLevelUp CreateFromJson(JSONObject json)
	{
		ProtoAdjutantLevelUp self = new ProtoAdjutantLevelUp();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	// The payload has two slots: the new level first, then the items given.
       	int index = 0;
        level = json[index].i;
        ++index;
        
        items = ProtoItemInfo.ParseArray(json[index]);
        ++index;
	}

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            // Only a result of 0 leads to Parse; for a reply [3] the error is logged and level
            // stays 0.
            result = (int)json [0].n;
            if (result == 0) 
            {
                Parse(json [1]);
            }
            else
            {
                Log.E("response error: result id {0}", result);
            }

            // true here means the reply was read, not that the request succeeded; result tells
            // that.
            return true;
        }
        catch (System.Exception ex)
        {
            Log.E("protocol <ProtoAdjutantLevelUp> parse error:{0}, {1}", ex.StackTrace, ex.Message);

            return false;
        }
    }
}
