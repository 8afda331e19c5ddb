/*
 * A singleton TCP RPC client connects to a gateway host, frames each request as a binary header
 * plus an encrypted MessagePack body, and matches replies to pending calls by sequence number.
 * Connect starts a background thread running listen, which reads socket bytes into received;
 * received parses whole frames, decrypts them and queues SocketEvents under a static reader-writer
 * lock. The main thread must call Update every frame, which drives a status machine whose state is
 * written through Next. Update dispatches queued events, sends login or a session reconnect,
 * retries after timeouts and resends requests saved while the link was down. Requests go out
 * through XorCall, DesCall, RsaCall or CallForObj, which all end in SendRequestData, and in
 * offline mode they are routed to OfflineRPC instead.
 */
using System;
using System.Text;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Net.NetworkInformation;
using UnityEngine;
using LuaInterface;

namespace SelreNo
{
	/// <summary>
	/// Client to communicate with gateway, who is reponsible to route us connect to cellapp.
	/// it support some encryption transmission with xor, des, rsa. default is xor mode.
	/// </summary>
	public class Client
    {
        /// <summary>
        /// Size of each Receive buffer in listen; a frame longer than this is assembled across
        /// several reads in the state object's stream.
        /// </summary>
        public static readonly int RECV_BUFF_LEN = 1024;

        /// <summary>
        /// A request waiting for its reply. It stays in m_htRequestsInCalling until received finds
        /// a response with the same seq, or until a reconnect replays it. EncrytionType is the
        /// header encryption byte at send time, and the replay code compares it against METHOD_TYPE
        /// values.
        /// </summary>
        protected class CallEntry
        {
            public int seq;
            public int EncrytionType;
            public string func = string.Empty;
            public object args;
            public SelreNoCallback callback;
            public SelreNoObjCallback callbackForObj;

            /// <summary>
            /// Built for callbacks that take a JSONObject; callbackForObj stays null, which is how
            /// received and the replay code tell the two kinds apart.
            /// </summary>
            public CallEntry(int seq, int EncrytionType, object args, string func, SelreNoCallback callback)
            {
                this.seq = seq;
                this.EncrytionType = EncrytionType;
                this.args = args;
                this.func = func;
                this.callback = callback;
                this.callbackForObj = null;
            }

            /// <summary>
            /// Built for callbacks that take the raw deserialized object; received checks
            /// callbackForObj first and hands it the payload without JSON conversion.
            /// </summary>
            public CallEntry(int seq, int EncrytionType, object args, string func, SelreNoObjCallback callbackforobj)
            {
                this.seq = seq;
                this.EncrytionType = EncrytionType;
                this.args = args;
                this.func = func;
                this.callback = null;
                this.callbackForObj = callbackforobj;
            }

            /// <summary>
            /// Drops references so the delegate and args can be collected; received copies func and
            /// both callbacks into locals before calling this.
            /// </summary>
            public void Dispose()
            {
                func = string.Empty;
                args = null;
                callback = null;
                callbackForObj = null;
            }
        }

        //##############################################################################
        public string Peer
        {
            // Uses m_sHost, not the address actually dialed (m_sConnectHost), so it can differ
            // from what listen logs.
            get { return String.Format("IPAddress<{0}:{1}>", m_sHost, m_iPort) ; }
        }

        /// <summary>
        /// Empty until a successful login; a non-empty key makes Update's CONNECTED branch send
        /// "reconnect" instead of a fresh login, and lets TIMEOUT retry.
        /// </summary>
        public string SessionKey
        {
            get { return m_sSessionKey; }
            set { m_sSessionKey = value; }
        }

        public ISelreNoListener RpcListener
        {
            get { return m_IListener; }
        }

        //##############################################################################
        string m_DomainHost;
        /// <summary>
        /// Literal IP used when DNS resolution of m_DomainHost fails, and as the second host
        /// CONNECTFAILED falls back to.
        /// </summary>
        string m_IpHost;

		private ISelreNoListener m_IListener;
		/// <summary>
		/// The address string the socket really dials, filled by getIPType from m_sHost together
		/// with the socket's address family.
		/// </summary>
		private string m_sConnectHost;
        private string m_sHost;
		private int m_iPort;
		private string m_sSessionKey = string.Empty;
        /// <summary>
        /// Kept so beginLogin and the host-switch retry in CONNECTFAILED can resend the same login
        /// arguments.
        /// </summary>
        private object[] m_arrLoginParams;
        private SelreNoCallback m_fnRPCCallback;

        /// <summary>
        /// Values written into header byte 6 of outgoing frames and read from byte 6 of incoming
        /// frames to pick the decryption.
        /// </summary>
        private const int ENCRYPTION_NONE = 0;
        private const int ENCRYPTION_RSA = 1;
        private const int ENCRYPTION_DES = 2;
        private const int ENCRYPTION_XOR = 3;

        /// <summary>
        /// Set by each *Call method right before SendRequestData, which writes it into the header
        /// and into the CallEntry.
        /// </summary>
        private int m_iEncrytionType;
		/// <summary>
		/// Request sequence number; raised once per send, reset to 0 by Close and before a session
		/// reconnect.
		/// </summary>
		private int m_iSeq;
		/// <summary>
		/// State read by Update each frame; Next is the method that writes it, under
		/// m_ostateLocker.
		/// </summary>
		private GeminiClientStatus m_eStatus;
		private bool m_bIsLogined;
        private bool bHostConnected = false;
        /// <summary>
        /// Set while the server has answered LOGINWAITING; lets the RECEIVED state dispatch events
        /// as if logged in.
        /// </summary>
        private bool m_bWaitingLogined;
        private System.Net.Sockets.Socket m_oSock;
		private int m_iRetry;
        /// <summary>
        /// Filled by the listener thread and drained on the main thread; both sides go through
        /// m_eventQueueLocker.
        /// </summary>
        private Queue<SocketEvent> m_qEvents;
		/// <summary>
		/// Locked on the list itself because the listener thread removes entries while the main
		/// thread adds, clears and copies them.
		/// </summary>
		private List<CallEntry> m_htRequestsInCalling;
		/// <summary>
		/// Maps a push method name to its SelreNoCallback; consulted for every incoming frame whose
		/// type is not RESPONSE.
		/// </summary>
		private Hashtable m_htCallbacksForPush;
		/// <summary>
		/// Parse state for a partly received frame; a new one is made on each Connect and it is set
		/// to null by Close.
		/// </summary>
		private StateObject m_oStateObject;
		/// <summary>
		/// Each entry is {func, args, callback, METHOD_TYPE as int}; entries are appended in order,
		/// replayed in LOGINED, and cleared when a login starts.
		/// </summary>
		private List<object[]> m_arrLastMissRequest;
        private int m_lastMissCallType;
        private JSONObject m_sendDataLost;
        private bool switchedHost;
        /// <summary>
        /// Milliseconds since startup of the last send, connect start or dispatched reply; connect
        /// timeout, call timeout and heartbeat all measure from it, and 0 means unset.
        /// </summary>
        private int m_iLastActiveT;

        /// <summary>
        /// Number of Update calls since the last Next; BROKEN checks for 0 so its entry work runs
        /// once.
        /// </summary>
        private int m_curStateFrame;

        /// <summary>
        /// Static, so the event queue lock is shared by every Client instance.
        /// </summary>
        private static ReaderWriterLock m_eventQueueLocker = new ReaderWriterLock();

        private static ReaderWriterLock m_ostateLocker = new ReaderWriterLock();

        /// <summary>
        /// Non-null once a listener was started; abortListen uses that to make Connect wait for the
        /// old thread instead of starting a second one.
        /// </summary>
        private Thread m_oThreadListener;
        /// <summary>
        /// Bound on parse passes within one received call.
        /// </summary>
        private const int mMaxPackNumPerFrame = 102;
        /// <summary>
        /// Static stop flag polled by the listen loop; Connect clears it and abortListen and Close
        /// set it.
        /// </summary>
        private static bool s_Exit = false;

        private bool bShutDownServer = false;

        private static Client m_Instance;

        /// <summary>
        /// Gets a value indicating whether this socket connected.
        /// </summary>
        /// <value>
        /// <c>true</c> if this socket connected; otherwise, <c>false</c>.
        /// </value>
        public bool isConnected
        {
            get
            {
                // Requires a completed login as well as a connected socket.
                return this.m_oSock != null && this.m_oSock.Connected && this.m_bIsLogined;
            }
        }

        public bool IsLogined
        {
            get { return m_bIsLogined; }
        }

        /// <summary>
        /// Written by the listener thread: true from a successful socket Connect until the read
        /// loop ends.
        /// </summary>
        private bool bConnected = false;

