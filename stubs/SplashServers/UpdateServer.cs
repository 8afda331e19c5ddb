// Stand-in for the update files' http server (the CDN that SERVER_RES_URL and the settings' download addresses name),
// on loopback: it serves data/www/. A request names its file by its "filename" argument, else by the last part of
// its path (package_update, package_list: the replies VersionCheck.CheckingVersion reads). A file is sent as text with
// {http} and {gateway_port} filled in with these stand-ins' addresses; a folder is an asset bundle, sent packed as a
// zip archive (the engine stand-in's form of a bundle that comes as one file).
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SplashServers
{
    public class UpdateServer
    {
        readonly HttpListener m_Listener = new HttpListener();
        readonly string m_Root;

        public int Port { get; private set; }
        public int GatewayPort { get; set; }
        public string BaseUrl { get { return "http://127.0.0.1:" + Port; } }

        // Port 0 takes a free port.
        public UpdateServer(string dataDir, int port)
        {
            m_Root = Path.Combine(dataDir, "www");
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Port = port;
            m_Listener.Prefixes.Add(BaseUrl + "/");
        }

        public void Start()
        {
            m_Listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Stop() { m_Listener.Close(); }

        void Listen()
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = m_Listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        void Answer(HttpListenerContext context)
        {
            var response = context.Response;
            try
            {
                string name = context.Request.QueryString["filename"] ?? context.Request.Url.Segments[context.Request.Url.Segments.Length - 1];
                string path = Path.Combine(m_Root, name.TrimStart('/'));
                byte[] body = Directory.Exists(path) ? Pack(path) : File.Exists(path) ? Fill(File.ReadAllText(path)) : null;
                Console.WriteLine("SplashServers: GET {0} -> {1}", context.Request.Url.PathAndQuery, body == null ? "404" : body.Length + " bytes");
                if (body == null)
                {
                    response.StatusCode = 404;
                }
                else
                {
                    response.ContentLength64 = body.Length;
                    response.OutputStream.Write(body, 0, body.Length);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("SplashServers: {0}", e.Message);
                response.StatusCode = 500;
            }
            response.Close();
        }

        byte[] Fill(string text)
        {
            return Encoding.UTF8.GetBytes(text.Replace("{http}", BaseUrl).Replace("{gateway_port}", GatewayPort.ToString()));
        }

        static byte[] Pack(string folder)
        {
            using (var bytes = new MemoryStream())
            {
                using (var zip = new ZipArchive(bytes, ZipArchiveMode.Create, true))
                {
                    foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
                    {
                        using (var entry = zip.CreateEntry(file.Substring(folder.Length + 1).Replace('\\', '/')).Open())
                        {
                            byte[] data = File.ReadAllBytes(file);
                            entry.Write(data, 0, data.Length);
                        }
                    }
                }
                return bytes.ToArray();
            }
        }
    }
}
