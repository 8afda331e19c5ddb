/*
 * Parses the reply about the previous alliance-war winner: on result 0 it reads the winner's name,
 * flag and might, then the member rows through ProtoAllianceWarFinalInfo.WinnerMemberInfo. A
 * nonzero code returns true without reading the payload; an exception returns false.
 */
using System;

public class ProtoAllianceWarLastWinnerInfo : ProtoBase
{
    public string winner_alli_name;
    public int winner_alli_flag;

    public int winner_alli_might;

    public int my_alli_rank;

    public ProtoAllianceWarFinalInfo.WinnerMemberInfo[] winerMemberInfos;

    public ProtoAllianceWarLastWinnerInfo() :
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
                winner_alli_name = vRoot[idx++].str;
                winner_alli_flag = (int)vRoot[idx++].i;
                winner_alli_might = (int)vRoot[idx++].i;
                winerMemberInfos = ProtoAllianceWarFinalInfo.WinnerMemberInfo.ParseArray(vRoot[idx++]);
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
