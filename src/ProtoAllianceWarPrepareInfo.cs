/*
 * Parses the preparation-phase alliance-war reply: when the result code at position 0 is 0, four
 * positional values follow at position 1, namely alliance name, flag, own rank and own might, in
 * that order. Other codes return true without reading; an exception returns false.
 */
using System;

public class ProtoAllianceWarPrepareInfo : ProtoBase
{

    public string alli_name;
    public int alli_flag;
    public int my_alli_rank;
    public int my_alli_might;

    public ProtoAllianceWarPrepareInfo() :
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
                alli_name = vRoot[idx++].str;
                alli_flag = (int)vRoot[idx++].i;
                my_alli_rank = (int)vRoot[idx++].i;
                my_alli_might = (int)vRoot[idx++].i;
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
