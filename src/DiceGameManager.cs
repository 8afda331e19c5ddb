/// <summary>
/// Wraps six dice-game server calls behind one lazily created shared instance and caches the dice
/// game state that each successful reply carries. Every request method follows the same path: it
/// returns at once if any request is still outstanding, sets the shared busy flag, and sends a
/// named protocol through ProtocolProxy with optional int arguments. Its reply handler then clears
/// the flag, stores diceGameInfo and calls the caller's callback only when Result is 0. Because one
/// flag guards all methods, a call of any kind made before the previous reply arrives is dropped,
/// and its callback never runs.
/// </summary>
public class DiceGameManager
{
    /// <summary>
    /// Backing field for Instance, created on the first read; the getter has no locking.
    /// </summary>
    static DiceGameManager mInstance;

    public static DiceGameManager Instance
    {
        get {
            if (mInstance == null)
            {
                mInstance = new DiceGameManager();
            }
            return mInstance;
        }
    }

    private DiceGameInfo mDiceGameInfo;
    /// <summary>
    /// Shared by all request methods; it is set before sending and cleared only inside a reply
    /// handler, so while it is true every new request returns without sending.
    /// </summary>
    private bool mIsRequesting;
    /// <summary>
    /// Set by ReqestGetDiceGameInfo whenever a reply arrives, even one whose Result is non-zero.
    /// </summary>
    private bool mHasGetFromServer;

    public void ReqestGetDiceGameInfo(ResponseCallBack<ProtoGsGetDiceGameInfo> cb = null)
    {
        if (mIsRequesting)
        {
            return;
        }
        mIsRequesting = true;
        ProtocolProxy.Request<ProtoGsGetDiceGameInfo>("gs_get_dice_game_info", null, delegate(ProtoGsGetDiceGameInfo response)
        {
            mIsRequesting = false;
            mHasGetFromServer = true;
            // A non-zero Result leaves the cached info as it was and skips cb, so callers hear
            // only of successes.
            if (response.Result == 0)
            {
                mDiceGameInfo = response.diceGameInfo;
                if(cb  != null)
                {
                    cb(response);
                }
            }
        }, true);
    }

    public void RequestGetDailyDiceNum(ResponseCallBack<ProtoGsGetDailyDiceNum> cb = null)
    {
        if (mIsRequesting)
        {
            return;
        }
        mIsRequesting = true;
        ProtocolProxy.Request<ProtoGsGetDailyDiceNum>("gs_get_daily_dice_num", null, delegate(ProtoGsGetDailyDiceNum response)
        {
            mIsRequesting = false;
            if (response.Result == 0)
            {
                mDiceGameInfo = response.diceGameInfo;
                if (cb != null)
                {
                    cb(response);
                }
            }
        }, true);
    }

    public void RequestBuyDiceNum(int num, ResponseCallBack<ProtoGsBuyDiceNum> cb = null)
    {
        if (mIsRequesting)
        {
            return;
        }
        mIsRequesting = true;
        // The purchase count is sent as the single element of the argument array; on success the
        // reply's golds value replaces the local player's gold rather than being added to it.
        ProtocolProxy.Request<ProtoGsBuyDiceNum>("gs_buy_dice_num", new int[] { num }, delegate(ProtoGsBuyDiceNum response)
        {
            mIsRequesting = false;
            if (response.Result == 0)
            {
                mDiceGameInfo = response.diceGameInfo;
                GameMgr.Instance.LocalPlayerInfo.Gold = response.golds;
                if (cb != null)
                {
                    cb(response);
                }
            }
        }, true);
    }

    public void RequestDice(int times, ResponseCallBack<ProtoGsDice> cb = null)
    {
        if (mIsRequesting)
        {
            return;
        }
        mIsRequesting = true;
        ProtocolProxy.Request<ProtoGsDice>("gs_dice", new int[] { times }, delegate(ProtoGsDice response)
        {
            mIsRequesting = false;
            if (response.Result == 0)
            {
                mDiceGameInfo = response.diceGameInfo;
                if (cb != null)
                {
                    cb(response);
                }
            }
        }, true);
    }

    public void RequestDiceWithBoss(int times, ResponseCallBack<ProtoGsDiceWithBoss> cb = null)
    {
        if (mIsRequesting)
        {
            return;
        }
        mIsRequesting = true;
        // Sends the same gs_dice protocol name as RequestDice and reads the reply as
        // ProtoGsDiceWithBoss.
        ProtocolProxy.Request<ProtoGsDiceWithBoss>("gs_dice", new int[] { times }, delegate(ProtoGsDiceWithBoss response)
        {
            mIsRequesting = false;
            if (response.Result == 0)
            {
                mDiceGameInfo = response.diceGameInfo;
                if (cb != null)
                {
                    cb(response);
                }
            }
        }, true);
    }

    public void RequestGetDiceMinimumRewards(ResponseCallBack<ProtoGsGetDiceMinimumRewards> cb = null)
    {
        if (mIsRequesting)
        {
            return;
        }
        mIsRequesting = true;
        // Also sends gs_dice, but with no arguments.
        ProtocolProxy.Request<ProtoGsGetDiceMinimumRewards>("gs_dice", null, delegate(ProtoGsGetDiceMinimumRewards response)
        {
            mIsRequesting = false;
            if (response.Result == 0)
            {
                mDiceGameInfo = response.diceGameInfo;
                if (cb != null)
                {
                    cb(response);
                }
            }
        }, true);
    }
}
