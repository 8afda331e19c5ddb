/*
 * Describes the limits and privileges of each VIP level, one instance per level id, mostly integer
 * counts plus two strings. Serialize and Deserialize write and read every property in one fixed
 * order. Both also raise the shared static LocalPlayerInfoData.s_MaxVipLevel to the highest id
 * they pass, so after loading it holds the top level seen. Parser reads a row count and then
 * deserializes that many rows from a binary stream. Converter builds rows from parsed JSON
 * dictionaries, where some keys are required and others fall back to zero, and it does not touch
 * s_MaxVipLevel.
 */
using System.Collections.Generic;
using System.IO;

/// <summary>
/// 角色VIP等级表
/// </summary>
public class RoleVipLevelTable : TableBase
{
    /// <summary>
    /// 救济次数
    /// </summary>
    public int AlmsCount { get; private set; }
    /// <summary>
    /// -1=全部，0以上为是否开启
    /// </summary>
    public int AutoEnchant { get; private set; }
    /// <summary>
    /// 购买竞技场次数
    /// </summary>
    public int BuyArenaCnt { get; private set; }
    /// <summary>
    /// 购买积分数量
    /// </summary>
    public int BuyGoldCnt { get; private set; }
    /// <summary>
    /// 重置冒险技能时间
    /// </summary>
    public int BuySkillCnt { get; private set; }
    /// <summary>
    /// 购买精灵次数
    /// </summary>
    public int BuyStaminaCnt { get; private set; }
    /// <summary>
    /// 购买体力次数
    /// </summary>
    public int BuyEnergyCnt { get; private set; }
    /// <summary>
    /// 宝箱id
    /// </summary>
    public int ChestID { get; private set; }
    /// <summary>
    /// 购买积分最大次数
    /// </summary>
    public int Credits { get; private set; }
    /// <summary>
    /// 刷新竞技场等级
    /// </summary>
    public int RefreshArena { get; private set; }
    /// <summary>
    /// 订阅队列刷新次数（远征）
    /// </summary>
    public int RefreshEliteCnt { get; private set; }
    /// <summary>
    /// 冒险技能回复
    /// </summary>
    public int SkillRecovery { get; private set; }
    /// <summary>
    /// 探险购买开启宝箱次数
    /// </summary>
    public int ExploreOpenBoxCnt { get; private set; }
    /// <summary>
    /// 探险可购买生成次数数量
    /// </summary>
    public int MaxEnterTimesExplore { get; private set; }
    /// <summary>
    /// 徽章夺宝可购买生成次数数量
    /// </summary>
    public int MaxEnterTimesBadgeGame { get; private set; }
    /// <summary>
    /// 海战夺宝可购买生成次数数量
    /// </summary>
    public int MaxEnterTimesSeaBattle { get; private set; }
    /// <summary>
    /// 夺宝奇航购买筛子最大次数
    /// </summary>
    public int TreasureShipGameBuyDiceMaxTimes { get; private set; }
    /// <summary>
    /// 夺宝奇航购买船长最大次数
    /// </summary>
    public int TreasureShipGameCallCaptainMaxTimes { get; private set; }
    /// <summary>
    /// 励志商店可刷新量
    /// </summary>
    public int AdventureShopCnt { get; private set; }
    /// <summary>
    /// 全服声望可刷新量
    /// </summary>
    public int GobalArenaShopCnt { get; private set; }
    /// <summary>
    /// 免费扫荡次数
    /// </summary>
    public int AdventureSweepFreeNum { get; private set; }
    /// <summary>
    /// 免费扫荡能获取的奖励次数
    /// </summary>
    public int AdventureSweepFreeRewardNum { get; private set; }
    /// <summary>
    /// 扫荡消耗笛卡尔数量
    /// </summary>
    public int AdventureSweepCreditsNum { get; private set; }
    /// <summary>
    /// 寻宝商店可刷新
    /// </summary>
    public int TreasureShopCnt { get; private set; }
    /// <summary>
    /// 破浪商店可刷新
    /// </summary>
    public int NormalShopCnt { get; private set; }
    /// <summary>
    /// 侠义商店可刷新
    /// </summary>
    public int HeroShopCnt { get; private set; }
    /// <summary>
    /// 竞技场占卜次数上限
    /// </summary>
    public int ArenaShopCnt { get; private set; }
    /// <summary>
    /// 探寻军团商店可刷新量
    /// </summary>
    public int AllianceShopCnt { get; private set; }
    /// <summary>
    /// 海战对手匹配列表最大刷新次数
    /// </summary>
    public int SeaBattleMaxQuicklyFightTimes { get; private set; }
    /// <summary>
    /// 标记特权（标签系统生成标签使用）
    /// </summary>
    public string EmphasiSprivilege { get; private set; }
    /// <summary>
    /// 描述
    /// </summary>
    public string Description { get; private set; }
    /// <summary>
    /// 全服杯赛购买门票最大次数
    /// </summary>
	public int GlobalRankBuyTicketsTimes { get; private set; }
    /// <summary>
    /// 远征重置次数上限
    /// </summary>
    public int YuanzhengResetNum { get; private set; }
    /// <summary>
    /// 初始免费复活次数
    /// </summary>
    public int YuanzhengReviveNum { get; private set; }
    /// <summary>
    /// 购买复活次数上限
    /// </summary>
    public int YuanzhengBuyReviveNum { get; private set; }
    /// <summary>
    /// 远征商店可刷新量
    /// </summary>
    public int GobalYuanzhengShopCnt { get; private set; }
    /// <summary>
    /// 商队攻击次数
    /// </summary>
    public int FreightFightTimes { get; private set; }

