/*
 * On success, element 1 holds three entries in order: the reward items, a credit amount, and a
 * sign-in record kept as raw JSON.
 */
using System;

public class ProtoSignIn : ProtoBase
{
    public ProtoItemInfo[] items;
    public int credit;
    public JSONObject signInfo;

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
                credit = (int)temp[idx++].n;
                // Left unparsed, so readers of signInfo must interpret its structure themselves.
                signInfo = temp[idx++];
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
