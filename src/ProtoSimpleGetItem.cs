/*
 * Parses a plain reward item list taken directly from element 1. It fills items only when the
 * result code is success.
 */
using System;

public class ProtoSimpleGetItem : ProtoBase
{
    public ProtoItemInfo[] items;
    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            result = (int)json[0].n;
            if (result == (int)ProtoErrorDefine.SUCCESS)
            {
                items = ProtoItemInfo.ParseArray(json[1]);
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