        /// <summary>
        /// Incoming header: byte 1-4 sequence (big-endian), byte 5 message type, byte 6 encryption
        /// type, byte 7 swap count, byte 8-11 body length (big-endian).
        /// </summary>
        private readonly int PACKAGE_HEADER_LENGTH = 12;
        /// <summary>
        /// 2 MiB (2 × 1024 × 1024); a header announcing this many bytes or more aborts parsing with
        /// -1.
        /// </summary>
        private readonly int BODY_MAX_LENGTH = 2097152; 	// Body max length.
        /// <summary>
        /// Seconds; checkTimeout multiplies it by 1000 to compare against milliseconds.
        /// </summary>
        private readonly float TIMEOUT = 5f;
        /// <summary>
        /// Milliseconds, compared directly with the elapsed time in checkConnectTimeout (3
        /// seconds).
        /// </summary>
        private readonly float TIMEOUT_CONNECT = 3000f;
        /// <summary>
        /// Offset into the encoded string from which crc takes its four characters.
        /// </summary>
        private readonly int CRC_INDEX = 4;
        /// <summary>
        /// DES key; replaced with the UTF-8 bytes of a string from the login, register or reconnect
        /// reply when one is present.
        /// </summary>
        private byte[] mDesKey = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        /// <summary>
        /// True while a listen body runs; a new listener spins on it, and the LISTENEREXITING state
        /// waits for it to fall before reconnecting.
        /// </summary>
        private bool mbListenExist = false;
        /// <summary>
        /// Handle of the loading animation shown by OnClickConnect, cleared once a reconnect reply
        /// arrives.
        /// </summary>
        private int mConnectAnimActionId = 0;

        // for down server.
        public bool ShutDownServer {
            get { return bShutDownServer; }
            // Setting true marks the connection as failed so the Message* dialogs will show, then
            // closes the socket; Connect sets it back to false.
            set {
                bShutDownServer = value;
                if(bShutDownServer){
                    mbConnectFailed = true;
                    Close();
                }
            }
        }

        /// <summary>
        /// True when the current connect is a reconnect: Connect then keeps ordinary pending calls,
        /// and RECEIVED treats the first queued event as the reconnect reply.
        /// </summary>
        private bool mbCallReconnect = false;
        public bool CallReconnect
        {
            get { return mbCallReconnect; }
            set { mbCallReconnect = value; }
        }

        /// <summary>
        /// Set when the socket connect or a socket read fails, on timeout and on shutdown; together
        /// with mbCallReconnect it gates the Message* dialogs.
        /// </summary>
        private bool mbConnectFailed = false;
        //##############################################################################
        public static Client Instance
        {
            // Created lazily on first access; Dispose sets it back to null so the next access
            // builds a fresh client.
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new Client();
                }

