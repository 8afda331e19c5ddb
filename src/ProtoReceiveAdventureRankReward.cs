/*
 * Parses the rank reward item list taken directly from element 1 when the result code is success.
 * Other codes are logged.
 */
using System;

public class ProtoReceiveAdventureRankReward : ProtoBase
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
