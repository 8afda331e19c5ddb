using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// The project's own classes written from their callers in round 2: the network body encryption
// and the pointer listener.
[Collection("PlayerLoop")]
public class OwnLeftTests
{
    [Fact]
    public void MessageBodiesSurviveEachEncryptionTheClientUses()
    {
        SecurityLayer layer = SecurityLayer.Instance;
        layer.Init();
        byte[] body = Encoding.UTF8.GetBytes("[1,\"equip_list\",[]] with some length to it");
        byte[] key = Encoding.UTF8.GetBytes("k3y!fromServer");

        int desLength = 0;
        byte[] des = layer.DesEncrypt(body, body.Length, key, ref desLength);
        Assert.Equal(0, desLength % 8);
        Assert.NotEqual(body, des);
        int plainLength = 0;
        Assert.Equal(body, layer.DesDecrypt(des, desLength, key, ref plainLength));
        Assert.Equal(body.Length, plainLength);

        byte[] weak = new byte[8];                                  // the client's default key before login
        des = layer.DesEncrypt(body, body.Length, weak, ref desLength);
        Assert.Equal(body, layer.DesDecrypt(des, desLength, weak, ref plainLength));

        int rsaLength = 0;                                          // to the game server's key: its stand-in reads it
        byte[] big = new byte[300];
        new System.Random(3).NextBytes(big);
        byte[] rsa = layer.RsaEncrypt(big, big.Length, ref rsaLength);
        SecurityLayer server = new SecurityLayer();
        server.Init(System.IO.File.ReadAllText(Application.dataPath + "/../stubs/GameServer/server_private_key.xml"));
        Assert.Equal(big, server.RsaDecrypt(rsa, rsaLength, ref plainLength));

        byte[] xor = (byte[])body.Clone();
        layer.SetXorKey(new byte[] { 0x5a, 0x13 });
        layer.XorEncrypt(xor, xor.Length);
        Assert.NotEqual(body, xor);
        layer.XorDecrypt(xor, xor.Length);
        Assert.Equal(body, xor);
        layer.SetXorKey(null);
    }

    [Fact]
    public void PointerListenerHandsDragsToTheAssignedActions()
    {
        GameObject go = new GameObject("lane");
        UIEventTriggerListener listener = UIEventTriggerListener.Get(go);
        int drags = 0, ends = 0;
        listener.onDrag = new UnityEngine.Events.UnityAction(() => drags++);
        listener.onEndDrag = () => ends++;
        PointerEventData data = new PointerEventData(null);
        ExecuteEvents.Execute(go, data, ExecuteEvents.dragHandler);
        ExecuteEvents.Execute(go, data, ExecuteEvents.dragHandler);
        ExecuteEvents.Execute(go, data, ExecuteEvents.endDragHandler);
        Assert.Equal(2, drags);
        Assert.Equal(1, ends);
        Assert.Same(data, UIEventTriggerListener.currentEventData);
        Object.DestroyImmediate(go);
    }
}
