/*
 * Runs a timed daily card game in rounds. A lazily created singleton reads the day's time window
 * and the per-round prepare and select lengths from a table, then splits the window into equal
 * rounds counted from the day's start time. Each card is a number from 1 to 81 that
 * GetNumDimesionValues reads as four attributes of 1 to 3 each. Three cards form a valid answer
 * when every attribute is all equal or all different across them. Cards come from the server, and
 * answers are checked locally before being sent. Replies update the player and record fields and
 * dispatch events, and one mIsRequesting flag allows only one of the three requests to be
 * outstanding at a time.
 */
using System;
using NPack;
using System.Collections.Generic;
using UnityEngine;

public class DalmaCard
{
    /// <summary>
    /// Four attributes with three values each; their product, 81, matches max_card_num.
    /// </summary>
    public static int[] dimesion_counts = new int[] { 3, 3, 3, 3 };
    public const int card_count = 12;
    public const int max_card_num = 81;

    private static DalmaCard mInstance;
    private MersenneTwister _rand;
    private int[] cards = null;
    private DateTime mTodayStartTime;
    private DateTime mTodayEndTime;
    private bool mInit = false;

    private List<ProtoDalmaCardRankItem> mRankItems = new List<ProtoDalmaCardRankItem>();

    private int[] mLastRequestCheckAnswer;
    /// <summary>
    /// Round of the last submitted answer, -1 until one is sent; comparing against it allows one
    /// submission per round.
    /// </summary>
    private int mLastRequestCheckRound = -1;
    private ProtoItemInfo[] mLastRequestCheckRewards;
    private int mLastRankRound = -1;
    /// <summary>
    /// Shared by the cards, validate and rank requests. Each reply handler clears it, so a second
    /// request is dropped until the first one is answered.
    /// </summary>
    private bool mIsRequesting = false;

