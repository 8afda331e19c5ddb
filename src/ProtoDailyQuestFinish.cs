/*
 * Parses the reply to finishing one daily quest and defines ProtoTaskReceiveExtraInfo, the
 * progress record it shares with the one-key receive reply. On result 0 the payload holds the
 * reward items, an optional level and one progress record. A nonzero code is logged and returns
 * true; an exception returns false.
 */
using System;

public class ProtoDailyQuestFinish : ProtoBase
{
    public ProtoItemInfo[] items;
    public ProtoTaskReceiveExtraInfo extraInfo;
    public int level;

    public ProtoDailyQuestFinish() :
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
                // With three entries the middle one is the level, so [items, 12, extra] sets level
                // 12; with two entries ([items, extra]) level keeps its previous value and idx
                // already points at the progress record.
                if (vRoot.Count > 2)
                {
                    level = (int)vRoot[idx++].n;
                }
                extraInfo.ParseFromJson(vRoot[idx++]);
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

/// <summary>
/// Quest progress row read as four positional numbers: idx, process, status, task_type.
/// </summary>
public struct ProtoTaskReceiveExtraInfo
{
    public int idx;
    public int process;
    public int status;
    public int task_type;

    public void ParseFromJson(JSONObject json)
    {
        int jsonIdx = 0;
        idx = (int)json[jsonIdx++].n;
        process = (int)json[jsonIdx++].n;
        status = (int)json[jsonIdx++].n;
        task_type = (int)json[jsonIdx++].n;
    }

    public static ProtoTaskReceiveExtraInfo[] ParseArray(JSONObject json)
    {
        ProtoTaskReceiveExtraInfo[] infos = new ProtoTaskReceiveExtraInfo[json.Count];
        for (int i = 0; i < infos.Length; ++i)
        {
            infos[i].ParseFromJson(json[i]);
        }
        return infos;
    }
}
