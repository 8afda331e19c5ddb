/*
 * Keeps client state for the third-week run of a seven-day activity: seven per-day records holding
 * tasks, a claimable welfare reward and half-price items, plus the activity window and the current
 * day. Claiming a day's reward, buying an item, claiming a task reward and fetching status share
 * the flag mbRequesting; each request sets it, its response handler clears it, and a request made
 * while it is set is dropped. Claim and buy pick a typed protocol call or a raw JSON rpc by
 * RewardProcess.ENABLE_REWARD_PROCESSOR, and both response paths update the day locally and
 * dispatch SERVER_RESPONSE_RecvSevenDayReward. Status replies and pushed updates refresh task
 * flags and resort each day's task list.
 */
using System;
using System.Collections.Generic;
public class ThirdWeekActivityData
{
	/// <summary>
	/// Used by SetEndTime to offset the window: week 3 starts 7 * (3 - 1) = 14 days after the start
	/// day.
	/// </summary>
	public const int weekNum = 3;

    public delegate void RequestCallback();

    #region Member
    bool mbRequesting;
    /// <summary>
    /// Index 0 to 6 holds day 1 to 7; response handlers read it at mGetDay - 1.
    /// </summary>
    SevenDaysItem[] mSevenDayInfos = new SevenDaysItem[7];
    public bool mbInfoGot = false;
    /// <summary>
    /// The window is 7 days, from CalculationStartTime to this end time, both at local midnight.
    /// </summary>
    DateTime mCalculationEndTime;
	DateTime mCalculationStartTime;
	long mStartTime;
	/// <summary>
	/// Kept in the range 1 to 7 by SetEndTime.
	/// </summary>
	int mOpenDay;
	/// <summary>
	/// Day passed to the last claim or buy request, read back by its response handler to find the
	/// record to mark.
	/// </summary>
	int mGetDay;
	/// <summary>
	/// Half-price item index of the last buy request, read back by the buy handlers.
	/// </summary>
	int mHalfPriceItemIndex;
	#endregion


    #region Init
    /// <summary>
    /// Leaves the window at default DateTime values and OpenDay at 0 until StartTime is assigned.
    /// </summary>
    public ThirdWeekActivityData()
    {
        for (int k = 0; k < 7; k++)
        {
            // Day numbers 1 to 7 are passed with the same second argument for each day.
            mSevenDayInfos[k] = new SevenDaysItem(k + 1, 5);
        }
    }
    public ThirdWeekActivityData(long startTime)
    {
        // Computes the window and OpenDay only; mStartTime itself stays 0 here, so StartTime reads
        // 0 unless the property is set.
        SetEndTime(startTime);
        for (int k = 0; k < 7; k++)
        {
            mSevenDayInfos[k] = new SevenDaysItem(k + 1, 5);
        }
    }
    #endregion
    #region Accessor
    public bool IsRequesting
    {
        get
        {
            return mbRequesting;
        }
        set
        {
            mbRequesting = value;
        }
    }
    public SevenDaysItem[] SevenDayInfos
    {
        get
        {
            return mSevenDayInfos;
        }
        set
        {
            mSevenDayInfos = value;
        }
    }
    public DateTime CalculationEndTime
    {
		get 
		{
			return mCalculationEndTime;
		}
    }
	public DateTime CalculationStartTime
	{
		get 
		{
			return mCalculationStartTime;
		}
	}
    public long StartTime
    {
		get {
			return mStartTime;
		}
		set {
			mStartTime = value;
			// Assigning StartTime recomputes the window and OpenDay from the new value.
			SetEndTime(mStartTime);
		}

    }

	public int OpenDay
	{
		get{
			return mOpenDay;
		}

		set
		{
			if(mOpenDay!=value)
			{
				mOpenDay=value;
			}
		}
	}
    #endregion

