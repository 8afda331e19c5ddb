/// <summary>
/// Buildings whose state changed, pushed by sync_new_alliance_war_build_status.
/// </summary>
public class ProtoSyncNewAllianceWarBuildStatus : ProtoBase
{
	/// <summary>
	/// Holds only the buildings sent in this push. It is replaced, not merged, on each Parse.
	/// </summary>
	public ProtoBuildInfo[] build_status_list;

	public static ProtoSyncNewAllianceWarBuildStatus CreateFromJson(JSONObject json)
	{
		ProtoSyncNewAllianceWarBuildStatus self = new ProtoSyncNewAllianceWarBuildStatus();
		self.Parse(json);
		return self;
	}

	public void Parse(JSONObject json)
	{
       	int index = 0;
       	// A non-array at position 0 gives a zero-length list rather than null, so consumers can
       	// loop without a null check.
       	int LenBuildStatusList = (json[index].type == JSONObject.Type.ARRAY) ? json[index].Count : 0;
        build_status_list = new ProtoBuildInfo[LenBuildStatusList];
        for (int i = 0; i < LenBuildStatusList; ++i)
        {
            // Each element is handed to ProtoBuildInfo.CreateFromJson in the order it was sent.
            build_status_list[i] = ProtoBuildInfo.CreateFromJson(json[index][i]);
        }
        ++index;
	}

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            // A non-zero result logs and keeps the old list, and the method still returns true.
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
            Log.E("protocol <ProtoSyncNewAllianceWarBuildStatus> parse error:{0}, {1}", ex.StackTrace, ex.Message);

            return false;
        }
    }
}
