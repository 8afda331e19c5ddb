/*
 * On success, element 1 is [items, honor]: the reward item list is parsed from its first entry and
 * the honor amount from its second.
 */
using System;

public class ProtoHonorDailyTaskRewardItem : ProtoBase
{
    public ProtoItemInfo[] items;
    public int honor;
    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            result = (int)json[0].n;
            if (result == (int)ProtoErrorDefine.SUCCESS)
            {
                items = ProtoItemInfo.ParseArray(json[1][0]);
                honor = (int)json[1][1].n;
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
