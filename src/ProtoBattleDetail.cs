/// <summary>
/// Decodes one battle record from a positional JSON array: random seed, left HP list, left team,
/// right HP list, right team and a nested report. Each HP list is copied element by element. The
/// team and report entries are passed to their own CreateFromJson builders, so the nesting in the
/// JSON mirrors the class nesting.
/// </summary>
public class ProtoBattleDetail
{
    public int rand_seed;
    public int[] left_hp;
    public ProtoTeamInfo left_team_info;
    public int[] right_hp;
    public ProtoTeamInfo right_team_info;
    public ProtoBattleDetail_report_detail report_detail;

    public static ProtoBattleDetail CreateFromJson(JSONObject json)
    {
        ProtoBattleDetail self = new ProtoBattleDetail();
        self.Parse(json);
        return self;
    }

    public void Parse(JSONObject json)
    {
        int index = 0;
        rand_seed = json[index].i;
        ++index;

        // A non-array entry at this position gives a zero-length HP array, never null.
        int LenLeftHp = (json[index].type == JSONObject.Type.ARRAY) ? json[index].Count : 0;
        left_hp = new int[LenLeftHp];
        for (int i = 0; i < LenLeftHp; ++i)
        {
        left_hp[i] = json[index][i].i;
        }
        ++index;

        left_team_info = ProtoTeamInfo.CreateFromJson(json[index]);
        ++index;

        int LenRightHp = (json[index].type == JSONObject.Type.ARRAY) ? json[index].Count : 0;
        right_hp = new int[LenRightHp];
        for (int i = 0; i < LenRightHp; ++i)
        {
        right_hp[i] = json[index][i].i;
        }
        ++index;

        right_team_info = ProtoTeamInfo.CreateFromJson(json[index]);
        ++index;

        report_detail = ProtoBattleDetail_report_detail.CreateFromJson(json[index]);
        ++index;
    }
}

/// <summary>
/// Holds the two fighters' ProtoBattleData, read from positions 0 and 1 of the report entry.
/// </summary>
public class ProtoBattleDetail_report_detail
{
    public ProtoBattleData left_detail;
    public ProtoBattleData right_detal;

    public static ProtoBattleDetail_report_detail CreateFromJson(JSONObject json)
    {
        ProtoBattleDetail_report_detail self = new ProtoBattleDetail_report_detail();
        self.Parse(json);
        return self;
    }

    public void Parse(JSONObject json)
    {
       	int index = 0;
        left_detail = ProtoBattleData.CreateFromJson(json[index]);
        ++index;

        right_detal = ProtoBattleData.CreateFromJson(json[index]);
        ++index;
    }
}