    public static DalmaCard Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new DalmaCard();
                mInstance.Init();
            }

            return mInstance;
        }
    }

    public DateTime TodayStartTime
    {
        get
        {
            return mTodayStartTime;
        }
    }

    public DateTime TodayEndTime
    {
        get
        {
            return mTodayEndTime;
        }
    }

    public ProtoDalmaCardRankItem[] RankItems
    {
        get
        {
            // Returns a new array on each read rather than the cached list.
            return mRankItems.ToArray();
        }
    }

    public int LastRequestCheckRound
    {
        get
        {
            return mLastRequestCheckRound;
        }
    }

    public int[] LastRequestCheckAnswer
    {
        get
        {
            return mLastRequestCheckAnswer;
        }
    }

    public bool IsLastRequestCheckCorrect
    {
        get;
        private set;
    }

    public int PrepareSeconds
    {
        get; private set;
    }
    public long PrepareTicks
    {
        get
        {
            // A tick is 100 ns, so one second is 10,000,000 ticks.
            return PrepareSeconds * 10000000L;
        }
    }
    public int DailyStartTime
    {
        get; private set;
    }
    public int DailyEndTime
    {
        get; private set;
    }
    public int SelectSeconds
    {
        get; private set;
    }
    public long SelectTicks
    {
        get
        {
            return SelectSeconds * 10000000L;
        }
    }
    public long RoundTicks
    {
        get {
            return PrepareTicks + SelectTicks;
        } 
    }


    /// <summary>
    /// （大于0则可能在选择；如果是-1显示一天已经结束；如果是0显示尚未开始）
    /// </summary>
    public int Round
    {
        get {
            DateTime now = TimeSync.LocalDateTime;
            // Returns 0 before today's start and -1 after today's end, both compared in ticks.
            if (now.Ticks < TodayStartTime.Ticks)
                return 0;
            else if (now.Ticks > TodayEndTime.Ticks)
                return -1;
            else {
                now = TimeSync.LocalDateTime;
                // Example: with 30 s prepare and 30 s select a round lasts 60 s, so 90 s after the
                // start gives 90 / 60 = 1, plus 1, which is round 2.
                return (int)(((now.Ticks - TodayStartTime.Ticks) / RoundTicks)) + 1;
            }
        }
    }
    
    public bool IsInSelectingTime
    {
        get
        {
            int round = Round;
            if (round <= 0)
                return false;
            // t is the start tick of the current round; selection is the open interval after its
            // prepare part and before the round ends.
            long t = TodayStartTime.Ticks + (round - 1) * RoundTicks;
            long n = TimeSync.LocalDateTime.Ticks;
            return n > t + PrepareTicks && n < t + RoundTicks;
        }
    }

    /// <summary>
    /// 当前回合的结束倒计时（在选择中的，用于显示倒计时）
    /// </summary>
    public int MsToSelectEnd
    {
        get
        {
            int round = Round;
            if (round <= 0)
                return 0;
            long t = TodayStartTime.Ticks + (round - 1) * RoundTicks;
            long n = TimeSync.LocalDateTime.Ticks;
            if (n < t + PrepareTicks || n > t + RoundTicks)
                return 0;
            // Remaining ticks divided by 10,000 give milliseconds.
            return (int)((t + RoundTicks - n) / 10000);
        }
    }

    /// <summary>
    /// 下一回合的开始倒计时
    /// </summary>
    public int MsToNextSelect
    {
        get
        {
            int round = Round;
            if (round <= 0)
                return 0;
            long t = TodayStartTime.Ticks + (round - 1) * RoundTicks;
            long n = TimeSync.LocalDateTime.Ticks;
            // Becomes 0 once the prepare part of the current round has passed, including during
            // selection.
            if (n > t + PrepareTicks)
                return 0;
            return (int)((t + PrepareTicks - n) / 10000);
        }
    }
    
    public int FastestTimeMs
    {
        get; private set; 
    }

    public string FastestTimePlayer
    {
        get; private set;
    }

    public int FastestTimePlayerHead
    {
        get; private set;
    }

    public int FastestTimePlayerServer
    {
        get; private set;
    }

    public int MaxCorrectRoundNum
    {
        get; private set;
    }

    public string MaxCorrectRoundPlayer
    {
        get; private set;
    }

    public int MaxCorrectRoundPlayerHead
    {
        get; private set;
    }

    public int MaxCorrectRoundPlayerServer
    {
        get; private set;
    }
    
    public int MyFastestTimeMs
    {
        get; private set;
    }

    public int MyLastRank
    {
        get; private set;
    }

    public int MyBeatPercent
    {
        get; private set;
    }

    public int MyCorrectRound
    {
        get; private set;
    }

    public int MyLatestTimeMs
    {
        get; private set;
    }

    public bool IsLastRoundCorrect
    {
        get; private set;
    }

    public void Init()
    {
        if (mInit)
            return;
        try
        {
            // Set before parsing, so a failed read is not retried by later calls.
            mInit = true;
            DalmaCardOpenTimeTable t = DataTableMgr.Instance.GetCalmaCardOpenTimeTable();
            int startTime = int.Parse(t.begin_time);
            // Times are HHMM integers: 2030 gives 20 * 3600 + 30 * 60 = 73800 seconds after
            // midnight.
            DailyStartTime = startTime / 100 * 3600 + startTime % 100 * 60;
            startTime = int.Parse(t.end_time);
            DailyEndTime = startTime / 100 * 3600 + startTime % 100 * 60;
            PrepareSeconds = t.ready_time;
            SelectSeconds = t.picking_time;
            FastestTimeMs = 0;
            MyLatestTimeMs = 0;
            MyFastestTimeMs = 0;
            IsLastRoundCorrect = false;
            UpdateToDayStartTime();
        }
        catch (Exception ex)
        {
            // On failure both round lengths fall back to 30 seconds and the day starts at
            // midnight.
            DailyStartTime = 0;
            PrepareSeconds = 30;
            SelectSeconds = 30;
            UpdateToDayStartTime();
            Log.E("init error: {0}, {1}", ex.Message, ex.StackTrace);
        }
    }

    private void RandomCards(int seed)
    {
        _rand = new MersenneTwister(seed);
        cards = new int[card_count];
        
        for (int i = 0; i < card_count; i++)
        {
            // A repeated number is stepped up by one until it is unused, with 82 wrapping to 1, so
            // the twelve cards end up distinct.
            cards[i] = _rand.Next(1, max_card_num);
            while (IsArrayContain(cards, cards[i], 0, i - 1))
            {
                cards[i]++;
                if (cards[i] > max_card_num)
                    cards[i] -= max_card_num;
            }
        }
    }

    private bool IsArrayContain(int[] array, int val, int minIdx, int maxIdx)
    {
        // When maxIdx is below minIdx, as for the first card, nothing is checked and false is
        // returned.
        for (int i = minIdx; i <= maxIdx; i++)
            if (array[i] == val)
                return true;
        return false;
    }

    public int[] GetNumDimesionValues(int num)
    {
        int[] dimesions = new int[dimesion_counts.Length];
        int d = num;
        int avgV = 1;
        for (int i = 0; i < dimesion_counts.Length; i++)
            avgV *= dimesion_counts[i];

        for (int i = 0; i < dimesion_counts.Length; i++)
        {
            avgV /= dimesion_counts[i];
            // Ceiling division picks the attribute value, then d is reduced to its position inside
            // that block. For example, 5 gives 1, 1, 2, 2 and 81 gives 3, 3, 3, 3.
            dimesions[i] = (d + avgV - 1) / avgV;
            d = (d - 1) % avgV + 1;
        }
        return dimesions;
    }

    public int[] SelectValidIndices()
    {
        // Searches index triples in ascending order and returns the first valid one, or null if
        // none is found; i stops at 9.
        for (int i = 0; i < 10; i++)
        {
            for (int j = i + 1; j < card_count - 1; j++)
            {
                for (int k = j + 1; k < card_count; k++)
                {
                    if (CheckValidByIndex(i, j, k))
                        return new int[] { i, j, k };
                }
            }
        }
        return null;
    }

    public int[] SelectValidNums()
    {
        if (cards == null)
            return null;
        for (int i = 0; i < 10; i++)
        {
            for (int j = i + 1; j < card_count - 1; j++)
            {
                for (int k = j + 1; k < card_count; k++)
                {
                    if (CheckValidByIndex(i, j, k))
                        return new int[] { cards[i], cards[j], cards[k] };
                }
            }
        }
        return null;
    }

    public bool CheckValidByNum(int num1, int num2, int num3)
    {
        int[] v1 = GetNumDimesionValues(num1);
        int[] v2 = GetNumDimesionValues(num2);
        int[] v3 = GetNumDimesionValues(num3);
        for (int d = 0; d < v1.Length; d++)
        {
            // For each attribute, a matching pair needs the third card to match too, and a
            // differing pair needs the third to differ from both.
            if (v1[d] == v2[d])
            {
                if (v2[d] != v3[d])
                    return false;
            }
            else
            {
                if (v1[d] == v3[d] || v2[d] == v3[d])
                    return false;
            }
        }
        return true;
    }

    public bool CheckValidByIndex(int idx1, int idx2, int idx3)
    {
        try
        {
            return CheckValidByNum(cards[idx1], cards[idx2], cards[idx3]);
        }
        catch (Exception ex)
        {
            // A null card array or an out-of-range index is logged and counts as invalid.
            Log.E("index:{0}, {1}, {2}; failed: {3}, {4}", idx1, idx2, idx3, ex.Message, ex.StackTrace);
            return false;
        }
    }

    public int GetNum(int idx)
    {
        // Returns 0 before cards arrive or for an index past the last card.
        if (cards == null || idx >= cards.Length)
            return 0;
        return cards[idx];
    }

    public void UpdateToDayStartTime()
    {
        // Subtracting the remainder of a day (864,000,000,000 ticks) from the current local time
        // gives midnight; the configured seconds are then added.
        mTodayStartTime = new DateTime(
            TimeSync.LocalDateTime.Ticks - (TimeSync.LocalDateTime.Ticks % (1000L * 10000 * 60 * 60 * 24)) + DailyStartTime * 10000000L
            );
        mTodayEndTime = new DateTime(
            TimeSync.LocalDateTime.Ticks - (TimeSync.LocalDateTime.Ticks % (1000L * 10000 * 60 * 60 * 24)) + DailyEndTime * 10000000L
            );
    }

    public void RequestGetCards()
    {
        if (mIsRequesting)
            return;
        mIsRequesting = true;
        ProtocolProxy.Request<ProtoDalmaCardGetCards>("dalmacard_get_cards", new object[] { },
                                                (response) => { OnProtoGetCards(response); },
                                                false);
    }

    public void OnProtoGetCards(ProtoDalmaCardGetCards response)
    {
        mIsRequesting = false;
        if (response.Result == ErrorCode.Success)
        {
            // The server's card list replaces any local one; the event below fires whether or not
            // the reply succeeded.
            cards = response.cards;
            FastestTimeMs = response.min_cost_time_num;
            FastestTimePlayer = response.min_cost_time_nickname;
            FastestTimePlayerHead = response.min_cost_time_headid;
            FastestTimePlayerServer = response.min_cost_time_serverid;
            MaxCorrectRoundNum = response.max_correct_round_num;
            MaxCorrectRoundPlayer = response.max_correct_round_nickname;
            MaxCorrectRoundPlayerHead = response.max_correct_round_headid;
            MaxCorrectRoundPlayerServer = response.max_correct_round_serverid;
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_DALMA_CARD_GET_CARDS));
    }

    public void RequestValidateResult(int idx1, int idx2, int idx3)
    {
        if (mIsRequesting)
            return;
        // A second call within the same round returns early.
        if (mLastRequestCheckRound >= Round)
            return;
        mLastRequestCheckRound = Round;
        mLastRequestCheckAnswer = new int[] { idx1, idx2, idx3 };
        IsLastRequestCheckCorrect = false;
        // Answers are checked locally first; only valid ones go to the server, sent as card
        // numbers rather than indices.
        if (CheckValidByIndex(idx1, idx2, idx3))
        {
            mIsRequesting = true;
            IsLastRequestCheckCorrect = true;
            ProtocolProxy.Request<ProtoDalmaCardValidateResult>("dalmacard_validate_result", new object[] { cards[idx1], cards[idx2], cards[idx3] },
                                                            (response) => { OnProtoValidateResult(response); },
                                                            false);
        }
        else
        {
            // A wrong answer clears the latest time, rank and percent locally and sends nothing,
            // so no event is dispatched.
            MyLatestTimeMs = 0;
            MyLastRank = 0;
            MyBeatPercent = 0;
        }
    }

    public void OnProtoValidateResult(ProtoDalmaCardValidateResult response)
    {
        mIsRequesting = false;
        if (response.Result == ErrorCode.Success)
        {
            FastestTimeMs = response.globle_curent_min_cost_time;
            MyLatestTimeMs = response.my_current_cost_time;
            MyFastestTimeMs = response.my_history_min_cost_time;
            MyLastRank = response.my_rank;
            MyBeatPercent = response.beat_percent;
            MyCorrectRound = response.my_correct_round_num;
            // Items are credited immediately; the rewards are kept for ShowRewards.
            RewardProcess.ProcessReward(RewardFrom.Unknown, response.item_list, false);
            mLastRequestCheckRewards = response.rewards;
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_DALMA_CARD_VALIDATE_RESULT, response.Result));
    }

    public void ShowRewards()
    {
        if (mLastRequestCheckRewards != null)
        {
            // Rewards are shown only when the last checked round is exactly one before the current
            // round; either way the stored rewards are dropped.
            if (mLastRequestCheckRound >= 0 && mLastRequestCheckRound == Round - 1)
            {
                UIManager.Instance.MessagePopupItemInfos(mLastRequestCheckRewards, 0);
            }
            mLastRequestCheckRewards = null;
        }
    }

    public void RequestGetRankList(int start, int num)
    {
        if (mIsRequesting)
            return;
        mIsRequesting = true;
        Log.D("get rank list {0}:{1}", start, num);
        ProtocolProxy.Request<ProtoDalmaCardGetRankList>("dalmcard_get_rank_list", new int[] { start, num },
                                                        (response) =>
                                                        {
                                                            mIsRequesting = false;
                                                            if (response.Result == ErrorCode.Success)
                                                            {
                                                                // The page is written at position start: cached
                                                                // items from start on are removed, gaps are filled
                                                                // with empty items, then the reply is appended. For
                                                                // example, with 10 items cached and start 20, ten
                                                                // blanks are added first.
                                                                if (mRankItems.Count > start)
                                                                    mRankItems.RemoveRange(start, mRankItems.Count - start);
                                                                while (mRankItems.Count < start)
                                                                    mRankItems.Add(new ProtoDalmaCardRankItem());
                                                                for (int i = 0; i < response.rankItems.Length; i++)
                                                                    mRankItems.Add(response.rankItems[i]);
                                                                EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_DALMA_CARD_RANK_LIST, response.rankItems));
                                                            }
                                                        }, false);
    }

    public void ForceSetRoundTimes(int dailyStartTime, int prepareSeconds, int selectSeconds)
    {
        // TodayStartTime and TodayEndTime keep their old values until UpdateToDayStartTime is
        // called again.
        DailyStartTime = dailyStartTime;
        PrepareSeconds = prepareSeconds;
        SelectSeconds = selectSeconds;
    }
}
