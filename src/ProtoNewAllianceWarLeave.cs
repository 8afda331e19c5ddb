/// <summary>
/// Decodes the response for leaving the war. ParseFromJSON reads a result code from element 0 and,
/// only when it is 0, Parse takes error_id from position 0 of element 1. A nonzero code is logged
/// and still returns true, leaving error_id at 0.
/// </summary>
public class ProtoNewAllianceWarLeave : ProtoBase
{
	public int error_id;

    public static ProtoNewAllianceWarLeave CreateFromJson(JSONObject json)
    {
        ProtoNewAllianceWarLeave self = new ProtoNewAllianceWarLeave();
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
            Log.E("protocol <ProtoNewAllianceWarLeave> parse error:{0}, {1}", ex.StackTrace, ex.Message);

            return false;
        }
    }
}