                return m_Instance;
            }
        }

        /// <summary>
        /// Starts in BROKEN, so the first request through DoNetCheck triggers a connect.
        /// </summary>
        Client()
        {
            m_qEvents = new Queue<SocketEvent>();
            m_eStatus = GeminiClientStatus.BROKEN;
            m_htRequestsInCalling = new List<CallEntry>();
            m_htCallbacksForPush = new Hashtable();
            m_sendDataLost = new JSONObject();
            m_sendDataLost.Add(9999);   //default error code is 9999.
            m_arrLastMissRequest = new List<object[]>();
        }

        /// <summary>
        /// Resolves the domain host first; switchedHost false allows one fallback to the IP host
        /// when the first connect fails before login.
        /// </summary>
        public void Initialize(ISelreNoListener listener, string domain, string ip, int port)
        {
            m_IListener = listener;
            m_DomainHost = domain;
            m_IpHost = ip;
            m_iPort = port;
            bHostConnected = false;
            switchedHost = false;

            SetHost(true);
        }

        /// <summary>
        /// With domain true: a domain string that is already an IP is used as is, otherwise up to
        /// three DNS lookups are tried and the first address is taken, falling back to m_IpHost.
        /// With domain false m_IpHost is used directly.
        /// </summary>
        void SetHost(bool domain)
        {
            if (domain)
            {
                if(StringUtil.isIpString(m_DomainHost))
                {
                    m_sHost = m_DomainHost;
                }
                else
                {
                    IPAddress[] ips = null;
                    int t = 0;
                    // The attempt counter is raised before the lookup, so a throwing lookup still
                    // counts; if all three throw, ips stays null and m_sHost becomes m_IpHost. A
                    // lookup that succeeds with an empty list also ends the loop and falls back.
                    while (ips == null && t < 3)
                    {
                        try
                        {
                            ++t;
                            IPHostEntry ipHost = Dns.GetHostEntry(m_DomainHost);
                            IPAddress[] ipAddr = ipHost.AddressList;
                            ips = ipAddr;
                        }
                        catch (System.Exception e)
                        {
                            Log.OutputException(e);
                            Log.e("GetHostEntry Failed, m_DomainHost:{0}", m_DomainHost);
                        }
                    }

                    if(ips != null && ips.Length > 0)
                    {
                        // Only the first resolved address is used, whatever its family.
                        m_sHost = ips[0].ToString();
                    }
                    else
                    {
                        m_sHost = m_IpHost;
                    }
                }
            }
            else
            {
                m_sHost = m_IpHost;
            }
        }

        /// <summary>
        /// Clears the session key so Update's CONNECTED branch starts a fresh login instead of a
        /// reconnect. With a socket already connected the login goes out at once; otherwise Connect
        /// runs and the CONNECTED state calls beginLogin.
        /// </summary>
        public void Login(params object[] args)
        {
            m_arrLoginParams = args;
            m_sSessionKey = string.Empty;
            m_bIsLogined = false;
            m_bWaitingLogined = false;

            if (!m_bIsLogined)
            {
                if(this.m_oSock != null && this.m_oSock.Connected)
                {
                    beginLogin();
                    return;
                }

                Connect();
            }
        }

        /// <summary>
        /// Enters AUTHENTICATING so checkTimeout applies, then sends "register" through XorCall
        /// with no callback; SendRequestData still records it because of its name.
        /// </summary>
        public void PlayerRegister(params object[] args)
        {
            Next(GeminiClientStatus.AUTHENTICATING);
            Call("register", args);
        }

        /// <summary>
        /// Walks backwards so RemoveAt doesn't shift unvisited items; ordinary calls stay for
        /// replay after a reconnect, and only login, register and reconnect entries are dropped.
        /// </summary>
        void CleanCalling()
        {
            lock (m_htRequestsInCalling)
            {
                for(int i = m_htRequestsInCalling.Count - 1; i >= 0; --i)
                {
                    CallEntry entry = m_htRequestsInCalling[i];
                    string func = entry.func;
                    if (func == "login" || func == "register" || func == "reconnect")
                    {
                        m_htRequestsInCalling.RemoveAt(i);
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Drops saved misses, pending calls and queued events so no reply from an earlier session
        /// is taken as the login answer, then sends "login" with RSA and no callback.
        /// </summary>
        void beginLogin()
        {
            Log.d("begainlogin.................");
            Next(GeminiClientStatus.AUTHENTICATING);
            SetLastMissRequest(null);
            lock (m_htRequestsInCalling)
            {
                m_htRequestsInCalling.Clear();
            }
            m_qEvents.Clear();
            RsaCall("login", m_arrLoginParams, null);
        }

        /// <summary>
        /// If a listener thread exists, abortListen asks it to stop and returns; Update in
        /// LISTENEREXITING calls Connect again once it has exited. Otherwise a new socket and parse
        /// state are built, pending calls are kept or dropped, and a listener thread starts under
        /// CONNECTING.
        /// </summary>
        void Connect()
        {
            if (abortListen())
                return;
            bShutDownServer = false;
            mbConnectFailed = false;

            Log.w("m_sHost 1:{0}", m_sHost);
            m_sConnectHost = m_sHost;
            System.Net.Sockets.AddressFamily addressFamily = System.Net.Sockets.AddressFamily.InterNetwork;
            // Fills m_sConnectHost and the address family used to create the socket.
            MeltaNo.TPUnityProtocol.Instance.getIPType(m_sHost, m_iPort.ToString(), out m_sConnectHost, out addressFamily);

			m_oSock = new System.Net.Sockets.Socket (addressFamily, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
			m_oStateObject = new StateObject ();

            // A fresh connect discards all pending work; a reconnect keeps ordinary calls so
            // RECEIVED can resend them after the reconnect reply.
            if (!mbCallReconnect)
            {
                SetLastMissRequest(null);
                lock (m_htRequestsInCalling)
                {
                    m_htRequestsInCalling.Clear();
                }
            }
            else
            {
                CleanCalling();
            }

            Next(GeminiClientStatus.CONNECTING);
            s_Exit = false;
            m_oThreadListener = new Thread (new ThreadStart (listen));
            m_oThreadListener.Start();
            // Start time for checkConnectTimeout.
            m_iLastActiveT = Mathf.RoundToInt(Time.realtimeSinceStartup * 1000);
        }

        /// <summary>
        /// Marks the attempt as a reconnect before Connect reads the flag.
        /// </summary>
        void ReConnect() 
        {
            mbCallReconnect = true;
            Connect();
            Log.d("***********RRRRReConnect");
        }

        /// <summary>
        /// Elapsed milliseconds since m_iLastActiveT. Example: 700 ms shows the network animation;
        /// 3200 ms on the first attempt before any login gives CONNECTFAILED, which can switch to
        /// the IP host; after a host switch or once logged in it gives TIMEOUT.
        /// </summary>
        void checkConnectTimeout()
        {
            int t = Mathf.RoundToInt(Time.realtimeSinceStartup * 1000) - m_iLastActiveT;
            if(t > TIMEOUT_CONNECT)
            {
                if(this.m_oSock != null)
                {
                    Debug.LogWarning(string.Format("checkConnectTimeout: {0}, {1}, {2}", t, this.m_oSock, this.m_oSock.Connected));
                }
                else
                {
                    Debug.LogWarning(string.Format("checkConnectTimeout: {0}, {1}, {2}",t, "m_oSock is null", false));
                }
                
                if (!switchedHost && !m_bIsLogined)
                {
                    Next(GeminiClientStatus.CONNECTFAILED);
                }
                else
                {
                    Next(GeminiClientStatus.TIMEOUT);
                }
            }
            else if(t > 500)
            {
                //显示转菊花.
                UIManager.Instance.NetConnectAnim = true;
            }
        }

		/// <summary>
		/// Returns true when an old listener must exit first; the caller stops there and
		/// LISTENEREXITING resumes the connect.
		/// </summary>
		bool abortListen() 
		{
			if (m_oThreadListener != null) 
			{
				s_Exit = true;
				Next (GeminiClientStatus.LISTENEREXITING);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Called from the listener thread for object callbacks; the writer lock waits at most 1000
		/// ms.
		/// </summary>
		void appendEvent(SocketEventType type, SelreNoObjCallback callback, object data)
		{
            try
            {
                m_eventQueueLocker.AcquireWriterLock(1000);
                m_qEvents.Enqueue(new SocketEvent(type, callback, data));
            }
            finally
            {
                m_eventQueueLocker.ReleaseWriterLock();
            }
		}

		/// <summary>
		/// JSON-callback overload used for responses and pushes.
		/// </summary>
		void appendEvent(SocketEventType type, SelreNoCallback callback, JSONObject data)
		{
            try
            {
                m_eventQueueLocker.AcquireWriterLock(1000);
                m_qEvents.Enqueue(new SocketEvent(type, callback, data));
            }
            finally
            {
                m_eventQueueLocker.ReleaseWriterLock();
            }
		}
        
		/// <summary>
		/// Returns null on an empty queue; takes the writer lock because Dequeue changes the queue.
		/// </summary>
		SocketEvent popEvent()
		{
            SocketEvent se = null;
            try
            {
                m_eventQueueLocker.AcquireWriterLock(1000);

                if (m_qEvents.Count > 0)
                {
                    se = m_qEvents.Dequeue();
                }
            }
            finally
            {
                m_eventQueueLocker.ReleaseWriterLock();
            }

            return se;
		}

        /// <summary>
        /// Register remote method from lua. Now support lua only.
        /// </summary>
        /// <param name="method"></param>
        /// <param name="self"></param>
        /// <param name="callback"></param>
        public void AddLuaRemoteMethod(string method, LuaTable self, LuaRPCCallback callback)
        {
            if (!m_htCallbacksForPush.ContainsKey(method))
            {
                SelreNoCallback localCallback = delegate(JSONObject response)
                {
                    callback(self, response);
                };
                AddRemoteMethod(method, localCallback);
            }
            else
            {
                Log.d(string.Format("[ SelreNo.Register ]method {0} have registerd.", method));
            }
        }

        /// <summary>
        /// Hashtable.Remove does nothing for an unknown name.
        /// </summary>
        public void RemoveRemoteMethod(string method)
        {
            m_htCallbacksForPush.Remove(method);
        }

        /// <summary>
        /// In offline mode the handler goes to OfflineRPC instead; otherwise the first registration
        /// for a name is the one kept.
        /// </summary>
        public void AddRemoteMethod(string method, SelreNoCallback callback)
        {
            if(GameMgr.Instance.IsOffline)
            {
                OfflineRPC.Instance.AddPushMethod(method, callback);
                return;
            }
            
            if (!m_htCallbacksForPush.ContainsKey(method))
            {
                m_htCallbacksForPush.Add(method, callback);
            }
            else
            {
                Log.d(string.Format("[ SelreNo.Register ]method {0} have registerd.", method));
            }
        }

        public bool LostConnected
        {
            // Returns bConnected, which is true while the listener holds a live connection.
            get { return bConnected; }
        }

        /// <summary>
        /// Listener thread body. It waits for any earlier listener, makes a blocking connect, then
        /// polls for data and feeds it to received. After the loop it sets BROKEN unless the status
        /// already reflects a stop or a new attempt.
        /// </summary>
        void listen()
        {
            while(mbListenExist)
            {
                Thread.Sleep(10);
            }
            mbListenExist = true;
            
            // Checks m_sHost although m_sConnectHost is what is dialed.
            if (string.IsNullOrEmpty (m_sHost)) 
            {
                mbListenExist = false;
                return;
            }
			
			IPAddress addr = System.Net.IPAddress.Parse (m_sConnectHost);
			IPEndPoint ep = new IPEndPoint (addr, m_iPort);
            Debug.LogWarning(string.Format("[ SelreNo.Connect ] connect to {0}:{1}", m_sConnectHost, m_iPort));
            
            bConnected = false;
            try
            {
                // On failure bConnected stays false, the read loop is skipped and the status stays
                // CONNECTING, so the main thread's checkConnectTimeout decides what follows.
                m_oSock.Connect(ep);
                Next(GeminiClientStatus.CONNECTED);
                bConnected = true;
            }
            catch (System.Exception ex)
            {
                bConnected = false;
                Log.e(ex.StackTrace);
                mbConnectFailed = true;
            }

            // wait for connection is lost.
            while (bConnected && !s_Exit)
            {
                if (m_oSock != null)
                {
                    try
                    {
                        // Polling Available instead of blocking in Receive lets the loop notice
                        // s_Exit within about 10 ms.
                        if (m_oSock.Available == 0)
                        {
                            Thread.Sleep(10);
                            continue;
                        }

                        byte[] buffer = new Byte[Client.RECV_BUFF_LEN];
                        int bytesRead = m_oSock.Receive(buffer);
                        // 0 means the stream was fully parsed and events were queued, so the main
                        // thread is told via RECEIVED; 1 and 2 keep reading; a negative value ends
                        // the connection.
                        int result = received(buffer, bytesRead);
                        if (result == 0)
                        {
                            Next(GeminiClientStatus.RECEIVED);
                        }
                        else if (result < 0)
                        {
                            Debug.LogError("received false.");
                            break;
                        }
                    }
                    catch (ThreadAbortException)
                    {
                        Log.e("LOGINFAILED ThreadAbortException");
                        break;
                    }
                    catch (System.Net.Sockets.SocketException se)
                    {
                        Log.e("SocketException:{0},{1},{2}", se.StackTrace, se.ErrorCode, se.Message);
                        bConnected = false;
                        mbConnectFailed = true;
                        break;
                    }
                    catch (System.Exception e)
                    {
                        Log.e("Exception:" + e.StackTrace);
                        break;
                    }
                }
                else
                {
                    Log.e("LOGINFAILED socket is null");
                    break;
                }
            }

            // Whatever ended the loop, the connection counts as lost from here.
            bConnected = false;
            Thread.Sleep(0);

            Debug.LogWarning("SelreNo listen");
            m_ostateLocker.AcquireWriterLock(1000);   // the status read and its BROKEN as one step: a Connect's LISTENEREXITING comes before or after both
            // BROKEN, TIMEOUT, CONNECTING and LISTENEREXITING already describe a lost link or a
            // new attempt, so the exit leaves them alone; every other state is turned into BROKEN.
            if (m_eStatus == GeminiClientStatus.BROKEN ||
                m_eStatus == GeminiClientStatus.TIMEOUT ||
                m_eStatus == GeminiClientStatus.CONNECTING ||
                m_eStatus == GeminiClientStatus.LISTENEREXITING)
            {
                m_ostateLocker.ReleaseWriterLock();
                mbListenExist = false;
                return;
            }

            Debug.LogWarning("SelreNo listen thread will exit....");
            Next(GeminiClientStatus.BROKEN);
            m_ostateLocker.ReleaseWriterLock();
            mbListenExist = false;
        }

		/// <summary>
		/// Appends the bytes to the state stream and parses every complete frame in it. Returns -1
		/// on a fatal frame, 1 when the rest of a frame has not arrived, 2 when the socket is gone,
		/// and 0 when the stream length reads 0 after a frame is reset.
		/// </summary>
		int received(byte[] buffer, int bytesRead)
		{
            int receivedPackageCount = 0;
            //
			//Do some analysis of the data, and decide if it's break the buffer
			//
			if (bytesRead < 0) {  
				Debug.LogWarning(string.Format("[ SelreNo.dataReceived ]Lost connection with Peer: {0}:{1}." , m_sConnectHost, m_iPort));
				return -1;
			} 

			// Returns 1 so listen keeps reading.
			if (bytesRead == 0) {
				return 1;	//just break.
			}

            //write buffer to the memort stream.
            m_oStateObject.stream.Write(buffer, 0, bytesRead);

            //memory stream: store data received. StateObject: record the state of the memorystream such as read body, head or full packag
			int receiveBuffLoop = 0;

			while (true) 
			{
                // no socket exception.
                if (this.m_oSock == null)
                {
                    return 2;
                }
                    //
                    //There may be more than one package in the recieve buffer. Need to handle seperately.
                    //
                    //Get the total length of the MemoryStream.
                    int currentPackLen = (int)m_oStateObject.stream.Length;
				// An empty stream means every frame was consumed.
				if (currentPackLen == 0) {
					break;
				}

				// The pass counter is checked before the frame tests; the first branch only logs,
				// the second abandons the buffer with -1, and only the third raises the count.
				if (receiveBuffLoop > 10 && receiveBuffLoop % 10 == 1) {
					Debug.LogError(string.Format("[ SelreNo.dataReceived ]unexpected error, receive body:{2}, i:{0}, body length:{1}, stream length:{3}." , receiveBuffLoop, m_oStateObject.BodyLength, m_oStateObject.ReceiveBody, currentPackLen));
				} 
                else if(receiveBuffLoop > mMaxPackNumPerFrame)
                {
                    Debug.LogError("[ SelreNo.dataReceived ] package count over max num");
                    return -1;
                }
                else{
                    receiveBuffLoop++;
				}
                //
                //currentPackLen < body length or Currentpack less than head length (12). walk out;
                //
                if ((m_oStateObject.ReceiveBody && currentPackLen < (m_oStateObject.BodyLength + PACKAGE_HEADER_LENGTH)) ||
                    (!m_oStateObject.ReceiveBody && currentPackLen < PACKAGE_HEADER_LENGTH)) {
					// Either the header or the announced body is incomplete; the bytes stay in the
					// stream and the next Receive appends to them.
					Log.d(string.Format("[ SelreNo.dataReceived ]parsed all data. remain length:{0}." , currentPackLen));

                    return 1;	//just break.
				}

				//
				// Part I: bodyLength == 0 and current pack length > head length . Need to check head for the body's length.
				//
				if (!m_oStateObject.ReceiveBody && currentPackLen >= PACKAGE_HEADER_LENGTH) {
					
					// Header stage, entered once per frame; ReceiveBody set to true stops it
					// repeating until Reset.
					StateObject so = m_oStateObject;

					// Write appends at Position, so the position is put back to keep later Writes
					// at the end of the stream.
					long curpos = so.stream.Position;	//Record the current position, then do some seek operation.
                    // seek from the begining.
                    so.stream.Position = 0;
					
                    byte[] buf = new byte[PACKAGE_HEADER_LENGTH];
					so.stream.Read(buf, 0, PACKAGE_HEADER_LENGTH);
                    // seek back.
					so.stream.Position = curpos;	//Seek back to the previous position.

                    // Header fields are read by offset from a copy of the first 12 bytes.
                    so.type = (GeminiMessageType)buf[5];
                    int encType = buf[6];
                    so.mEncType = encType;

                    //swap package.
                    int net_s32 = System.BitConverter.ToInt32(buf, 1);
                    // BitConverter reads host order, so NetworkToHostOrder restores the big-endian
                    // value; this is the sequence echoed by the server.
                    so.ar_id = System.Net.IPAddress.NetworkToHostOrder(net_s32);
                    so.swapNum = buf[7];

                    //package len.
					net_s32  = BitConverter.ToInt32(buf, 8);//the order of transmission is from right to left
					// Example: bytes 8-11 of 00 00 01 00 read as 256 once converted from network
					// order.
					int sb = System.Net.IPAddress.NetworkToHostOrder(net_s32);
					so.BodyLength = sb;
					so.ReceiveBody = true;

					// Checked after ReceiveBody is set, so the -1 ends listen's loop rather than
					// letting it wait for an oversized body.
					if (so.BodyLength >= BODY_MAX_LENGTH) {
						Debug.LogError(string.Format("[ SelreNo.receivedHeader ]huge message, body length:{0}.", so.BodyLength));
						return -1;
					}
				}
                
				//
				// Part II: not get valid bodyLength and remain length > head length (12) + package length, read all the bytes in stream.
				//
				if (m_oStateObject.ReceiveBody && currentPackLen >= (PACKAGE_HEADER_LENGTH + m_oStateObject.BodyLength)) {
					// Body stage: runs once the stream holds the header plus the whole announced
					// body.
					StateObject so = m_oStateObject;

					// have to dealloc.
					if(so.body.Length < so.BodyLength)
					{
						// Grows the reusable buffer to the next multiple of 1024 above the length.
						// Example: 1500 gives 1500 + 1024 - 476 = 2048; an exact 2048 gives 3072.
						so.body = new byte[so.BodyLength + 1024 - (so.BodyLength%1024)];
					}
					byte[] buf = so.body;
					// The body starts right after the 12-byte header.
					so.stream.Position = PACKAGE_HEADER_LENGTH;	//Jump the head length in the memorystream.
					so.stream.Read(buf, 0, so.BodyLength);	// read body here.
					
                    // swap "bodyEleNum" for  part data.
					for (int i = 0; i < so.swapNum; i++) {
						// Swapping the first and last swapNum bytes pairwise again undoes the
						// sender's swap. Example: swapNum 2 with a 10-byte body swaps index 0 with
						// 9 and 1 with 8.
						byte t = buf[i];
						buf[i] = buf[so.BodyLength-i-1];
						buf[so.BodyLength-i-1] = t;
					}
                    // decript.
                    int length = so.BodyLength;
                    // XOR decrypts in place with the same length; DES and RSA return a new buffer
                    // and update length. Any other type byte leaves the body untouched.
                    if (so.mEncType == ENCRYPTION_XOR) {
                        SecurityLayer.Instance.XorDecrypt(buf, so.BodyLength);
                    }
                    else if (so.mEncType == ENCRYPTION_DES)
                    {
                        buf = SecurityLayer.Instance.DesDecrypt(buf, so.BodyLength, mDesKey, ref length);
                    }
                    else if (so.mEncType == ENCRYPTION_RSA)
                    {
                        buf = SecurityLayer.Instance.RsaDecrypt(buf, so.BodyLength, ref length);
                    }

                    // A response body is [meta, payload] with the return code in meta[0]; a push
                    // body is [method name, payload].
                    List<object> result = (List<object>)MsgPack.DeserializeBytes(buf, length);
					if (so.type == GeminiMessageType.RESPONSE) {
                        int seq = so.ar_id;
                        CallEntry result_info;

                        // A reply with no recorded entry, such as one for a call sent without a
                        // callback, is dropped without an event.
                        if (TryFindCallEntry(seq, out result_info))
                        {
                            string func = result_info.func;
                            SelreNoCallback cbk = result_info.callback;
                            SelreNoObjCallback objCbk = result_info.callbackForObj;
                            lock (m_htRequestsInCalling)
                            {
                                // Removed under the lock because the main thread may be copying or
                                // clearing the list.
                                m_htRequestsInCalling.Remove(result_info);
                            }
                            result_info.Dispose();
                            List<object> meta = (List<object>)result[0];
                            // MessagePack integers arrive as long, so the code unboxes to long
                            // before narrowing to int.
                            int retCode = (int)(long)meta[0];
                            // A nonzero return code abandons the whole buffer with -1, which ends
                            // listen's loop and the connection; the entry has already been
                            // removed.
                            if (retCode == 0)
                            {
                                receivedPackageCount++;
                                if (objCbk != null)
                                {
                                    // Object callbacks receive the raw payload rather than a
                                    // JSONObject.
                                    appendEvent(SocketEventType.DATA, objCbk, result[1]);
                                }
                                else
                                {
                                    JSONObject val = JSONObject.toJSONObject(result[1]);
                                    appendEvent(SocketEventType.DATA, cbk, val);
                                    Log.d(string.Format("came here::: response:{0}", func));
                                }
                            }
                            else
                            {
                                Log.e(string.Format("[ SelreNoError ]: recieve broken here."));
                                return -1;
                            }
                        }
					} else {
						// Push frames carry a method name looked up in m_htCallbacksForPush.
						string notifyMethod = (string)result[0];
                        object notifyResult = result[1];
                        if (m_htCallbacksForPush.ContainsKey(notifyMethod))
                        {
                            JSONObject val = JSONObject.toJSONObject(notifyResult);
                            appendEvent(SocketEventType.DATA, (SelreNoCallback)m_htCallbacksForPush[notifyMethod], val);
                            receivedPackageCount++;
                        }
                        else
                        {
							// Unregistered pushes are logged and dropped.
							Debug.LogError(string.Format("[ SelreNo.Received ]No such callback:{0} registered.", notifyMethod));
						}
					}

				    // Clears the frame state so the next pass starts with the header stage again.
				    so.Reset();
				}
            }
            return 0;
        }

        /// <summary>
        /// Linear scan returning the first entry whose seq matches, under the list lock since the
        /// main thread edits it.
        /// </summary>
        private bool TryFindCallEntry(int ar_id, out CallEntry entry)
        {
            entry = null;   //entry must be assign here.

            lock (m_htRequestsInCalling)
            {
                for (int i = 0; i < m_htRequestsInCalling.Count; ++i)
                {
                    if (m_htRequestsInCalling[i].seq == ar_id)
                    {
                        entry = m_htRequestsInCalling[i];
                        return true;
                    }
                }
            }

            return false;
        }

		[NoToLua]
		public void Send(byte[] bytes)
        {
			try {
				// On failure the status becomes TIMEOUT; Update then reconnects if a session key
				// exists and fewer than three retries were made.
				m_oSock.Send(bytes);
			} catch (System.Exception e) {
                Log.e(e.StackTrace);
                Next(GeminiClientStatus.TIMEOUT);
                // do not disconnect here, receive broken probelm will solve this problem.
				return;
			}
		}

		[NoToLua]
		public void Call(string func, object args)
        {
			Call (func, args, (SelreNoCallback)null);
		}

		/// <summary>
		/// Encodes the concatenated digits "0", seq and body length, then keeps characters 4 to 7
		/// as bytes. Example: seq 5 and length 20 encode the string "0520". The encoded string must
		/// have at least eight characters.
		/// </summary>
		private byte[] crc(int seq, int bodyLength)
        {
			byte[] ret = new byte[4];
			string result = Log.Encode (string.Format("{0}{1}{2}", 0, seq, bodyLength));

            for (int i = 0; i < 4; ++i)
            {
				ret[i] = (byte)result[CRC_INDEX + i];
			}
			return ret;
		}

        /// <summary>
        /// Arguments present go out DES-encrypted as an array from the Lua table; no arguments go
        /// out XOR-encrypted with a null argument.
        /// </summary>
        public void LuaCall(string func, LuaTable luaArgs, LuaTable self, LuaRPCCallback callback)
        {
            SelreNoCallback CB = delegate(JSONObject response)
            {
                callback(self, response);
            };
            if (luaArgs != null)
            {
                object[] _args = luaArgs.ToArrayDepth();
                DesCall(func, _args, CB);
                return;
            }
            Call(func, (JSONObject)null, CB);
        }

        /// <summary>
        /// Same routing as LuaCall, but the arguments are sent as the given object without table
        /// conversion.
        /// </summary>
        public void LuaCallSendObject(string func, object args, LuaTable self, LuaRPCCallback callback)
        {
            SelreNoCallback CB = delegate(JSONObject response)
            {
                callback(self, response);
            };
            if(args != null)
            {
                DesCall(func, args, CB);
                return;
            }

            Call(func, (JSONObject)null, CB);
        }

        // default call.
        [NoToLua]
		public void Call(string func, JSONObject args, SelreNoCallback callback)
        {
            XorCall(func, args, callback);
        }

        /// <summary>
        /// Null clears the list; anything else is appended, so several missed requests pile up in
        /// call order.
        /// </summary>
        private void SetLastMissRequest(object[] req)
        {
            if (req == null)
                m_arrLastMissRequest.Clear();
            else
                m_arrLastMissRequest.Add(req);
        }

        [NoToLua]
        public void CallForObj(string func, object args, SelreNoObjCallback callback)
        {
            if (GameMgr.Instance.IsOffline)
            {
                OfflineRPC.Instance.Call(func, args, delegate(JSONObject response) { callback(response); });
                return;
            }

            m_iLastActiveT = Mathf.RoundToInt(Time.realtimeSinceStartup * 1000);
            MemoryStream stream = new MemoryStream();

            List<object> objs = new List<object>();
            objs.Add(func);
            objs.Add(args);

            // When the link is down or connecting, the request is saved as {func, args, callback,
            // type} for LOGINED to resend.
            if (!DoNetCheck())
            {
                objs.Add(callback);
                objs.Add((int)METHOD_TYPE.XOR);     // for objcall. save into record.
                SetLastMissRequest(objs.ToArray());
                return;
            }

            //发送数据
            if (this.m_oSock != null && this.m_oSock.Connected && DeviceInfo.GetNetType() != eNetType.NetType_None)
            {
                byte[] bytemsg = null;

                bytemsg = MsgPack.SerializeBytes(objs);
                // XOR keeps the size, so the sent length is the serialized length.
                int ndeslen = bytemsg.Length;  //des:8字节长度　rsa:除24，然后向上取整

                SecurityLayer.Instance.XorEncrypt(bytemsg, bytemsg.Length);  		//通过变量控制加密方式
                m_iEncrytionType = ENCRYPTION_XOR;
                // callback is null here so SendRequestData records the object callback instead.
                SendRequestData(stream, bytemsg, ndeslen, func, args, null, callback);
            }
            else
            {
                // Socket gone or no network: the request is saved and Update starts a reconnect.
                objs.Add(callback);
                objs.Add((int)METHOD_TYPE.XOR);     // for objcall. save into record.
                SetLastMissRequest(objs.ToArray());
                Next(GeminiClientStatus.RECONNECTING);
            }
        }

        [NoToLua]
		public void Call(string func, object args, SelreNoCallback callback)
        {
            XorCall(func, args, callback);
		}
        
		[NoToLua]
		public void DesCall(string func, object args, SelreNoCallback callback){
            if (GameMgr.Instance.IsOffline)
            {
                OfflineRPC.Instance.Call(func, args, callback);
                return;
            }
            

            m_iLastActiveT = Mathf.RoundToInt(Time.realtimeSinceStartup * 1000);
		
			MemoryStream stream = new MemoryStream();

            List<object> objs = new List<object>();
			objs.Add(func);
			objs.Add(args);

            if (!DoNetCheck())
            {
                objs.Add(callback);
                objs.Add((int)METHOD_TYPE.DES);     // for objcall. save into record.
                SetLastMissRequest(objs.ToArray());
                return;
            }

			//发送数据
			if (this.m_oSock != null && this.m_oSock.Connected && DeviceInfo.GetNetType() != eNetType.NetType_None) 
			{
				byte[] bytemsg = null;
				bytemsg = MsgPack.SerializeBytes (objs);
                int ndeslen = 0;
                bytemsg = SecurityLayer.Instance.DesEncrypt(bytemsg, bytemsg.Length, mDesKey, ref ndeslen);  //des:8字节长度　rsa:除24，然后向上取整
				m_iEncrytionType = ENCRYPTION_DES;
                SendRequestData(stream, bytemsg, ndeslen, func, args, callback);
			}
			else
            {
                objs.Add(callback);
                objs.Add((int)METHOD_TYPE.DES);     // for objcall. save into record.
                SetLastMissRequest(objs.ToArray());
                Next(GeminiClientStatus.RECONNECTING);
			}

 		}
        
		[NoToLua]
		public void RsaCall(string func, object args, SelreNoCallback callback){
            if (GameMgr.Instance.IsOffline)
            {
                OfflineRPC.Instance.Call(func, args, callback);
                return;
            }

            m_iLastActiveT = Mathf.RoundToInt(Time.realtimeSinceStartup * 1000);

            MemoryStream stream = new MemoryStream();

            if (!DoNetCheck())
            {
                return;
            }

            List<object> objs = new List<object>();
            objs.Add(func);
            objs.Add(args);

			//发送数据
			if (this.m_oSock != null && this.m_oSock.Connected && DeviceInfo.GetNetType() != eNetType.NetType_None) 
			{
				byte[] bytemsg = null;

				bytemsg = MsgPack.SerializeBytes (objs);
                int ndeslen = 0;    //返回加密后长度
                bytemsg = SecurityLayer.Instance.RsaEncrypt(bytemsg, bytemsg.Length, ref ndeslen);  
				m_iEncrytionType = ENCRYPTION_RSA;
                SendRequestData(stream, bytemsg, ndeslen, func, args, callback);
			}
			else
            {
				Next(GeminiClientStatus.RECONNECTING);
			}
		}

        [NoToLua]
        public void XorCall(string func, object args, SelreNoCallback callback)
        {
            if (GameMgr.Instance.IsOffline)
            {
                OfflineRPC.Instance.Call(func, args, callback);
                return;
            }


            m_iLastActiveT = Mathf.RoundToInt(Time.realtimeSinceStartup * 1000);

            MemoryStream stream = new MemoryStream();

            List<object> objs = new List<object>();
            objs.Add(func);
            objs.Add(args);

            if (!DoNetCheck())
            {
                objs.Add(callback);
                objs.Add((int)METHOD_TYPE.XOR);     // for xor call. xor call default is 3. save into record.
                SetLastMissRequest(objs.ToArray());
                return;
            }

            //发送数据
            if (this.m_oSock != null && this.m_oSock.Connected && DeviceInfo.GetNetType() != eNetType.NetType_None)
            {
                byte[] bytemsg = null;

                bytemsg = MsgPack.SerializeBytes(objs);
                int ndeslen = bytemsg.Length;  //des:8字节长度　rsa:除24，然后向上取整

                SecurityLayer.Instance.XorEncrypt(bytemsg, bytemsg.Length);  		//通过变量控制加密方式
                m_iEncrytionType = ENCRYPTION_XOR;
                SendRequestData(stream, bytemsg, ndeslen, func, args, callback);
            }
            else
            {
                objs.Add(callback);
                objs.Add((int)METHOD_TYPE.XOR);     // for xor call. xor call default is 3. save into record.
                SetLastMissRequest(objs.ToArray());
                Next(GeminiClientStatus.RECONNECTING);
            }
        }


        /// <summary>
        /// Builds a 16-byte header: byte 0 zero, bytes 1-4 sequence big-endian, byte 5 zero, byte 6
        /// encryption type, byte 7 swap count, bytes 8-11 crc, bytes 12-15 body length big-endian.
        /// The body follows, then the frame goes out with Send.
        /// </summary>
        void SendRequestData(MemoryStream stream, 
                             byte[] body, 
                             int bodyLen, 
                             string func, 
                             object args, 
                             SelreNoCallback callback, 
                             SelreNoObjCallback objCallback = null)
        {
			m_iSeq++;

			// Wraps back to 1 so the sequence stays positive.
			if (m_iSeq >= int.MaxValue) {
				m_iSeq = 1;
			}

			// Logs unusually large sequence numbers.
			if(m_iSeq > 1000000000)
            {
				Log.SE("m_iSeq:{0},FUNC:{1}",m_iSeq, func);
			}

            // Both integers go out big-endian, matching the NetworkToHostOrder reads in received.
            int net_s32 = System.Net.IPAddress.HostToNetworkOrder(m_iSeq);
            byte[] serialByte = System.BitConverter.GetBytes(net_s32);

            net_s32 = System.Net.IPAddress.HostToNetworkOrder(bodyLen);
			byte[] bodyLenBytes = System.BitConverter.GetBytes(net_s32);
			stream.WriteByte ((byte)0);			//类型：
			stream.Write (serialByte, 0, 4);		//序列号
			stream.WriteByte ((byte)0);			//type

			stream.WriteByte ((byte)m_iEncrytionType); 										//m_iEncrytionType in header.md ，0:不加密 1：rsa 2：des 3：异或

            // <=12 bytes length: encryption always 0.
            int encryStep = bodyLen <= 12 ? 0:UnityEngine.Random.Range(0, 6);
			// Random.Range with ints excludes the upper bound, so the count is 0 to 5. Example: a
			// 13-byte body with count 5 swaps index 0 with 12 through 4 with 8, all disjoint.
			stream.WriteByte ((byte)encryStep); 												//Des partial order 
			stream.Write (crc(m_iSeq, bodyLen), 0, 4);

            stream.Write (bodyLenBytes, 0, 4);										//内容长度
            // swap duplicate
            for (int i = 0; i < encryStep; i++)
            {
                // The swap happens in place on the already encrypted body; received undoes it
                // using the header byte.
                byte t = body[i];
                body[i] = body[bodyLen - i - 1];
                body[bodyLen - i - 1] = t;
            }

            stream.Write (body, 0, bodyLen);		//内容

            //callback等于null时，一律为没有回应的请求 @2016-02-15
            if (((callback != null || objCallback != null) && m_htRequestsInCalling != null) ||
                func == "login" || func == "register" || func == "reconnect") //只有login和reconnect可以接受null的callback
            {
                // Recorded before Send so a fast reply read by the listener thread already finds
                // its entry.
                lock (m_htRequestsInCalling)
                {
                    if(objCallback != null)
                        m_htRequestsInCalling.Add(new CallEntry(m_iSeq, m_iEncrytionType, args, func, objCallback));
                    else
				        m_htRequestsInCalling.Add(new CallEntry(m_iSeq, m_iEncrytionType, args, func, callback));
                }

				// CALLING arms checkTimeout, so only recorded calls can time out.
				Next (GeminiClientStatus.CALLING);
			}

			Send(stream.ToArray());
        }

        /// <summary>
        /// BROKEN starts a reconnect and reports false; CONNECTING and LISTENEREXITING just report
        /// false. Every other status, TIMEOUT included, returns true and leaves the socket check to
        /// the caller.
        /// </summary>
        bool DoNetCheck()
        {
            if (m_eStatus == GeminiClientStatus.BROKEN)
            {
                ReConnect();
                Log.d("DoNetCheck + m_sSessionKey:{0}", string.IsNullOrEmpty(m_sSessionKey) ? "empty" : "set");
                return false;
            }

            // if connecting wait...
            if (m_eStatus == GeminiClientStatus.CONNECTING)
            {
                // connecting....
                return false;
            }

            if (m_eStatus == GeminiClientStatus.LISTENEREXITING)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Shows the relogin dialog at most once per failure: it needs a reconnect or failure flag,
        /// skips when a warning is already up, and clears both flags afterwards.
        /// </summary>
        public void MessageDisConnect()
        {
            if (mbCallReconnect || mbConnectFailed)
            {
                if (!UIManager.Instance.IsNetworkWarningPopup)
                {
                    UIManager.Instance.CloseOpenPage(UIPageIDs.PAGE_ID_DIALOG_OKCANCEL);
                    Log.d("MessageMostTopDialog:{0}{1}", mbConnectFailed, mbCallReconnect);

                    UIManager.Instance.MessageMostTopDialog(
                        KeywordsMgr.T("MSG_NETWORK_RECONNECT"),
                        KeywordsMgr.T("BTN_RELOGIN"),
                        OnClickRelogin, false);
                    UIManager.Instance.IsNetworkWarningPopup = true;
                    mbConnectFailed = false;
                    mbCallReconnect = false;
                    UIManager.Instance.CleanAllAnimLoading();
                }
            }
        }

        /// <summary>
        /// Same gating as MessageDisConnect, with the full-server text and a handler that logs out.
        /// </summary>
        public void MessageMaxPlayer()
        {
            if (mbCallReconnect || mbConnectFailed)
            {
                if (!UIManager.Instance.IsNetworkWarningPopup)
                {
                    UIManager.Instance.CloseOpenPage(UIPageIDs.PAGE_ID_DIALOG_OK);

                    UIManager.Instance.MessageMostTopDialog(
                        KeywordsMgr.T("MSG_NETWORK_MAX_PLAYER"),
                        KeywordsMgr.T("BTN_OK"), OnClickReselectServer, false);
                    UIManager.Instance.IsNetworkWarningPopup = true;
                    mbConnectFailed = false;
                    mbCallReconnect = false;
                    UIManager.Instance.CleanAllAnimLoading();
                }
            }
        }

        /// <summary>
        /// Same gating, with the forbidden-player text.
        /// </summary>
        public void MessageForbidPlayer()
        {
            if (mbCallReconnect || mbConnectFailed)
            {
                if (!UIManager.Instance.IsNetworkWarningPopup)
                {
                    UIManager.Instance.CloseOpenPage(UIPageIDs.PAGE_ID_DIALOG_OK);

                    UIManager.Instance.MessageMostTopDialog(
                        KeywordsMgr.T("MSG_NETWORK_FORBID_PLAYER"),
                        KeywordsMgr.T("BTN_OK"), 
                        OnClickForbidPlayer, false);
                    UIManager.Instance.IsNetworkWarningPopup = true;
                    mbConnectFailed = false;
                    mbCallReconnect = false;
                    UIManager.Instance.CleanAllAnimLoading();
                }
            }
        }

        /// <summary>
        /// Same gating, with the server shutdown text and the relogin handler.
        /// </summary>
        public void MessageMaintainServer()
        {
            if (mbCallReconnect || mbConnectFailed)
            {
                if (!UIManager.Instance.IsNetworkWarningPopup)
                {
                    UIManager.Instance.CloseOpenPage(UIPageIDs.PAGE_ID_DIALOG_OK);

                    UIManager.Instance.MessageMostTopDialog(
                                        KeywordsMgr.T("MSG_SERVER_SHUT_DOWN"),
                                        KeywordsMgr.T("BTN_OK"), OnClickRelogin, false);
                    UIManager.Instance.IsNetworkWarningPopup = true;
                    mbConnectFailed = false;
                    mbCallReconnect = false;
                    UIManager.Instance.CleanAllAnimLoading();
                }
            }
        }

        /// <summary>
        /// not break client....relogin.
        /// </summary>
        public void MessageRelogin(bool shutDownServer = false)
        {
            if (mbCallReconnect || mbConnectFailed)
            {
                if (!UIManager.Instance.IsNetworkWarningPopup)
                {
                    UIManager.Instance.CloseOpenPage(UIPageIDs.PAGE_ID_DIALOG_OK);
                    
                    Log.d("MessageMostTopDialog: MessageRelogin {0}{1}",mbConnectFailed, mbCallReconnect);
                    // shutDownServer picks the shutdown text instead of the relogin text.
                    string msg = !shutDownServer ? KeywordsMgr.T("MSG_NETWORK_RELOGIN2"):KeywordsMgr.T("MSG_SERVER_SHUT_DOWN");
                    UIManager.Instance.MessageMostTopDialog(
                                            msg,
                                            KeywordsMgr.T("BTN_RELOGIN"), OnClickRelogin, false);
                    UIManager.Instance.IsNetworkWarningPopup = true;
                    mbConnectFailed = false;
                    mbCallReconnect = false;
                    UIManager.Instance.CleanAllAnimLoading();
                }
            }
        }

        /// <summary>
        /// Clears login state and saved misses before GameMgr handles the logout, so nothing from
        /// this session is resent.
        /// </summary>
        void OnClickForbidPlayer(int btn)
        {
            UIManager.Instance.IsNetworkWarningPopup = false;
            m_bIsLogined = false;
            m_bWaitingLogined = false;
            m_sSessionKey = string.Empty;
            SetLastMissRequest(null);
            GameMgr.Instance.HandleLogout();
        }

        /// <summary>
        /// Same reset as the other dialog handlers before handing logout to GameMgr.
        /// </summary>
        void OnClickReselectServer(int btn)
        {
            UIManager.Instance.IsNetworkWarningPopup = false;
            m_bIsLogined = false;
            m_bWaitingLogined = false;
            m_sSessionKey = string.Empty;
            SetLastMissRequest(null);

            GameMgr.Instance.HandleLogout();
        }

        /// <summary>
        /// Same reset; also used by button 0 of OnClickConnect.
        /// </summary>
        void OnClickRelogin(int btn)
        {
            UIManager.Instance.IsNetworkWarningPopup = false;
            m_bIsLogined = false;
            m_bWaitingLogined = false;
            m_sSessionKey = string.Empty;
            SetLastMissRequest(null);

            GameMgr.Instance.HandleLogout();
        }

        /// <summary>
        /// Button 1 retries unless a connect or listener exit is already under way; button 0 relogs
        /// in; any other value does nothing.
        /// </summary>
        void OnClickConnect(int btn){
            if (btn == 1) {
                UIManager.Instance.IsNetworkWarningPopup = false;
                mConnectAnimActionId = UIManager.Instance.PopupAnimLoading();
                if (m_eStatus != GeminiClientStatus.CONNECTING && 
                    m_eStatus != GeminiClientStatus.LISTENEREXITING){
                    ReConnect();
                }
            }else if(btn == 0){
                OnClickRelogin(btn);
            }
        }

        /// <summary>
        /// Clears both login flags before Close so Update's later states treat the client as not
        /// logged in.
        /// </summary>
        public void SetStateOffLine()
        {
            m_bIsLogined = false;
            m_bWaitingLogined = false;
            Close();
        }

		/// <summary>
		/// Example: last activity at 10000 ms and now 15200 ms gives 5200 &gt; 5000, so TIMEOUT.
		/// Losing the network triggers it at once.
		/// </summary>
		void checkTimeout()
        {
			int idleMs = Mathf.RoundToInt(Time.realtimeSinceStartup * 1000) - m_iLastActiveT;
            eNetType etype = DeviceInfo.GetNetType();
			//超时或断网.
			if (idleMs > TIMEOUT * 1000 || etype == eNetType.NetType_None)
            {
				Next(GeminiClientStatus.TIMEOUT);
			}
		}

        /// <summary>
        /// Sets mbConnectFailed first so the resulting dialogs can show.
        /// </summary>
        public void Timeout()
        {
            mbConnectFailed = true;
            Next(GeminiClientStatus.TIMEOUT);
        }
		
		/// <summary>
		/// Clears and releases the collections and resets the singleton; it does not call Close.
		/// </summary>
		public void Dispose()
        {
			// only here set gem_ins to nil.
			if (m_Instance == null) return;

            m_arrLoginParams = null;
            m_fnRPCCallback = null;
            mDesKey = null;

            if(m_qEvents != null)
            {
                m_qEvents.Clear();
                m_qEvents = null;
            }

            if(m_htRequestsInCalling != null)
            {
                m_htRequestsInCalling.Clear();
                m_htRequestsInCalling = null;
            }

            if(m_htCallbacksForPush != null)
            {
                m_htCallbacksForPush.Clear();
                m_htCallbacksForPush = null;
            }
            
			if (m_arrLastMissRequest != null)
            {
				m_arrLastMissRequest.Clear();
				m_arrLastMissRequest = null;
			}

            if (m_sendDataLost != null)
            {
                m_sendDataLost.Clear();
                m_sendDataLost = null;
            }

			m_Instance = null;
		}
		
		/// <summary>
		/// Shutdown runs only on a connected socket, and s_Exit is set only on that path. The
		/// counters reset here, so the next request starts at sequence 1 with fresh retries.
		/// </summary>
		public void Close()
        {
			if (m_oSock == null) return;
	
			if (m_oSock != null && m_oSock.Connected) 
            {
				try {
					m_oSock.Shutdown (System.Net.Sockets.SocketShutdown.Both);
					m_oSock.Close ();

                    s_Exit = true;
				}catch(System.Exception err) {
					Log.W ("[ SelreNo.Close ] unknown socket err:{0}.", err.Message);
				}
			}

			m_bIsLogined = false;
			m_oStateObject = null;
			m_oSock = null;

			m_iSeq = 0;
			m_iRetry = 0;
			m_iLastActiveT = 0;

			Next(GeminiClientStatus.CLOSING);
		}
		
		/// <summary>
		/// Resetting m_curStateFrame lets a state run entry work on its first frame.
		/// ReaderWriterLock lets a thread take its own writer lock again, which listen relies on
		/// when it calls Next while holding it.
		/// </summary>
		void Next(GeminiClientStatus nextStatus)
        {
            try
            {
                m_ostateLocker.AcquireWriterLock(1000);
                m_eStatus = nextStatus;
                m_curStateFrame = 0;
            }
            finally
            {
                m_ostateLocker.ReleaseWriterLock();
            }
		}

		/// <summary>
		/// The first call after a reset only stamps the time. After 28000 ms (28 s) without a send
		/// or reply, a heartbeat goes out; its send refreshes m_iLastActiveT.
		/// </summary>
		void heartBeat()
        {
			if (m_iLastActiveT == 0) {
				m_iLastActiveT = Mathf.RoundToInt (Time.realtimeSinceStartup * 1000);
                return;
			}

			int current = Mathf.RoundToInt (Time.realtimeSinceStartup * 1000);
			int interval = current - m_iLastActiveT;

			if (interval >= 28000 && this.m_oSock != null && this.m_oSock.Connected) {
				Call("heart_beat", null);
            }
		}
		
		[NoToLua]
		public void Update(){
			switch (m_eStatus) {
			case GeminiClientStatus.CONNECTING:
				// Waits for the listener's connect to finish or time out.
				checkConnectTimeout();
				break;
			case GeminiClientStatus.CONNECTED:
                // A stored session key means this is a reconnect.
                if (!string.IsNullOrEmpty(m_sSessionKey))
                {
                    m_sSessionKey = m_sSessionKey.Replace("\"", string.Empty); 	//remove the quotes.
                    Log.d("m_sSessionKey length:" + m_sSessionKey.Length);
                    // Restarts numbering for the new connection. The reconnect send sets CALLING,
                    // so this branch doesn't repeat on the next frame.
                    m_iSeq = 0;		//reset the sequence number.
                    RsaCall("reconnect", new object[] { GameMgr.Instance.LocalPlayerInfo.ID, m_sSessionKey }, null);
                    mbCallReconnect = true;
                }
				else{
					// No session: beginLogin moves to AUTHENTICATING.
					beginLogin();
				}
				break;
			case GeminiClientStatus.LOGINFAILED: {
					// The queued event is handed to the listener before the connection is closed.
					SocketEvent se = popEvent();
					m_IListener.LoginFailed(se);
					Next(GeminiClientStatus.CLOSING);
				}
				break;
			case GeminiClientStatus.LOGINED:
                // A completed login resets the retry count.
                m_iRetry = 0;
                UIManager.Instance.NetConnectAnim = false;
                if(!bHostConnected)
                {
                    bHostConnected = true;
                }

				if(!m_bIsLogined)
				{
					m_bIsLogined = true;
				}
				//如果有本次登录前的最后失败请求要重发.
				if(m_arrLastMissRequest != null && m_arrLastMissRequest.Count > 0)
				{
					int type = 0;
					object[][] requests = m_arrLastMissRequest.ToArray();
					SetLastMissRequest(null);

					for (int i = 0; i < requests.Length; ++i) 
					{
						object[] req = requests[i];
						// req[3] is the METHOD_TYPE saved with the request. RSA entries go back
						// through Call, which sends with XOR, and RSA_RAW entries through RsaCall.
						type = (int)req[3];
						if(type == (int)METHOD_TYPE.RSA)
						{
                            Call((string)req[0], req[1], req[2] == null ? null : (SelreNoCallback)req[2]);
						}
						else if(type == (int)METHOD_TYPE.DES)
						{
                            DesCall((string)req[0], req[1], req[2] == null ? null : (SelreNoCallback)req[2]);
						}
                        else if (type == (int)METHOD_TYPE.RSA_RAW)
                        {
                            RsaCall((string)req[0], req[1], req[2] == null ? null : (SelreNoCallback)req[2]);
                        }
                        else if (type == (int)METHOD_TYPE.XOR)
                        {
                            // An XOR record can hold either delegate type; the type test picks
                            // CallForObj for object callbacks.
                            if (req[2] != null)
                            {
                                if (req[2] is SelreNoCallback)
                                {
                                    XorCall((string)req[0], req[1], (SelreNoCallback)req[2]);
                                }
                                else if (req[2] is SelreNoObjCallback)
                                {
                                    CallForObj((string)req[0], req[1], (SelreNoObjCallback)req[2]);
                                }
                            }
                            else
                            {
                                XorCall((string)req[0], req[1], null);    // call xor
                            }
                            
                        }
                        
					}
				}else
				{
					// Heartbeat runs only on frames with nothing to resend.
					heartBeat();	// to check timeout
                }
				break;
			case GeminiClientStatus.RECEIVED:
                // Logged-in or waiting clients dispatch events; otherwise the queued event is the
                // answer to login or register.
                if (m_bIsLogined || m_bWaitingLogined)
                {
                    // reconnect go here...
                    if (mbCallReconnect)
                    {
                        // The reconnect reply is taken as the first queued event; its code is
                        // either the first array element or the value itself.
                        mbCallReconnect = false;
                        int errCode = 0;
                        SocketEvent poped = popEvent();
                        JSONObject reconnectResult = poped.Data.data;
                        if (reconnectResult.IsArray)
                        {
                            errCode = (int)reconnectResult[0].n;
                        }
                        else
                        {
                            errCode = (int)reconnectResult.n;
                        }
                        if (errCode != 0)
                        {
                            // Any nonzero code ends the session: the listener learns whether the
                            // server is shutting down or the session was rejected, then the client
                            // closes.
                            if (errCode == (int)ERRORCODE.SHUTDOWNSERVER)
                            {
                                m_IListener.Timeout(new SocketEvent(SocketEventType.SHUTDOWNSERVER));
                            }
                            else
                            {
                                m_IListener.Timeout(new SocketEvent(SocketEventType.SESSIONERROR));
                            }
                            Next(GeminiClientStatus.CLOSING);
                            break;
                        }
                        else
                        {
                            // update des key.
                            if (reconnectResult.Count > 1)
                            {
                                // A non-empty second element replaces the DES key for later DES
                                // calls.
                                string old = reconnectResult[1] == null ? string.Empty : reconnectResult[1].str;
                                if (!string.IsNullOrEmpty(old))
                                {
                                    mDesKey = Encoding.UTF8.GetBytes(old);
                                }
                            }
                            
                        }

                        UIManager.Instance.CleanAnimLoading(mConnectAnimActionId);

                        // Drops the stale login/reconnect entries, then copies and clears the rest
                        // under the lock and resends each with a new sequence number.
                        CleanCalling();

                        // last time calls.
                        if (m_htRequestsInCalling != null)
                        {
                            CallEntry[] calleds;
                            lock (m_htRequestsInCalling)
                            {
                                calleds = m_htRequestsInCalling.ToArray();
                                m_htRequestsInCalling.Clear();
                            }

                            for (int i = 0; i < calleds.Length; ++i)
                            {
                                CallEntry type = calleds[i];
                                // The stored header encryption byte is matched against METHOD_TYPE
                                // values to choose the resend path.
                                int t = type.EncrytionType;
                                if (t == (int)METHOD_TYPE.RSA)
                                {
                                    Call(type.func, type.args, type.callback);
                                }
                                else if (t == (int)METHOD_TYPE.DES)
                                {
                                    DesCall(type.func, type.args, type.callback);
                                }
                                else if (t == (int)METHOD_TYPE.RSA_RAW)
                                {
                                    RsaCall(type.func, type.args, type.callback);
                                }
                                else if (t == (int)METHOD_TYPE.XOR)
                                {
                                    if (type.callbackForObj != null)
                                        CallForObj(type.func, type.args, type.callbackForObj);
                                    else
                                        XorCall(type.func, type.args, type.callback);
                                }
                            }
                        }
                    }

                    // Runs every queued callback on the main thread, then counts this as activity
                    // for the timeouts.
                    HandlePopEvent();
                    m_iLastActiveT = Mathf.RoundToInt(Time.realtimeSinceStartup * 1000);

                    // A waiting-login client stays in RECEIVED and keeps dispatching each frame.
                    if (m_bIsLogined)
                    {
                        Next(GeminiClientStatus.LOGINED);
                    }
                }
                else
                {
                    SocketEvent se = popEvent();
                    if (se != null)
                    {
                        // The listener decides from the reply whether login failed, must wait,
                        // needs registration or succeeded.
                        LoginResult result = m_IListener.checkAuthenticatation(se.Data.data);
                        if (result.status == LoginStatus.FAILED)
                        {
                            Next(GeminiClientStatus.LOGINFAILED);
                        }
                        else if (result.status == LoginStatus.LOGINWAITING)
                        {
                            Next(GeminiClientStatus.LOGINWAITING);
                        }
                        else if (result.status == LoginStatus.REGISTER)
                        {
                            // The register reply's second element carries the DES key at index 5
                            // when it has at least six items.
                            JSONObject data = se.Data.data[1];
                            if(data != null && data.Count >= 6){
                                mDesKey = Encoding.UTF8.GetBytes (data[5].str);
                            }

                            GameMgr.Instance.OnRegisterCallback();

                            Next(GeminiClientStatus.REGISTERING);   //not we login again...
                        }
                        else if (result.status == LoginStatus.SUCCESSED && !string.IsNullOrEmpty(result.SessionKey)){
                            m_sSessionKey = result.SessionKey;
                            JSONObject loginData = se.Data.data;
                            if (loginData.Count > 1)
                            {
                                // first time login...
                                JSONObject data = se.Data.data[1];
                                if (data != null && data.Count >= 6)
                                {
                                    mDesKey = Encoding.UTF8.GetBytes(data[5].str);
                                }
                            }

                            //登录成功.
                            m_bIsLogined = GameMgr.Instance.Logined;
                            Next(GeminiClientStatus.LOGINED);
                        }
                        else{
                            Log.E("unknown result by checkAuthenticatation. result:{0}", 
                                   result.status);
                            Next(GeminiClientStatus.CLOSING);
                        }
                    }
                }
				break;
            case GeminiClientStatus.TIMEOUT:    
                // Example: with a session key, retries 0, 1 and 2 each lead to a reconnect; at 3,
                // or with no key, the listener is told and the state becomes CONNECTFAILED.
                // RECONNECTING raises the count; LOGINED and Close reset it.
                if (m_iRetry < 3 && !string.IsNullOrEmpty(m_sSessionKey))
                {
                    Next(GeminiClientStatus.RECONNECTING);
                }
                else
                {
                    m_IListener.Timeout(new SocketEvent(SocketEventType.TIMEOUT));
                    Next(GeminiClientStatus.CONNECTFAILED);
                }
				break;
			case GeminiClientStatus.CLOSING:
                // Remaining callbacks run only for a logged-in client before the listener is told
                // of the close.
                if (m_bIsLogined)
                {
                    HandlePopEvent();
                }

				if(m_IListener != null)
					m_IListener.Timeout (new SocketEvent (SocketEventType.CLOSED));
				// Close also sets CLOSING, which the following Next overrides with BROKEN.
				Close ();
				Next (GeminiClientStatus.BROKEN);
				break;
			case GeminiClientStatus.CONNECTFAILED:

				// In the game logined we just AlterView
                if (m_bIsLogined)
                {
					if(m_IListener != null)
						m_IListener.ConnectFailed (new SocketEvent (SocketEventType.CONNECTFAILED));
						
					mbConnectFailed = true;
					Next (GeminiClientStatus.BROKEN);
				} 
                else
                {
                    // Before login the first failure retries once against the IP host; the second
                    // reports the failure.
                    if (!switchedHost)
                    {
                        SetHost(false);
                        Login(m_arrLoginParams);
                        switchedHost = true;
                    }
                    else
                    {
                        if (m_IListener != null)
                            m_IListener.ConnectFailed(new SocketEvent(SocketEventType.CONNECTFAILED));
                        mbConnectFailed = true;
                        Next(GeminiClientStatus.BROKEN);    
                    }
				}
				break;
			case GeminiClientStatus.RECONNECTING:
                // Each reconnect attempt counts toward the three allowed by TIMEOUT.
                ++m_iRetry;
				ReConnect();
				break;
            case GeminiClientStatus.LISTENEREXITING:
                {
                    // Waits until the old listener has left its body, then connects anew; the
                    // connect timeout keeps running meanwhile.
                    if (!mbListenExist)
                    {
                        m_oThreadListener = null;
                        Connect();
                    }
                    checkConnectTimeout();
                    break;
                }
			case GeminiClientStatus.AUTHENTICATING:
			case GeminiClientStatus.CALLING:
				// Only states waiting on a reply are checked for idle timeout.
				checkTimeout();
				break;
            case GeminiClientStatus.REGISTERING:
                break;
			case GeminiClientStatus.BROKEN:
                // Entry work for BROKEN, done on its first frame only.
                if(m_curStateFrame == 0)    //刚进.
                {
                    CleanCalling();

                    if(m_IListener != null)
                        m_IListener.Broken (new SocketEvent (SocketEventType.CONNECTFAILED));

                    // Ordinary calls still pending after the login entries are removed would never
                    // get their callbacks, so the listener is also told of a timeout.
                    if (m_htRequestsInCalling.Count > 0)
                    {
                        // if reconnect failed when m_htCallingsInCalling is not empty.
                        // here we have to notify gameMgr to relogin to abort the call backs.
                        m_IListener.Timeout (new SocketEvent (SocketEventType.TIMEOUT));
                    }
                }
				break;
            case GeminiClientStatus.LOGINWAITING:
                if(!m_bWaitingLogined)
                    m_bWaitingLogined = true;
                break;	
			default:
				break;
			}
            // Counted after the switch, so a state entered by Next during this frame reads 1 on
            // its next frame unless Next runs again.
            ++m_curStateFrame;
		}

		/// <summary>
		/// Keeps popping until the queue is empty, so events queued by the listener during the loop
		/// run too.
		/// </summary>
		void HandlePopEvent()
		{
			while(m_qEvents.Count != 0)
			{
				SocketEvent sm = popEvent();
				if(sm != null)
				{
					sm.Execute();
				}
			}
		}

        void OnReconnectResponse(JSONObject response)
        {
        }

        #region ping
        /// <summary>
        /// Allows one ping in flight; the callback clears it.
        /// </summary>
        bool bSendingPing = false;

        public bool SendingPing
        {
            get
            {
                return bSendingPing;
            }
            set
            {
                bSendingPing = value;
            }
        }

        /// <summary>
        /// float.MaxValue until the first ping reply arrives.
        /// </summary>
        private float mPingTime = float.MaxValue;
        public float PingTime
        {
            get{
                return mPingTime;
            }
        }

        private float mBeginPingTime = 0.0f;
        /// <summary>
        /// Only sent when logged in; the round trip uses Time.time, so it is in seconds of scaled
        /// game time.
        /// </summary>
        public void pocPing()
        {
            if (bSendingPing || m_eStatus != GeminiClientStatus.LOGINED)
                return;

            bSendingPing = true;
            mBeginPingTime = Time.time;

            XorCall("poc_ping", null, OnPocPingCallback);
        }

        void OnPocPingCallback(JSONObject response)
        {
            bSendingPing = false;
            // Elapsed time between send and callback; a ping that never returns leaves
            // bSendingPing set and blocks further pings.
            mPingTime = Time.time - mBeginPingTime;
        }
        
        #endregion
    };
}
