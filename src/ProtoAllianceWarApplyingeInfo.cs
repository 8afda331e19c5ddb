/*
 * Parses an alliance-war application reply: a result code at position 0 and, when it is 0, a
 * positional array at position 1 holding the own alliance's might, then a list of applying
 * alliances and a list of own members. The two nested structs each turn a JSON array of
 * fixed-order rows into an array, and the knockout and fight replies reuse them. A nonzero code
 * leaves the fields untouched and still returns true; any exception returns false.
 */
using System;

public class ProtoAllianceWarApplyingeInfo : ProtoBase
{

    public int my_alli_might;
    AlliApplyingInfo[] apply_infos;
    MyAlliMemberInfo[] my_alli_members;

    public ProtoAllianceWarApplyingeInfo() :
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
                apply_infos = AlliApplyingInfo.ParseArray(vRoot[idx++]);
                my_alli_members = MyAlliMemberInfo.ParseArray(vRoot[idx++]);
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
    /// One applying alliance, read from a row ordered name, current member count, maximum member
    /// count; an empty list gives a zero-length array.
    /// </summary>
    public struct AlliApplyingInfo
    {
        public string alli_name;
        public int alli_num;
        public int alli_max_num;

        public static AlliApplyingInfo[] ParseArray(JSONObject json)
        {
            AlliApplyingInfo[] infos = new AlliApplyingInfo[json.Count];
            for (int i = 0; i < infos.Length; ++i)
            {
                int idx = 0;
                infos[i].alli_name = json[i][idx++].str;
                infos[i].alli_num = (int)json[i][idx++].i;
                infos[i].alli_max_num = (int)json[i][idx++].i;
            }

            return infos;
        }

    }

    /// <summary>
    /// One own-alliance member, read from a row ordered name then might.
    /// </summary>
    public struct MyAlliMemberInfo
    {
        public string member_name;
        public int member_might;

        public static MyAlliMemberInfo[] ParseArray(JSONObject json)
        {
            MyAlliMemberInfo[] infos = new MyAlliMemberInfo[json.Count];
            for (int i = 0; i < infos.Length; ++i)
            {
                int idx = 0;
                infos[i].member_name = json[i][idx++].str;
                infos[i].member_might = (int)json[i][idx++].i;
            }

            return infos;
        }

    }
}
