using LORLEREN.Net.Simple;
using Xunit;

public class PacketTests
{
    [Fact]
    public void ValuesWrittenToAPacketReadBackInOrder()
    {
        var packet = new Packet(4);
        packet.PutInt(7);
        packet.PutString("舰队");
        packet.PutLong(1L << 40);
        packet.PutBool(true);
        packet.Flip();

        var read = new Packet(packet.GetData());
        Assert.Equal(7, read.GetInt());
        Assert.Equal("舰队", read.GetString());
        Assert.Equal(1L << 40, read.GetLong());
        Assert.True(read.GetBool());
        Assert.True(read.End());
    }
}
