/// <summary>
/// The seven-day tasks, the bought half-price items (a bit set per day) and the claimed days (a bit per day).
/// </summary>
public class ProtoEquipQuestTaskList : ProtoBase
{
	/// <summary>
	/// Both arrays start empty rather than null, so code that reads them before a successful parse,
	/// or after an error result, sees zero entries; Parse replaces them with whatever the readers
	/// return.
	/// </summary>
	public ProtoTaskInfo[] task_infos = new ProtoTaskInfo[0];
	public int[] buy_status = new int[0];
	/// <summary>
	/// A single int covering all days, read from slot 2 of the payload.
	/// </summary>
	public int reward_status;

	public static ProtoEquipQuestTaskList CreateFromJson(JSONObject json)
	{
		ProtoEquipQuestTaskList self = new ProtoEquipQuestTaskList();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	int index = 0;
        task_infos = ProtoTaskInfo.ParseArray(json[index]);
        ++index;
        
        // Slot 1, read as a plain int array.
        buy_status = IntArrayFromJson(json[index]);
        ++index;
        
        reward_status = json[index].i;
        ++index;
	}

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            // Only result 0 replaces the initial empty arrays.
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
            Log.E("protocol <ProtoEquipQuestTaskList> parse error:{0}, {1}", ex.StackTrace, ex.Message);

            return false;
        }
    }
}
