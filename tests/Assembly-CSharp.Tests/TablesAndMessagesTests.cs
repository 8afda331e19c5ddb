using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using LORLEREN.Net.Simple;
using Xunit;

public class TablesAndMessagesTests
{
    [Fact]
    public void SceneLevelsComeBackFromTheBinaryTableAndShortConditionsAreDropped()
    {
        var level = new Dictionary<object, object>
        {
            { "Weekday", new List<object> { 1, 3 } }, { "FightSceneID", 1900101 }, { "Might", 5000 }, { "Description", "d" },
            { "Reward", new List<object> { new List<object> { 1, 38, 5 } } },
            { "SceneUnlockConditions", new List<object> { new List<object> { 2, new List<object> { 30 } }, new List<object> { 7 } } },
            { "SceneQuicklyFightUnlockConditions", new List<object> { new List<object> { 4, 12 } } },
        };
        var rows = MagicClashSceneTable.Converter(new Dictionary<object, object> { { 5, new List<object> { level } }, { 6, "bad row" } });
        Assert.Single(rows);

        Stream stream = new MemoryStream();
        TableBase.WriteVariant(ref stream, rows.Count);
        rows[5].Serialize(ref stream);
        stream.Position = 0;
        var read = (MagicClashSceneTable)MagicClashSceneTable.Parser(stream)[5];

        Assert.Equal(new List<int> { 1, 3 }, read.GetWeekdayByIndex(0));
        Assert.Equal(1900101, read.GetFightSceneIDByIndex(0));
        Assert.Equal(38, read.GetRewardByIndex(0)[0].ID);
        var unlock = Assert.Single(read.GetSceneUnlockConditionsByIndex(0));
        Assert.Equal(new List<int> { 30 }, unlock.param1);
        Assert.Equal(new List<int> { 12 }, read.GetSceneQuicklyFightUnlockConditionsByIndex(0)[0].param1);
    }

    // the dice tables' rows, two of each, come back from the binary table under their own ids
    [Fact]
    public void DiceTableRowsComeBackFromTheBinaryTableUnderTheirIds()
    {
        var common = new Dictionary<object, object>
        {
            { "number", 5 }, { "dice_number", new List<object> { 5 } }, { "dice_price", new List<object> { 20 } }, { "boss_cost", 50 },
            { "boss_reward_percent", 50 }, { "boss_item", new List<object> { 7001 } }, { "normal_item", new List<object> { 30001 } },
            { "call_captain_conditions", new List<object>() }, { "play_ten_times_conditions", new List<object>() },
            { "free_dice_info", new List<object> { new List<object> { 12, 0 } } }, { "count_captain_rewards_win_min", 3 },
        };
        Func<Dictionary<int, TableBase>, Func<Stream, Dictionary<int, TableBase>>, Dictionary<int, TableBase>> writeAndParse = (rows, parser) =>
        {
            Stream stream = new MemoryStream();
            TableBase.WriteVariant(ref stream, rows.Count);
            foreach (var row in rows.Values) row.Serialize(ref stream);
            stream.Position = 0;
            return parser(stream);
        };
        var read = writeAndParse(TreasureShipGameCommonInfoTable.Converter(new Dictionary<object, object> { { 1, common }, { 2, common } }), TreasureShipGameCommonInfoTable.Parser);
        Assert.Equal(new[] { 1, 2 }, read.Keys);
        Assert.Equal(720, ((TreasureShipGameCommonInfoTable)read[2]).FreeDiceTimeList[0]);

        var args = new Dictionary<object, object>
        {
            { "ShakeMaxValidInterval", 0.5f }, { "MaxShakeTime", 2f }, { "ShakeThreshold", 1.5f }, { "ClickTypePlayAnimationTimes", 3 },
        };
        read = writeAndParse(DiceDebugArgsTable.Converter(new Dictionary<object, object> { { 1, args }, { 2, args } }), DiceDebugArgsTable.Parser);
        Assert.Equal(new[] { 1, 2 }, read.Keys);
        Assert.Equal(3, ((DiceDebugArgsTable)read[2]).ClickTypePlayAnimationTimes);
    }

    // The table packer the system table's rows are read with (ConfigMsgPack) reads back a list and a string of more than
    // 32767, which it writes as array 16 and str 16, and an int 8 that holds a positive number
    [Fact]
    public void TheTablePackerReadsBackLongListsAndStringsAndPositiveInt8()
    {
        var rows = new List<object>();
        for (int i = 0; i < 40000; i++) rows.Add(i % 100);
        var read = (List<object>)ConfigMsgPack.DeserializeBytes(ConfigMsgPack.SerializeBytes(new List<object> { rows, new string('a', 40000) }));
        Assert.Equal(rows, (List<object>)read[0]);
        Assert.Equal(40000, ((string)read[1]).Length);
        Assert.Equal(5, ConfigMsgPack.DeserializeBytes(new byte[] { 0xd0, 5 }));
    }

    // The table packer's string form (ConfigMsgPack.Serialize) reads back through Deserialize, also a value whose bytes
    // are 0x80 or above, as the 0xcc 0xc8 of 200
    [Fact]
    public void TheTablePackersStringFormReadsBackBytesAbove0x7f()
    {
        Assert.Equal(200, ConfigMsgPack.Deserialize(ConfigMsgPack.Serialize(200)));
    }

