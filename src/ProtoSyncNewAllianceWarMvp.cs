/// <summary>
/// The war's mvp, pushed by sync_new_alliance_war_mvp.
/// </summary>
public class ProtoSyncNewAllianceWarMvp : ProtoBase
{
	/// <summary>
	/// Zero until a reply with result 0 is parsed. It is the only value in the payload.
	/// </summary>
	public int mvp_cid;

	public static ProtoSyncNewAllianceWarMvp CreateFromJson(JSONObject json)
	{
		ProtoSyncNewAllianceWarMvp self = new ProtoSyncNewAllianceWarMvp();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	// The payload is a one-element array holding the mvp's cid at position 0.
       	int index = 0;
        mvp_cid = json[index].i;
        ++index;
	}

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            // Other result codes are logged and leave mvp_cid unchanged. True is returned unless
            // an exception is thrown.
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
            Log.E("protocol <ProtoSyncNewAllianceWarMvp> parse error:{0}, {1}", ex.StackTrace, ex.Message);

            return false;
        }
    }
}
