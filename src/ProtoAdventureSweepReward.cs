/// <summary>
/// Reply to an adventure sweep: the player's state and the sweep drops.
/// </summary>
public class ProtoAdventureSweepReward : ProtoBase
{
	public ProtoAdventureEndBattle_playerInfo playerInfo;
	public ProtoItemInfo[] sweepDropReward;

	public static ProtoAdventureSweepReward CreateFromJson(JSONObject json)
	{
		ProtoAdventureSweepReward self = new ProtoAdventureSweepReward();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	int index = 0;
        // Reuses the adventure battle's player-info reader, so both replies must keep the same
        // five-slot layout in slot 0.
        playerInfo = ProtoAdventureEndBattle_playerInfo.CreateFromJson(json[index]);
        ++index;
        
        // Slot 1 holds the sweep drops as one item array.
        sweepDropReward = ProtoItemInfo.ParseArray(json[index]);
        ++index;
	}

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            // Only a result of 0 parses slot 1 of the reply; otherwise sweepDropReward stays null.
            result = (int)json [0].n;
            if (result == 0) 
            {
                Parse(json [1]);
            }
            else
            {
                Log.E("response error: result id {0}", result);
            }

            // true means no exception occurred, whatever the result code.
            return true;
        }
        catch (System.Exception ex)
        {
            Log.E("protocol <ProtoAdventureSweepReward> parse error:{0}, {1}", ex.StackTrace, ex.Message);

            return false;
        }
    }
}
