// Stand-in for the game's server (a game's server is not rebuilt): a plain server on this machine's loopback for
// the project's own network client, SelreNo.Client. It speaks the client's framing (Client.cs: a 16-byte header
// from the client, a 12-byte one back, the byte swap, XOR/DES/RSA bodies, msgpack [func, args]) through the game's
// own MsgPack and SecurityLayer, and answers:
//   login/register  from the one player in player.json beside it (a fresh session token and DES key each time);
//   reconnect       with a new DES key, when the session token is the one it handed out;
//   heart_beat      with nothing;
//   any other call  from a methods file in OfflineRPC's format (remoteMethods: name, retCode, args, responseData),
//                   or [0] when it lists none; after a login it sends the file's pushMethods as pushes, then the
//                   player's own (pushMethods in player.json);
//   gs_chat         also with the push sync_chat carrying the player and what was sent;
//   alliance_create with the guild made from what was sent and the player, which it keeps for its run and answers
//                   alliance_info with from then on (before, alliance_info is answered from the methods file);
//   balance_scene   also keeps a won dungeon's best stars for its run: get_scene_info's list from the methods file
//                   says it passed with them from then on;
//   X_fight_over    (a resource's end, sent on a win) also counts a run of X taken for its run: X_get_today_times's
//                   reply from the methods file says that many more runs used (its first number) from then on.
// RSA bodies (login, reconnect) are read with server_private_key.xml beside it, the pair of the client's setting
// Assets/Resources/server_public_key.xml.
// Usage: GameServer.exe PORT [METHODS_FILE [PLAYER_FILE]]; the methods file defaults to the client's own
// Assets!assets/config.bin/offlinemethod.bytes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using SelreNo;
using UnityEngine;

class GameServer
{
    private const int ENCRYPTION_RSA = 1;
    private const int ENCRYPTION_DES = 2;
    private const int ENCRYPTION_XOR = 3;
    private const int PUSH_DELAY = 1000;

    // The game's MsgPack packs through one shared buffer: one message is read or written at a time.
    private static readonly object m_Lock = new object();

    private TcpListener m_Listener;
    private JSONObject m_Player;
    private List<JSONObject> m_RemoteMethods = new List<JSONObject>();
    private List<JSONObject> m_PushMethods = new List<JSONObject>();
    private SecurityLayer m_Security = new SecurityLayer();
    private System.Random m_Random = new System.Random();
    private string m_Token = string.Empty;
    private List<object> m_Guild;
    private Dictionary<int, int> m_Stars = new Dictionary<int, int>();
    private Dictionary<string, int> m_Runs = new Dictionary<string, int>();

    static int Main(string[] args)
    {
        int port;
        if (args.Length < 1 || !int.TryParse(args[0], out port))
        {
            Console.Error.WriteLine("usage: GameServer.exe PORT [METHODS_FILE [PLAYER_FILE]]");
            return 2;
        }
        string here = AppDomain.CurrentDomain.BaseDirectory;
        string methods = args.Length > 1 ? args[1] : Application.dataPath + "!assets/config.bin/offlinemethod.bytes";
        string player = args.Length > 2 ? args[2] : Path.Combine(here, "player.json");
        new GameServer(player, methods, File.ReadAllText(Path.Combine(here, "server_private_key.xml"))).Run(port);
        return 0;
    }

    GameServer(string playerFile, string methodsFile, string privateKey)
    {
        m_Player = new JSONObject(File.ReadAllText(playerFile));
        m_Security.Init(privateKey);
        if (File.Exists(methodsFile))
        {
            JSONObject methods = new JSONObject(File.ReadAllText(methodsFile));
            if (methods.HasField("remoteMethods")) m_RemoteMethods = methods.GetField("remoteMethods").list;
            if (methods.HasField("pushMethods")) m_PushMethods = methods.GetField("pushMethods").list;
        }
        // The player's own state (items, equipment, ...) follows the methods file's pushes after a login.
        if (m_Player.HasField("pushMethods")) m_PushMethods.AddRange(m_Player["pushMethods"].list);
        Log("player {0} from {1}; {2} methods, {3} pushes from {4}", m_Player["user_name"].str, playerFile,
            m_RemoteMethods.Count, m_PushMethods.Count, methodsFile);
    }

