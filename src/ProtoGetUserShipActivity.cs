/*
 * Parses the ship activity reply on top of ProtoBase. The result code decides whether the payload
 * is unpacked, and syncData, created with the object, is filled in place on every successful parse
 * rather than replaced.
 */
using System;

/// <summary>
/// Reply to get_user_ship_activity: json[1] is [sync data, consumed items].
/// </summary>
public class ProtoGetUserShipActivity : ProtoBase
{
    public ProtoSyncShipActivityData syncData = new ProtoSyncShipActivityData();
    public ProtoItemInfo[] consume_items;
    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            result = (int)json[0].n;
            if (result == (int)ProtoErrorDefine.SUCCESS)
            {
                JSONObject temp = json[1];
                int idx = 0;
                // idx++ hands out positions 0 then 1, so the sync data must come before the
                // consumed items.
                syncData.ParseFromJson(temp[idx++]);
                consume_items = ProtoItemInfo.ParseArray(temp[idx++]);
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