    /// <summary>
    /// 加速求助次数
    /// </summary>
    public int FreightSpeedUpTimes { get; private set; }
    /// <summary>
    /// 军团商店可刷新量
    /// </summary>
    public int AllianceWarShopCnt { get; private set; }
    /// <summary>
    /// 远征次数
    /// </summary>          
    public int AllianceNormalSceneChallengeNum { get; private set; }
    /// <summary>
    /// 领地付费挑战次数
    /// </summary>
    public int AllianceNormalSceneChallengeBuyNum { get; private set; }

    //JSON新增字段
    public int GlobalResBuyTimes { get; private set; } //购买跨服资源战次数
    /// <summary>
    /// 回收资源
    /// </summary>
    public override void Dispose()
    {
    }

    public override void Serialize(ref System.IO.Stream stream)
    {
        // The inherited stream field is set before the instance write helpers run, because those
        // helpers take no stream argument.
        this.stream = stream;
        // Writing rows out updates the same static as reading them, and the value only rises,
        // never falls. Example: writing ids 3, 10 and 7 with s_MaxVipLevel at 0 leaves it at 10.
        if (LocalPlayerInfoData.s_MaxVipLevel < id)
        {
            LocalPlayerInfoData.s_MaxVipLevel = id;
        }
        // Stream order: id, then the counts, with GlobalResBuyTimes right after BuyGoldCnt even
        // though it is declared last. The two strings come after SeaBattleMaxQuicklyFightTimes,
        // and AllianceWarShopCnt comes last. Deserialize must read exactly this order.
        this.WriteInteger(id);
        this.WriteInteger(AlmsCount);
        this.WriteInteger(AutoEnchant);
        this.WriteInteger(BuyArenaCnt);
        this.WriteInteger(BuyGoldCnt);
        // GlobalResBuyTimes sits fifth in the stream. Moving this line without moving the matching
        // read in Deserialize shifts every later value by one slot.
        this.WriteInteger(GlobalResBuyTimes);
        this.WriteInteger(BuySkillCnt);
        this.WriteInteger(BuyStaminaCnt);
        this.WriteInteger(BuyEnergyCnt);
        this.WriteInteger(ChestID);
        this.WriteInteger(Credits);
        this.WriteInteger(RefreshArena);
        this.WriteInteger(RefreshEliteCnt);
        this.WriteInteger(SkillRecovery);
        this.WriteInteger(ExploreOpenBoxCnt);
        this.WriteInteger(MaxEnterTimesExplore);
        this.WriteInteger(MaxEnterTimesBadgeGame);
        this.WriteInteger(MaxEnterTimesSeaBattle);
        this.WriteInteger(TreasureShipGameBuyDiceMaxTimes);
        this.WriteInteger(TreasureShipGameCallCaptainMaxTimes);
        this.WriteInteger(AdventureShopCnt);
        this.WriteInteger(GobalArenaShopCnt);
        this.WriteInteger(TreasureShopCnt);
        this.WriteInteger(NormalShopCnt);
        this.WriteInteger(HeroShopCnt);
        this.WriteInteger(ArenaShopCnt);
        this.WriteInteger(AllianceShopCnt);
        this.WriteInteger(SeaBattleMaxQuicklyFightTimes);
        // The two strings sit between integer fields, and Deserialize must read them at exactly
        // the same position.
        this.WriteString(EmphasiSprivilege);
        this.WriteString(Description);
        this.WriteInteger(AdventureSweepCreditsNum);
        this.WriteInteger(AdventureSweepFreeNum);
        this.WriteInteger(AdventureSweepFreeRewardNum);
        this.WriteInteger(GlobalRankBuyTicketsTimes);
        this.WriteInteger(YuanzhengResetNum);
        this.WriteInteger(YuanzhengReviveNum);
        this.WriteInteger(YuanzhengBuyReviveNum);
        this.WriteInteger(GobalYuanzhengShopCnt);
        this.WriteInteger(FreightFightTimes);
        this.WriteInteger(FreightSpeedUpTimes);
        this.WriteInteger(AllianceNormalSceneChallengeNum);
        this.WriteInteger(AllianceNormalSceneChallengeBuyNum);
        // AllianceWarShopCnt is last in the stream, although Converter sets it among the shop
        // counts. The stream order, not the declaration or JSON order, is what must match.
        this.WriteInteger(AllianceWarShopCnt);
    }

