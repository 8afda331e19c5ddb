/*
 * Parses a lottery result. On success, element 1 holds the items, a free-draw int array, credits
 * and treasure coin, in that order. The two computed properties expose entries 0 and 1 of the
 * free-draw array through ArrayValue.
 */
using System;

public class ProtoTreasureLottery : ProtoBase
{
    public ProtoItemInfo[] items;
    public int[] free_info;
    /// <summary>
    /// credits and treasure_coin start at 0 and are only overwritten on success.
    /// </summary>
    public int credits = 0;
    public int treasure_coin = 0;

    /// <summary>
    /// Reads entry 0 of free_info. What it returns when free_info is null or short depends on
    /// ArrayValue.
    /// </summary>
    public int free_cnt
    {
        get
        {
            return ArrayValue(free_info, 0);
        }
    }

    /// <summary>
    /// Reads entry 1 of free_info through the same ArrayValue helper.
    /// </summary>
    public int free_time
    {
        get
        {
            return ArrayValue(free_info, 1);
        }
    }

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            result = (int)json[0].n;
            if (result == (int)ProtoErrorDefine.SUCCESS)
            {
                JSONObject temp = json[1];
                int idx = 0;

                items = ProtoItemInfo.ParseArray(temp[idx++]);
                free_info = IntArrayFromJson(temp[idx++]);
                credits = (int)temp[idx++].n;
                treasure_coin = (int)temp[idx++].n;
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
