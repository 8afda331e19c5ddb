/*
 * Parses the reply to changing a badge's fellow: on result 0, five numbers are read by position as
 * the badge's new id, fellow id, star, level and enchant id. A nonzero code is logged and returns
 * true; an exception returns false.
 */
using System;

public class ProtoBadgeFellowChange : ProtoBase
{
    public int new_badge_id;
    public int new_badge_fellow_id;
    public int new_badge_star;
    public int new_badge_level;
    public int new_badge_enchant_id;
    public ProtoBadgeFellowChange() :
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
                // The int cast truncates toward zero, so a JSON value of 3.9 would be stored as 3.
                new_badge_id = (int)vRoot[idx++].n;
                new_badge_fellow_id = (int)vRoot[idx++].n;
                new_badge_star = (int)vRoot[idx++].n;
                new_badge_level = (int)vRoot[idx++].n;
                new_badge_enchant_id = (int)vRoot[idx++].n;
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