    void Run(int port)
    {
        m_Listener = new TcpListener(IPAddress.Loopback, port);
        m_Listener.Start();
        Log("listening on 127.0.0.1:{0}", port);
        while (true)
        {
            TcpClient client = m_Listener.AcceptTcpClient();
            new Thread(() => Serve(client)) { IsBackground = true }.Start();
        }
    }

    void Serve(TcpClient client)
    {
        Log("client connected");
        NetworkStream net = client.GetStream();
        byte[] desKey = new byte[8];
        byte[] header = new byte[16];
        try
        {
            while (ReadFull(net, header))
            {
                int seq = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(header, 1));
                int enc = header[6];
                byte[] body = new byte[IPAddress.NetworkToHostOrder(BitConverter.ToInt32(header, 12))];
                if (!ReadFull(net, body)) break;
                lock (m_Lock)
                {
                    List<object> call = (List<object>)Read(body, enc, header[7], desKey);
                    desKey = Answer(net, seq, enc, (string)call[0], call[1], desKey);
                }
            }
        }
        catch (Exception e)
        {
            Log("client error: {0}", e.Message);
        }
        client.Close();
        Log("client gone");
    }

    // Answers one call and gives back the DES key of the session from then on.
    byte[] Answer(NetworkStream net, int seq, int enc, string func, object args, byte[] desKey)
    {
        JSONObject inargs = JSONObject.toJSONObject(args);
        Log("{0} {1}", func, inargs.Print(false));
        if (func == "login" || func == "register")
        {
            int status = func == "register" ? 0 : m_Player["status"].i;
            string key = NewKey(8);
            m_Token = NewKey(16);
            JSONObject role = new JSONObject(m_Player["role"].Print(false));
            role.SetField("token", m_Token);
            JSONObject mail = m_Player["new_mail"];
            List<object> data = new List<object> { role, DateTimeOffset.UtcNow.ToUnixTimeSeconds(), null, null,
                new List<object> { new List<object> { 0, mail } }, key };
            Send(net, seq, 1, ENCRYPTION_XOR, new List<object> { new List<object> { 0 },
                new List<object> { status, data, m_Player["user_name"], m_Player["examin_server"] } }, null);
            if (status == 0)
            {
                // a client that leaves during the pushes closes its stream: its pushes stop, the server goes on
                new Thread(() => { try { Push(net); } catch (Exception e) { Log("pushes stopped: {0}", e.Message); } }) { IsBackground = true }.Start();
            }
            return System.Text.Encoding.UTF8.GetBytes(key);
        }
        if (func == "reconnect")
        {
            bool known = inargs.Count > 1 && inargs[1].str == m_Token;
            string key = NewKey(8);
            Send(net, seq, 1, ENCRYPTION_XOR, new List<object> { new List<object> { 0 }, known ? new List<object> { 0, key } : new List<object> { -1 } }, null);
            return known ? System.Text.Encoding.UTF8.GetBytes(key) : desKey;
        }
        if (func != "heart_beat")
        {
            object reply = func == "alliance_create" ? CreateGuild(inargs)
                : func == "alliance_info" && m_Guild != null ? new List<object> { 0, m_Guild }
                : func == "get_scene_info" ? SceneList((List<object>)Reply(func, inargs, args))
                : func.EndsWith("_get_today_times") ? RunsUsed(func.Substring(0, func.Length - "_get_today_times".Length), (List<object>)Reply(func, inargs, args))
                : Reply(func, inargs, args);
            if (func == "balance_scene") Won(inargs);
            if (func.EndsWith("_fight_over")) Ran(func.Substring(0, func.Length - "_fight_over".Length));
            Send(net, seq, 1, enc == ENCRYPTION_DES ? ENCRYPTION_DES : ENCRYPTION_XOR, new List<object> { new List<object> { 0 }, reply }, desKey);
        }
        if (func == "gs_chat") Chat(net, inargs);
        return desKey;
    }

    // The reply data the callback gets, matched in the methods file as OfflineRPC matches it.
    object Reply(string func, JSONObject inargs, object args)
    {
        foreach (JSONObject method in m_RemoteMethods)
        {
            if (!method.HasField("name") || method.GetField("name").str != func) continue;
            int code = method.HasField("retCode") ? method.GetField("retCode").i : 0;
            bool argsMatch = !method.HasField("args") || method.GetField("args").ToString() == inargs.ToString();
            if (code == 100000) return new List<object> { 0, args };
            if (code == -1 && argsMatch) return new List<object> { 0, null };
            if (code == 0 && argsMatch) return new List<object> { 0, method.GetField("responseData") };
            if (code != 0) return new List<object> { code, null };
        }
        return new List<object> { 0 };
    }

    // alliance_create [name, icon, colour, join type]: guild 1 from what was sent, the player its chairman, level 1, no
    // notice; the reply is [[0, gold, credits], info] with the player's money, as GuildData.OnRequestCreate reads it. The
    // guild is kept as alliance_info answers it (GuildData.OnRequestGuildInfo): [info, buildings (none built), join
    // requests (none), members], the player its leader (GuildMemberData.Pos_Boss 1), online, with no team shown.
    List<object> CreateGuild(JSONObject inargs)
    {
        JSONObject role = m_Player["role"];
        var info = new List<object> { 1, role["id"].i, inargs[0].str, inargs[1].i, inargs[2].i, inargs[3].i, "", 1, 1, 1 };
        var leader = new List<object> { role["id"].i, role["nick_name"].str, role["level"].i, role["vip_level"].i, role["head_id"].i, 0, 0,
            role["might"].i, 1, 0, 0, 1, DateTimeOffset.UtcNow.ToUnixTimeSeconds(), 0, new List<object> { 0, new List<object>() } };
        m_Guild = new List<object> { info, new List<object>(), 0, new List<object> { leader } };
        return new List<object> { 0, new List<object> { new List<object> { 0, role["golds"].i, role["credits"].i }, info } };
    }

    // balance_scene [type, scene, dungeon, stars, won, token, fellows]: a won dungeon keeps its best stars.
    void Won(JSONObject inargs)
    {
        int stars;
        if (inargs[4].b && (!m_Stars.TryGetValue(inargs[2].i, out stars) || stars < inargs[3].i)) m_Stars[inargs[2].i] = inargs[3].i;
    }

    // get_scene_info [type]: the methods file's list, [[[scene, [dungeon, passed, stars]...]...], chest flags] as
    // SceneData.OnRequestSceneList reads it, with each dungeon won since passed (1) with its best stars.
    List<object> SceneList(List<object> reply)
    {
        JSONObject data = reply.Count > 1 ? reply[1] as JSONObject : null;
        if (data == null || data.type != JSONObject.Type.ARRAY || data.Count == 0) return reply;
        data = new JSONObject(data.Print(false));
        foreach (JSONObject scene in data[0].list)
        {
            for (int i = 1; i < scene.Count; i++)
            {
                int stars;
                if (!m_Stars.TryGetValue(scene[i][0].i, out stars)) continue;
                scene[i].list[1] = new JSONObject(1);
                scene[i].list[2] = new JSONObject(stars);
            }
        }
        return new List<object> { 0, data };
    }

    // X_fight_over: one more run of X taken.
    void Ran(string resource)
    {
        int runs;
        m_Runs.TryGetValue(resource, out runs);
        m_Runs[resource] = runs + 1;
    }

    // X_get_today_times: the methods file's [runs used, ...] (as GoldClashSceneData and MagicClashSceneData read it), the
    // runs of X taken since added to the first.
    List<object> RunsUsed(string resource, List<object> reply)
    {
        int runs;
        JSONObject data = reply.Count > 1 ? reply[1] as JSONObject : null;
        if (!m_Runs.TryGetValue(resource, out runs) || data == null || data.type != JSONObject.Type.ARRAY || data.Count == 0) return reply;
        data = new JSONObject(data.Print(false));
        data.list[0] = new JSONObject(data[0].i + runs);
        return new List<object> { 0, data };
    }

    // gs_chat [type, text, to]: the chat goes out as sync_chat [id, head, head frame, name, title, type, text, vip] from the
    // player to everyone it reaches, this client too.
    void Chat(NetworkStream net, JSONObject inargs)
    {
        JSONObject role = m_Player["role"];
        Send(net, 0, 0, ENCRYPTION_XOR, new List<object> { "sync_chat", new List<object> { role["id"].i, role["head_id"].i, 0,
            role["nick_name"].str, 0, inargs[0].i, inargs[1].str, role["vip_level"].i } }, null);
    }

    void Push(NetworkStream net)
    {
        // The client registers its push methods when it has read the login reply.
        Thread.Sleep(PUSH_DELAY);
        foreach (JSONObject method in m_PushMethods)
        {
            lock (m_Lock)
            {
                Log("push {0}", method.GetField("name").str);
                Send(net, 0, 0, ENCRYPTION_XOR, new List<object> { method.GetField("name").str, method.GetField("responseData") }, null);
            }
        }
    }

    object Read(byte[] body, int enc, int swap, byte[] desKey)
    {
        Swap(body, swap);
        int length = body.Length;
        if (enc == ENCRYPTION_RSA)
        {
            body = m_Security.RsaDecrypt(body, body.Length, ref length);
        }
        else if (enc == ENCRYPTION_DES)
        {
            body = m_Security.DesDecrypt(body, body.Length, desKey, ref length);
        }
        else if (enc == ENCRYPTION_XOR)
        {
            m_Security.XorDecrypt(body, length);
        }
        return MsgPack.DeserializeBytes(body, length);
    }

    // type: 1 for a reply (its seq is the call's), 0 for a push.
    void Send(NetworkStream net, int seq, int type, int enc, object message, byte[] desKey)
    {
        byte[] body = MsgPack.SerializeBytes(message);
        int length = body.Length;
        if (enc == ENCRYPTION_DES)
        {
            body = m_Security.DesEncrypt(body, body.Length, desKey, ref length);
        }
        else
        {
            m_Security.XorEncrypt(body, length);
        }
        int swap = length <= 12 ? 0 : m_Random.Next(0, 6);
        Swap(body, swap);
        MemoryStream stream = new MemoryStream();
        stream.WriteByte(0);
        stream.Write(BitConverter.GetBytes(IPAddress.HostToNetworkOrder(seq)), 0, 4);
        stream.WriteByte((byte)type);
        stream.WriteByte((byte)enc);
        stream.WriteByte((byte)swap);
        stream.Write(BitConverter.GetBytes(IPAddress.HostToNetworkOrder(length)), 0, 4);
        stream.Write(body, 0, length);
        net.Write(stream.ToArray(), 0, (int)stream.Length);
    }

    static void Swap(byte[] body, int swap)
    {
        for (int i = 0; i < swap; i++)
        {
            byte t = body[i];
            body[i] = body[body.Length - i - 1];
            body[body.Length - i - 1] = t;
        }
    }

    static bool ReadFull(NetworkStream net, byte[] buf)
    {
        for (int read = 0, n; read < buf.Length; read += n)
        {
            if ((n = net.Read(buf, read, buf.Length - read)) <= 0) return false;
        }
        return true;
    }

    string NewKey(int length)
    {
        const string chars = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
        char[] key = new char[length];
        for (int i = 0; i < length; i++) key[i] = chars[m_Random.Next(chars.Length)];
        return new string(key);
    }

    static void Log(string format, params object[] args)
    {
        Console.WriteLine("GameServer: " + format, args);
    }
}
