using System.Collections.Generic;

/// <summary>
/// The guild battle's state and requests (GuildBattleDataWrap lists its members). Only the battle messages are written so far:
/// the server passes them through LocalPlayerInfoData (DealServerMessage) and the battle page reads them one by one (GetBattleMsg).
/// </summary>
public class GuildBattleData
{
    private readonly Queue<string> mBattleMsgs = new Queue<string>();

    public void DealServerMessage(int eventType, JSONObject data)
    {
        mBattleMsgs.Enqueue(data == null ? eventType.ToString() : data.ToString());
    }

    public bool GetBattleMsg(out string msg)
    {
        msg = mBattleMsgs.Count > 0 ? mBattleMsgs.Dequeue() : null;
        return msg != null;
    }
}
