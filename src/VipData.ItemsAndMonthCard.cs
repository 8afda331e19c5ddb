/*
 * Holds per-level VIP limits and the player's month card status. VipItem copies one row of the VIP
 * level table into public counters on construction. MonthCardData asks the server for card status
 * and parses the reply into MonthCardItem entries keyed by product id. Each item can then request
 * its own reward. Both requests use a busy flag that is cleared in their callback, and each
 * callback dispatches MonthCardDataAnswer with the server result code whether or not the request
 * succeeded.
 */
using System.Collections.Generic;

using UnityEngine;
using System;
using LuaInterface;

public class VipItem
{


    /// <summary>
    /// Set true only when SetInfo finds a table row for VipLevel; otherwise the counters keep their
    /// previous values.
    /// </summary>
    public bool IsGetInfo = false;

    public int VipLevel;
    public int AlliSceneGold;
    public int AutoEnchant;
    public int BuyArenaCnt;
    public int BuyBigGoldCnt;
    public int BuyEnergyCnt;
    public int BuyGoldCnt;
    public int BuySkillCnt;
    public int BuyStaminaCnt;
    public int Credits;
    public int CreditsSweep;
    public int ExpeditionCnt;
    public int ExpeditionReward;
    public int FreeSweepCnt;
    public int RefreshArena;
    public int RefreshEliteCnt;
    public int SkillPointMax;
    public int SoldierCnt;
    public int SignAgainCnt;
    public int GlobalRankBuyTicketsTimes;
    public int ExpeditionResetTimes;
    public int ExpeditionFreeShipRepairTimes;
    public int ExpeditionBuyShipRepairTimes;
    public int CrossServiceResourceAccelerateTimes;
    public int CrossServiceResourceBuyRobTimes;
    public int MagicClashBuyTimes;
    public int GoldClashBuyTimes;

    public VipItem(int id)
    {
        VipLevel = id;
        SetInfo();
    }

    public bool CanBuySkillPoint
    {
        get
        {
            return BuySkillCnt >= 1;
        }
    }

    /// <summary>
    /// AlliSceneGold, BuyBigGoldCnt, CreditsSweep, ExpeditionCnt, ExpeditionReward, FreeSweepCnt,
    /// SoldierCnt and SignAgainCnt are not assigned here and keep their defaults. Both clash buy
    /// counts come from the same GlobalResBuyTimes column.
    /// </summary>
    public void SetInfo()
    {
        RoleVipLevelTable roleVip = DataTableMgr.Instance.GetRoleVipLevelTable(VipLevel);
        if(roleVip == null)
        {
            return;
        }

        IsGetInfo = true;

        AutoEnchant = roleVip.AutoEnchant;
        BuyArenaCnt = roleVip.BuyArenaCnt;
        BuyGoldCnt = roleVip.BuyGoldCnt;
        BuySkillCnt = roleVip.BuySkillCnt;
        BuyStaminaCnt = roleVip.BuyStaminaCnt;
        BuyEnergyCnt = roleVip.BuyEnergyCnt;

        Credits = roleVip.Credits;
        RefreshArena = roleVip.RefreshArena;
        RefreshEliteCnt = roleVip.RefreshEliteCnt;
        SkillPointMax = roleVip.SkillRecovery;
        GlobalRankBuyTicketsTimes = roleVip.GlobalRankBuyTicketsTimes;
        ExpeditionResetTimes = roleVip.YuanzhengResetNum;
        ExpeditionFreeShipRepairTimes = roleVip.YuanzhengReviveNum;
        ExpeditionBuyShipRepairTimes = roleVip.YuanzhengBuyReviveNum;
        MagicClashBuyTimes = roleVip.GlobalResBuyTimes;
        GoldClashBuyTimes = roleVip.GlobalResBuyTimes;
        CrossServiceResourceAccelerateTimes = roleVip.FreightSpeedUpTimes;
        CrossServiceResourceBuyRobTimes = roleVip.FreightFightTimes;
    }
}

public class MonthCardData
{
	/// <summary>
	/// Values stored in MonthCardItem.ShowMonthCardState.
	/// </summary>
	public const int NotHave    = 0;
	public const int CanDrawMoney = 1;
	public const int GotMoney   = 2;

    private bool mbRequesting = false;

    /// <summary>
    /// Keyed by the product id taken from the status reply, not by the reply's string keys.
    /// </summary>
    private Dictionary<int, MonthCardItem> monthCards = new Dictionary<int, MonthCardItem>();
    public MonthCardData()
    {
    }

    public Dictionary<int, MonthCardItem> MonthCards
    {
        get { return monthCards; }
    }

    /// <summary>
    /// Tries a direct lookup first. On a miss, it asks the Lua function GetGroupMonthCards for ids
    /// grouped with this one and returns the first of those already loaded, or null. The id goes
    /// out as a double and table entries come back as doubles, matching Lua numbers, and the table
    /// is walked from index 1.
    /// </summary>
    public MonthCardItem GetMonthCard(int id)
    {
        MonthCardItem result = null;
        if (monthCards.TryGetValue(id, out result))
        {
            return result;
        }

        object[] objs = GameMgr.Instance.LuaMgr.CallLuaFunction("GetGroupMonthCards", new object[] { (double)id });

        LuaTable table = objs[0] as LuaTable;
        for (int i = 1; i <= table.Count; i++)
        {
            if (monthCards.TryGetValue((int)(double)table[i], out result))
                return result;
        }

        return result;
    }

    public void Dispose()
    {
    }

