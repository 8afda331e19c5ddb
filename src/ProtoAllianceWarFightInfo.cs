/*
 * Parses the fight-phase alliance-war reply, whose payload has the same layout as the application
 * reply: own might, then applying alliance rows and member rows, both read with the structs nested
 * in ProtoAllianceWarApplyingeInfo. A nonzero result leaves the fields as they were and returns
 * true; an exception returns false.
 */
using System;

public class ProtoAllianceWarFightInfo : ProtoBase
{

    public int my_alli_might;
    ProtoAllianceWarApplyingeInfo.AlliApplyingInfo[] apply_infos;
    ProtoAllianceWarApplyingeInfo.MyAlliMemberInfo[] my_alli_members;
    public ProtoAllianceWarFightInfo() :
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
                apply_infos = ProtoAllianceWarApplyingeInfo.AlliApplyingInfo.ParseArray(vRoot[idx++]);
                my_alli_members = ProtoAllianceWarApplyingeInfo.MyAlliMemberInfo.ParseArray(vRoot[idx++]);
            }
            return true;
        }
        catch (Exception e)
        {
            Log.E("protocol parse from json error : {0}, {1}", e.StackTrace, e.Message);
            return false;
        }

    }

}
