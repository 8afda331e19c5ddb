/// <summary>
/// Reply to an expedition battle: drops, box drops, the new score, the ship's endurance and the next dungeons by scene id.
/// </summary>
public class ProtoExpeditionEndDungeon : ProtoBase
{
	public ProtoItemInfo[] items;
	public ProtoItemInfo[] boxItems;
	public int score;
	public int endurance;
	/// <summary>
	/// Kept as the raw JSON node from slot 4, the same reference and not parsed, so readers walk it
	/// themselves.
	/// </summary>
	public JSONObject nextDungeonInfo;

	public static ProtoExpeditionEndDungeon CreateFromJson(JSONObject json)
	{
		ProtoExpeditionEndDungeon self = new ProtoExpeditionEndDungeon();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	int index = 0;
        items = ProtoItemInfo.ParseArray(json[index]);
        ++index;
        
        // boxItems in slot 1 are separate from the plain drops in slot 0.
        boxItems = ProtoItemInfo.ParseArray(json[index]);
        ++index;
        
        // score and endurance are slots 2 and 3.
        score = json[index].i;
        ++index;
        
        endurance = json[index].i;
        ++index;
        
        // Holding the node means its contents are read later, at use time, rather than checked
        // here.
        nextDungeonInfo = json[index];
        ++index;
	}

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            // Only result 0 reaches Parse; otherwise nextDungeonInfo stays null.
            result = (int)json [0].n;
            if (result == 0) 
            {
                Parse(json [1]);
            }
            else
            {
                Log.E("response error: result id {0}", result);
            }

            // Returns true unless reading threw.
            return true;
        }
        catch (System.Exception ex)
        {
            Log.E("protocol <ProtoExpeditionEndDungeon> parse error:{0}, {1}", ex.StackTrace, ex.Message);

            return false;
        }
    }
}
