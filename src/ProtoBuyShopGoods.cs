/*
 * Parses a shop purchase reply with the same layout as the arena box reply: on result 0, payload
 * slot 0 becomes items and slot 1 becomes moneyItems. A nonzero code is logged and returns true;
 * an exception returns false.
 */
using System;

public class ProtoBuyShopGoods : ProtoBase
{
    public ProtoItemInfo[] items;
    public ProtoItemInfo[] moneyItems;

    public ProtoBuyShopGoods() :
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
                moneyItems=ProtoItemInfo.ParseArray(vRoot[idx++]);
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
