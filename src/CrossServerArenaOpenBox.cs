/*
 * Reads a server reply to opening a cross-server arena box: element 0 is the result code, and only
 * when it is 0 does element 1 hold two item lists, read in order into items and then moneyItems. A
 * nonzero code is logged and still returns true; any exception while reading returns false.
 */
using System;

public class CrossServerArenaOpenBox : ProtoBase
{
    public ProtoItemInfo[] items;
    public ProtoItemInfo[] moneyItems;

    public CrossServerArenaOpenBox() :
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
