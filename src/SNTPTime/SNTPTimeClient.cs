using System;
using System.Net;
using System.Net.Sockets;

namespace SNTPTime
{
    /// <summary>
    /// Asks one time server for the time by SNTP (RFC 4330) over UDP. Connect blocks until the answer
    /// or the timeout, keeps the server's transmit time in OffReceiveTimestamp (UTC seconds since 1970)
    /// and dispatches GameEventIDs.EID_NTP_CONNECT with 0 on success, 1 on failure.
    /// </summary>
    public class SNTPTimeClient
    {
        private static readonly DateTime NtpEpoch = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private const int TimeoutMs = 5000;

        private string m_Host;
        private int m_Port;
        private bool m_Debug;
        private UdpClient m_Udp;

        public long OffReceiveTimestamp { get; private set; }

        public SNTPTimeClient(string host, string port, bool debugMode)
        {
            m_Host = host;
            m_Port = int.Parse(port);
            m_Debug = debugMode;
        }

        public void Connect()
        {
            int result = 1;
            try
            {
                m_Udp = new UdpClient();
                m_Udp.Client.ReceiveTimeout = TimeoutMs;
                m_Udp.Connect(m_Host, m_Port);
                byte[] request = new byte[48];
                request[0] = 0x1B; // LI 0, version 3, mode 3 (client)
                m_Udp.Send(request, request.Length);
                IPEndPoint from = null;
                byte[] answer = m_Udp.Receive(ref from);
                if (answer.Length >= 48)
                {
                    // Transmit timestamp: seconds since 1900 in bytes 40..43, big-endian.
                    ulong seconds = ((ulong)answer[40] << 24) | ((ulong)answer[41] << 16) | ((ulong)answer[42] << 8) | answer[43];
                    OffReceiveTimestamp = (long)(NtpEpoch.AddSeconds(seconds) - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
                    result = 0;
                }
            }
            catch (Exception e)
            {
                if (m_Debug)
                {
                    Log.w("SNTPTimeClient {0}:{1} {2}", m_Host, m_Port, e.Message);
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
            UdpClient udp = m_Udp;
            m_Udp = null;
            if (udp != null)
            {
                udp.Close();
            }
        }
    }
}
