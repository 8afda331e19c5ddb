/// <summary>
/// Reply to freight_get_last_rewards: the rewards of the last voyage, whether they were doubled and the score.
/// </summary>
public class ProtoGetFreightReward : ProtoBase
{
	/// <summary>
	/// Parse reads items, isDouble and score from slots 0 to 2 in that order.
	/// </summary>
	public ProtoItemInfo[] items;
	public bool isDouble;
	public int score;

	public static ProtoGetFreightReward CreateFromJson(JSONObject json)
	{
		ProtoGetFreightReward self = new ProtoGetFreightReward();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	int index = 0;
        items = ProtoItemInfo.ParseArray(json[index]);
        ++index;
        
        // Read through the boolean field b rather than i, unlike the other slots.
        isDouble = json[index].b;
        ++index;
        
        score = json[index].i;
        ++index;
	}

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            // Only result 0 parses the payload; otherwise isDouble stays false and score 0.
            result = (int)json [0].n;
            if (result == 0) 
            {
                Parse(json [1]);
            }
            else
            {
                Log.E("response error: result id {0}", result);
            }

            // true covers both branches; false comes only from the catch.
            return true;
        }
        catch (System.Exception ex)
        {
            Log.E("protocol <ProtoGetFreightReward> parse error:{0}, {1}", ex.StackTrace, ex.Message);

            return false;
        }
    }
}
