/*
 * Holds one row of integer settings keyed by id and moves it between three forms: a binary stream
 * written by Serialize, the same stream read back by Deserialize, and a JSON-style nested
 * dictionary read by Converter. Parser reads a count and then that many rows, filling each with
 * Deserialize and keying it by id, so Serialize and Deserialize must keep an identical field
 * order. Converter walks a dictionary of id to field map and fills each row from named keys. It
 * logs and skips any row whose conversion throws.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class ConsumeVipTable : TableBase
{
    #region members
    public int BuyArena
    {
        get;
        private set;
    }

    public int BuyEnergy
    {
        get;
        private set;
    }

    public int BuyGolds
    {
        get;
        private set;
    }

    public int BuyStamina
    {
        get;
        private set;
    }

    public int RefreshElite
    {
        get;
        private set;
    }

    public int Rematch
    {
        get;
        private set;
    }

    /// <summary>
    /// From here on, Converter treats every property except GlobalRankBuyTickets and the two clash
    /// costs as optional. A row that lacks one keeps 0, except DrawCardTicketCost.
    /// </summary>
    public int ExploreOpenBox
    {
        get; private set;
    }

    public int ShipActivityReward
    {
        get; private set;
    }

    public int GlobalRankBuyTickets
    {
        get; private set;
    }

    public int YuanzhengResetTimes
    {
        get; private set;
    }

    public int YuanzhengReviveTimes
    {
        get; private set;
    }

    public int FreightFightTimes
    {
        get; private set;
    }

    public int FreightSpeedUpTimes
    {
        get; private set;
    }

    public int BuyMagicClashCost
    {
        get; private set;
    }

    public int BuyGoldClashCost
    {
        get; private set;
    }

    public int AllianceNormalSceneChallengeBuy
    {
        get; private set;
    }

    public int BossRebirthCost
    {
        get; private set;
    }

    public int ExploreCost
    {
        get; private set;
    }

    public int DrawCardTicketCost
    {
        get; private set;
    }

    #endregion
    public ConsumeVipTable() { }
    public override void Dispose() {}
    public override void Serialize(ref Stream stream)
    {
        // The Write calls below pass no stream of their own, so the stream is stored on the
        // instance first. Their order is the binary layout: the two clash costs come before the
        // Yuanzheng counts, not in declaration order. Deserialize must match it field for field.
        this.stream = stream;
        WriteInteger(id);
        WriteInteger(BuyArena);
        WriteInteger(BuyEnergy);
        WriteInteger(BuyGolds);
        WriteInteger(BuyStamina);
        WriteInteger(RefreshElite);
        WriteInteger(Rematch);
        WriteInteger(ExploreOpenBox);
        WriteInteger(ShipActivityReward);
        WriteInteger(GlobalRankBuyTickets);
        WriteInteger(BuyMagicClashCost);
        WriteInteger(BuyGoldClashCost);
        WriteInteger(YuanzhengResetTimes);
        WriteInteger(YuanzhengReviveTimes);
        WriteInteger(FreightFightTimes);
        WriteInteger(FreightSpeedUpTimes);
        WriteInteger(AllianceNormalSceneChallengeBuy);
        WriteInteger(BossRebirthCost);
        WriteInteger(ExploreCost);
        WriteInteger(DrawCardTicketCost);
    }
    public override void Deserialize(Stream stream)
    {
        // Reads in exactly the order Serialize wrote. A field added to one method but not the
        // other shifts every later value.
        id = ReadInteger(stream);
        BuyArena = ReadInteger(stream);
        BuyEnergy = ReadInteger(stream);
        BuyGolds = ReadInteger(stream);
        BuyStamina = ReadInteger(stream);
        RefreshElite = ReadInteger(stream);
        Rematch = ReadInteger(stream);
        ExploreOpenBox = ReadInteger(stream);
        ShipActivityReward = ReadInteger(stream);
        GlobalRankBuyTickets = ReadInteger(stream);
        BuyMagicClashCost = ReadInteger(stream);
        BuyGoldClashCost = ReadInteger(stream);
        YuanzhengResetTimes = ReadInteger(stream);
        YuanzhengReviveTimes = ReadInteger(stream);
        FreightFightTimes = ReadInteger(stream);
        FreightSpeedUpTimes = ReadInteger(stream);
        AllianceNormalSceneChallengeBuy = ReadInteger(stream);
        BossRebirthCost = ReadInteger(stream);
        ExploreCost = ReadInteger(stream);
        DrawCardTicketCost = ReadInteger(stream);
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // The row count comes before the rows. A repeated id makes Dictionary.Add throw, and
        // Parser does not catch it.
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> datas = new Dictionary<int, TableBase>(count);

        for (int i = 0; i < count; ++i)
        {
            ConsumeVipTable val = new ConsumeVipTable();
            val.Deserialize(stream);
            datas.Add(val.id, val);
        }

        return datas;
    }

    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null) { return null; }

        Dictionary<object, object> itemDataList = jsonData as Dictionary<object, object>;

        Dictionary<int, TableBase> datas = new Dictionary<int, TableBase>(itemDataList.Count);
        foreach (KeyValuePair<object, object> item in itemDataList)
        {
            // Keys must be boxed ints. A key of another type throws here, outside the try, and
            // ends the whole conversion.
            int _id = (int)item.Key;
            Dictionary<object, object> data = item.Value as Dictionary<object, object>;

            try
            {
                ConsumeVipTable val = new ConsumeVipTable();
                val.id = _id;
                // These six keys are required. A missing one throws KeyNotFoundException, which
                // the catch below turns into a logged, skipped row.
                val.BuyArena = (int)data["BuyArena"];
                val.BuyEnergy = (int)data["BuyEnergy"];
                val.BuyGolds = (int)data["BuyGolds"];
                val.BuyStamina = (int)data["BuyStamina"];
                val.RefreshElite = (int)data["RefreshElite"];
                val.Rematch = (int)data["Rematch"];

                if (data.ContainsKey(@"ExploreOpenBox"))
                    val.ExploreOpenBox = (int)data["ExploreOpenBox"];
                if (data.ContainsKey(@"ShipActivityReward"))
                    val.ShipActivityReward = (int)data[@"ShipActivityReward"];

                // An absent DrawCardTicketCost falls back to 180 rather than 0.
                if (data.ContainsKey("DrawCardTicketCost"))
                    val.DrawCardTicketCost = (int)data["DrawCardTicketCost"];
                else
                    val.DrawCardTicketCost = 180;

                val.GlobalRankBuyTickets = (int)data["GlobalRankBuyTickets"];
                // These lowercase-initial keys fill the capitalised properties, and an absent key
                // gives 0.
                val.YuanzhengResetTimes = !data.ContainsKey("yuanzhengResetTimes") ? 0 : (int)data["yuanzhengResetTimes"];
                val.YuanzhengReviveTimes = !data.ContainsKey("yuanzhengReviveTimes") ? 0 : (int)data["yuanzhengReviveTimes"];
                val.FreightFightTimes = !data.ContainsKey("freightFightTimes") ? 0 : (int)data["freightFightTimes"];
                val.FreightSpeedUpTimes = !data.ContainsKey("freightSpeedUpTimes") ? 0 : (int)data["freightSpeedUpTimes"];
                // Both clash costs are read from the single GlobalResRefreshCost key, so after
                // Converter they always hold the same value.
                val.BuyGoldClashCost = (int)data["GlobalResRefreshCost"];
                val.BuyMagicClashCost = (int)data["GlobalResRefreshCost"];
                // Read from the key AlianceNormalSceneChallengeBuy, which is spelled differently
                // from the property.
                val.AllianceNormalSceneChallengeBuy = !data.ContainsKey("AlianceNormalSceneChallengeBuy") ? 0 : (int)data["AlianceNormalSceneChallengeBuy"];
                val.BossRebirthCost = !data.ContainsKey("BossRebirthCost") ? 0 : (int)data["BossRebirthCost"];
                val.ExploreCost = !data.ContainsKey("ExploreCost") ? 0 : (int)data["ExploreCost"];

                datas.Add(_id, val);
            }
            catch (Exception e)
            {
                // A failed row is logged with its id and stack trace and left out of the result,
                // so the returned dictionary can hold fewer rows than the input.
                Log.e("解析 ConsumeVipTable 表格失败：{0}, {1}", _id, e.StackTrace);
            }
        }

        return datas;
    }
}