    /// <summary>
    /// Every property is overwritten from the stream, so reusing an instance keeps nothing from its
    /// earlier contents.
    /// </summary>
    public override void Deserialize(System.IO.Stream stream)
    {
        // The id is read first and compared with s_MaxVipLevel at once. After Parser finishes, the
        // static holds the largest level id in the stream, or its earlier value if that was
        // larger.
        id = TableBase.ReadInteger(stream);
        if (LocalPlayerInfoData.s_MaxVipLevel < id)
        {
            LocalPlayerInfoData.s_MaxVipLevel = id;
        }
        // From here each read mirrors one write in Serialize, in order. The reads carry no names,
        // so a mismatch can put values into the wrong properties instead of failing.
        AlmsCount = TableBase.ReadInteger(stream);
        AutoEnchant = TableBase.ReadInteger(stream);
        BuyArenaCnt = TableBase.ReadInteger(stream);
        BuyGoldCnt = TableBase.ReadInteger(stream);
        GlobalResBuyTimes = TableBase.ReadInteger(stream);
        BuySkillCnt = TableBase.ReadInteger(stream);
        BuyStaminaCnt = TableBase.ReadInteger(stream);
        BuyEnergyCnt = TableBase.ReadInteger(stream);
        ChestID = TableBase.ReadInteger(stream);
        Credits = TableBase.ReadInteger(stream);
        RefreshArena = TableBase.ReadInteger(stream);
        RefreshEliteCnt = TableBase.ReadInteger(stream);
        SkillRecovery = TableBase.ReadInteger(stream);
        ExploreOpenBoxCnt = TableBase.ReadInteger(stream);
        MaxEnterTimesExplore = TableBase.ReadInteger(stream);
        MaxEnterTimesBadgeGame = TableBase.ReadInteger(stream);
        MaxEnterTimesSeaBattle = TableBase.ReadInteger(stream);
        TreasureShipGameBuyDiceMaxTimes = TableBase.ReadInteger(stream);
        TreasureShipGameCallCaptainMaxTimes = TableBase.ReadInteger(stream);
        AdventureShopCnt = TableBase.ReadInteger(stream);
        GobalArenaShopCnt = TableBase.ReadInteger(stream);
        TreasureShopCnt = TableBase.ReadInteger(stream);
        NormalShopCnt = TableBase.ReadInteger(stream);
        HeroShopCnt = TableBase.ReadInteger(stream);
        ArenaShopCnt = TableBase.ReadInteger(stream);
        AllianceShopCnt = TableBase.ReadInteger(stream);
        SeaBattleMaxQuicklyFightTimes = TableBase.ReadInteger(stream);
        // The strings are read at the same point where Serialize wrote them, between
        // SeaBattleMaxQuicklyFightTimes and AdventureSweepCreditsNum.
        EmphasiSprivilege = TableBase.ReadString(stream);
        Description = TableBase.ReadString(stream);
        AdventureSweepCreditsNum = TableBase.ReadInteger(stream);
        AdventureSweepFreeNum = TableBase.ReadInteger(stream);
        AdventureSweepFreeRewardNum = TableBase.ReadInteger(stream);
        GlobalRankBuyTicketsTimes = TableBase.ReadInteger(stream);
        YuanzhengResetNum = TableBase.ReadInteger(stream);
        YuanzhengReviveNum = TableBase.ReadInteger(stream);
        YuanzhengBuyReviveNum = TableBase.ReadInteger(stream);
        GobalYuanzhengShopCnt = TableBase.ReadInteger(stream);
        FreightFightTimes = TableBase.ReadInteger(stream);
        FreightSpeedUpTimes = TableBase.ReadInteger(stream);
        AllianceNormalSceneChallengeNum = TableBase.ReadInteger(stream);
        AllianceNormalSceneChallengeBuyNum = TableBase.ReadInteger(stream);
        AllianceWarShopCnt = TableBase.ReadInteger(stream);
    }

