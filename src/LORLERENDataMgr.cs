/*
 * Connects to a configured gateway over SimpleRPC, authenticates with a time-based DES token, and
 * then sends signed HTTP-style requests over that connection. init picks the address and calls
 * Connect, and onConnectEvt starts CheckAuth. CheckAuth queries the SNTP servers in order on a
 * worker thread; through the EID_NTP_CONNECT event it then moves to the next server or calls
 * SendAuth. If every server fails, the local UTC clock is used instead. Replies arrive at Invoke,
 * where opcode 2 stores the signing key the Request methods need. Update must run every frame to
 * pump the socket, retry connections and time out SNTP queries.
 */
using System;
using System.Net;
using System.Collections.Generic;
using System.Threading;
using System.Text;
using UnityEngine;

using LORLEREN.Net;
using LORLEREN.Net.Simple;


public class LORLERENDataMgr : IInvoker
{
    /// <summary>
    /// CheckAuth tries these in order through curNptServerList; the last entry's client is built in
    /// debug mode, and running past the end falls back to local time.
    /// </summary>
    public static string[] NTPServerList =
    {
         "182.92.12.11",            
        "s2m.time.edu.cn",         
    };
    

	private static LORLERENDataMgr _instance;
    /**********变量信息********/
    #region 网络通信gwx时间相关变量值信息
    private string mCurDomain = string.Empty; //域名

    private string mCurIp = string.Empty; // 可能是域名或者ip
    private string mHost = string.Empty; // 域名解析出来的ip
    private string debug_lorleren_domain = "172.16.1.236";
    private string debug_lorleren_ip = "172.16.1.236";
    private int debug_lorleren_port = 30003;
    private int mCurPort = 30003;

    private string mNtpTime = "0";
    private string mVersion = string.Empty;
    private int curNptServerList = 0;	//当前请求的NTPServerList列表的index
    private byte[] mEncryptKey; //gwx加密key
    #endregion

    #region LORLEREN AUTH变量值
    //lorleren auth 相关判断值
    private List<stLORLERENCfg> lorlerenCfgList;
    private int curIndex = 0;	//当前查询的gwxCfgList数组Index
    /// <summary>
    /// Counts attempts on the current config entry: 0 resolves the domain, 1 dials the raw ip, and
    /// above 1 Connect moves on to the next entry.
    /// </summary>
    private int flag = 0;		//当前认证gwx的状态
    private bool needRetry;		//当前是否需要再次连接gwx
    private bool bTryEnd;		//当前经过链接尝试是否结束
    private int connectTime = 0;
    private bool checkFailed = false;
    #endregion

    private float beginConnectNtpSrvTime = 0.0f;


    #region GWX验证时间相关判断变量Data
    private bool receiveNtpSrv = false;
    private bool sendReqNtp = false;
    private float beginConnectLorlerenTime = 0.0f;					// 开始连接Gwx的时间
    private bool beginConnectLorleren = false;					    // 标记仅开始连接Gwx以后的才逊超时确认错误
    private bool lorlerenConnected = false;                          // gwx连接状态
    /// <summary>
    /// True only after init and while the socket reports connected; authentication need not have
    /// finished.
    /// </summary>
    public bool Connected { get { return (bCallInited && SimpleRPC.Instance.State == ESocketState.Connected); } }
    /// <summary>
    /// The connect timeout uses this to tell whether the handshake is still pending: it needs a
    /// connection, no SNTP query in flight, and no auth or shared request awaiting a reply.
    /// </summary>
    public bool checkUpdateFinished { get { return lorlerenConnected && !sendReqNtp && !bInCalling && !bInCallingAuth; } }
    #endregion

    #region GWX验证时间计算毫秒时间
    private LORLERENDataCmdsParse mCmdParse;                        	// GWX协议解析
    private SNTPTime.SNTPTimeClient ntpSrvClient = null;             // SNTP请求的客户端
    #endregion

