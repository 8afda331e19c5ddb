/// <summary>
/// Reply to an adventure battle: the player's state, the drops and the random boxes.
/// </summary>
public class ProtoAdventureEndBattle : ProtoBase
{
	/// <summary>
	/// Shares its type with ProtoAdventureSweepReward, whose slot 0 holds the same five values.
	/// </summary>
	public ProtoAdventureEndBattle_playerInfo playerInfo;
	public ProtoItemInfo[] dungeonDrops;
	public ProtoItemInfo[] randomBoxs;

	public static ProtoAdventureEndBattle CreateFromJson(JSONObject json)
	{
		ProtoAdventureEndBattle self = new ProtoAdventureEndBattle();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	int index = 0;
        // Slot 0 is a nested array read by the player info's own Parse, so its inner positions
        // start again at 0.
        playerInfo = ProtoAdventureEndBattle_playerInfo.CreateFromJson(json[index]);
        ++index;
        
        dungeonDrops = ProtoItemInfo.ParseArray(json[index]);
        ++index;
        
        // randomBoxs is a separate array in slot 2 and is not merged with the dungeon drops.
        randomBoxs = ProtoItemInfo.ParseArray(json[index]);
        ++index;
	}

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            // The result code comes first; a nonzero one is only logged.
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
            Log.E("protocol <ProtoAdventureEndBattle> parse error:{0}, {1}", ex.StackTrace, ex.Message);

            return false;
        }
    }
}

/// <summary>
/// The player's level, exp, gold and stamina after an adventure reply.
/// </summary>
public class ProtoAdventureEndBattle_playerInfo
{
	/// <summary>
	/// Parse fills these in declared order from positions 0 to 4; for [15, 2300, 8000, 40, 120],
	/// Level is 15 and StaminaTime 120.
	/// </summary>
	public int Level;
	public int Exp;
	public int Golds;
	public int Stamina;
	public int StaminaTime;

	/// <summary>
	/// Has no result-code handling; it is built from an inner array, as both adventure reply
	/// classes here do.
	/// </summary>
	public static ProtoAdventureEndBattle_playerInfo CreateFromJson(JSONObject json)
	{
		ProtoAdventureEndBattle_playerInfo self = new ProtoAdventureEndBattle_playerInfo();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	int index = 0;
        Level = json[index].i;
        ++index;
        
        Exp = json[index].i;
        ++index;
        
        Golds = json[index].i;
        ++index;
        
        Stamina = json[index].i;
        ++index;
        
        StaminaTime = json[index].i;
        ++index;
	}
}
