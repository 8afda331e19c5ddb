/*
 * Parses the reply shown when an alliance war finishes. When the result code is 0, the payload
 * array is read strictly by position: own alliance total kills, own top killer name and count, own
 * kill count, then the top killer rows and the per-alliance kill rows. The final-results reply
 * also uses KillerInfo, so its row layout serves both. A nonzero code skips the payload and
 * returns true; an exception returns false.
 */
using System;

public class ProtoAllianceWarFinishInfo : ProtoBase
{

    public int my_alli_total_kill_num;
    public string my_alli_top_killer_name;
    public int my_alli_top_kill_num;

    public int my_kill_num;

    public KillerInfo[] topTen;
    public AlliKillInfo[] winerAlliKillInfos;

    public ProtoAllianceWarFinishInfo() :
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
                my_alli_top_killer_name = vRoot[idx++].str;
                my_alli_top_kill_num = (int)vRoot[idx++].i;
                my_kill_num = (int)vRoot[idx++].i;
                topTen = KillerInfo.ParseArray(vRoot[idx++]);
                winerAlliKillInfos = AlliKillInfo.ParseArray(vRoot[idx++]);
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
    /// Killer row of two values, name then kill count; the array length equals the number of rows
    /// sent, with no cap at ten.
    /// </summary>
    public struct KillerInfo
    {
        public string killer_name;
        public int kill_num;

        public static KillerInfo[] ParseArray(JSONObject json)
        {
            KillerInfo[] infos = new KillerInfo[json.Count];
            for (int i = 0; i < infos.Length; ++i)
            {
                int idx = 0;
                infos[i].killer_name = json[i][idx++].str;
                infos[i].kill_num = (int)json[i][idx++].i;
            }

            return infos;
        }

    }

    /// <summary>
    /// Per-alliance kill total, read from a row ordered alliance name then kill count.
    /// </summary>
    public struct AlliKillInfo
    {
        public string alli_name;
        public int kill_num;

        public static AlliKillInfo[] ParseArray(JSONObject json)
        {
            AlliKillInfo[] infos = new AlliKillInfo[json.Count];
            for (int i = 0; i < infos.Length; ++i)
            {
                int idx = 0;
                infos[i].alli_name = json[i][idx++].str;
                infos[i].kill_num = (int)json[i][idx++].i;
            }

            return infos;
        }

    }
}