    #region bInCalling (是否正在进行认证)
    private bool bCallInited = false;							// 是否已经初始化，避免重复初始化
    private Thread ntpListener = null;							// 等待SNTP协议回应的线程
    private int frameCount = 0;									//总帧数
    private bool bCheckAuthSuccess = false;						//  是否通过了验证
        bool bInCallingAuth = false;
        bool bInCalling = false;
        bool bInCallingServerList = false;
        bool bInCallingUserServer = false;
        bool bInCallingServerNotice = false;
        bool bInCallingRecommendServer = false;
    #endregion

    private LORLERENDataMgr()
    {
        mCmdParse = new LORLERENDataCmdsParse();
        lorlerenCfgList = new List<stLORLERENCfg>();
        // Each instance registers this once; Dispose removes it, so an instance built after
        // Dispose registers again.
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_NTP_CONNECT, OnNtpConnect);
    }

    /// <summary>
    /// Receives the SNTP outcome as an int in the event data. Zero sends auth with the client's
    /// timestamp; any other value moves on to the next server. The event is ignored once the whole
    /// check has failed.
    /// </summary>
    private void OnNtpConnect(CoreEvent e)
    {
        if (checkFailed)
        {
            return;
        }
        // Clearing sendReqNtp and setting receiveNtpSrv keeps CheckNtpConnectTimeout from also
        // advancing the server index for this query.
        sendReqNtp = false;
        receiveNtpSrv = true;
        int result = (int)e.Data;
        if (result != 0)
        {
            curNptServerList++;
            CheckAuth();
        }
        else
        {
            SendAuth();
        }
    }

    /// <summary>
    /// The instance is created on first access; Dispose clears the field, so the next access builds
    /// a fresh one.
    /// </summary>
    public static LORLERENDataMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LORLERENDataMgr();
            }
            return _instance;
        }
    }


    /// <summary>
    /// Does nothing while an SNTP query is pending, or after an earlier init until Reset runs.
    /// Otherwise it resets the retry counters, picks the first config entry (or the debug address
    /// when there is none) and starts connecting.
    /// </summary>
    public void init(string version)
    {
        if (sendReqNtp)
        {
            return;
        }
        if (bCallInited)
        {
            return;
        }
        checkFailed = false;
        bCallInited = true;
        curNptServerList = 0;
        curIndex = 0;
        flag = 0;
        connectTime = 0;
        bTryEnd = false;

        bInCallingAuth = false;
        bInCalling = false;
        bInCallingServerList = false;
        bInCallingServerNotice = false;
        bInCallingUserServer = false;
        bInCallingRecommendServer = false;

        this.mVersion = version;
        // The config file is read only while the list is empty, so entries added with AddCfg
        // before init take precedence, and a second init never adds duplicates.
        if (lorlerenCfgList.Count == 0 && ResMgr.IsValid)
        {
            ReadCfg();
        }
        if (lorlerenCfgList.Count == 0)
        {
            this.mCurDomain = debug_lorleren_domain;
            this.mCurIp = debug_lorleren_ip;
            this.mCurPort = debug_lorleren_port;
        }
        else
        {
            stLORLERENCfg tempCfg = lorlerenCfgList[curIndex];
            this.mCurDomain = tempCfg.domain;
            this.mCurIp = tempCfg.ip;
            this.mCurPort = tempCfg.port;
        }
        // Passing this as the invoker is what routes server commands to Invoke.
        SimpleRPC.Instance.Init(this, null);
        Connect();
    }

    public void Dispose()
    {
        Reset();
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_NTP_CONNECT, OnNtpConnect);
        _instance = null;
    }


    /// <summary>
    /// Before init, or after Reset, this runs the full init; otherwise it dials again with the
    /// current retry state, so flag and curIndex carry over.
    /// </summary>
    public void Reconnect(string verString)
    {
        if (!bCallInited)
        {
            init(verString);
        }
        else
        {
            Connect();
        }
    }

    /// <summary>
    /// Leaves lorlerenCfgList untouched, so a later init reuses the entries already loaded.
    /// </summary>
    public void Reset()
    {
        if (SimpleRPC.Instance.Inited)
        {
            Log.w("disconnect simplerpc");
            SimpleRPC.Instance.Disconnect(true);
            SimpleRPC.Instance.Reset();
        }

        sendReqNtp = false;
        checkFailed = false;
        bCheckAuthSuccess = false;
        bCallInited = false;
        curNptServerList = 0;
        curIndex = 0;
        flag = 0;
        if (ntpListener != null)
        {
            ntpListener.Abort();
            ntpListener = null;
            Thread.Sleep(0);
        }
    }

    /// <summary>
    /// Reset clears bCallInited, so it is set again here directly rather than through init, which
    /// skips reading config. The debug fields are overwritten too, so a later init with an empty
    /// config list dials this address.
    /// </summary>
    public void ChangeAndReconnect(string ip, int port)
    {
        Reset();
        bCallInited = true;
        mCurIp = ip;
        mCurDomain = ip;
        mCurPort = port;
        debug_lorleren_domain = ip;
        debug_lorleren_ip = ip;
        debug_lorleren_port = port;
        SimpleRPC.Instance.Init(this, null);
        Connect();
    }

    /// <summary>
    /// Must run every frame. It pumps SimpleRPC, performs the reconnect queued by onDisconnectEvt
    /// unless every address has been tried, and checks the SNTP timeout. Nothing runs once
    /// checkFailed is set.
    /// </summary>
    public void Update()
    {
        if (!bCallInited)
        {
            return;
        }
        if (checkFailed)
        {
            return;
        }
        if (SimpleRPC.Instance != null && SimpleRPC.Instance.Inited)
        {
            SimpleRPC.Instance.Update();
            if (needRetry)
            {
                if (!bTryEnd)
                {
                    needRetry = false;
                    Connect();
                }
            }
        }
        CheckNtpConnectTimeout();
    }

    /// <summary>
    /// Timed from the first Connect since init. Past 120 seconds without checkUpdateFinished, it
    /// fails with code 1. Past 2 seconds it only shows the loading animation, so short handshakes
    /// never flash it.
    /// </summary>
    public void CheckLorlerenConnectTimeout()
    {
        if (beginConnectLorleren && !checkUpdateFinished)
        {
            float dTime = Time.time - beginConnectLorlerenTime;
            if (dTime > 2 * 60)
            {
                checkFailed = true;
                EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_SYNC_NTP_FAIL, 1));
            }
            else if (dTime > 2)
            {
                EnableAnimLoading(true);
            }
        }
    }

    
    //check timeout
    void CheckNtpConnectTimeout()
    {
        // Each SNTP server gets 3 seconds. For example, a query sent at 10.0 with no reply is
        // dropped on the first frame after 13.0, and CheckAuth tries the next index. Once the
        // index reaches the list length this check stops, because CheckAuth has already fallen
        // back to local time.
        if (sendReqNtp && !receiveNtpSrv && curNptServerList < NTPServerList.Length)
        {
            float dTime = Time.time - beginConnectNtpSrvTime;
            if (dTime > 3) // if more than 3 sec, try next ntp server
            {
                curNptServerList++;
                CheckAuth();
            }
        }
    }

	/// <summary>
	/// Dispatches server commands by opcode and reads fields from the packet in the order they were
	/// written. Any read failure is caught and logged, and unknown opcodes are ignored.
	/// </summary>
	public void Invoke(Command cmd){
		try {
			var pack = cmd.Pack;
			int opcode = cmd.Opcode;
			switch (opcode) {
			case 0:
				mCmdParse.HeartBeat(cmd);
				break;
			case 1:
				if(!checkFailed){
					int errcode = pack.GetInt();
					int optype = pack.GetInt();
					string json = pack.GetString();
                    mCmdParse.OssResult(cmd, errcode, optype, json);
				}
				break;
			case 2:
				// Cleared before the checkFailed test, so a late auth reply never leaves the call
				// marked as in flight.
				bInCallingAuth = false;
				if (!checkFailed) {
					int result = pack.GetInt ();
					bCheckAuthSuccess = (result == 0);
					try {
						// This signing key is appended to every Request sign source. A failure to
						// read it is only logged, and CheckResult still runs with the result.
						LoginParams.SIGN_KEY_SERVERLIST = pack.GetString ();
						Log.w("lorleren auth success");
					} catch (Exception) {
						Log.e("invoke error, opcode=" + cmd.Opcode);
					}
					mCmdParse.CheckResult (cmd, result);
				}
				break;
			}   
        } 
		catch (Exception e) 
		{
			Log.e("invoke error, opcode=" + cmd.Opcode + "\n" + e.StackTrace + "\n" + e.ToString());
		}
    }

    private void ReadCfg()
    {
        // Only the "lorleren" object is read, so this adds at most one entry; Port is read as a
        // number and truncated to int.
        TextAsset json = ResMgr.Instance.LoadTextAsset("config", "serverList.bytes");
        if (json != null)
        {
            JSONObject cfgJson = new JSONObject(json.text);	
            if (cfgJson.HasField("lorleren"))
            {
                JSONObject lorlerenJson = cfgJson.GetField("lorleren");
            	string temp_domain = lorlerenJson.GetField("Domain").str;
                string temp_ip = lorlerenJson.GetField("Ip").str;
                int temp_port = (int)lorlerenJson.GetField("Port").n;
                stLORLERENCfg tempCfg = new stLORLERENCfg(temp_domain, temp_ip, temp_port);
                AddCfg(tempCfg);
            }
        }
    }

    private void GenKey()
    {
        // The key is the last 5 characters of the time plus the last 3 of the version: 8 ASCII
        // characters, giving the 8 bytes DES needs. For example, time "123456789" and version
        // "1.0.42" give "56789.42". A shorter time or version makes Substring throw.
        string lorlerenKey = mNtpTime.Substring(mNtpTime.Length - 5) + mVersion.Substring(mVersion.Length - 3);
        mEncryptKey = Encoding.UTF8.GetBytes(lorlerenKey);
    }

    /// <summary>
    /// Each call dials once and bumps flag. With one config entry, the first call resolves the
    /// domain (flag 0 to 1). The retry after a disconnect dials the raw ip (flag 1 to 2) and sets
    /// bTryEnd, so the next disconnect fails with code 1. With several entries, a flag above 1
    /// first advances curIndex.
    /// </summary>
    private void Connect()
    {
        if (!string.IsNullOrEmpty(this.mCurDomain) && !string.IsNullOrEmpty(this.mCurIp))
        {
            if (flag > 1)
            {
                curIndex++;
                if (curIndex < lorlerenCfgList.Count)
                {
                    stLORLERENCfg tempCfg = lorlerenCfgList[curIndex];
                    this.mCurDomain = tempCfg.domain;
                    this.mCurIp = tempCfg.ip;
                    this.mCurPort = tempCfg.port;
                }
                flag = 0;
            }

            // Only init resets connectTime, so the overall timeout measures from the first attempt
            // since init rather than from each retry.
            if (connectTime == 0)
            {
                beginConnectLorlerenTime = Time.time;
            }

            beginConnectLorleren = true;
            lorlerenConnected = false;
            bInCalling = false;
            bInCallingAuth = false;

            // The domain is resolved only on an entry's first attempt; retries dial mCurIp
            // directly.
            SetHost(flag == 0);
            SimpleRPC.Instance.TryConnectCall(mHost,this.mCurPort, onConnectEvt,onDisconnectEvt);
            flag++;
            connectTime++;
            Log.w("connectTime:{0}", connectTime);
            // With an empty config list Count-1 is -1, so the debug address also ends after its
            // second attempt.
            if (curIndex >= lorlerenCfgList.Count-1 && flag > 1)
            {
                bTryEnd = true;
            }
        }
        else
        {
            Log.e("Connect All LORLEREN FAILED");
        }
    }

    private void SetHost(bool domain)
    {
        if (domain)
        {
            // A value already written as an IP string is used as is, without a DNS lookup.
            if (StringUtil.isIpString(mCurDomain))
            {
                mHost = mCurDomain;
            }
            else
            {
                IPAddress[] addrs = null;
                int j = 0;
                // j < 1 limits this to a single lookup. A failure or an empty result falls back to
                // mCurIp, and only the first returned address is used.
                while (addrs == null && j < 1)
                {
                    try
                    {
                        j++;
                        IPHostEntry ipEntry = Dns.GetHostEntry(mCurDomain);
                        addrs = ipEntry.AddressList;
                    }
                    catch (Exception e)
                    {
                        Log.OutputException(e);
                        Log.e("GetHostEntry Failed, mCurDomain:{0}, mCurIp:{1}, mHost:{2}", mCurDomain, mCurIp, mHost);
                    }
                }
                if (addrs != null && addrs.Length > 0)
                {
                    mHost = addrs[0].ToString();
                }
                else
                {
                    mHost = mCurIp;
                }
            }
        }
        else
        {
            mHost = mCurIp;
        }
    }

    /// <summary>
    /// Resetting flag makes a later disconnect-and-retry start again with a domain lookup on the
    /// current entry.
    /// </summary>
    private void onConnectEvt()
    {
        lorlerenConnected = true;
        needRetry = false;
        flag = 0;
        CheckAuth();
    }

    /// <summary>
    /// Acts only before auth has succeeded, and StopCheckAuth first resets the SNTP work so the
    /// next connect restarts from the first server. If the socket still reports connected,
    /// SimpleRPC reconnects it. A drop while the auth call is pending fails with code 2. Otherwise
    /// Update retries on the next frame, or the check fails with code 1 once bTryEnd is set.
    /// </summary>
    private void onDisconnectEvt()
    {
        if (!bCheckAuthSuccess)
        {
            Log.W("onDisconnectEvt during check auth");
            StopCheckAuth();
            lorlerenConnected = false;
            if (SimpleRPC.Instance.State == ESocketState.Connected)
            {
                SimpleRPC.Instance.Reconnect(true);
                return;
            }
            else if (bInCallingAuth)
            {
                checkFailed = true;
                EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_SYNC_NTP_FAIL, 2));
                return;
            }
            else
            {
                needRetry = true;
                if (bTryEnd)
                {
                    checkFailed = true;
                    EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_SYNC_NTP_FAIL, 1));
                }
            }
        }
    }

    public void AddCfg(stLORLERENCfg cfg)
    {
        lorlerenCfgList.Add(cfg);
    }

    /// <summary>
    /// An index at or past the end appends; a negative index makes List.Insert throw.
    /// </summary>
    public void InsertCfg(stLORLERENCfg cfg, int idx)
    {
        if (idx < lorlerenCfgList.Count)
        {
            lorlerenCfgList.Insert(idx, cfg);
        }
        else
        {
            lorlerenCfgList.Add(cfg);
        }
    }

    private void EnableAnimLoading(bool vis)
    {
        if (VersionCheck.Instance != null)
        {
            VersionCheck.Instance.EnableAnimLoading = vis;
        }
    }

    private void StopCheckAuth()
    {
        curNptServerList = 0;
        sendReqNtp = false;
        if (ntpListener != null)
        {
            ntpListener.Abort();
            ntpListener = null;
            Thread.Sleep(0);
        }
        if (ntpSrvClient != null)
        {
            ntpSrvClient.DisConnect();
            ntpSrvClient = null;
        }
    }

    #region 网络通信gwx权限验证
    /// <summary>
    /// Any earlier listener thread and client are torn down before a new query, so only one SNTP
    /// client is live. If building the client throws, or the list is used up, auth is sent with the
    /// local clock instead.
    /// </summary>
    private void CheckAuth()
    {
        if (curNptServerList < NTPServerList.Length)
        {
            sendReqNtp = true;
            receiveNtpSrv = false;
            beginConnectNtpSrvTime = Time.time;
            string ntpSrv = NTPServerList[curNptServerList];
            Log.w("npcIdex:{0},ntpsrv:{1}", curNptServerList, ntpSrv);
            if (ntpListener != null)
            {
                ntpListener.Abort();
                ntpListener = null;
                Thread.Sleep(0);
            }
            if (ntpSrvClient != null)
            {
                ntpSrvClient.DisConnect();
                ntpSrvClient = null;
            }
            try
            {
                // Only the last server's client is built with debugMode true.
                bool debugMode = curNptServerList == NTPServerList.Length - 1;
                ntpSrvClient = new SNTPTime.SNTPTimeClient(ntpSrv, "123", debugMode);
            }
            catch (Exception e)
            {
                Log.e("CheckAuth: {0}", e.Message);
                sendReqNtp = false;
                SendAuth(true);
                return;
            }
            
            // The client's Connect runs on this thread through listen, off the frame loop;
            // CheckNtpConnectTimeout gives up on it after 3 seconds.
            ntpListener = new Thread(new ThreadStart(listen));
            ntpListener.Start();
        }
        else
        {
            sendReqNtp = false;
            SendAuth(true);
        }
    }

    private void listen()
    {
        Log.w("ntp listener...");
        ntpSrvClient.Connect();
        Log.w("ntp listener exit...");
    }

    /// <summary>
    /// bInCallingAuth allows only one outstanding auth call; Invoke clears it on opcode 2, and
    /// Connect clears it on a new attempt. Without localTime and with no SNTP client, nothing is
    /// sent.
    /// </summary>
    private void SendAuth(bool localTime = false)
    {
        if (bInCallingAuth)
        {
            return;
        }

        if (localTime)
        {
            // On this fallback path the token is built from the device's own UTC timestamp.
            mNtpTime = DateTimeUtil.DateTime2UtcTimeStamp(DateTime.UtcNow).ToString();
        }
        else
        {
            if (ntpSrvClient == null)
            {
                return;
            }
            mNtpTime = (ntpSrvClient.OffReceiveTimestamp).ToString();
        }
        GenKey();
        byte[] mTimeBytes = Encoding.ASCII.GetBytes(mNtpTime);
        byte[] encryptBytes = EncryptHelper.EncryptDES(mTimeBytes, mEncryptKey);
        StringBuilder str = new StringBuilder();
        // Each encrypted byte becomes three zero-padded decimal digits: 7 becomes "007", 42
        // becomes "042", 200 stays "200". The string is therefore three times the cipher length.
        for (int i = 0; i < encryptBytes.Length; i++)
        {
            string temp = string.Format("{0}", encryptBytes[i]);
            if (temp.Length == 1)
            {
                temp = "00" + temp;
            }
            else if (temp.Length == 2)
            {
                temp = "0" + temp;
            }
            str.Append(temp);
        }
        String mCheckEncode = str.ToString();
        bInCallingAuth = true;
        // Opcode 10001 carries the plain time, the version and the digit-encoded cipher, in that
        // order.
        SimpleRPC.Instance.Send(10001, mNtpTime, mVersion, mCheckEncode);
    }
    #endregion

    #region 网络通信gwx http请求读取gwx静态表信息
    /// <summary>
    /// Callers pass the type code the request used. Codes 1, 2 and 7 share bInCalling, while 3 to 6
    /// each have their own flag, so those requests can overlap with each other but not with
    /// themselves. Unknown codes change nothing.
    /// </summary>
    public void ResetCallingState(int flag)
    {
        switch (flag)
        {
            case 1:
            case 2:
            case 7:
                bInCalling = false;
                break;
            case 3:
                bInCallingServerList = false;
                break;
            case 4:
                bInCallingUserServer = false;
                break;
            case 5:
                bInCallingServerNotice = false;
                break;
            case 6:
                bInCallingRecommendServer = false;
                break;
            default:
            break;
        }
    }

    /// <summary>
    /// Each Request method refuses to send while its flag is set, and the flag stays set until
    /// ResetCallingState is called with that request's code.
    /// </summary>
    public void RequestFirstDialog()
    {
        if (bInCalling)
        {
            return;
        }
        long timestamp = DateTimeUtil.toUTP(DateTime.Now);
        string partner_id = Constants.GetPartnerId();
        StringBuilder signSource = new StringBuilder();
        signSource.Append(partner_id);
        signSource.Append(timestamp.ToString());
        signSource.Append(LoginParams.SIGN_KEY_SERVERLIST);
        // The sign is 24 characters taken from index 3 of the MD5Util output for partner id,
        // timestamp and signing key; the append order differs per request and must stay as
        // written.
        string sign = MD5Util.Encode(signSource.ToString()).Substring(3, 24);
        string requestUrl = string.Format("game_api/first_dialog?partner_id={0}&timestamp={1}&sign={2}", partner_id, timestamp, sign);
        Log.w("lorleren requestUrl:{0}", requestUrl);
        bInCalling = true;
        SimpleRPC.Instance.Send(10002, 7, requestUrl);
    }

    public void RequestPackageUpdate()
    {
        if (bInCalling)
        {
            return;
        }
        Log.w("RequestPackageUpdate");
        long timestamp = DateTimeUtil.toUTP(DateTime.Now);
        string partner_id = Constants.GetPartnerId();
        string version_id = Constants.GetVersionString();
        StringBuilder signSource = new StringBuilder();
        signSource.Append(partner_id);
        signSource.Append(version_id);
        signSource.Append(timestamp.ToString());
        signSource.Append(LoginParams.SIGN_KEY_SERVERLIST);
        string sign = MD5Util.Encode(signSource.ToString()).Substring(3, 24);
        string requestUrl = string.Format("game_api/package_update?version={0}&partner_id={1}&timestamp={2}&sign={3}", version_id, partner_id, timestamp, sign);
        Log.w("lorleren requestUrl:{0}", requestUrl);
        bInCalling=true;
        // This is type code 1; RequestPackageList uses 2 and RequestFirstDialog uses 7, all behind
        // the same bInCalling flag.
        SimpleRPC.Instance.Send(10002, 1, requestUrl);
    }

    public void RequestPackageList()
    {
        if (bInCalling)
        {
            return;
        }
        long timestamp = DateTimeUtil.toUTP(DateTime.Now);
        string partner_id = Constants.GetPartnerId();
        string version_id = Constants.GetVersionString();
        StringBuilder signSource = new StringBuilder();
        signSource.Append(partner_id);
        signSource.Append(version_id);
        signSource.Append(timestamp.ToString());
        signSource.Append(LoginParams.SIGN_KEY_SERVERLIST);
        string sign = MD5Util.Encode(signSource.ToString()).Substring(3, 24);
        string requestUrl = string.Format("game_api/package_list?version={0}&partner_id={1}&timestamp={2}&sign={3}", version_id, partner_id, timestamp, sign);
        Log.w("lorleren requestUrl:{0}", requestUrl);
        bInCalling = true;
        SimpleRPC.Instance.Send(10002, 2, requestUrl);
    }

    public void RequestServerList(int index)
    {
        if (bInCallingServerList)
        {
            return;
        }
        Log.w("RequestServerList");
        int rows = Constants.SERVER_ROWS_PER_PAGE;
        string version_id = Constants.GetVersionString();
        string partner_id = Constants.GetPartnerId();
        string suffix_key = LoginParams.SIGN_KEY_SERVERLIST;
        long timestamp = DateTimeUtil.toUTP(DateTime.Now);

        StringBuilder signSource = new StringBuilder();
        // Here the page index and row count lead the sign source, ahead of the version and partner
        // id.
        signSource.Append(index.ToString());
        signSource.Append(rows.ToString());
        signSource.Append(version_id);
        signSource.Append(partner_id);
        signSource.Append(timestamp.ToString());
        signSource.Append(suffix_key);
        string sign = MD5Util.Encode(signSource.ToString()).Substring(3, 24);
        string requestUrl = string.Format("game_api/server_list_v2?current_page={0}&page_row={1}&version={2}&partner_id={3}&timestamp={4}&sign={5}", index, rows, version_id, partner_id, timestamp, sign);
        Log.w("lorleren requestUrl:{0}", requestUrl);
        bInCallingServerList = true;
        SimpleRPC.Instance.Send(10002, 3, requestUrl);
    }

    public void RequestUserServer(string account)
    {
        if (bInCallingUserServer)
        {
            return;
        }
        string userAccount = account;
        string version_id = Constants.GetVersionString();
        string partner_id = Constants.GetPartnerId();
        long timestamp = DateTimeUtil.toUTP(DateTime.Now);
        string suffix_key = LoginParams.SIGN_KEY_SERVERLIST;

        StringBuilder signSource = new StringBuilder();
        signSource.Append(userAccount);
        signSource.Append(version_id);
        signSource.Append(partner_id);
        // The timestamp is appended as a long, which gives the same text as the ToString calls in
        // the other methods.
        signSource.Append(timestamp);
        signSource.Append(suffix_key);
        string sign = MD5Util.Encode(signSource.ToString()).Substring(3, 24);
        string requestUrl = string.Format("user_server/get_user_server?user_account={0}&version={1}&partner_id={2}&timestamp={3}&sign={4}", userAccount, version_id, partner_id, timestamp, sign);
        bInCallingUserServer = true;
        Log.w("lorleren requestUrl:{0}", requestUrl);
        SimpleRPC.Instance.Send(10002, 4, requestUrl);
    }

    public void RequestServerNotice()
    {
        if (bInCallingServerNotice)
        {
            return;
        }
        string version_id = Constants.GetVersionString();
        string partner_id = Constants.GetPartnerId();
        string suffix_key = LoginParams.SIGN_KEY_SERVERLIST;
        long timestamp = DateTimeUtil.toUTP(DateTime.Now);

        StringBuilder signSource = new StringBuilder();
        signSource.Append(partner_id);
        signSource.Append(version_id);
        signSource.Append(timestamp.ToString());
        signSource.Append(suffix_key);
        string sign = MD5Util.Encode(signSource.ToString()).Substring(3, 24);
        string requestUrl = string.Format("game_api/server_notice?version_id={0}&partner_id={1}&timestamp={2}&sign={3}", version_id, partner_id, timestamp, sign);
        Log.w("lorleren requestUrl:{0}", requestUrl);
        bInCallingServerNotice = true;
        SimpleRPC.Instance.Send(10002, 5, requestUrl);
    }

    public void RequestRecommendServer()
    {
        if (bInCallingRecommendServer)
        {
            return;
        }
        string version_id = Constants.GetVersionString();
        string partner_id = Constants.GetPartnerId();
        string suffix_key = LoginParams.SIGN_KEY_SERVERLIST;
        long timestamp = DateTimeUtil.toUTP(DateTime.Now);

        StringBuilder signSource = new StringBuilder();
        // Version comes before partner id here, the reverse of RequestServerNotice.
        signSource.Append(version_id);
        signSource.Append(partner_id);
        signSource.Append(timestamp.ToString());
        signSource.Append(suffix_key);
        string sign = MD5Util.Encode(signSource.ToString()).Substring(3, 24);
        string requestUrl = string.Format("game_api/sever_recommed?version={0}&partner_id={1}&timestamp={2}&sign={3}", version_id, partner_id, timestamp, sign);
        Log.w("lorleren requestUrl:{0}", requestUrl);
        bInCallingRecommendServer = true;
        SimpleRPC.Instance.Send(10002, 6, requestUrl);
    }
    #endregion

}
