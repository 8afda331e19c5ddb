/*
 * Parses the final alliance-war results: a result code and, when it is 0, a six-value payload read
 * in order as own total kills, own rank, the top killer list, the winner's name and flag, and the
 * winner's members. Killer rows reuse the struct from ProtoAllianceWarFinishInfo, and the
 * last-winner reply reuses the member struct defined here. A nonzero code still returns true; an
 * exception returns false.
 */
using System;

public class ProtoAllianceWarFinalInfo : ProtoBase
{

    public int my_alli_total_kill_num;
    public int my_alli_rank;
    public ProtoAllianceWarFinishInfo.KillerInfo[] topTen;
    public string winner_alli_name;
    public int winner_alli_flag;
    public WinnerMemberInfo[] winerMemberInfos;

    public ProtoAllianceWarFinalInfo() :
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
                my_alli_total_kill_num = (int)vRoot[idx++].i;
                my_alli_rank = (int)vRoot[idx++].i;
                topTen = ProtoAllianceWarFinishInfo.KillerInfo.ParseArray(vRoot[idx++]);
                winner_alli_name = vRoot[idx++].str;
                winner_alli_flag = (int)vRoot[idx++].i;
                winerMemberInfos = WinnerMemberInfo.ParseArray(vRoot[idx++]);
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
    /// Winning-alliance member read from a row ordered name, kill count, icon; for example ["x",
    /// 12, 3] gives kill_num 12 and member_icon 3.
    /// </summary>
    public struct WinnerMemberInfo
    {
        public string member_name;
        public int kill_num;
        public int member_icon;

        public static WinnerMemberInfo[] ParseArray(JSONObject json)
        {
            WinnerMemberInfo[] infos = new WinnerMemberInfo[json.Count];
            for (int i = 0; i < infos.Length; ++i)
            {
                int idx = 0;
                infos[i].member_name = json[i][idx++].str;
                infos[i].kill_num = (int)json[i][idx++].i;
                infos[i].member_icon = (int)json[i][idx++].i;
            }

            return infos;
        }

    }

}
