/// <summary>
/// Reply to opening an adventure box: its rewards.
/// </summary>
public class ProtoAdventureBoxReward : ProtoBase
{
	public ProtoItemInfo[] boxRewards;

	public static ProtoAdventureBoxReward CreateFromJson(JSONObject json)
	{
		ProtoAdventureBoxReward self = new ProtoAdventureBoxReward();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	// The whole payload is one slot, the reward array at index 0.
       	int index = 0;
        boxRewards = ProtoItemInfo.ParseArray(json[index]);
        ++index;
	}

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            // A nonzero result leaves boxRewards null, since Parse is never called; readers should
            // check result first.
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
            // Logs the stack trace and message, then returns false, the only path that does.
            Log.E("protocol <ProtoAdventureBoxReward> parse error:{0}, {1}", ex.StackTrace, ex.Message);

            return false;
        }
    }
}
