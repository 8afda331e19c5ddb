/// <summary>
/// Reply to dalmacard_get_cards: the cards, and the fastest and longest-running players.
/// </summary>
public class ProtoDalmaCardGetCards : ProtoBase
{
	/// <summary>
	/// Parse reads nine slots: the card array, then two groups of four (count, nickname, head id,
	/// server id), first for min_cost_time and then for max_correct_round.
	/// </summary>
	public int[] cards;
	public int min_cost_time_num;
	/// <summary>
	/// The empty-string start holds only until Parse runs, which assigns whatever the str field
	/// gives.
	/// </summary>
	public string min_cost_time_nickname = string.Empty;
	public int min_cost_time_headid;
	public int min_cost_time_serverid;
	public int max_correct_round_num;
	public string max_correct_round_nickname = string.Empty;
	public int max_correct_round_headid;
	public int max_correct_round_serverid;

	public static ProtoDalmaCardGetCards CreateFromJson(JSONObject json)
	{
		ProtoDalmaCardGetCards self = new ProtoDalmaCardGetCards();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	int index = 0;
        // The cards come through ProtoBase's IntArrayFromJson as plain ints.
        cards = IntArrayFromJson(json[index]);
        ++index;
        
        min_cost_time_num = json[index].i;
        ++index;
        
        min_cost_time_nickname = json[index].str;
        ++index;
        
        min_cost_time_headid = json[index].i;
        ++index;
        
        min_cost_time_serverid = json[index].i;
        ++index;
        
        // The second group starts at slot 5 and keeps the same field order as the first.
        max_correct_round_num = json[index].i;
        ++index;
        
        max_correct_round_nickname = json[index].str;
        ++index;
        
        max_correct_round_headid = json[index].i;
        ++index;
        
        max_correct_round_serverid = json[index].i;
        ++index;
	}

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            // The payload is parsed only for result 0, so for an error reply both nicknames stay
            // empty and cards stays null.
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
            Log.E("protocol <ProtoDalmaCardGetCards> parse error:{0}, {1}", ex.StackTrace, ex.Message);

            return false;
        }
    }
}
