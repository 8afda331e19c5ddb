/// <summary>
/// Reply to dalmacard_validate_result: the times, rank and rewards of a correct answer.
/// </summary>
public class ProtoDalmaCardValidateResult : ProtoBase
{
	/// <summary>
	/// Parse reads eight slots in declared order: six ints from 0 to 5, then item_list at 6 and
	/// rewards at 7.
	/// </summary>
	public int globle_curent_min_cost_time;
	public int my_current_cost_time;
	public int my_history_min_cost_time;
	public int my_rank;
	public int beat_percent;
	public int my_correct_round_num;
	public ProtoItemInfo[] item_list;
	public ProtoItemInfo[] rewards;

	public static ProtoDalmaCardValidateResult CreateFromJson(JSONObject json)
	{
		ProtoDalmaCardValidateResult self = new ProtoDalmaCardValidateResult();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	int index = 0;
        // For a payload [4200, 5100, 4800, 37, 82, 9, [], []], the global best is 4200, this run
        // 5100, the personal best 4800, my_rank 37 and beat_percent 82.
        globle_curent_min_cost_time = json[index].i;
        ++index;
        
        my_current_cost_time = json[index].i;
        ++index;
        
        my_history_min_cost_time = json[index].i;
        ++index;
        
        my_rank = json[index].i;
        ++index;
        
        beat_percent = json[index].i;
        ++index;
        
        my_correct_round_num = json[index].i;
        ++index;
        
        // item_list and rewards are two separate item arrays; only their order in the payload
        // decides which is which.
        item_list = ProtoItemInfo.ParseArray(json[index]);
        ++index;
        
        rewards = ProtoItemInfo.ParseArray(json[index]);
        ++index;
	}

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            // Nonzero results are logged and skip Parse, leaving every field at its default.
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
            Log.E("protocol <ProtoDalmaCardValidateResult> parse error:{0}, {1}", ex.StackTrace, ex.Message);

            return false;
        }
    }
}