    [Fact]
    public void EndDungeonReplyIsReadByPositionAndAnErrorLeavesItEmpty()
    {
        var reply = new ProtoEndDungeon();
        Assert.True(reply.ParseFromJSON(new JSONObject("[0,[[[1,38,5]],12,3400,900,60,1700000000,2,15,[[101,12,40]],[]]]")));
        Assert.Equal(38, reply.items[0].item_id);
        Assert.Equal(3400, reply.exp);
        Assert.Equal(15, reply.ship_coin);
        Assert.Equal(101, reply.fellows[0].fellow_id);
        Assert.Empty(reply.gala_drop_items);

        var refused = new ProtoEndDungeon();
        Assert.True(refused.ParseFromJSON(new JSONObject("[5]")));
        Assert.Equal(5, refused.Result);
        Assert.Null(refused.items);

        Assert.False(new ProtoEndDungeon().ParseFromJSON(new JSONObject("[0,[[]]]")));
    }

    [Fact]
    public void ShipActivityStateIsReadAndUnsetTargetsReadAsNone()
    {
        var reply = new ProtoGetUserShipActivity();
        Assert.True(reply.ParseFromJSON(new JSONObject("[0,[[[11,12],[11],[],7,2,3,[1,0,4],[[101,102],[10000,0],[5000],[],[]]],[[1,2,3]]]]")));
        var data = reply.syncData;
        Assert.Contains(11, data.finish_ids);
        Assert.Equal(4, data.user_ship_activity_buy_num[2]);
        Assert.Equal(3, reply.consume_items[0].item_num);

        data.user_activity_data.SetLeftCombat(1, 0);
        Assert.Equal(-1, data.user_activity_data.GetLeftCombat(0));
        Assert.Equal(0, data.user_activity_data.GetLeftCombat(1));
        Assert.Equal(new[] { -1, 0 }, data.user_activity_data.ToParam()[3]);
    }

    // The game's wire format (SelreNo.MsgPack, every request and reply): a double comes back as the double sent, and a
    // pack that throws on an unsupported value leaves no bytes in front of the next one.
    [Fact]
    public void MessagesCarryADoubleWholeAndAFailedPackLeavesNothingBehind()
    {
        var read = (List<object>)SelreNo.MsgPack.DeserializeBytes(SelreNo.MsgPack.SerializeBytes(new List<object> { 1.5 }));
        Assert.Equal(1.5, read[0]);

        Assert.ThrowsAny<Exception>(() => SelreNo.MsgPack.SerializeBytes(new List<object> { 1, new object() }));
        Assert.Equal(new byte[] { 0x91, 0x02 }, SelreNo.MsgPack.SerializeBytes(new List<object> { 2 }));
    }

    // The wire packer's string form (SelreNo.MsgPack.Serialize) reads back through Deserialize, also a value whose bytes
    // are 0x80 or above, as the 0xcc 0xc8 of 200
    [Fact]
    public void MessagesStringFormReadsBackBytesAbove0x7f()
    {
        Assert.Equal(200L, SelreNo.MsgPack.Deserialize(SelreNo.MsgPack.Serialize(200)));
    }

    // The gateway's replies are decrypted on the socket's thread (SocketConn.OnRecvData) while the main thread encrypts
    // the next request (SimpleRPC.OnSend): each comes out whole.
    [Fact]
    public void AReplyDecryptedWhileARequestIsEncryptedComesOutWhole()
    {
        byte[] key = Encoding.ASCII.GetBytes("12345678");
        string reply = "{\"return_code\":1,\"server_info\":[]}";
        byte[] received = EncryptHelper.EncryptDES(Encoding.ASCII.GetBytes(reply), key);
        byte[] request = Encoding.ASCII.GetBytes("game_api/server_list_v2");
        string sent = Convert.ToBase64String(EncryptHelper.EncryptDES(request, key));
        int wholeReplies = 0, wholeRequests = 0;
        var socket = new System.Threading.Thread(() =>
        {
            for (int i = 0; i < 20000; i++)
                if (Encoding.ASCII.GetString(EncryptHelper.DecryptDES(received, key) ?? new byte[0]) == reply) wholeReplies++;
        });
        socket.Start();
        for (int i = 0; i < 20000; i++)
            if (Convert.ToBase64String(EncryptHelper.EncryptDES(request, key) ?? new byte[0]) == sent) wholeRequests++;
        socket.Join();
        Assert.Equal(20000, wholeReplies);
        Assert.Equal(20000, wholeRequests);
    }

    // The gateway's replies are queued on the socket's thread (SimpleRPC.OnRecv) while the main thread's Update takes them
    // off (ProcessMsg): each reply sent reaches the invoker once.
    [Fact]
    public void EveryGatewayReplyQueuedOnTheSocketsThreadReachesTheInvokerOnce()
    {
        var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        listener.Start();
        var invoker = new CountingInvoker();
        var rpc = new SimpleRPC("test");
        rpc.Init(invoker);
        rpc.Connect("127.0.0.1", ((System.Net.IPEndPoint)listener.LocalEndpoint).Port);
        using (System.Net.Sockets.Socket gateway = listener.AcceptSocket())
        {
            byte[] replies = new byte[8 * 50];                                  // 50 replies a write: length 4, seq 0, opcode 1
            for (int i = 0; i < replies.Length; i += 8) { replies[i] = 4; replies[i + 6] = 1; }
            var socket = new System.Threading.Thread(() => { for (int i = 0; i < 1000; i++) gateway.Send(replies); });
            socket.Start();
            for (var clock = System.Diagnostics.Stopwatch.StartNew(); invoker.Count < 50000 && clock.ElapsedMilliseconds < 10000;) rpc.Update();
            socket.Join();
            rpc.Disconnect(true);
        }
        listener.Stop();
        Assert.Equal(50000, invoker.Count);
    }

    class CountingInvoker : IInvoker
    {
        public int Count;
        public void Invoke(Command cmd) { Count++; }
    }
}
