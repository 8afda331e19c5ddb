/*
 * Reads just the result code of an alliance-war application request; a reply that cannot be read
 * makes the parse return false.
 */
using System;

public class ProtoApplyAllianceWar : ProtoBase
{
    public ProtoApplyAllianceWar() :
    base()
    {
    }

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            result = json[0].i;
            return true;
        }
        catch (Exception e)
        {
            Log.E("protocol parse from json error : {0}, {1}", e.StackTrace, e.Message);
            return false;
        }

    }

}
