/*
 * Parses the knockout-stage form of the alliance-war application reply. The payload order is
 * might, applying alliances, own members and then nextTurnSides, so adding or moving a field
 * shifts every later index. Member rows are read with the struct from the plain application reply.
 * A nonzero result skips the payload and still returns true, and an exception returns false.
 */
using System;

public class ProtoAllianceWarApplyingeKnockoutInfo : ProtoBase
{

    public int my_alli_might;
    AlliApplyingKnockoutInfo[] apply_infos;
    ProtoAllianceWarApplyingeInfo.MyAlliMemberInfo[] my_alli_members;
    /// <summary>
    /// Jagged array built by IntArrayArrayFromJson from a list of integer lists; each inner row
    /// keeps its own length, so [[1,2],[3]] gives rows of 2 and 1.
    /// </summary>
    public int[][] nextTurnSides;

    public ProtoAllianceWarApplyingeKnockoutInfo() :
    base()
    {
    }

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            result = json[0].i;
            if (result == 0)
            {
                JSONObject vRoot = json[1];
                int idx = 0;
                my_alli_might = (int)vRoot[idx++].i;
                apply_infos = AlliApplyingKnockoutInfo.ParseArray(vRoot[idx++]);
                my_alli_members = ProtoAllianceWarApplyingeInfo.MyAlliMemberInfo.ParseArray(vRoot[idx++]);
                nextTurnSides = IntArrayArrayFromJson(vRoot[idx++]);
            }
            return true;
        }
        catch (Exception e)
        {
            Log.E("protocol parse from json error : {0}, {1}", e.StackTrace, e.Message);
            return false;
        }

    }

    /// <summary>
    /// Applying alliance row with six positional values: name, member count, maximum, flag, might
    /// and id, read in that order.
    /// </summary>
    public struct AlliApplyingKnockoutInfo
    {
        public string alli_name;
        public int alli_num;
        public int alli_max_num;

        public int alli_flag;
        public int alli_might;
        public int alli_id;

        public static AlliApplyingKnockoutInfo[] ParseArray(JSONObject json)
        {
            AlliApplyingKnockoutInfo[] infos = new AlliApplyingKnockoutInfo[json.Count];
            for (int i = 0; i < infos.Length; ++i)
            {
                int idx = 0;
                infos[i].alli_name = json[i][idx++].str;
                infos[i].alli_num = (int)json[i][idx++].i;
                infos[i].alli_max_num = (int)json[i][idx++].i;
                infos[i].alli_flag = (int)json[i][idx++].i;
                infos[i].alli_might = (int)json[i][idx++].i;
                infos[i].alli_id = (int)json[i][idx++].i;
            }

            return infos;
        }

    }
}