    /// <summary>
    /// After Dispose the array is null. ResortTask, the refresh paths and the task-reward callback
    /// check for null; claim and buy callbacks index the array directly.
    /// </summary>
    public void Dispose()
    {
        if (mSevenDayInfos != null)
        {
            for (int i = 0; i < mSevenDayInfos.Length; i++)
            {
                if (mSevenDayInfos[i]!= null)
                {
                    mSevenDayInfos[i].Dispose();
                    mSevenDayInfos[i] = null;
                }
            }
            mSevenDayInfos = null;
        }
    }
    void SetEndTime(long startTime)
    {
        // The seconds value becomes ticks, TimeSync.TIME_ZERO's ticks are added as the base, and
        // the time of day is then dropped.
        DateTime utcTimeStart = new DateTime(startTime * TimeSpan.TicksPerSecond);
        DateTime localStartTime = new DateTime(utcTimeStart.Ticks + TimeSync.TIME_ZERO.Ticks);

        DateTime localStartDay = new DateTime(localStartTime.Year, localStartTime.Month, localStartTime.Day);

		// With a local start day D the window runs from D + 14 days to D + 21 days.
		mCalculationStartTime=localStartDay.AddDays(7*(weekNum-1));
        mCalculationEndTime= mCalculationStartTime.AddDays(7);/////全服统一时间， 不像普通活动按天数算


        // TimeSpan.Days truncates: 4 days 14 hours before the end gives 4, so OpenDay is 7 - 4 =
        // 3.
        TimeSpan openDay= new TimeSpan(mCalculationEndTime.Ticks - TimeSync.LocalDateTime.Ticks);
		mOpenDay= 7-openDay.Days;
		// Before the window the remaining days are 7 or more, giving 0 or less; 3 days after the
		// end Days is -3, giving 10; both reset to 1. Less than a day after the end Days is 0, so
		// it stays 7.
		if(mOpenDay <=0 || mOpenDay>7){
			mOpenDay=1;
		} 
    }
	
    public void RequestGetSevenDaysWelfare( int day)
    {
		// A second claim while any request is pending is ignored without a result.
		if (mbRequesting)
			return ;

		mbRequesting = true;
		mGetDay = day;
		// Both paths send the same arguments; only the response type and its handler differ.
		if (RewardProcess.ENABLE_REWARD_PROCESSOR)
		{
			ProtocolProxy.Request<ProtoSimpleGetItem>("quest_7days_reward", new	object[] {5, day}, OnRequestGet7DaysReward);
		} 
		else
		{
			GameMgr.Instance.rpc.DesCall("quest_7days_reward",
				new object[] { 5, day },
				OnRequestGetSevenDaysWelfare);
		}
    }

	void OnRequestGet7DaysReward(ProtoSimpleGetItem response)
	{
		mbRequesting = false;
		
		if (response.Result == 0)
		{
			// Only days 1 to 7 index the array; other values skip the local mark but still process
			// the reward.
			if(mGetDay>0 && mGetDay<7+1)
			{
				SevenDaysItem info = mSevenDayInfos [mGetDay-1];
				if (info !=null && info.WelfareItem != null)
				{
					info.IsGetWelfare = true;
				}
			}
			RewardProcess.ProcessReward(RewardFrom.SevenDays, response.items);
		}
		
		// Sent on failure too, carrying the nonzero result code for the listener to report.
		EventMgr.Instance.DispatchEvent(new CoreEvent(EGameEvent.SERVER_RESPONSE_RecvSevenDayReward, response.Result));
	}

