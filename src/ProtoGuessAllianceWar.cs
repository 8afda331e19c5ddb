/*
 * Reads the result code and a money amount from elements 0 and 1, with no success check, so money
 * is read for error codes too.
 */
using System;

public class ProtoGuessAllianceWar : ProtoBase
{
    public int money;

    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            result = json[0].i;
            money = json[1].i;
            return true;
        }
        catch (Exception e)
        {
            Log.E("protocol parse from json error : {0}, {1}", e.StackTrace, e.Message);
            return false;
        }
    }
}
