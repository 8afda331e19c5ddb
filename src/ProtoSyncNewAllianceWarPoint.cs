/// <summary>
/// Both alliances' points, pushed by sync_new_alliance_war_point.
/// </summary>
public class ProtoSyncNewAllianceWarPoint : ProtoBase
{
	/// <summary>
	/// Assigned, not accumulated, on each Parse.
	/// </summary>
	public int left_point;
	public int right_point;

	/// <summary>
	/// Builds a new instance and fills it from the payload directly, without the result check that
	/// ParseFromJSON performs.
	/// </summary>
	public static ProtoSyncNewAllianceWarPoint CreateFromJson(JSONObject json)
	{
		ProtoSyncNewAllianceWarPoint self = new ProtoSyncNewAllianceWarPoint();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	// The left point is at position 0 and the right point at position 1. Swapping them would
       	// give the points to the wrong side.
       	int index = 0;
        left_point = json[index].i;
        ++index;
        
        right_point = json[index].i;
        ++index;
	}

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            // On a non-zero result the code is logged, the points are left as they were, and true
            // is returned. False comes only when parsing throws.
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
            Log.E("protocol <ProtoSyncNewAllianceWarPoint> parse error:{0}, {1}", ex.StackTrace, ex.Message);

            return false;
        }
    }
}