	void OnRequestGetSevenDaysWelfare(JSONObject response)
	{
		Log.d("OnRequestGetSevenDaysWelfare" + response.Print(false));
		mbRequesting = false;

		// Element 0 is the result code; on 0, element 1 holds lists at 0, 1 and 2 that feed items,
		// equipment and gems.
		int optionId = (int)response[0].n;
		if ( optionId == 0)
		{
			JSONObject jsonItem = response[1];
			JSONObject jsonItems = jsonItem [0];
			JSONObject jsonEquips = jsonItem [1];
			JSONObject jsonGems = jsonItem [2];
			List<VirtualItem> get_items=new List<VirtualItem>();
			// Only the first pack inside the item list is read. Its item, equipment and gem lists
			// are each applied. If all three are empty, the outer item list is read as plain items
			// instead.
			if(jsonItems!=null && jsonItems.Count>0)
			{
				JSONObject jsonItemsPack= jsonItems[0];
				if(jsonItemsPack!=null && jsonItemsPack.Count>0)
				{
					JSONObject json_items=jsonItemsPack[0];
					JSONObject json_equips=jsonItemsPack[1];
					JSONObject json_gems=jsonItemsPack[2];
					if(json_items!=null && json_items.Count>0)
					{
						for (int i=0;i<json_items.Count;i++)
						{
							var rewardItem =   VirtualItem.Creator((int)json_items[i][1].n,(int)json_items[i][0].n,(int)json_items[i][2].n);
							var shownItem =    VirtualItem.Creator((int)json_items[i][1].n,(int)json_items[i][0].n,(int)json_items[i][2].n);
							// GetItemCount subtracts the current holding before ReceiveReward
							// applies rewardItem, so the shown copy carries the difference.
							shownItem.Count=GetItemCount(shownItem);
							UIUtility.ReceiveReward(rewardItem);
							get_items.Add(shownItem);
						}
					}
					if(json_equips!=null && json_equips.Count>0)
					{
						for (int i=0;i<json_equips.Count;i++)
						{
							EquipItemNew equip = new EquipItemNew((int)json_equips[i][1].n,(long)((int)json_equips[i][0].n),1);
							equip.Count = 1;
							GameMgr.Instance.LocalPlayerInfo.Equip.AddEquipItem(json_equips[i][0].n, (int)json_equips[i][1].n);	// UI_Inventory中加到原来的数据上
							get_items.Add(equip);
						}
					}
					if(json_gems!=null && json_gems.Count>0)
					{
						for (int i=0;i<json_gems.Count;i++)
						{
							var gem =   new GemItem((int)json_gems[i][1].n, 0, (long)json_gems[i][0].n);
							gem.Count = 1;
							GameMgr.Instance.LocalPlayerInfo.GemMgr.AddGem(gem, false);		// UI_Inventory中更新玩家宝石等数据
							get_items.Add(gem);
						}
					}
					if((json_items==null || json_items.Count<=0) && (json_equips==null || json_equips.Count<=0) && (json_gems==null || json_gems.Count<=0))
					{
						for (int i=0;i<jsonItems.Count;i++)
						{
							var rewardItem =   		VirtualItem.Creator(	(int)jsonItems[i][1].n,
								(int)jsonItems[i][0].n,
								(int)jsonItems[i][2].n);
							var shownItem =    VirtualItem.Creator(	(int)jsonItems[i][1].n,
								(int)jsonItems[i][0].n,
								(int)jsonItems[i][2].n);
							shownItem.Count=GetItemCount(shownItem);
							UIUtility.ReceiveReward(rewardItem);
							get_items.Add(shownItem);
						}
					}
				}
			}
			
			// The equipment and gem lists at element 1 and 2 are applied after the pack, in
			// addition to anything read from it.
			for (int i=0;i<jsonEquips.Count;i++)
			{
				EquipItemNew equip = new EquipItemNew((int)jsonEquips[i][1].n,(long)((int)jsonEquips[i][0].n),1);
				equip.Count = 1;
				GameMgr.Instance.LocalPlayerInfo.Equip.AddEquipItem(jsonEquips[i][0].n, (int)jsonEquips[i][1].n);	// UI_Inventory中加到原来的数据上
				get_items.Add(equip);
			}
			for (int i=0;i<jsonGems.Count;i++)
			{
				var gem =   new GemItem((int)jsonGems[i][1].n, 0, (long)jsonGems[i][0].n);
				gem.Count = 1;
				GameMgr.Instance.LocalPlayerInfo.GemMgr.AddGem(gem, false);		// UI_Inventory中更新玩家宝石等数据
				get_items.Add(gem);
			}
			if(mGetDay>0 && mGetDay<7+1)
			{
				if (mSevenDayInfos[mGetDay-1] != null)
				{
					SevenDaysItem info = mSevenDayInfos [mGetDay-1];
					if (info !=null && info.WelfareItem != null)
					{
						info.IsGetWelfare = true;
						// The popup appears only when the day record and its welfare item exist;
						// otherwise the grants above still stand without one.
						UIManager.Instance.MessagePopupGet(get_items);
					}
				}
			}
			get_items.Clear();
			get_items=null;
		}

		// The event carries the result code whether or not the claim succeeded.
		EventMgr.Instance.DispatchEvent(new CoreEvent(EGameEvent.SERVER_RESPONSE_RecvSevenDayReward, optionId));
	}
    public int RequestBuySevenDaysGift( int day, int index)
    {
        // Returns 1 when another request is pending and nothing is sent, 0 when the request was
        // sent.
        if (mbRequesting)
            return 1;
		mbRequesting = true;

		mGetDay = day;
		mHalfPriceItemIndex = index;
		if (RewardProcess.ENABLE_REWARD_PROCESSOR)
		{
			ProtocolProxy.Request<ProtoGsBuy7DaysItem>("buy_task_7days_item", new	object[] {5, day, index}, OnProtoGsBuy7DaysItem);
		} 
		else
		{
			// This path sends the same 5, day and item index as the reward-processor path.
			GameMgr.Instance.rpc.DesCall("buy_task_7days_item", new object[] { 5, day, index }, OnRequestBuySevenDaysGift);
		}
		return 0;
	}

