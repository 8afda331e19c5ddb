/// <summary>
/// Reply to buying a seven-day item: the items and the credits left.
/// </summary>
public class ProtoGsBuy7DaysItem : ProtoBase
{
	public ProtoItemInfo[] items;
	/// <summary>
	/// Assigned from the reply as a whole value via i, replacing any earlier value rather than
	/// adding to it.
	/// </summary>
	public int money;

	public static ProtoGsBuy7DaysItem CreateFromJson(JSONObject json)
	{
		ProtoGsBuy7DaysItem self = new ProtoGsBuy7DaysItem();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	// items is at position 0, then the remaining credits at position 1. The order is fixed by
       	// the reply layout.
       	int index = 0;
        items = ProtoItemInfo.ParseArray(json[index]);
        ++index;
        
        money = json[index].i;
        ++index;
	}

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            // Only result 0 fills items and money. Other codes are logged, and the method still
            // returns true.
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
            Log.E("protocol <ProtoGsBuy7DaysItem> parse error:{0}, {1}", ex.StackTrace, ex.Message);

            return false;
        }
    }
}
