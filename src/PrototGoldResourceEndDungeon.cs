/*
 * On success, element 1 holds two item lists. The first is parsed into extraItems and the second
 * into items, matching the gold clash parser's order.
 */
using System;
public class PrototGoldResourceEndDungeon : ProtoBase
{
    public ProtoItemInfo[] items;
    public ProtoItemInfo[] extraItems;
    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            result = (int)json[0].n;
            if (result == (int)ProtoErrorDefine.SUCCESS)
            {
                JSONObject temp = json[1];
                int idx = 0;

                extraItems = ProtoItemInfo.ParseArray(temp[idx++]);
                items = ProtoItemInfo.ParseArray(temp[idx++]);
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
