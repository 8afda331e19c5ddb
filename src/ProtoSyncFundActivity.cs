/*
 * Parses a list of user activity records from element 1 when the result code is success. Each
 * payload entry feeds the element at the same index of activeInfos.
 */
using System;

public class ProtoSyncFundActivity : ProtoBase
{
    ProtoUserActivityInfo[] activeInfos;
    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            result = (int)json[0].n;
            if (result == (int)ProtoErrorDefine.SUCCESS)
            {
                JSONObject payload = json[1];
                // The array length equals the payload count, so an empty payload gives a
                // zero-length array.
                activeInfos = new ProtoUserActivityInfo[payload.Count];
                for(int i = 0;i<payload.Count;i++)
                {
                    activeInfos[i].ParseFromJson(payload[i]);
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
