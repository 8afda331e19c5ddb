/*
 * Parses the badge-reborn reply: on result 0, the payload holds two item lists at fixed slots, and
 * slot 0 fills items while slot 1 fills consume_items. A nonzero code is logged and returns true;
 * an exception returns false.
 */
using System;

public class ProtoBadgeReborn : ProtoBase
{
    public ProtoItemInfo[] items;
    public ProtoItemInfo[] consume_items;

    public ProtoBadgeReborn() :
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


                items=ProtoItemInfo.ParseArray(vRoot[0]);
                consume_items=ProtoItemInfo.ParseArray(vRoot[1]);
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
