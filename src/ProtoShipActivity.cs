/*
 * Parses three ship activity responses. The begin and step-up responses hand element 1 to a
 * sync-data object created with the response. The over response reads three positional entries,
 * reward items, participant count and consumed items, and also keeps the whole raw response. Each
 * parser stores the result code, logs error codes and returns false only on an exception.
 */
using System;

public class ProtoShipActivityBegin : ProtoBase
{
    /// <summary>
    /// Created at construction so that ParseFromJson has an instance to fill. Each response object
    /// gets its own instance.
    /// </summary>
    public ProtoSyncShipActivityData syncData = new ProtoSyncShipActivityData();
    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            result = (int)json[0].n;
            if (result == (int)ProtoErrorDefine.SUCCESS)
            {
                syncData.ParseFromJson(json[1]);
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

public class ProtoShipActivityOver : ProtoBase
{
    public ProtoItemInfo[] item_list;
    public int num;	//参加团体协力活动人数，前5名获得奖励翻倍
    public ProtoItemInfo[] consume_list;
    public JSONObject myJson;
    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            result = (int)json[0].n;
            if (result == (int)ProtoErrorDefine.SUCCESS)
            {
                JSONObject payload = json[1];
                int idx = 0;
                // Entry order is fixed: reward list, then participant count, then consumed list.
                // The shared idx moves forward after each read.
                item_list = ProtoItemInfo.ParseArray(payload[idx++]);
                num = (int)payload[idx++].n;
                consume_list = ProtoItemInfo.ParseArray(payload[idx++]);
                // Stores the full response, including the result code, not just the payload.
                myJson = json;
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

public class ProtoShipActivityUpdateStepUp : ProtoBase
{
    /// <summary>
    /// Like the begin response, element 1 is passed whole to the sync-data parser.
    /// </summary>
    public ProtoSyncShipActivityData syncData = new ProtoSyncShipActivityData();
    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            result = (int)json[0].n;
            if (result == (int)ProtoErrorDefine.SUCCESS)
            {
                syncData.ParseFromJson(json[1]);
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