	void OnProtoGsBuy7DaysItem(ProtoGsBuy7DaysItem response)
	{
		mbRequesting = false;
		
		if (response.Result == 0)
		{
			if(mGetDay>0 && mGetDay<7+1)
			{
				SevenDaysItem info = mSevenDayInfos [mGetDay-1];
				// The count check keeps an index past the day's half-price list from being marked.
				if(info!=null && info.HalfPriceItems.Count>mHalfPriceItemIndex)
				{
					info.HalfPriceItems[mHalfPriceItemIndex].isBuy = true;
				}
			}
			// Credit is replaced with the server's value, not adjusted by the price.
			GameMgr.Instance.LocalPlayerInfo.Credit = response.money;
			RewardProcess.ProcessReward(RewardFrom.SevenDaysBuy, response.items);
		}
		
		EventMgr.Instance.DispatchEvent(new CoreEvent(EGameEvent.SERVER_RESPONSE_RecvSevenDayReward, response.Result));
	}

	/// <summary>
	/// Reads the same payload layout as the claim handler, plus element 3 of the payload as the
	/// player's new credit.
	/// </summary>
	void OnRequestBuySevenDaysGift(JSONObject response)
	{
		Log.d("OnRequestBuySevenDaysGift" + response.Print(false));
		mbRequesting = false;

		int optionId = (int)response[0].n;
		if ( optionId ==  0)
		{
			JSONObject jsonItem = response[1];
			JSONObject jsonItems = jsonItem [0];
			JSONObject jsonEquips = jsonItem [1];
			JSONObject jsonGems = jsonItem [2];
			List<VirtualItem> get_items=new List<VirtualItem>();
			if(jsonItems!=null && jsonItems.Count>0)
			{
				JSONObject jsonItemsPack= jsonItems[0];
				if(jsonItemsPack!=null && jsonItemsPack.Count>0)
				{
					JSONObject json_items=jsonItemsPack[0];
					JSONObject json_equips=jsonItemsPack[1];
					JSONObject json_gems=jsonItemsPack[2];
					if(json_items!=null && json_items.Count>0)
					{
						for (int i=0;i<json_items.Count;i++)
						{
							var rewardItem =   VirtualItem.Creator(	(int)json_items[i][1].n,
								(int)json_items[i][0].n,
								(int)json_items[i][2].n);
							var shownItem =    VirtualItem.Creator(	(int)json_items[i][1].n,
								(int)json_items[i][0].n,
								(int)json_items[i][2].n);
							shownItem.Count=GetItemCount(shownItem);
							UIUtility.ReceiveReward(rewardItem);
							get_items.Add(shownItem);
						}
					}
					if(json_equips!=null && json_equips.Count>0)
					{
						for (int i=0;i<json_equips.Count;i++)
						{
							EquipItemNew equip = new EquipItemNew((int)json_equips[i][1].n,(long)((int)json_equips[i][0].n),1);
							equip.Count = 1;
							GameMgr.Instance.LocalPlayerInfo.Equip.AddEquipItem(json_equips[i][0].n, (int)json_equips[i][1].n);	// UI_Inventory中加到原来的数据上
							get_items.Add(equip);
						}
					}
					if(json_gems!=null && json_gems.Count>0)
					{
						for (int i=0;i<json_gems.Count;i++)
						{
							var gem =   new GemItem((int)json_gems[i][1].n, 0, (long)json_gems[i][0].n);
							gem.Count = 1;
							GameMgr.Instance.LocalPlayerInfo.GemMgr.AddGem(gem, false);		// UI_Inventory中更新玩家宝石等数据
							get_items.Add(gem);
						}
					}
					if((json_items==null || json_items.Count<=0) && (json_equips==null || json_equips.Count<=0) && (json_gems==null || json_gems.Count<=0))
					{
						for (int i=0;i<jsonItems.Count;i++)
						{
							var rewardItem =   		VirtualItem.Creator(	(int)jsonItems[i][1].n,
								(int)jsonItems[i][0].n,
								(int)jsonItems[i][2].n);
							var shownItem =    VirtualItem.Creator(	(int)jsonItems[i][1].n,
								(int)jsonItems[i][0].n,
								(int)jsonItems[i][2].n);
							shownItem.Count=GetItemCount(shownItem);
							UIUtility.ReceiveReward(rewardItem);
							get_items.Add(shownItem);
						}
					}
				}
			}
			
			for (int i=0;i<jsonEquips.Count;i++)
			{
				EquipItemNew equip = new EquipItemNew((int)jsonEquips[i][1].n,(long)((int)jsonEquips[i][0].n),1);
				equip.Count = 1;
				GameMgr.Instance.LocalPlayerInfo.Equip.AddEquipItem(jsonEquips[i][0].n, (int)jsonEquips[i][1].n);	// UI_Inventory中加到原来的数据上
				get_items.Add(equip);
			}
			for (int i=0;i<jsonGems.Count;i++)
			{
				var gem =   new GemItem((int)jsonGems[i][1].n, 0, (long)jsonGems[i][0].n);
				gem.Count = 1;
				GameMgr.Instance.LocalPlayerInfo.GemMgr.AddGem(gem, false);		// UI_Inventory中更新玩家宝石等数据
				get_items.Add(gem);
			}
			// Set after all grants above, so the server's credit value is the final one.
			GameMgr.Instance.LocalPlayerInfo.Credit = (int)jsonItem[3].n;
			
			if(mGetDay>0 && mGetDay<7+1)
			{
				if (mSevenDayInfos[mGetDay-1] != null)
				{
					SevenDaysItem info = mSevenDayInfos [mGetDay-1];
					if(info!=null && info.HalfPriceItems.Count>mHalfPriceItemIndex)
					{
						info.HalfPriceItems[mHalfPriceItemIndex].isBuy = true;
						// The popup is shown only when the bought index exists in that day's list.
						UIManager.Instance.MessagePopupGet(get_items);
					}
				}
			}
		}
		EventMgr.Instance.DispatchEvent (new CoreEvent (EGameEvent.SERVER_RESPONSE_RecvSevenDayReward, optionId));
	}


