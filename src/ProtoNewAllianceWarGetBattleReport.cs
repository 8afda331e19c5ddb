/// <summary>
/// Decodes the battle report response. ParseFromJSON reads a result code from element 0 and, only
/// when that code is 0, parses element 1 as two lists of ProtoBattleDetail: the player's own
/// reports first, then all reports.
/// </summary>
public class ProtoNewAllianceWarGetBattleReport : ProtoBase
{
    public ProtoBattleDetail[] my_report;
    public ProtoBattleDetail[] total_report;

    public static ProtoNewAllianceWarGetBattleReport CreateFromJson(JSONObject json)
    {
        ProtoNewAllianceWarGetBattleReport self = new ProtoNewAllianceWarGetBattleReport();
        self.Parse(json);
        return self;
    }

    public void Parse(JSONObject json)
    {
        int index = 0;
        // A non-array entry produces an empty report list rather than null, so consumers can loop
        // without a null check.
        int LenMyReport = (json[index].type == JSONObject.Type.ARRAY) ? json[index].Count : 0;
        my_report = new ProtoBattleDetail[LenMyReport];
        for (int i = 0; i < LenMyReport; ++i)
        {
            my_report[i] = ProtoBattleDetail.CreateFromJson(json[index][i]);
        }
        ++index;
     
        int LenTotalReport = (json[index].type == JSONObject.Type.ARRAY) ? json[index].Count : 0;
        total_report = new ProtoBattleDetail[LenTotalReport];
        for (int i = 0; i < LenTotalReport; ++i)
        {
            total_report[i] = ProtoBattleDetail.CreateFromJson(json[index][i]);
        }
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

            // A nonzero result code is logged but the method still returns true, so true only
            // means the response was read and callers must check result. False comes only from an
            // exception during parsing.
            return true;
        }
        catch (System.Exception ex)
        {
            Log.E("protocol <ProtoNewAllianceWarGetBattleReport> parse error:{0}, {1}", ex.StackTrace, ex.Message);

            return false;
        }
    }
}
