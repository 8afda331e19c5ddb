/*
 * Parses the full badge list: on result 0, each element of the payload array becomes one
 * ProtoBadge, read as seven positional numbers. An empty payload yields an empty array. A nonzero
 * code is logged and returns true, and an exception returns false.
 */
using System;

public class ProtoBadgeList : ProtoBase
{
    public ProtoBadge[] badges;

    public ProtoBadgeList() :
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
                badges = new ProtoBadge[vRoot.Count];
                for (int i = 0; i < vRoot.Count; i++)
                {
                    // Indexing an array of structs yields the element itself, so ParseFromJSON
                    // writes straight into badges[i].
                    badges[i].ParseFromJSON(vRoot[i]);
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
