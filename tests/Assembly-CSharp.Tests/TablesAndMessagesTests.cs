using Xunit;

public class TablesAndMessagesTests
{
    // The sea activity state that the ship activity replies carry: read by position, and a
    // fighter without a target reads as none (-1), which GetCombatFighterIdx relies on.
    [Fact]
    public void ShipActivityStateIsReadAndUnsetTargetsReadAsNone()
    {
        var data = new ProtoSyncShipActivityData();
        data.ParseFromJson(new JSONObject("[[11,12],[11],[],7,2,3,[1,0,4],[[101,102],[10000,0],[5000],[],[]]]"));
        Assert.Contains(11, data.finish_ids);
        Assert.Equal(3, data.user_ship_activity_step);
        Assert.Equal(4, data.user_ship_activity_buy_num[2]);
        Assert.Equal(0, data.user_activity_data.GetRightLife(1));

        data.user_activity_data.SetLeftCombat(1, 0);
        Assert.Equal(-1, data.user_activity_data.GetLeftCombat(0));
        Assert.Equal(0, data.user_activity_data.GetLeftCombat(1));
        Assert.Equal(new[] { -1, 0 }, data.user_activity_data.ToParam()[3]);
    }
}