	public int RequestTaskReward(TaskItem task, RequestCallback cb)
    {
        if (mbRequesting)
            return 1;
        mbRequesting = true;
        
        // The callback runs only on success; on failure the error is shown and cb is skipped.
        ProtocolProxy.Request<ProtoEquipQuestFinish>("quest_7day_finish", new int[]{task.QuestType,task.Type, task.ID,task.Sequence}, (response) =>
            {
                mbRequesting = false;
                if (response.Result == 0)
                {
                    RewardProcess.ProcessReward(RewardFrom.Unknown, response.items);
                    // Every task whose ID matches is marked done and claimed, on every day where
                    // it appears.
                    for (int i = 0; mSevenDayInfos != null && i < mSevenDayInfos.Length; i++)
                    {
                        for (int j = 0; j < mSevenDayInfos[i].TodayTarget.Count; j++)
                        {
                            if (mSevenDayInfos[i].TodayTarget[j].ID == task.ID)
                            {
                                mSevenDayInfos[i].TodayTarget[j].IsGetReward = true;
                                mSevenDayInfos[i].TodayTarget[j].IsDone = true;
                            }
                        }
                    }
                    if (cb != null)
                        cb();
                }
                else
                {
                    UIManager.Instance.DealServerErrorMessage(response.Result);
                }
            }, true);
        return 0;
    }

