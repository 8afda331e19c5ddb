/// <summary>
/// Reply to watch_email and watch_all_email: the mail state and the attachments given.
/// </summary>
public class ProtoGetMailReward : ProtoBase
{
	public int state;
	/// <summary>
	/// Filled only by Parse, so it stays null until a reply with result 0 has been read.
	/// </summary>
	public ProtoItemInfo[] items;

	public static ProtoGetMailReward CreateFromJson(JSONObject json)
	{
		ProtoGetMailReward self = new ProtoGetMailReward();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	// state is at position 0 of the payload and the attachments are at position 1.
       	int index = 0;
        state = json[index].i;
        ++index;
        
        items = ProtoItemInfo.ParseArray(json[index]);
        ++index;
	}

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            // A non-zero result only logs and leaves state and items as they were. The method
            // still returns true, so callers must check result.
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
            Log.E("protocol <ProtoGetMailReward> parse error:{0}, {1}", ex.StackTrace, ex.Message);

            return false;
        }
    }
}