    public static Dictionary<int, TableBase> Parser(System.IO.Stream stream)
    {
        // The leading count sizes the dictionary and bounds the loop. A row whose id repeats an
        // earlier one makes Add throw and ends the parse.
        int jsonCount = TableBase.ReadVariant(stream);
        Dictionary<int, TableBase> dic = new Dictionary<int, TableBase>(jsonCount);
        for (int i = 0; i < jsonCount; i++)
        {
            RoleVipLevelTable instance = new RoleVipLevelTable();
            instance.Deserialize(stream);
            dic.Add(instance.id, instance);
        }

        return dic;
    }

    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        // Null input returns null, not an empty dictionary.
        if (jsonData == null)
        {
            return null;
        }
        // The input must be a Dictionary<object, object>. This cast and the key and row casts
        // below sit outside the try, so a wrong shape throws out of Converter instead of skipping
        // one row.
        Dictionary<object, object> tmpdic = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> dic = new Dictionary<int, TableBase>(tmpdic.Count);
        foreach (var item in tmpdic)
        {
            // The key must be a boxed int exactly; a boxed long or a string throws
            // InvalidCastException here and ends the whole conversion.
            int key = (int)item.Key;
            Dictionary<object, object> value = (Dictionary<object, object>)item.Value;
            try
            {
                RoleVipLevelTable instance = new RoleVipLevelTable();
                instance.id = key;
                // Fields read with a plain index are required. A missing key throws
                // KeyNotFoundException and a value that is not a boxed int throws
                // InvalidCastException; the catch below handles both and drops the row.
                instance.AlmsCount = (int)value["AlmsCount"];
                instance.AutoEnchant = (int)value["AutoEnchant"];
                instance.BuyArenaCnt = (int)value["BuyArenaCnt"];
                instance.BuyGoldCnt = (int)value["BuyGoldCnt"];
                instance.GlobalResBuyTimes = (int)value["GlobalResBuyTimes"];
                instance.BuySkillCnt = (int)value["BuySkillCnt"];
                instance.BuyStaminaCnt = (int)value["BuyStaminaCnt"];
                instance.BuyEnergyCnt = (int)value["BuyEnergyCnt"];
                instance.ChestID = (int)value["ChestID"];
                instance.Credits = (int)value["Credits"];
                // A null JSON value casts to a null string, while any other non-string type throws
                // and the row is dropped.
                instance.Description = (string)value["Description"];
                instance.RefreshArena = (int)value["RefreshArena"];
                instance.RefreshEliteCnt = (int)value["RefreshEliteCnt"];
                instance.SkillRecovery = (int)value["SkillRecovery"];
                // ExploreOpenBoxCnt is optional; when the key is absent nothing assigns the
                // property, so it keeps its default of 0.
                if (value.ContainsKey("ExploreOpenBoxCnt"))
                {
                    instance.ExploreOpenBoxCnt = (int)value["ExploreOpenBoxCnt"];
                }
                instance.MaxEnterTimesExplore = (int)value["MaxEnterTimesExplore"];
                instance.MaxEnterTimesBadgeGame = (int)value["MaxEnterTimesBadgeGame"];
                instance.MaxEnterTimesSeaBattle = (int)value["MaxEnterTimesSeaBattle"];
                instance.TreasureShipGameBuyDiceMaxTimes = (int)value["TreasureShipGameBuyDiceMaxTimes"];
                // This key is optional with an explicit 0, so a row without it still loads.
                instance.TreasureShipGameCallCaptainMaxTimes = (!value.ContainsKey("TreasureShipGameCallCaptainMaxTimes")) ? 0 : (int)value["TreasureShipGameCallCaptainMaxTimes"];
                instance.AdventureShopCnt = (int)value["AdventureShopCnt"];
                instance.GobalArenaShopCnt = (int)value["GobalArenaShopCnt"];
                instance.TreasureShopCnt = (int)value["TreasureShopCnt"];
                instance.NormalShopCnt = (int)value["NormalShopCnt"];
                instance.HeroShopCnt = (int)value["HeroShopCnt"];
                instance.ArenaShopCnt = (int)value["ArenaShopCnt"];
                instance.AllianceShopCnt = (int)value["AllianceShopCnt"];
                // AllianceWarShopCnt is required here, unlike the later alliance fields, which
                // fall back to 0.
                instance.AllianceWarShopCnt = (int)value["AllianceWarShopCnt"];
                instance.SeaBattleMaxQuicklyFightTimes = (int)value["SeaBattleMaxQuicklyFightTimes"];
                // EmphasiSprivilege is required and cast like Description: a null value gives a
                // null string, and any other non-string throws.
                instance.EmphasiSprivilege = (string)value["EmphasiSprivilege"];
                instance.AdventureSweepCreditsNum = (int)value["AdventureSweepCreditsNum"];
                instance.AdventureSweepFreeNum = (int)value["AdventureSweepFreeNum"];
                instance.AdventureSweepFreeRewardNum = (int)value["AdventureSweepFreeRewardNum"];
                instance.GlobalRankBuyTicketsTimes = (int)value["GlobalRankBuyTicketsTimes"];
                // These lookup keys are spelled as the JSON rows spell them, which differs from
                // the property names in case or letters, so renaming a property does not change
                // the key it reads. Each of them is optional and defaults to 0. Example: a row
                // that lacks "freightFightTimes" gets FreightFightTimes 0, and its other fields
                // load normally.
                instance.YuanzhengResetNum = (!value.ContainsKey("yuanzhengResetNum")) ? 0 : (int)value["yuanzhengResetNum"];
                instance.YuanzhengReviveNum = (!value.ContainsKey("yuanzhengReviveNum")) ? 0 : (int)value["yuanzhengReviveNum"];
                instance.YuanzhengBuyReviveNum = (!value.ContainsKey("yuanzhengBuyReviveNum")) ? 0 : (int)value["yuanzhengBuyReviveNum"];
                instance.GobalYuanzhengShopCnt = (!value.ContainsKey("GobalYuanzhengShopCnt")) ? 0 : (int)value["GobalYuanzhengShopCnt"];
                instance.FreightFightTimes = (!value.ContainsKey("freightFightTimes")) ? 0 : (int)value["freightFightTimes"];
                instance.FreightSpeedUpTimes = (!value.ContainsKey("freightSpeedUpTimes")) ? 0 : (int)value["freightSpeedUpTimes"];
                instance.AllianceNormalSceneChallengeNum = (!value.ContainsKey("AlianceNormalSceneChallengeNum")) ? 0 : (int)value["AlianceNormalSceneChallengeNum"];
                instance.AllianceNormalSceneChallengeBuyNum = (!value.ContainsKey("AlianceNormalSceneChallengeBuyNum")) ? 0 : (int)value["AlianceNormalSceneChallengeBuyNum"];
                // The row is added only after every field is assigned, so a failing row is left
                // out whole rather than stored half filled.
                dic.Add(key, instance);
            }
            catch (System.Exception e)
            {
                // The failure is logged with the row key and stack trace, and the loop goes on, so
                // Converter returns the rows that succeeded. Example: five rows with one missing
                // "AlmsCount" give four entries.
                Log.e("解析 RoleVipLevelTable 表格失败：{0}, {1}", key, e.StackTrace);
            }

        }

        return dic;
    }

}
