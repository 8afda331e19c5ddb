/*
 * Parses the result of a move. A non-empty payload is [credits, gold, items]. An empty payload is
 * still handled: the current credit and gold are copied from the local player and the item list is
 * set to empty, so callers get the same fields either way.
 */
using UnityEngine;
using System;

public class ProtoWorldExploreMove : ProtoBase
{
    public int credits;
    public int golds;
    public ProtoItemInfo[] items;

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            Debug.Log("ProtoWorldExploreMove:" + json.ToString());
            result = (int)json[0].n;
            if (result == (int)ProtoErrorDefine.SUCCESS)
            {
                JSONObject payload = json[1];
                // Payload count is what tells the two response shapes apart.
                if (payload.Count > 0)
                {
                    int idx = 0;
                    credits = (int)payload[idx++].n;
                    golds = (int)payload[idx++].n;
                    JSONObject itemsJson = payload[idx];
                    items = ProtoItemInfo.ParseArray(itemsJson);
                }
                else
                {
                    //走圈不消耗行动力
                    credits = GameMgr.Instance.LocalPlayerInfo.Credit;
                    golds = GameMgr.Instance.LocalPlayerInfo.Gold;

                    // Set to an empty array rather than null, so callers can loop over items
                    // without a null check.
                    items = new ProtoItemInfo[0];
                }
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