    public int RequestQuestStatus(RequestCallback cb)
    {
        if (mbRequesting)
        {
            return 1;
        }
        mbRequesting = true;
        // Returns 1 without sending when another request is pending.
        ProtocolProxy.Request<ProtoEquipQuestTaskList>("quest_task_7day_list", new int[]{5}, (response) =>
                {
                    mbRequesting = false;
                    if (response.Result == 0)
                    {
                        // Cleared only on success, so a failed fetch leaves the change flag set.
                        GameMgr.Instance.LocalPlayerInfo.IsChangeThirdWeekTaskState = false;
                        //更新任务情况
                        if (mSevenDayInfos != null)
                        {
                            for (int i = 0; i < response.task_infos.Length; i++)
                            {
                                for (int j = 1; j <= 7; j++)
                                {
                                    // Find returns the first task with that ID on each day, so
                                    // each server entry may update one task per day.
                                    TaskItem task = mSevenDayInfos[j - 1].TodayTarget.Find(a=>a.ID == response.task_infos[i].task_id);
                                    if (task != null)
                                    {
                                        task.IsDone = (response.task_infos[i].complete_flag == 1) ? true : false;
                                        task.IsGetReward = (response.task_infos[i].task_status == 2) ? true : false;
                                        task.Data = response.task_infos[i].task_condition;
                                    }
                                }
                            }
                            // Resorting after the flags change lets CompareTask see the new done
                            // and claimed states.
                            ResortTask();
                            //限购
                            for (int i = 0; i < response.buy_status.Length; i++)
                            {
                                // Bit j of the status, read from the end of the binary string,
                                // marks item j; 5 becomes "101", so items 0 and 2 are bought and
                                // item 1 is not.
                                string flags = Convert.ToString(response.buy_status[i], 2);
                                char[] rewardList = flags.ToCharArray();
                                SevenDaysItem day = mSevenDayInfos[i];
                                // Items past the binary string length keep their previous flag, so
                                // a status of 0 updates only item 0.
                                int flen = rewardList.Length >= day.HalfPriceItems.Count ? day.HalfPriceItems.Count : rewardList.Length;
                                for (int j = 0; j < flen; j++)
                                {
                                    day.HalfPriceItems[j].isBuy = (rewardList[rewardList.Length - 1 - j] == '1') ? true : false;
                                }
                            }
                            //领取状态
                            int rewardStatus = response.reward_status;
                            // The mask starts at 128 and halves each step, so day index 6 tests
                            // 128 and index 0 tests 2; a status of 6 marks days 1 and 2 claimed
                            // and bit 0 is never read.
                            int original = 1 << 7;//领取状态最多7位
                            for (int i = 6; i >= 0; i--)
                            {
                                SevenDaysItem day = mSevenDayInfos[i];
                                if (rewardStatus >= original)
                                {
                                    day.IsGetWelfare = true;
                                    rewardStatus -= original;
                                }
                                else
                                {
                                    day.IsGetWelfare = false;
                                }
                                original >>= 1;
                            }
                        }
                        if (cb != null)
                            cb();
                    }
                    else
                    {
                        // Failure is reported through this event, and cb is not called.
                        EventMgr.Instance.DispatchEvent(new CoreEvent(EGameEvent.SERVER_TASKTHIRD_TASKDATAUPDATE_Request, response.Result));
                    }
          
                },true);
        return 0;
    }

