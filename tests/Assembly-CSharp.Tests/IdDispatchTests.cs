using Xunit;

// The dispatch rules the ids drive: an event raised where the project raises it, under the name it was
// pointed at, reaches a listener registered under GameEventIDs.
[Collection("PlayerLoop")]
public class IdDispatchTests
{
    [Fact]
    public void TheClientsConnectionLostReachesALotteryWaitingOnItsRequest()
    {
        // GameMgr raised GameEvent.DE_NETWORKINGSTATE (120039) and LotteryData listened under
        // GameEvent.NETWORKING_STATE_REQUEST_FINISHED (120049); both are GameEventIDs.EID_CONNECTION_EVENT now.
        var gameMgr = StartedGame.Start();                        // the real start, on the Host's first scene
        var lottery = new LotteryData();
        lottery.BRequesting = true;                               // a request whose answer never came
        try
        {
            GameMgr.Instance.ConnectionLost(null);                // as the network client hands it on

            Assert.False(lottery.BRequesting);
        }
        finally
        {
            lottery.Dispose();
            StartedGame.Stop(gameMgr);
        }
    }
}
