/// <summary>
/// Reply to end_challenge_scene and balance_scene: drops, the player's new level, exp, gold and stamina, the count left, fellows and festival drops.
/// </summary>
public class ProtoEndDungeon : ProtoBase
{
	/// <summary>
	/// Ten slots in declared order; the drops come first at slot 0 and gala_drop_items last at slot
	/// 9.
	/// </summary>
	public ProtoItemInfo[] items;
	public int lv;
	public int exp;
	public int golds;
	public int stamina;
	public int stamina_time;
	public int cnt;
	public int ship_coin;
	public ProtoFellowInfo[] fellows;
	public ProtoItemInfo[] gala_drop_items;

	public static ProtoEndDungeon CreateFromJson(JSONObject json)
	{
		ProtoEndDungeon self = new ProtoEndDungeon();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	int index = 0;
        items = ProtoItemInfo.ParseArray(json[index]);
        ++index;
        
        // For a payload [[], 22, 150, 9000, 55, 300, 2, 10, [], []], lv is 22, cnt is 2 and
        // ship_coin 10.
        lv = json[index].i;
        ++index;
        
        exp = json[index].i;
        ++index;
        
        golds = json[index].i;
        ++index;
        
        stamina = json[index].i;
        ++index;
        
        stamina_time = json[index].i;
        ++index;
        
        // cnt sits at slot 6 and ship_coin at 7, between the stamina values and the fellow array.
        cnt = json[index].i;
        ++index;
        
        ship_coin = json[index].i;
        ++index;
        
        // Fellows use ProtoFellowInfo's own ParseArray, not the item reader.
        fellows = ProtoFellowInfo.ParseArray(json[index]);
        ++index;
        
        gala_drop_items = ProtoItemInfo.ParseArray(json[index]);
        ++index;
	}

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            // The same reply type serves both requests named above; either way only result 0
            // reaches Parse.
            result = (int)json [0].n;
            if (result == 0) 
            {
                Parse(json [1]);
            }
            else
            {
                Log.E("response error: result id {0}", result);
            }

            // A nonzero result is not a failure here: the method still returns true.
            return true;
        }
        catch (System.Exception ex)
        {
            Log.E("protocol <ProtoEndDungeon> parse error:{0}, {1}", ex.StackTrace, ex.Message);

            return false;
        }
    }
}
