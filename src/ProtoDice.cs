/*
 * Two dice-roll response parsers with the same wire layout. Element 0 is the result code. On
 * success, element 1 is a three-entry list: dice game state, the items gained and an int array of
 * dice results. An error code is only logged and still returns true. Any exception while reading
 * returns false.
 */
using System;
public class ProtoGsDice : ProtoBase
{
    public DiceGameInfo diceGameInfo;
    public ProtoItemInfo[] items;
    public int[] diceResults;
    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            result = (int)json[0].n;
            if (result == (int)ProtoErrorDefine.SUCCESS)
            {
                // diceGameInfo is a struct field, so calling ParseFromJson on it updates this
                // object's copy in place.
                diceGameInfo.ParseFromJson(json[1][0]);
                items = ProtoItemInfo.ParseArray(json[1][1]);
                diceResults = IntArrayFromJson(json[1][2]);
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

public class ProtoGsDiceWithBoss : ProtoBase
{
    public DiceGameInfo diceGameInfo;
    public ProtoItemInfo[] items;
    public int[] diceResults;
    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            result = (int)json[0].n;
            if (result == (int)ProtoErrorDefine.SUCCESS)
            {
                diceGameInfo.ParseFromJson(json[1][0]);
                items = ProtoItemInfo.ParseArray(json[1][1]);
                diceResults = IntArrayFromJson(json[1][2]);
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
