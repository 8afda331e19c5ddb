/*
 * Holds one row of treasure-ship game settings and moves it between three forms: dice counts and
 * prices, boss cost and reward percent, item id arrays, two unlock-condition lists, free-dice
 * times and a captain-reward threshold. Converter builds rows from a parsed JSON dictionary keyed
 * by row id. Serialize writes a row to a binary stream, and Parser reads a count-prefixed run of
 * rows back through Deserialize. Serialize and Deserialize must visit the fields in the same
 * order, since the binary form carries no field names. Dispose releases the arrays and condition
 * lists when a row is dropped.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class TreasureShipGameCommonInfoTable: TableBase
{
    public TreasureShipGameCommonInfoTable()
    {
    }

    public int DailyDiceNumber { get; private set; }
    public int[] DiceNumber { get; private set; }
    public int[] DicePrice { get; private set; }
    public int BossCost { get; private set; }
    /// <summary>
    /// Stored as the raw integer from boss_reward_percent; no scaling is applied here.
    /// </summary>
    public int BossRewardPercent { get; private set; }
    public int[] BossItem { get; private set; }
    public int[] NormalItem { get; private set; }
    public List<FunctionOpenTable.stUnlockCondition>  CallCaptainConditions { get; private set; }
    public List<FunctionOpenTable.stUnlockCondition>  PlayTenTimesConditions { get; private set; }
    /// <summary>
    /// Each entry is an hour-and-minute pair flattened to total minutes by Converter as hour * 60 +
    /// minute, so 8:30 becomes 510.
    /// </summary>
    public List<int>  FreeDiceTimeList { get; private set; }
    public int CountCaptainRewardsWinMin { get; private set; }




    /// <summary>
    /// Each unlock condition is disposed before both condition lists are cleared and dropped; the
    /// int arrays are simply released.
    /// </summary>
    public override void Dispose ()
    {
        DiceNumber = null;
        DicePrice = null;
        BossItem = null;
        NormalItem = null;
        if (CallCaptainConditions != null)
        {
            for (int i = 0; i < CallCaptainConditions.Count; ++i)
            {
                var value = CallCaptainConditions[i];
                value.Dispose();
            }
            CallCaptainConditions.Clear();
        }
        CallCaptainConditions = null;
        if (PlayTenTimesConditions != null)
        {
            for (int i = 0; i < PlayTenTimesConditions.Count; ++i)
            {
                var value = PlayTenTimesConditions[i];
                value.Dispose();
            }
            PlayTenTimesConditions.Clear();
        }
        PlayTenTimesConditions = null;
    }


    public override void Serialize (ref Stream stream)
    {
        // The Write helpers called here without a stream argument work on this stored field, so it
        // must be set before the first write.
        this.stream = stream;
        WriteInteger(id);
        WriteInteger(DailyDiceNumber);
        WriteIntegerArray(DiceNumber);
        WriteIntegerArray(DicePrice);
        WriteInteger(BossCost);
        WriteInteger(BossRewardPercent);
        WriteIntegerArray(BossItem);
        WriteIntegerArray(NormalItem);
        // Each list is written as a WriteVariant count followed by its items. A null list is
        // written as count 0, so after a round trip it comes back as an empty list rather than
        // null.
        int __CallCaptainConditionsLength = CallCaptainConditions == null ? 0 :CallCaptainConditions.Count;
        WriteVariant(ref stream, __CallCaptainConditionsLength);
        for (int i = 0, __CallCaptainConditionsSize = __CallCaptainConditionsLength; i < __CallCaptainConditionsSize; ++i)
        {
            var __CallCaptainConditionsValue = CallCaptainConditions[i];
            __CallCaptainConditionsValue.Serialize(ref stream);
        }
        int __PlayTenTimesConditionsLength = PlayTenTimesConditions == null ? 0 :PlayTenTimesConditions.Count;
        WriteVariant(ref stream, __PlayTenTimesConditionsLength);
        for (int i = 0, __PlayTenTimesConditionsSize = __PlayTenTimesConditionsLength; i < __PlayTenTimesConditionsSize; ++i)
        {
            var __PlayTenTimesConditionsValue = PlayTenTimesConditions[i];
            __PlayTenTimesConditionsValue.Serialize(ref stream);
        }
        int __FreeDiceTimeListLength = FreeDiceTimeList == null ? 0 :FreeDiceTimeList.Count;
        WriteVariant(ref stream, __FreeDiceTimeListLength);
        for (int i = 0, __FreeDiceTimeListSize = __FreeDiceTimeListLength; i < __FreeDiceTimeListSize; ++i)
        {
            var __FreeDiceTimeListValue = FreeDiceTimeList[i];
            WriteInteger(__FreeDiceTimeListValue);
        }
        // Written last, so Deserialize must also read it last; a new field has to be appended at
        // the same position in both methods.
        WriteInteger(CountCaptainRewardsWinMin);
    }

    public override void Deserialize (Stream stream)
    {
        // Reads fields in exactly the order Serialize wrote them; a mismatch would shift every
        // later value.
        id = ReadInteger(stream);
        DailyDiceNumber = ReadInteger(stream);
        DiceNumber = ReadIntegerArray(stream);
        DicePrice = ReadIntegerArray(stream);
        BossCost = ReadInteger(stream);
        BossRewardPercent = ReadInteger(stream);
        BossItem = ReadIntegerArray(stream);
        NormalItem = ReadIntegerArray(stream);
        // An existing list is cleared and reused; otherwise one is allocated, sized to the stored
        // count. On a freshly constructed row, as in Parser, the list is null here, so a new one
        // is made.
        int __CallCaptainConditionsLength = ReadVariant(stream);
        if(CallCaptainConditions == null)
        {
            CallCaptainConditions = new List<FunctionOpenTable.stUnlockCondition>(__CallCaptainConditionsLength);
        }
        else
        {
            CallCaptainConditions.Clear();
        }
        for (int i = 0, __CallCaptainConditionsSize = __CallCaptainConditionsLength;i < __CallCaptainConditionsSize; ++i)
        {
            // Each condition reads its own bytes from the stream, so stUnlockCondition's Serialize
            // and Deserialize must stay in step with each other.
            FunctionOpenTable.stUnlockCondition __CallCaptainConditionsValue = new FunctionOpenTable.stUnlockCondition();
            __CallCaptainConditionsValue.Deserialize(stream);
            CallCaptainConditions.Add(__CallCaptainConditionsValue);
        }
        int __PlayTenTimesConditionsLength = ReadVariant(stream);
        if(PlayTenTimesConditions == null)
        {
            PlayTenTimesConditions = new List<FunctionOpenTable.stUnlockCondition>(__PlayTenTimesConditionsLength);
        }
        else 
        {
            PlayTenTimesConditions.Clear();
        }
        for (int i = 0, __PlayTenTimesConditionsSize = __PlayTenTimesConditionsLength; i < __PlayTenTimesConditionsSize; ++i)
        {
            FunctionOpenTable.stUnlockCondition __PlayTenTimesConditionsValue = new FunctionOpenTable.stUnlockCondition();
            __PlayTenTimesConditionsValue.Deserialize(stream);
            PlayTenTimesConditions.Add(__PlayTenTimesConditionsValue);
        }
        int __FreeDiceTimeListLength = ReadVariant(stream);
        if(FreeDiceTimeList == null)
        {
            FreeDiceTimeList = new List<int>(__FreeDiceTimeListLength);
        }
        else
        {
            FreeDiceTimeList.Clear();
        }
        for (int i = 0, __FreeDiceTimeListSize = __FreeDiceTimeListLength; i < __FreeDiceTimeListSize; ++i)
        {
            // Values come back as the total-minute numbers Converter computed, not as hour and
            // minute pairs.
            int __FreeDiceTimeListValue = ReadInteger(stream);
            FreeDiceTimeList.Add(__FreeDiceTimeListValue);
        }
        CountCaptainRewardsWinMin = ReadInteger(stream);
    }

    /// <summary>
    /// Reads a row count, then that many rows back to back, and keys each row by its id.
    /// Dictionary.Add throws on a repeated id, and since nothing here catches it, the whole read
    /// ends.
    /// </summary>
    public static Dictionary<int, TableBase> Parser (Stream stream)
    {
        int len = ReadVariant(stream);
        var ds = new Dictionary<int, TableBase>(len);
        for (int i = 0;i < len; ++i)
        {
            TreasureShipGameCommonInfoTable t = new TreasureShipGameCommonInfoTable();
            t.Deserialize(stream);
            ds.Add(t.id, t);
        }
        return ds;
    }

    /// <summary>
    /// These four converters unbox each JSON element to int. An element boxed as any other type,
    /// such as long or double, raises InvalidCastException, which drops the whole row in Converter.
    /// </summary>
    static Converter<object, int> ctp = (object a) => {   return (Int32)a; };
    static Converter<object, int> ctq = (object a) => {   return (Int32)a; };
    static Converter<object, int> ctr = (object a) => {   return (Int32)a; };
    static Converter<object, int> cts = (object a) => {   return (Int32)a; };
    public static Dictionary<int, TableBase> Converter (object jsonData)
    {
        // A null input yields null, not an empty dictionary.
        if (jsonData == null)
        {
            return null;
        }
        var datas = (Dictionary<object, object>)jsonData;
        var dicts = new Dictionary<int, TableBase>(datas.Count);
        foreach(var kv in datas)
        {
            // The key cast sits outside the try, so a key that is not a boxed int stops the whole
            // conversion rather than skipping one row.
            int id = (Int32)kv.Key;
            var data = (Dictionary<object, object>)kv.Value;
            // A missing key or wrong type inside this block is caught below and logged with the
            // row id and stack trace. That row is left out of the result, while later rows still
            // load.
            try
            {
                TreasureShipGameCommonInfoTable t = new TreasureShipGameCommonInfoTable();
                t.id = id;
                t.DailyDiceNumber = (Int32)data[@"number"];
                t.DiceNumber = ((List< object >)data[@"dice_number"])
            .ConvertAll(ctp)
                    .ToArray();
                t.DicePrice = ((List< object >)data[@"dice_price"])
            .ConvertAll(ctq)
                    .ToArray();
                t.BossCost = (Int32)data[@"boss_cost"];
                t.BossRewardPercent = (Int32)data[@"boss_reward_percent"];
                t.BossItem = ((List< object >)data[@"boss_item"])
            .ConvertAll(ctr)
                    .ToArray();
                t.NormalItem = ((List< object >)data[@"normal_item"])
            .ConvertAll(cts)
                    .ToArray();
                var callConditionRet = data[@"call_captain_conditions"];
                // Only a generic-type value, read as the List<object> cast below, is taken as
                // conditions. Any other value leaves CallCaptainConditions null, which Serialize
                // writes as count 0.
                if (callConditionRet.GetType().IsGenericType)
                {
                    var conditionList =(List<object>)callConditionRet;
                    if( t.CallCaptainConditions == null)
                    {
                        t.CallCaptainConditions = new List<FunctionOpenTable.stUnlockCondition>(conditionList.Count);
                    }
                    else
                    {
                        t.CallCaptainConditions.Clear();
                    }
                    for(int j=0;j< conditionList.Count;++j)
                    {
                        List<object> conditionParams = (List<object>)conditionList[j];
                        // Entries with fewer than two parameters are skipped silently rather than
                        // failing the row; for example [[1, 5], [2]] yields one condition.
                        if (conditionParams.Count < 2)
                            continue;
                        FunctionOpenTable.stUnlockCondition info = new FunctionOpenTable.stUnlockCondition();
                        info.Parse(conditionParams);
                        t.CallCaptainConditions.Add(info);
                    }
                }

                // The same rules apply as for the captain conditions above: a non-generic value
                // leaves the list null, and short entries are skipped.
                var conditionRet = data[@"play_ten_times_conditions"];
                if (conditionRet.GetType().IsGenericType)
                {
                    var conditionList =(List<object>)conditionRet;
                    if( t.PlayTenTimesConditions == null)
                    {
                        t.PlayTenTimesConditions = new List<FunctionOpenTable.stUnlockCondition>(conditionList.Count);
                    }
                    else
                    {
                        t.PlayTenTimesConditions.Clear();
                    }
                    for(int j=0;j< conditionList.Count;++j)
                    {
                        List<object> conditionParams = (List<object>)conditionList[j];
                        if (conditionParams.Count < 2)
                            continue;
                        FunctionOpenTable.stUnlockCondition info = new FunctionOpenTable.stUnlockCondition();
                        info.Parse(conditionParams);
                        t.PlayTenTimesConditions.Add(info);
                    }
                }
                //-free_dice_info
                var freeDiceInfoRet = data[@"free_dice_info"];
                if (freeDiceInfoRet.GetType().IsGenericType)
                {
                    var datArr = (List<object>)freeDiceInfoRet;
                    if (t.FreeDiceTimeList == null)
                    {
                        t.FreeDiceTimeList = new List<int>(datArr.Count);
                    }
                    else
                    {
                        t.FreeDiceTimeList.Clear();
                    }
                    for (int j = 0; j < datArr.Count; ++j)
                    {
                        // Each entry must be an [hour, minute] list; extra elements are ignored,
                        // and a shorter list throws and drops the whole row. For example [[8, 30],
                        // [20, 0]] gives 510 and 1200.
                        List<object> subData = (List<object>)datArr[j];
                        int hour =(Int32) subData[0];
                        int min = (Int32)subData[1];
                        int hoursMin = hour * 60 + min;
                        t.FreeDiceTimeList.Add(hoursMin);
                    }
                }
                    //-count_captain_rewards_win_min
                    t.CountCaptainRewardsWinMin = (Int32)data[@"count_captain_rewards_win_min"];

                // Add runs only after every field has parsed, so a row is either complete in the
                // result or absent.
                dicts.Add(id, t);
            }
            catch(Exception e)
            {
                Log.e("解析 TreasureShipGameCommonInfoTable 表格失败：{0}, {1}", id, e.StackTrace);
            }
        }
        return dicts;
    }
}
