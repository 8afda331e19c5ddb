/// <summary>
/// Reply to buying an equipment seven-day item: the items and the credits left.
/// </summary>
public class ProtoGsBuyEquip7DaysItem : ProtoBase
{
	/// <summary>
	/// Null until a reply with result 0 is parsed, since only Parse assigns it.
	/// </summary>
	public ProtoItemInfo[] items;
	public int money;

	public static ProtoGsBuyEquip7DaysItem CreateFromJson(JSONObject json)
	{
		ProtoGsBuyEquip7DaysItem self = new ProtoGsBuyEquip7DaysItem();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	// Same two-position layout as the plain seven-day purchase: the item list first, the
       	// credit count second.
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
            // False is returned only when reading throws. An error result code still yields true,
            // with the fields untouched.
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
            Log.E("protocol <ProtoGsBuyEquip7DaysItem> parse error:{0}, {1}", ex.StackTrace, ex.Message);

            return false;
        }
    }
}
