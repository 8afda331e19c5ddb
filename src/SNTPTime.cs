using System;
using System.Net;
using System.Net.Sockets;

namespace SNTPTime
{
    /// <summary>
    /// A simple SNTP (RFC 4330) client: one request over UDP, and the server's time when the answer
    /// came. LORLERENDataMgr runs Connect on a listener thread and waits for EID_NTP_CONNECT (0 when
    /// the time came). The time server is the setting NTP_SERVER (an environment variable, this
    /// machine by default), never an address named in the code: the host handed in is only logged.
    /// </summary>
    public class SNTPTimeClient
    {
        public const string ServerSetting = "NTP_SERVER";
        private const int PacketSize = 48;
        private static readonly DateTime NtpEpoch = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        private readonly string mRequestedHost;
        private readonly int mPort;
        private readonly bool mDebugMode;
        private UdpClient mUdp;

        public int TimeoutMs = 3000;

        /// <summary>The server's time, in Unix seconds (UTC), when its answer came; 0 before.</summary>
        public long OffReceiveTimestamp { get; private set; }
        /// <summary>Server clock minus local clock.</summary>
        public TimeSpan LocalClockOffset { get; private set; }

        public SNTPTimeClient(string host, string port, bool debugMode)
        {
            mRequestedHost = host;
            mPort = int.Parse(port);
            mDebugMode = debugMode;
        }

        public static string Server
        {
            get
            {
                string server = Environment.GetEnvironmentVariable(ServerSetting);
                return string.IsNullOrEmpty(server) ? "127.0.0.1" : server;
            }
        }

        /// <summary>Asks the server once and dispatches EID_NTP_CONNECT with 0 on an answer, 1 on failure.</summary>
        public void Connect()
        {
            int result = 1;
            try
            {
                mUdp = new UdpClient();
                mUdp.Client.ReceiveTimeout = TimeoutMs;
                mUdp.Connect(Server, mPort);
                byte[] request = new byte[PacketSize];
                // LI 0, version 4, mode 3 (client).
                request[0] = 0x23;
                DateTime sent = DateTime.UtcNow;
                WriteTimestamp(request, 40, sent);
                mUdp.Send(request, request.Length);
                IPEndPoint from = null;
                byte[] answer = mUdp.Receive(ref from);
                DateTime received = DateTime.UtcNow;
                if (answer.Length >= PacketSize)
                {
                    Parse(answer, sent, received);
                    result = 0;
                }
            }
            catch (Exception e)
            {
                if (mDebugMode)
                {
                    Log.w("SNTP {0} ({1}): {2}", mRequestedHost, Server, e.Message);
                }
            }
            finally
            {
                DisConnect();
            }
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_NTP_CONNECT, result));
        }

        /// <summary>Offset = ((T2 - T1) + (T3 - T4)) / 2, with T2 and T3 the server's receive and transmit times.</summary>
        public void Parse(byte[] answer, DateTime sent, DateTime received)
        {
            DateTime serverReceive = ReadTimestamp(answer, 32);
            DateTime serverTransmit = ReadTimestamp(answer, 40);
            LocalClockOffset = TimeSpan.FromTicks(((serverReceive - sent) + (serverTransmit - received)).Ticks / 2);
            OffReceiveTimestamp = (long)(received + LocalClockOffset - UnixEpoch).TotalSeconds;
        }

        public void DisConnect()
        {
            if (mUdp != null)
            {
                mUdp.Close();
                mUdp = null;
            }
        }

        public static DateTime ReadTimestamp(byte[] data, int offset)
        {
            ulong seconds = ((ulong)data[offset] << 24) | ((ulong)data[offset + 1] << 16) | ((ulong)data[offset + 2] << 8) | data[offset + 3];
            ulong fraction = ((ulong)data[offset + 4] << 24) | ((ulong)data[offset + 5] << 16) | ((ulong)data[offset + 6] << 8) | data[offset + 7];
            return NtpEpoch.AddTicks((long)(seconds * TimeSpan.TicksPerSecond + fraction * TimeSpan.TicksPerSecond / 0x100000000UL));
        }

        public static void WriteTimestamp(byte[] data, int offset, DateTime time)
        {
            long ticks = (time - NtpEpoch).Ticks;
            ulong seconds = (ulong)(ticks / TimeSpan.TicksPerSecond);
            ulong fraction = (ulong)(ticks % TimeSpan.TicksPerSecond) * 0x100000000UL / TimeSpan.TicksPerSecond;
            for (int i = 0; i < 4; i++)
            {
                data[offset + i] = (byte)(seconds >> (24 - 8 * i));
                data[offset + 4 + i] = (byte)(fraction >> (24 - 8 * i));
            }
        }
    }
}
