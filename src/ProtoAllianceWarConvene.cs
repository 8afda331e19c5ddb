/*
 * Reads only the result code from element 0 of a convene reply; there is no payload, and an
 * exception while reading returns false.
 */
using System;

public class ProtoAllianceWarConvene : ProtoBase
{
    public ProtoAllianceWarConvene() :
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