    /// <summary>
    /// Each field is one card under a numeric string key, holding an array. Index 0 carries the
    /// expiry in server seconds at position 1, index 4 holds the last reward time, and index 5
    /// starts with the product id. Entries lacking these slots are skipped, and a repeated product
    /// id replaces the earlier item.
    /// </summary>
    public void SetCardInfo(JSONObject data)
    {
        if (data == null)
            return;

        List<string> keys = data.keys as List<string>;
        if (keys != null)
        {
            for (int i = 0; i < keys.Count; i++)
            {
                JSONObject jsonInfo = data.GetField(keys[i]);

                if (jsonInfo.Count > 5 &&
                    jsonInfo[5].Count > 0 &&
                    jsonInfo[0].Count > 1)
                {
                    MonthCardItem monthCardItem = new MonthCardItem(jsonInfo[5][0].i);
                    monthCards[(int)jsonInfo[5][0].n] = monthCardItem;

                    if (monthCardItem != null)
                    {
                        if (jsonInfo[0][1].n > TimeSync.ServerTimeSeconds)
                        {
                            TimeSpan tmp = TimeSpan.FromSeconds(jsonInfo[0][1].n - TimeSync.ServerTimeSeconds);
                            // Partial days count as a day: 36 hours left gives Days 1 and RestDays
                            // 2, and 10 hours left gives RestDays 1.
                            monthCardItem.RestDays = tmp.Days + 1;

                            // A key that does not parse leaves KeyID at 0; expired cards also keep
                            // KeyID 0 and the default 30 RestDays.
                            int key = 0;
                            int.TryParse(keys[i], out key);

                            monthCardItem.KeyID = key;

                            // 服务器下发的昨日领到的发放奖励的时间  判断是否是今天的
                            DateTime getTime = TimeSync.ToLocalTime(DateTimeUtil.fromUTP(jsonInfo[4].n));
                            // Compares calendar dates in local time, so a reward claimed yesterday
                            // evening shows as claimable again after local midnight.
                            if (getTime.Year == TimeSync.LocalDateTime.Year &&
                                getTime.Month == TimeSync.LocalDateTime.Month &&
                                getTime.Day == TimeSync.LocalDateTime.Day)
                            {
            							monthCardItem.ShowMonthCardState = GotMoney;
            						}
                            else
                            {
                                monthCardItem.ShowMonthCardState = CanDrawMoney;
                            }
                        }
                        else
                        {
                            monthCardItem.ShowMonthCardState = NotHave;
                        }
                    }
                }
            }
        }
    }

	public int RequestMonthCardStatus()
	{
		// A second call while a reply is pending returns Busy without sending; the flag is cleared
		// only when the callback runs.
		if (mbRequesting)
			return (int)NetResultCode.Busy;
		
		mbRequesting = true;
		GameMgr.Instance.rpc.DesCall("month_card_status", 
			new object[0] {}, 
			OnRequestMonthCardStatus);
		
		return (int)NetResultCode.Ok;
	}

	private void OnRequestMonthCardStatus(JSONObject response)
	{
		mbRequesting = false;
		
		// Element 0 holds the result code; element 1, the card data, is read only on Ok.
		int result = (int)response[0].n;

        Log.d("RequestMonthCardStatus:" + response.Print(false));

		if (result == (int)NetResultCode.Ok)
		{
			JSONObject monthCardArray = response[1];
            SetCardInfo(monthCardArray);
        }
		
		EventMgr.Instance.DispatchEvent(new CoreEvent((int)EventEnum.MonthCardDataAnswer, result));
    }
}

public class MonthCardItem
{
    private bool mbRequesting = false;

    private int mKeyID;
    private int mProductID;
    private int mRestDays = 30;
    private int mGetCredit;
    private int mShowMonthCardState;

	/// <summary>
	/// RestDays starts at 30, and GetCredit stays 0 when the product has no entry in the player's
	/// month card charge tables.
	/// </summary>
	public MonthCardItem(int id)
    {
		mProductID = id;
        mRestDays = 30;

        VipChargeTable vipChargeTable = null;
        GameMgr.Instance.LocalPlayerInfo.VipChargeInfo.MonthCardTables.TryGetValue(mProductID, out vipChargeTable);
        if (vipChargeTable != null)
        {
            mGetCredit = vipChargeTable.MonthCredits;
        }
    }

	public int RestDays
    {
		get { return mRestDays; }
		set { mRestDays = value; }
	}

	public int GetCredit
    {
		get { return mGetCredit; }
		set { mGetCredit = value; }
    }

    public int ShowMonthCardState
    {
        get { return mShowMonthCardState; }
        set { mShowMonthCardState = value; }
    }

    public int KeyID
    {
        get { return mKeyID; }
        set { mKeyID = value; }
    }

	/// <summary>
	/// Claims the reward by KeyID, so SetCardInfo must have set KeyID first; the busy flag is
	/// tracked per card rather than shared.
	/// </summary>
	public int RequestMonthCardReceive()
    {
        if (mbRequesting)
            return (int)NetResultCode.Busy;

        mbRequesting = true;

        ProtocolProxy.Request<ProtoMonthCardGetItem>(
            "month_card_gift", new object[] { mKeyID },
            OnRequestMonthCardReceive, false
            );

        return (int)NetResultCode.Ok;
    }

    private void OnRequestMonthCardReceive(ProtoMonthCardGetItem response)
    {
        mbRequesting = false;

        int result = response.Result;
        // On success the rewards are applied and the state moves to GotMoney locally, with no new
        // status request; the answer event is sent for failures too.
        if (result == (int)NetResultCode.Ok)
        {
            RewardProcess.ProcessReward(RewardFrom.Unknown, response.items);
            mShowMonthCardState = MonthCardData.GotMoney;
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_MONTH_CARD_GET, 0));
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent((int)EventEnum.MonthCardDataAnswer, result));
    }
}