    /// <summary>
    /// Each day's task list is sorted in place with CompareTask.
    /// </summary>
    void ResortTask()
    {
        if (mSevenDayInfos == null)
            return;
        for (int i = 0; i < mSevenDayInfos.Length; i++)
        {
            mSevenDayInfos[i].TodayTarget.Sort(CompareTask);
        }
    }
    /// <summary>
    /// Order is done but unclaimed first, then not done and trackable, then unclaimed, then
    /// ascending ID.
    /// </summary>
    int CompareTask(TaskItem a, TaskItem b)
    {
        bool aflag = a.IsDone && !a.IsGetReward;
        bool bflag = b.IsDone && !b.IsGetReward;
        if (aflag && !bflag)
            return -1;
        if (!aflag && bflag)
            return 1;

        aflag = !a.IsDone && TaskIDs.CanTrack(a.Type);
        bflag = !b.IsDone && TaskIDs.CanTrack(b.Type);
        if (aflag && !bflag)
            return -1;
        if (!aflag && bflag)
            return 1;

        aflag = !a.IsGetReward;
        bflag = !b.IsGetReward;
        if (aflag && !bflag)
            return -1;
        if (!aflag && bflag)
            return 1;

        if (a.ID < b.ID)
            return -1;
        if (a.ID > b.ID)
            return 1;
        return 0;
    }

    //转换为实际数量
    int GetItemCount(VirtualItem item)
    {
        // With 120 gold in the reward and 100 gold held, the item count becomes 20 and is also
        // returned.
        int id = item.ID;
        if (id == (int)EItemID.GOLD)
            item.Count -= GameMgr.Instance.LocalPlayerInfo.Gold;
        else if (id == (int)EItemID.DIAMOND)
            item.Count -= GameMgr.Instance.LocalPlayerInfo.Credit;
        else if (id == (int)EItemID.STAMINA)
            item.Count -= GameMgr.Instance.LocalPlayerInfo.CurrentStamina;
        else
            item.Count -= GameMgr.Instance.LocalPlayerInfo.Inventory.GetItemQuantity(id);
        return item.Count;

    }

    /// <summary>
    /// A payload with keys is parsed as a dictionary of task entries; one without keys is parsed as
    /// an array.
    /// </summary>
    public void OnUpdateData(JSONObject response)
    {
        if (mSevenDayInfos != null)
        {
            ProtoTaskInfo[] t_infos = null;
            if (response.keys != null && response.keys.Count > 0)
            {
                t_infos = ProtoTaskInfo.ParseDic(response);
            }
            else
            {
                t_infos = ProtoTaskInfo.ParseArray(response);
            }
            for (int i = 0; i < t_infos.Length; i++)
            {
                for (int j = 1; j <= 7; j++)
                {
                    TaskItem task = mSevenDayInfos[j - 1].TodayTarget.Find(a => a.ID == t_infos[i].task_id);
                    if (task != null)
                    {
                        task.IsDone = t_infos[i].complete_flag == 1;
                        task.IsGetReward = t_infos[i].task_status == 2;
                        task.Data = t_infos[i].task_condition;
                    }
                }
            }
            ResortTask();
        }
        // The update event is dispatched even when the day array is null and nothing was applied.
        EventMgr.Instance.DispatchEvent(new CoreEvent(EGameEvent.PROTOCAL_QUEST_UPDATE, null));
    }
}
