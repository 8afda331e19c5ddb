// The SNTPTime client that LORLERENDataMgr asks for the time: one SNTP request over UDP to the given server,
// then GameEventIDs.EID_NTP_CONNECT with 0 when the server answered, 1 when not.
using System;
using System.Net.Sockets;

namespace SNTPTime
{
    public class SNTPTimeClient
    {
        private readonly string mHost;
        private readonly int mPort;
        private readonly bool mDebugMode;
        private UdpClient mUdp;

        // The server's transmit time of its answer, as seconds since 1970 (UTC).
        public long OffReceiveTimestamp { get; private set; }

        public SNTPTimeClient(string host, string port, bool debugMode)
        {
            mHost = host;
            mPort = int.Parse(port);
            mDebugMode = debugMode;
        }

        public void Connect()
        {
            int result = 1;
            try
            {
                mUdp = new UdpClient();
                mUdp.Client.ReceiveTimeout = 3000;
                mUdp.Connect(mHost, mPort);
                byte[] req = new byte[48];
                req[0] = 0x1B; // LI 0, version 3, mode 3 (client)
                mUdp.Send(req, req.Length);
                System.Net.IPEndPoint ep = null;
                byte[] ans = mUdp.Receive(ref ep);
                if (ans.Length >= 48)
                {
                    ulong secs = ((ulong)ans[40] << 24) | ((ulong)ans[41] << 16) | ((ulong)ans[42] << 8) | ans[43];
                    OffReceiveTimestamp = (long)secs - 2208988800L;
                    result = 0;
                }
            }
            catch (Exception e)
            {
                if (mDebugMode)
                {
                    Log.w("SNTPTimeClient {0}: {1}", mHost, e.Message);
                }
            }
            finally
            {
                DisConnect();
            }
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_NTP_CONNECT, result));
        }

        public void DisConnect()
        {
            if (mUdp != null)
            {
                mUdp.Close();
                mUdp = null;
            }
        }
    }
}
