/*
 * On success, element 1 is [items, gold]: the items from the sale and a gold amount read as an
 * int.
 */
using System;

public class ProtoSellItem : ProtoBase
{
    public ProtoItemInfo[] items;
    public int gold;
    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            result = (int)json[0].n;
            if (result == (int)ProtoErrorDefine.SUCCESS)
            {
                JSONObject temp = json[1];
                items = ProtoItemInfo.ParseArray(temp[0]);
                gold = (int)temp[1].n;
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
