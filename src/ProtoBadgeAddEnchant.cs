/*
 * Parses an enchant-badge reply: on result 0, payload slot 0 is the changed badge and slot 1 the
 * list of changed items. A nonzero code is logged and returns true; an exception returns false.
 */
using System;

public class ProtoBadgeAddEnchant : ProtoBase
{
    public ProtoItemInfo target_badge;
    public ProtoItemInfo[] modify_items;
    public ProtoBadgeAddEnchant() :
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
                // ProtoItemInfo is a struct held in a field, so this call fills target_badge
                // itself and not a copy.
                target_badge.ParseFromJson(json[1][0]);
                modify_items = ProtoItemInfo.ParseArray(json[1][1]);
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
