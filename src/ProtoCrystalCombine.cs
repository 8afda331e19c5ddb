/*
 * Parses a crystal-combine reply: on result 0, payload slot 0 becomes target_items and slot 1
 * becomes items, the reverse of the field declaration order. A nonzero code is logged and returns
 * true; an exception returns false.
 */
using System;

public class ProtoCrystalCombine : ProtoBase
{
    public ProtoItemInfo[] items;
    public ProtoItemInfo[] target_items;

    public ProtoCrystalCombine() :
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
                target_items=ProtoItemInfo.ParseArray(vRoot[idx++]);
                items=ProtoItemInfo.ParseArray(vRoot[idx++]);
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
