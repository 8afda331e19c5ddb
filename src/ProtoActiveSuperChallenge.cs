/// <summary>
/// Reply to active_super_challenge: [items, level, exp, gold, credits, stamina, stamina time].
/// </summary>
public class ProtoActiveSuperChallenge : ProtoBase
{
	public ProtoItemInfo[] items;
	public int lv;
	public int exp;
	public int golds;
	public int credits;
	public int stamina;
	public int stamina_time;

	public static ProtoActiveSuperChallenge CreateFromJson(JSONObject json)
	{
		ProtoActiveSuperChallenge self = new ProtoActiveSuperChallenge();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	// Fields are read by position and the index only moves forward, so this order must match
       	// the reply: for a payload [[], 12, 340, 500, 20, 60, 90], lv becomes 12 and stamina 60.
       	int index = 0;
        items = ProtoItemInfo.ParseArray(json[index]);
        ++index;
        
        lv = json[index].i;
        ++index;
        
        exp = json[index].i;
        ++index;
        
        golds = json[index].i;
        ++index;
        
        credits = json[index].i;
        ++index;
        
        stamina = json[index].i;
        ++index;
        
        stamina_time = json[index].i;
        ++index;
	}

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            // Index 0 of a reply is the result code, cast to int; only 0 goes on to parse the
            // payload at index 1.
            result = (int)json [0].n;
            if (result == 0) 
            {
                Parse(json [1]);
            }
            else
            {
                Log.E("response error: result id {0}", result);
            }

            // A nonzero result also returns true, with the fields left at their defaults; false
            // comes only from an exception.
            return true;
        }
        catch (System.Exception ex)
        {
            Log.E("protocol <ProtoActiveSuperChallenge> parse error:{0}, {1}", ex.StackTrace, ex.Message);

            return false;
        }
    }
}
