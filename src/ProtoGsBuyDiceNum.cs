/*
 * Reads the dice-buy reply. The result code is at json[0]; only on success are the gold left and
 * the dice info read from json[1]. Any parse exception is logged and reported as false.
 */
using System;

/// <summary>
/// Reply to gs_buy_dice_num: json[1] is the gold left, then the four dice info values.
/// </summary>
public class ProtoGsBuyDiceNum : ProtoBase
{
    public int golds;
    public DiceGameInfo diceGameInfo;
    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            result = (int)json[0].n;
            if (result == (int)ProtoErrorDefine.SUCCESS)
            {
                JSONObject temp = json[1];
                golds = (int)temp[0].n;
                diceGameInfo.ParseFromJson(temp, 1);
            }
            else
            {
                Log.d("response error: result id {0}", result);
            }
            // An error result still returns true because the reply itself parsed. The error is
            // kept in result.
            return true;
        }
        catch (Exception e)
        {
            Log.E("protocol parse from json error : {0}, {1}", e.StackTrace, e.Message);
            return false;
        }
    }
}
