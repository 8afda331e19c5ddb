/*
 * Parses the reply to receiving all daily quest rewards at once: on result 0, payload slot 0 is
 * the reward items, an optional level follows only when the payload has more than two entries, and
 * the last slot is a list of progress records. A nonzero code is logged; an exception returns
 * false.
 */
using System;

public class ProtoDailyQuestOnekeyReceive : ProtoBase
{
    public ProtoItemInfo[] items;
    public ProtoTaskReceiveExtraInfo[] extraInfos;
    public int level;

    public ProtoDailyQuestOnekeyReceive() :
    base()
    {
    }

    public override bool ParseFromJSON(JSONObject json)
    {

        try
        {
            result = (int)json[0].n;
            if (result == 0)
            {
                JSONObject vRoot = json[1];
                int idx = 0;
                items=ProtoItemInfo.ParseArray(vRoot[idx++]);
                if (vRoot.Count > 2)
                {
                    level = (int)vRoot[idx++].n;
                }
                extraInfos = ProtoTaskReceiveExtraInfo.ParseArray(vRoot[idx++]);
            }
            else
            {
                Log.d("response error: result id {0}", result);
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
