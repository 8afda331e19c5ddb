/// <summary>
/// Decodes the move response the same way as the leave response. A result code of 0 at element 0
/// lets Parse read error_id from position 0 of element 1. Any other code is only logged, returns
/// true and leaves error_id at 0.
/// </summary>
public class ProtoNewAllianceWarMove : ProtoBase
{
	public int error_id;

    public static ProtoNewAllianceWarMove CreateFromJson(JSONObject json)
    {
        ProtoNewAllianceWarMove self = new ProtoNewAllianceWarMove();
        self.Parse(json);
        return self;
    }

    public void Parse(JSONObject json)
    {
        int index = 0;
        error_id = json[index].i;
        ++index;
    }

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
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
            Log.E("protocol <ProtoNewAllianceWarMove> parse error:{0}, {1}", ex.StackTrace, ex.Message);

            return false;
        }
    }
}
