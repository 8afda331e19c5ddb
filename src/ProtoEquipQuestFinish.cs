/// <summary>
/// Reply to finishing a seven-day task: its rewards and the credits left.
/// </summary>
public class ProtoEquipQuestFinish : ProtoBase
{
	/// <summary>
	/// Parse reads the rewards from slot 0 and money, the remaining credits, from slot 1.
	/// </summary>
	public ProtoItemInfo[] items;
	public int money;

	public static ProtoEquipQuestFinish CreateFromJson(JSONObject json)
	{
		ProtoEquipQuestFinish self = new ProtoEquipQuestFinish();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	int index = 0;
        items = ProtoItemInfo.ParseArray(json[index]);
        ++index;
        
        // money is read as an int through i, like the other counters in these replies.
        money = json[index].i;
        ++index;
	}

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            // result is set before the branch, so callers can read the code even when the payload
            // is skipped.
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
            Log.E("protocol <ProtoEquipQuestFinish> parse error:{0}, {1}", ex.StackTrace, ex.Message);

            // false is returned only from this catch.
            return false;
        }
    }
}
