// Stand-in for the game's gateway server (the "lorleren" server of LORLERENDataMgr; not rebuilt), on loopback. It
// speaks SimpleRPC as the client's SimpleRPC does: a frame is a little-endian int32 length, then short seq, short
// opcode and the arguments (int16-prefixed UTF-8 strings), read and written with the game's own Packet. It answers
// the heartbeat (0 with 0), the auth (10001 with 2: result, then the key the requests are signed with) and the
// requests (10002 with 1: error code, request type, the reply's JSON) from data/servers.json and data/www/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LORLEREN.Net.Simple;

namespace SplashServers
{
    public class GatewayServer
    {
        // Each request's arguments in the order the client signs them (LORLERENDataMgr.Request*).
        static readonly Dictionary<string, string[]> s_Signed = new Dictionary<string, string[]>
        {
            { "game_api/package_update", new[] { "partner_id", "version", "timestamp" } },
            { "game_api/package_list", new[] { "partner_id", "version", "timestamp" } },
            { "game_api/server_list_v2", new[] { "current_page", "page_row", "version", "partner_id", "timestamp" } },
            { "user_server/get_user_server", new[] { "user_account", "version", "partner_id", "timestamp" } },
            { "game_api/server_notice", new[] { "partner_id", "version_id", "timestamp" } },
            { "game_api/sever_recommed", new[] { "version", "partner_id", "timestamp" } },
            { "game_api/first_dialog", new[] { "partner_id", "timestamp" } },
        };

        readonly TcpListener m_Listener;
        readonly string m_DataDir;
        readonly string m_HttpBase;

        public int Port { get { return ((IPEndPoint)m_Listener.LocalEndpoint).Port; } }

        // Port 0 takes a free port.
        public GatewayServer(string dataDir, int port, string httpBase)
        {
            m_DataDir = dataDir;
            m_HttpBase = httpBase;
            m_Listener = new TcpListener(IPAddress.Loopback, port);
        }

        public void Start()
        {
            m_Listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Stop() { m_Listener.Stop(); }

        void Listen()
        {
            while (true)
            {
                TcpClient client;
                try { client = m_Listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        void Serve(TcpClient client)
        {
            string key = null;
            try
            {
                using (client)
                {
                    var stream = client.GetStream();
                    var head = new byte[4];
                    while (Read(stream, head))
                    {
                        var body = new byte[BitConverter.ToInt32(head, 0)];
                        if (!Read(stream, body)) break;
                        var pack = new Packet(body);
                        short seq = pack.GetShort();
                        short opcode = pack.GetShort();
                        object[] reply;
                        short answer;
                        if (opcode == ClientCmdsCodes.CLIENT_CHECK_AUTH)
                        {
                            int result = Auth(pack.GetString(), pack.GetString(), pack.GetString());
                            key = result == ClientCmdsCodes.OSS_RESULT_OK ? (string)Data()["key"].str : null;
                            answer = ClientCmdsCodes.SERVER_CHECK_RESULT;
                            reply = new object[] { result, key ?? string.Empty };
                            Console.WriteLine("SplashServers: auth -> {0}", result);
                        }
                        else if (opcode == ClientCmdsCodes.CLIENT_OSS_QUERY)
                        {
                            int type = pack.GetInt();
                            string url = pack.GetString();
                            answer = ClientCmdsCodes.SERVER_OSS_RESULT;
                            reply = key == null
                                ? new object[] { ClientCmdsCodes.OSS_CHECK_AUTH_FAIL, type, string.Empty }
                                : new object[] { ClientCmdsCodes.OSS_RESULT_OK, type, Request(url, key) };
                            Console.WriteLine("SplashServers: request {0} {1}", type, url.Split('?')[0]);
                        }
                        else
                        {
                            answer = ClientCmdsCodes.SERVER_HEART_BEAT;
                            reply = null;
                        }
                        byte[] frame = PackUtil.CreatePacket(seq, answer, reply).GetData();
                        stream.Write(BitConverter.GetBytes(frame.Length), 0, 4);
                        stream.Write(frame, 0, frame.Length);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("SplashServers: {0}", e.Message);
            }
        }

        static bool Read(Stream stream, byte[] buffer)
        {
            for (int at = 0, n; at < buffer.Length; at += n)
            {
                n = stream.Read(buffer, at, buffer.Length - at);
                if (n <= 0) return false;
            }
            return true;
        }

        JSONObject Data() { return new JSONObject(File.ReadAllText(Path.Combine(m_DataDir, "servers.json"))); }

        // The client's rule (LORLERENDataMgr.SendAuth): its clock in seconds, DES-encrypted with the key made of the
        // time's last five digits and the version's last three characters, each byte written as three digits. This
        // server does the same sum with the client's own EncryptHelper and compares; the version must be one it
        // serves.
        int Auth(string time, string version, string check)
        {
            bool served = false;
            foreach (var v in Data()["versions"].list) served |= v.str == version;
            if (!served || time.Length < 5 || version.Length < 3)
            {
                return ClientCmdsCodes.OSS_CHECK_AUTH_FAIL;
            }
            byte[] desKey = Encoding.UTF8.GetBytes(time.Substring(time.Length - 5) + version.Substring(version.Length - 3));
            var sb = new StringBuilder();
            foreach (byte b in EncryptHelper.EncryptDES(Encoding.ASCII.GetBytes(time), desKey)) sb.Append(b.ToString("D3"));
            return sb.ToString() == check ? ClientCmdsCodes.OSS_RESULT_OK : ClientCmdsCodes.OSS_CHECK_AUTH_FAIL;
        }

        // A request's reply: return_code 1 with its data, -3 on a bad sign, -10001 when there is nothing to answer.
        string Request(string url, string key)
        {
            int q = url.IndexOf('?');
            string path = q < 0 ? url : url.Substring(0, q);
            var args = new Dictionary<string, string>();
            foreach (string pair in (q < 0 ? string.Empty : url.Substring(q + 1)).Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0) args[pair.Substring(0, eq)] = Uri.UnescapeDataString(pair.Substring(eq + 1));
            }
            string[] signed;
            if (!s_Signed.TryGetValue(path, out signed)) return Reply(-10001, "no such request");
            var text = new StringBuilder();
            foreach (string name in signed) text.Append(Arg(args, name));
            if (MD5Util.Encode(text.Append(key).ToString()).Substring(3, 24) != Arg(args, "sign")) return Reply(-3, "sign error");

            JSONObject servers = Data()["server_info"];
            if (path == "game_api/server_list_v2")
            {
                int page = int.Parse(Arg(args, "current_page")), rows = int.Parse(Arg(args, "page_row"));
                var list = JSONObject.arr;
                for (int i = (page - 1) * rows; i >= 0 && i < servers.Count && i < page * rows; i++) list.Add(servers[i]);
                JSONObject reply = JSONObject.newObj;
                reply.AddField("return_code", 1);
                reply.AddField("total_row", servers.Count);
                reply.AddField("server_info", list);
                return reply.ToString();
            }
            string file = Path.Combine(m_DataDir, "www", path.Substring(path.LastIndexOf('/') + 1));
            return File.Exists(file) ? File.ReadAllText(file).Replace("{http}", m_HttpBase) : Reply(-10001, "no record");
        }

        static string Arg(Dictionary<string, string> args, string name)
        {
            string value;
            return args.TryGetValue(name, out value) ? value : string.Empty;
        }

        static string Reply(int code, string message)
        {
            JSONObject reply = JSONObject.newObj;
            reply.AddField("return_code", code);
            reply.AddField("return_msg", message);
            return reply.ToString();
        }
    }
}
