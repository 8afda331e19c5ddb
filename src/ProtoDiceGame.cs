/*
 * Holds the dice game state and three response parsers that fill it. The state struct reads four
 * numbers in a fixed order from a JSON list. The daily-dice and game-info responses pass element 1
 * to it directly. The minimum-rewards response nests the state one level deeper, as [state,
 * items]. Each parser stores the result code, parses only on success, logs other codes and returns
 * false only when an exception is thrown.
 */
using System;

public struct DiceGameInfo
{
    //骰子数量
    public int currentDiceNum;
    //上次获得每日骰子的时间戳
    public int last_get_daily_dice_time;
    //当前位置
    public int current_pos;
    //落到下一个目的的最小概率
    public int dice_minimun_percent;

    /// <summary>
    /// Reads four consecutive entries starting at idx, so with idx 0 it uses elements 0 to 3 and
    /// with idx 2 it uses elements 2 to 5. Each value is cast from the JSON number to int, which
    /// drops any fractional part.
    /// </summary>
    public void ParseFromJson(JSONObject json, int idx = 0)
    {
        int i = idx;

        currentDiceNum = (int)json[i++].n;
        last_get_daily_dice_time = (int)json[i++].n;
        current_pos = (int)json[i++].n;
        dice_minimun_percent = (int)json[i++].n;
    }
}

public class ProtoGsGetDailyDiceNum : ProtoBase
{
    public DiceGameInfo diceGameInfo;
    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            result = (int)json[0].n;
            if (result == (int)ProtoErrorDefine.SUCCESS)
            {
                // Here element 1 is the four-number state list itself, not a list that contains
                // it.
                diceGameInfo.ParseFromJson(json[1]);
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


public class ProtoGsGetDiceGameInfo : ProtoBase
{
    public DiceGameInfo diceGameInfo;
    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            result = (int)json[0].n;
            if (result == (int)ProtoErrorDefine.SUCCESS)
            {
                diceGameInfo.ParseFromJson(json[1]);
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

public class ProtoGsGetDiceMinimumRewards : ProtoBase
{
    public DiceGameInfo diceGameInfo;
    ProtoItemInfo[] items;
    public override bool ParseFromJSON(JSONObject json)
    {
        try
        {
            result = (int)json[0].n;
            if (result == (int)ProtoErrorDefine.SUCCESS)
            {
                // Element 1 is [state, items], unlike the two responses above, which pass element
                // 1 straight to the state parser.
                diceGameInfo.ParseFromJson(json[1][0]);
                items = ProtoItemInfo.ParseArray(json[1][1]);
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
