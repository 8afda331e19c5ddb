/*
 * Runs the startup update check for a Unity client. It prepares the local patch directory and
 * merges the asset mapping shipped with the build with the one saved in persistent storage. It
 * then asks a version service whether a forced app update or an asset patch is needed, downloads
 * changed files and finally loads the "init" scene. Start must run first: it allocates the version
 * dictionaries and chains CheckSysConfig, CopySysConfig2Persistent and MergeAssetsMappingFile,
 * which sets bReady. StartUpdate then picks either the event-driven flow through LORLERENDataMgr
 * or the coroutine CheckingVersion flow, and both end in UpdateAssetMapping. Update polls network
 * state, timeouts and the download queue each frame, and finished files are kept in a record file
 * so an interrupted patch can resume against the same server version.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

using MeltaNo;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// One scene component; Start stores it in s_Instance, and every dialog reuses one prompt panel
/// whose OK and Cancel listeners are replaced by each dialog helper.
/// </summary>
public class VersionCheck : MonoBehaviour
{
	// 正式环境地址
	public static string SERVER_RES_URL = "http://updates.example:3000/poc_api/game_api/package?filename=client/assetbundle_android/";
	/// <summary>
	/// Opened by OnClickForceUpdate; overwritten by update_url in the coroutine flow or by the
	/// second value of the package-update event.
	/// </summary>
	public static string FORCE_DOWNLOAD_URL = "http://updates.example:3000/poc_api/game_api/package?filename=client/poc.apk";

	/// <summary>
	/// Per-partner settings keyed by PARTNER_ID; StartUpdate reads it only when it is non-null and
	/// falls back to the "000" entry for unknown ids.
	/// </summary>
	public static JSONObject channels;

	/// <summary>
	/// Dialog texts start with these defaults and are replaced by localized strings when Translate
	/// runs from StartUpdate.
	/// </summary>
	protected static string LABEL_CANCEL = "cancel";
	protected static string LABEL_LATE = "Come again later";
	protected static string LABEL_RETRY = "Try again";
	protected static string LABEL_OK = "Confirm";
	protected static string LABEL_UPDATE = "Continue";
	protected static string LABEL_FORCEUPDATE = "Go to download";

	protected static string DLG_TITLE_ASSETSUPDATE = "Resource bundle update";
	protected static string DLG_TITLE_FORCEUPDATE = "Game update";
    /// <summary>
    /// {0} receives the total patch size from ConvertSize; this text is shown only when the device
    /// is not on Wi-Fi.
    /// </summary>
    protected static string DLG_CONTENT_ASSETSUPDATE = "The patch of version update is {0},\n\u00A0You are not connected to WIFI now. Update with mobile network may have some mobile fees, continue?";
	protected static string NET_WARNING_TITLE = "Update timed out";
    protected static string NET_ERRORMESSAGE = "Network\u00A0is unstable now. Please check the network connection and re-enter the game";
    protected static string DLG_CONTENT_FORCEUPDATE = "The current version has been updated. Please download the latest version";
    protected static string NET_ERROR_NOT_FOUND = "Update info acquiring timed out. Try again after checking the network";

	protected static string NET_GWXERRORMSG = "Network unstable. Please re-start the game";
	protected static string NET_CheckAuth_FAILED = "Network unstable. Gateway server authentication failed";

	protected static string DLG_CONTENT_UPDATE_RESTART = "Updated. You need to re-start the game";

	public Transform mPageBody;
	public Transform mSplash;

	// 下载的资源目录  
	private string RES_DIR = "android/";
	/// <summary>
	/// Patch directory plus Common.s_AssetsMappingPkgName; the merge step reads this file and
	/// SaveAssetingmapFile rewrites it.
	/// </summary>
	private string mLocalAssetMappingPath;
	/// <summary>
	/// Persistent patch root, always ending in "/", so file names are appended to it directly.
	/// </summary>
	private string mLocalPatchResPath;
	/// <summary>
	/// Build-bundled asset location from Platform.BaseAssetBundleUrl, used as a URL for WWW rather
	/// than as a file path.
	/// </summary>
	private string mLocalDefaultResPath;

	// 保存本地assetmapping.asset
	private Dictionary<string, string> mLocalResVersion;
	// 保存远端assetsmapping.asset 
	private Dictionary<string, string> mServerResVersion;
	// 资源文件的位置
	private Dictionary<string, uint> mLocalResLocation;
	// 文件大小
	private Dictionary<string, long> mServerFileSizeDict;
	// 已经下载文件
	private Dictionary<string, string> mDownloadedFiles = new Dictionary<string, string>();
	// 待更新的文件
	private Stack<string> mNeedDownloadFiles;
	// 下载文件出错
	private Stack<string> mDownloadErrorFiles;

	/// <summary>
	/// Number of files queued when the patch starts; completion is detected when downloaded plus
	/// failed counts reach it.
	/// </summary>
	private int mTotalNeedDownCount;
	/// <summary>
	/// Successful downloads accumulate across retry rounds while mDownloadedErrorCount is reset
	/// each round, so their sum still meets mTotalNeedDownCount after a retry.
	/// </summary>
	private int mDownloadedCount;
	private int mDownloadedErrorCount;
	private int mRetryTimes;
	/// <summary>
	/// Raw server mapping text, kept until the patch completes, then written by SaveAssetingmapFile
	/// and cleared.
	/// </summary>
	private string mServerContent = string.Empty;

	/// <summary>
	/// Sum of the server-listed sizes of finished files, not of bytes actually received; drives the
	/// progress labels.
	/// </summary>
	private long mDownloadedFileSize;
	/// <summary>
	/// Total size to fetch, computed by CheckABFile; the percent label divides by it.
	/// </summary>
	private long downloadSize;
	/// <summary>
	/// With a value of 1, a failed round is retried once before the error dialog appears.
	/// </summary>
	private int mMaxRetryTimes = 1;

	/// <summary>
	/// Set when the server marks the app as needing a new package; a failed mapping download then
	/// leads to the force-update dialog instead of entering the game.
	/// </summary>
	private bool bForceUpdate;

	// 检查是否要重新下载        
	private GameObject mPromptGo;
	private GameObject mProgressGo;
	// 动画loading
	private GameObject mAnimLoading;
	private Button mOkBtn;
	private Button mCancelBtn;
	private Text mOkBtnText;
	private Text mTitleText;
	private Text mTipsText;

	private Text mVersionText;
	private Text mDownloadSizeLbl;
	private Text mDownloadPercentLbl;

	// 当前最新版版本id
	private string mLocalVersion = string.Empty;
	// 服务器最新版本id
	private string mServerVersion = string.Empty;
	private string mDownloadSizeText = string.Empty;
	/// <summary>
	/// Starts as Wi-Fi; StartUpdate and the once-per-second poll in Update overwrite it.
	/// </summary>
	private eNetType mNetType = eNetType.NetType_WIFI;

	/// <summary>
	/// Resume record inside the patch directory: the first line is the server version, then one
	/// "name:version" line per finished file.
	/// </summary>
	const string mRecordDownloadFileName = "record_download.txt";

	/// <summary>
	/// Overwrites the static dialog texts with MLManager lookups; because they are static, the
	/// result is shared by every instance and lasts until the next call.
	/// </summary>
	public void Translate()
	{
		Log.W("=====version check translate");

		LABEL_CANCEL = MLManager.GetString("MSG_LABEL_CANCEL");
		LABEL_LATE = MLManager.GetString("MSG_LABEL_LATE");
		LABEL_RETRY = MLManager.GetString("MSG_LABEL_RETRY");
		LABEL_OK = MLManager.GetString("MSG_LABEL_OK");
		LABEL_UPDATE = MLManager.GetString("MSG_LABEL_UPDATE");
		LABEL_FORCEUPDATE = MLManager.GetString("MSG_LABEL_FORCEUPDATE");

		DLG_TITLE_ASSETSUPDATE = MLManager.GetString("MSG_DLG_TITLE_ASSETSUPDATE");
		DLG_TITLE_FORCEUPDATE = MLManager.GetString("MSG_DLG_TITLE_FORCEUPDATE");

		DLG_CONTENT_ASSETSUPDATE = MLManager.GetString("MSG_DLG_CONTENT_ASSETSUPDATE");
		NET_WARNING_TITLE = MLManager.GetString("MSG_NET_WARNING_TITLE");
		NET_ERRORMESSAGE = MLManager.GetString("MSG_NET_ERRORMESSAGE");
		DLG_CONTENT_FORCEUPDATE = MLManager.GetString("MSG_DLG_CONTENT_FORCEUPDATE");
		NET_ERROR_NOT_FOUND = MLManager.GetString("MSG_NET_ERROR_NOT_FOUND");
		NET_GWXERRORMSG = MLManager.GetString("MSG_NET_GWXERRORMSG");
		NET_CheckAuth_FAILED = MLManager.GetString("MSG_NET_CheckAuth_FAILED");

		DLG_CONTENT_UPDATE_RESTART = MLManager.GetString("MSG_DLG_CONTENT_UPDATE_RESTART");

		Log.W("=====LABEL_CANCEL:{0}", LABEL_CANCEL);
	}

	public string ServerVersion
	{
		get { return mServerVersion; }
	}

	public string LocalVersion
	{
		get { return mLocalVersion; }
	}

	// 对外接口
	public void StartUpdate()
	{
		// Activates the UI camera and event system children so the dialogs can be seen and
		// clicked.
		Transform mainTransform = transform.Find("UICamera");
		GameObject mainCameraGo = mainTransform.gameObject;
		mainCameraGo.SetActive(true);

		Transform mainEventTransform = transform.Find("EventSystem");
		GameObject mainEventGoGo = mainEventTransform.gameObject;
		mainEventGoGo.SetActive(true);

		TPUnityProtocol.Instance.Initialize();

		// Partner id "1" means the real channel comes from the SDK: the "platform1" entry of its
		// platform list becomes the current platform and is mapped to a channel number, and an
		// empty list falls back to "000".
		if (ChannelsConfig.PARTNER_ID == "1")
		{
			string strPlatforms = AlrelixSDK.Instance.getAllPlatforms();
			Log.w("platforms:{0}", strPlatforms);

			JSONObject objPlatform = new JSONObject(strPlatforms);
			if (objPlatform != null && objPlatform.Count > 0)
			{
				GameMgr.s_CurPlatform = objPlatform.GetField("platform1").str;

				ChannelsConfig.PARTNER_ID = AlrelixSDK.Instance.channelType(GameMgr.s_CurPlatform).ToString();

				Log.w("ChannelsConfig.PARTNER_ID:{0}", ChannelsConfig.PARTNER_ID);
			}
			else
			{
				ChannelsConfig.PARTNER_ID = "000";
			}
		}

		// An id missing from the channel table is replaced by "000", so the second HasField check
		// fails only if the table has no "000" entry either.
		if (channels != null)
		{
			if (!channels.HasField(ChannelsConfig.PARTNER_ID))
			{
				ChannelsConfig.PARTNER_ID = "000";
			}

			if (channels.HasField(ChannelsConfig.PARTNER_ID))
			{
				JSONObject partnerConfig = channels.GetField(ChannelsConfig.PARTNER_ID);
				if (partnerConfig.HasField("ServerType"))
				{
					ChannelsConfig.SERVER_TYPE = partnerConfig.GetField("ServerType").str;
				}
				if (partnerConfig.HasField("Version"))
				{
					ChannelsConfig.VERSION_ASSETBUNDLE = partnerConfig.GetField("Version").str;
				}
				if (partnerConfig.HasField("UseQQWX"))
				{
					ChannelsConfig.s_UseQQWXLogin = partnerConfig.GetField("UseQQWX").b;
				}
				if (partnerConfig.HasField("SdkTools"))
				{
					// The numeric JSON value is truncated to int before the enum cast.
					ChannelsConfig.SDK_TOOLS = (eSdkTools)((int)partnerConfig.GetField("SdkTools").n);
				}

				if (partnerConfig.HasField("CallExcharge"))
				{
					ChannelsConfig.s_CallExcharge = partnerConfig.GetField("CallExcharge").b;
				}

				if (partnerConfig.HasField("UseSDKQuit"))
				{
					ChannelsConfig.s_UseSDKQuit = partnerConfig.GetField("UseSDKQuit").b;
				}
			}
		}

		// Translate runs after channel setup and before any dialog can be shown by the network
		// check below.
		Translate();
		Log.w("Partner_id:{0},Server_Type:{1},Version:{2},UseQQWX:{3},SdkTools:{4}，callExcharge:{5}", ChannelsConfig.PARTNER_ID,
			ChannelsConfig.SERVER_TYPE, ChannelsConfig.VERSION_ASSETBUNDLE, ChannelsConfig.s_UseQQWXLogin,
			ChannelsConfig.SDK_TOOLS, ChannelsConfig.s_CallExcharge);

		// Starts the one-second network poll interval from now.
		mLastCheckNetworkTime = Time.time;

		mNetType = DeviceInfo.GetNetType();
		// With no connection the error dialog is shown and no version check starts; its OK button
		// quits.
		if (mNetType == eNetType.NetType_None)
		{
			OnNetworkError(NET_ERRORMESSAGE);
		}
		else
		{
			// Mobile-data state later decides whether a confirmation dialog appears before a patch
			// download.
			mIsWifiState = mNetType == eNetType.NetType_WIFI;

			// Constants.NEW_CHECKINGVERSION selects the event-driven flow; otherwise the coroutine
			// flow runs and is kept in checkCo so CheckOssTimeout can stop it.
			if (Constants.NEW_CHECKINGVERSION)
			{
				NewCheckingVersion();
			}
			else
			{
				checkCo = StartCoroutine(CheckingVersion());
			}
		}
	}


	private bool mIsWifiState = false;
	private float mLastCheckNetworkTime = 0.0f;

#region 新的登陆流程

	/// <summary>
	/// Current request of the coroutine flow; CheckOssTimeout releases it when the first request
	/// overruns.
	/// </summary>
	private WWW httpReq;
	private float mBeginReqTime = 0;
	/// <summary>
	/// bReqFinished ends timeout watching once the first response arrives; bPopupAccessTimeout
	/// keeps the timeout dialog and the mapping timeout from firing again.
	/// </summary>
	private bool bReqFinished = false;
	private bool bPopupAccessTimeout = false;

	/// <summary>
	/// Pause and focus flags from Unity callbacks; together with bOpenUrl they detect a return from
	/// the opened download page.
	/// </summary>
	private bool bPause;
	private bool bFocusState;
	private bool bOpenUrl;

	/// <summary>
	/// Watchdog start times for the three event-flow stages; -1 means not waiting, and Update
	/// retries a stage 5 seconds after its time.
	/// </summary>
	private float mWaitingCheckAuthTime = -1f;
	private float mWaitingPackageUpdateTime = -1f;
	private float mWaitingPackageListTime = -1f;

	/// <summary>
	/// Reusable 256 KB receive buffers for DownloadFileRequest.
	/// </summary>
	private List<byte[]> m_BufferPools = new List<byte[]>();
	private bool mbCheckFirstDialog = true;
	// 是否Ready、是否启动动画
	public bool bReady = false;
	private bool bEnableAnimLoading = false;

	/// <summary>
	/// checkCo holds the coroutine flow; downloadAssetmappingCo holds the mapping download started
	/// by the event flow and watched by CheckFetchAssetmappingTimeout.
	/// </summary>
	private Coroutine checkCo;
	private Coroutine downloadAssetmappingCo;

	public string ClientInternetIP
	{
		get { return m_LocalInternetIp; }
		// Null or empty values are ignored, so the last non-empty address, or the loopback
		// default, is kept.
		set
		{
			if (!string.IsNullOrEmpty (value))
			{
				m_LocalInternetIp = value;
			}
		}
	}
	private string m_LocalInternetIp = "127.0.0.1";

	/// <summary>
	/// Stores the pause state for OnApplicationFocus.
	/// </summary>
	void OnApplicationPause(bool pauseStatus)
	{
		bPause = pauseStatus;
	}

	/// <summary>
	/// Seconds the first coroutine-flow request may take before the retry dialog appears.
	/// </summary>
	private const float m_TimeoutThreshold = 3.0f;

	/// <summary>
	/// After the download page has been opened, regaining focus while the pause flag is still set
	/// reloads the "sdk" scene.
	/// </summary>
	void OnApplicationFocus(bool bFocus)
	{
		bFocusState = bFocus;
		if (bPause && bOpenUrl)
		{
			if (bFocus)
			{
				Log.w("Load Splash");
				SceneManager.LoadScene("sdk");
			}
		}
	}

	public static VersionCheck Instance
	{
		get { return s_Instance; }
	}

	public string LocalAssetMappingPath
	{
		get { return mLocalAssetMappingPath; }
	}

	public string LocalPatchResPath
	{
		get { return mLocalPatchResPath; }
	}

	protected static VersionCheck s_Instance = null;
	/// <summary>
	/// The setter touches the loading animation only when the value changes, and only if the object
	/// was found in Start.
	/// </summary>
	public bool EnableAnimLoading
	{
		get { return bEnableAnimLoading; }
		set
		{
			if (bEnableAnimLoading != value)
			{
				bEnableAnimLoading = value;

				if (mAnimLoading != null)
				{
					mAnimLoading.SetActive(bEnableAnimLoading);
				}
			}
		}
	}

	public bool Ready
	{
		get { return bReady; }
	}

	/// <summary>
	/// When QuickSdk is set, its status alone decides; otherwise the result is true unless QuameVo
	/// is set, in which case that SDK's status must be positive.
	/// </summary>
	public bool InitSdkOk
	{
		get
		{
			if (ChannelsConfig.QuickSdk)
			{
				return QuickSDKEventHandle.Instance.SDKStatus > 0;
			}
			return !ChannelsConfig.QuameVo || QuameVoEventHandle.Instance.SDKStatus > 0;
		}
	}

	/// <summary>
	/// Unity calls Start before the first Update, so the dictionaries and paths exist before Update
	/// starts polling the download task.
	/// </summary>
	void Start()
	{
		s_Instance = this;

		string result = TPUnityProtocol.Instance.GetCurrentUIDevce();
		// On this device name, landscape-right autorotation is turned off.
		if (result == "iPhone X")
		{
			Screen.autorotateToLandscapeRight = false;
		}

		// Platform is initialized before DocumentPath and BaseAssetBundleUrl are read below.
		Platform.Initialize();

		mLocalPatchResPath = Platform.DocumentPath + "/Patch/";
		// The patch root is created up front because downloads, the record file and the mapping
		// file are all written under it.
		if (!Directory.Exists(mLocalPatchResPath))
		{
			Directory.CreateDirectory(mLocalPatchResPath);
		}

		TPUnityProtocol.Instance.NobackupPatch(mLocalPatchResPath);

		mLocalDefaultResPath = Platform.BaseAssetBundleUrl + "/";

		// UI nodes are looked up by fixed child names; the prompt and progress panels start hidden
		// and the loading animation follows bEnableAnimLoading.
		if (mPageBody != null)
		{
			Transform tf = mPageBody.Find("UpdatePrompt");
			if (tf != null)
			{
				mPromptGo = tf.gameObject;
			}

			tf = mPageBody.Find("UpdateProgress");
			if (tf != null)
			{
				mProgressGo = tf.gameObject;
			}

			tf = mPageBody.Find("AnimeLoading");
			if (tf != null)
			{
				mAnimLoading = tf.gameObject;
			}

			tf = mPageBody.Find("ImgBlack");
			if (tf != null)
			{
				tf.gameObject.SetActive(false);
			}

			mPromptGo.SetActive(false);
			mProgressGo.SetActive(false);

			if (mAnimLoading != null)
			{
				mAnimLoading.SetActive(bEnableAnimLoading);
			}
		}

		mLocalAssetMappingPath = mLocalPatchResPath + Common.s_AssetsMappingPkgName;

		mLocalResVersion = new Dictionary<string, string>();
		mLocalResLocation = new Dictionary<string, uint>();
		mServerResVersion = new Dictionary<string, string>();
		mServerFileSizeDict = new Dictionary<string, long>();
		// This stack is shared: CheckSysConfig first fills it with sysconfig files to copy, and
		// only after that chain has emptied it does CheckABFile fill it with patch files.
		mNeedDownloadFiles = new Stack<string>();

		// Registers the event handlers, then starts the sysconfig copy chain that ends in the
		// mapping merge.
		Init();
	}

	/// <summary>
	/// Drives every timed part of the class each frame; the network poll refreshes mNetType before
	/// UpdateDownloadTask reads it.
	/// </summary>
	void Update()
	{
		// 检查网络可用性
		if ((Time.time - mLastCheckNetworkTime) >= 1.0f)
		{
			// When the connection drops, finished files are saved to the record so a later run can
			// skip them, and the quit-only error dialog is shown; this repeats every second while
			// offline.
			mNetType = DeviceInfo.GetNetType();
			if (mNetType == eNetType.NetType_None)
			{
				SaveDownloadedFile(mServerVersion);
				OnNetworkError(NET_ERRORMESSAGE);
			}

			mLastCheckNetworkTime = Time.time;
		}

		// UpdateDownloadTask does nothing until DownloadAssets sets mBeginDownloadTask.
		UpdateDownloadTask();
		CheckOssTimeout();

		CheckFetchAssetmappingTimeout();

		LORLERENDataMgr.Instance.Update();
		LORLERENDataMgr.Instance.CheckLorlerenConnectTimeout();

		// Only one stage watchdog fires per frame because of the else-if chain, and each clears
		// its time to -1 so it triggers once per wait.
		if (mWaitingCheckAuthTime > 0f && Time.realtimeSinceStartup > mWaitingCheckAuthTime+5f)
		{
			Log.W("WaitingCheckAuthTime timeout!");
			mWaitingCheckAuthTime = -1f;
			RetryLorlerenPackageInfo();
		}
		else if (mWaitingPackageUpdateTime > 0f && Time.realtimeSinceStartup > mWaitingPackageUpdateTime + 5f)
		{
			Log.W("WaitingPackageUpdateTime timeout!");
			mWaitingPackageUpdateTime = -1f; 
			RetryLorlerenPackageInfo();
		}
		else if (mWaitingPackageListTime > 0f && Time.realtimeSinceStartup > mWaitingPackageListTime + 5f)
		{
			Log.W("WaitingPackageListTime timeout!");
			mWaitingPackageListTime = -1f;
			RetryLorlerenPackageInfo();
		}
	}

	private int mRetryLorlerenPackageInfoTimes = 0;
	/// <summary>
	/// Restarts the event flow from auth and shows the loading animation; once more than 10 retries
	/// have been counted across all stages, the quit-only error dialog is shown instead.
	/// </summary>
	private void RetryLorlerenPackageInfo()
	{
		mRetryLorlerenPackageInfoTimes ++;
		if (mRetryLorlerenPackageInfoTimes > 10)
		{
			OnNetworkError(NET_ERRORMESSAGE);
			return;
		}

		LORLERENDataMgr.Instance.Reset();
		LORLERENDataMgr.Instance.init(Constants.GetVersionString());
		EnableAnimLoading = true;
	}

	/// <summary>
	/// Watches only the first request of CheckingVersion; at 3 seconds it stops the coroutine,
	/// releases the request and shows the retry dialog once.
	/// </summary>
	private void CheckOssTimeout()
	{
		if (bReqFinished || bPopupAccessTimeout)
			return;

		if (checkCo == null)
			return;

		float fTimeSpan = Time.time - mBeginReqTime;
		if (fTimeSpan >= m_TimeoutThreshold)
		{
			StopCoroutine(checkCo);
			checkCo = null;
			if (httpReq != null)
			{
				ConfigData.ReleaseWWW(httpReq);
			}
			OnRetryNetWork(NET_ERRORMESSAGE);
			bPopupAccessTimeout = true;
		}
	}

	private float fBeginDownloadAssetmappingTime = 0f;
	private bool bRequestAssetMapping = false;

	/// <summary>
	/// Gives the event flow's mapping download 4 seconds; on expiry the coroutine is stopped and
	/// the game is entered without patching.
	/// </summary>
	private void CheckFetchAssetmappingTimeout()
	{
		if (!bRequestAssetMapping || bPopupAccessTimeout)
			return;

		if (downloadAssetmappingCo == null)
			return;

		float fTimeSpan = Time.time - fBeginDownloadAssetmappingTime;

		if (fTimeSpan > 4f)
		{
			if(downloadAssetmappingCo != null)
			{
				StopCoroutine(downloadAssetmappingCo);
				downloadAssetmappingCo = null;
			}

			DoCheckingEnding();
		}
	}

	private bool mBeginDownloadTask = false;
	private int mCurrentDownloadFileCount;

	/// <summary>
	/// Runs the patch queue: each frame it tops up to conNum parallel downloads, and once the queue
	/// is empty and every file has finished or failed, it completes or starts a retry round.
	/// </summary>
	private void UpdateDownloadTask()
	{
		if (!mBeginDownloadTask)
			return;

		if (mNeedDownloadFiles.Count == 0)
		{
			// Example: 10 files, 8 finish and 2 fail; with no retry used, the 2 are pushed back
			// and DownloadAssets resets the failure count, so after both succeed 10 + 0 = 10 and
			// the patch completes.
			if ((mDownloadedCount + mDownloadedErrorCount) == mTotalNeedDownCount)
			{
				mBeginDownloadTask = false;
				if (mDownloadedErrorCount == 0)
				{
					// The server mapping is written first, which also deletes the record file, so
					// the next start sees the new version.
					SaveAssetingmapFile(mServerContent);
					DoCheckingEnding();
					SubmitGameInfo("update_complete", string.Empty);
				}
				else
				{
					// Once retries are used up, finished files are recorded for resume and the
					// quit-only error dialog appears.
					if (mRetryTimes >= mMaxRetryTimes)
					{
						SaveDownloadedFile(mServerVersion);
						OnNetworkError(NET_ERRORMESSAGE);
					}
					else
					{
						while (mDownloadErrorFiles.Count > 0)
						{
							mNeedDownloadFiles.Push(mDownloadErrorFiles.Pop());
						}
						mRetryTimes++;
						DownloadAssets();
					}
				}
			}

			return;
		}

		// 没有网络啥也不做
		if (mNetType == eNetType.NetType_None)
			return;

		// mCurrentDownloadFileCount goes down on both download outcomes, keeping at most conNum
		// requests in flight. A name missing from the server map gets an empty version in its URL.
		while (mCurrentDownloadFileCount < conNum && mNeedDownloadFiles.Count > 0)
		{
			mCurrentDownloadFileCount ++;
			string fileName = mNeedDownloadFiles.Pop();
			string version = string.Empty;
			mServerResVersion.TryGetValue(fileName, out version);
			string url = SERVER_RES_URL + fileName + "." + version;
			StartCoroutine(DownloadFile(fileName, url, true, null));
		}
	}

	/// <summary>
	/// Maximum number of parallel patch downloads.
	/// </summary>
	private const int conNum = 6;

	/// <summary>
	/// Escape opens a quit confirmation only when no prompt is showing; OK saves resume data and
	/// quits, and Cancel hides the prompt.
	/// </summary>
	void CheckInput()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (!mPromptGo.gameObject.activeSelf)
			{
				FillPromptContent("提示", "确定退出游戏?", LABEL_OK);

				if (mOkBtn != null)
				{
					mOkBtn.interactable = true;
					mOkBtn.onClick.AddListener(OnCheckInputEscape);
				}

				if (mCancelBtn != null)
				{
					SetCancelBtnLabel(LABEL_CANCEL);
					mCancelBtn.gameObject.SetActive(true);
					mCancelBtn.interactable = true;
					mCancelBtn.onClick.AddListener(OnCancelEscape);
				}
			}
		}
	}

	/// <summary>
	/// Resume data is written only once a server version is known.
	/// </summary>
	void OnCheckInputEscape()
	{
		mOkBtn.onClick.RemoveAllListeners();
		if (mServerVersion != string.Empty)
		{
			SaveDownloadedFile(mServerVersion);
		}
		OnQuitGame();
	}

	void OnCancelEscape()
	{
		mCancelBtn.onClick.RemoveAllListeners();
		mPromptGo.gameObject.SetActive(false);
	}

	/// <summary>
	/// Final step of every successful or skipped check. On Android, when the merge step deleted a
	/// code-update file (has_csupdate), the user must restart, so OK quits instead of loading the
	/// game.
	/// </summary>
	public void DoCheckingEnding()
	{
		if (Application.platform == RuntimePlatform.Android && AssetUtils.has_csupdate)
		{
			FillPromptContent(DLG_CONTENT_UPDATE_RESTART, DLG_TITLE_FORCEUPDATE, LABEL_OK);
			if (mOkBtn != null)
			{
				mOkBtn.interactable = true;
				Vector3 pos = mOkBtn.transform.localPosition;
				pos.x = 0;
				mOkBtn.transform.localPosition = pos;

				mOkBtn.onClick.RemoveAllListeners();
				mOkBtn.onClick.AddListener(OnQuitGame);
			}

			if (mCancelBtn != null)
			{
				mCancelBtn.gameObject.SetActive(false);
			}
		}
		else
		{
			// Buffers and event handlers are released before the scene change.
			CleanDownloadBuffer();

			//强制更新由于切场景moonloader和http:Request会导致崩溃
			UnRegisterEvent();

			SceneManager.LoadScene("init");
		}
	}

	/// <summary>
	/// Shows the shared prompt and fills its texts. Buttons and labels are found under fixed names
	/// on first use and cached, so later dialogs reuse them; callers must still replace the button
	/// listeners themselves.
	/// </summary>
	void FillPromptContent(string title, string error, string btnLabel)
	{
		if (mPromptGo != null)
		{
			mPageBody.gameObject.SetActive(true);
			mPromptGo.SetActive(true);

			if (mOkBtn == null)
			{
				Transform tf = mPromptGo.transform.Find("BtnOk");
				if (tf != null)
				{
					mOkBtn = tf.GetComponent<Button>();
					mOkBtnText = mOkBtn.transform.Find("Text").GetComponent<Text>();
				}
			}

			if (mCancelBtn == null)
			{
				Transform tf = mPromptGo.transform.Find("BtnCancel");
				if (tf != null)
				{
					mCancelBtn = tf.GetComponent<Button>();
				}
			}

			if (mTitleText == null)
			{
				Transform tf = mPromptGo.transform.Find("LblTitle");
				if (tf != null)
				{
					mTitleText = tf.GetComponent<Text>();
				}
			}

			if (mTipsText == null)
			{
				Transform tf = mPromptGo.transform.Find("LblContent");
				if (tf != null)
				{
					mTipsText = tf.GetComponent<Text>();
				}
			}

			mTitleText.text = title;
			mTipsText.text = error;
			mOkBtnText.text = btnLabel;
		}
	}

	/// <summary>
	/// Quit-only error: OK is centred (x = 0) and its earlier listeners are replaced with quit, and
	/// Cancel is hidden.
	/// </summary>
	void OnNetworkError(string error)
	{
		FillPromptContent(NET_WARNING_TITLE, error, LABEL_OK);
		if (mOkBtn != null)
		{
			mOkBtn.interactable = true;
			Vector3 pos = mOkBtn.transform.localPosition;
			pos.x = 0;
			mOkBtn.transform.localPosition = pos;

			mOkBtn.onClick.RemoveAllListeners();
			mOkBtn.onClick.AddListener(OnQuitGame);
		}

		if (mCancelBtn != null)
		{
			mCancelBtn.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Same layout as OnNetworkError, but OK restarts the event-driven check.
	/// </summary>
	void OnRetryLorlerenConnect(string error)
	{
		FillPromptContent(NET_WARNING_TITLE, error, LABEL_OK);
		if (mOkBtn != null)
		{
			mOkBtn.interactable = true;
			Vector3 pos = mOkBtn.transform.localPosition;
			pos.x = 0;
			mOkBtn.transform.localPosition = pos;

			mOkBtn.onClick.RemoveAllListeners();
			mOkBtn.onClick.AddListener(OnRetryNewCheckingVersion);
		}

		if (mCancelBtn != null)
		{
			mCancelBtn.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Timeout dialog for the coroutine flow: OK quits, and Cancel, relabelled to retry, starts
	/// CheckingVersion again.
	/// </summary>
	void OnRetryNetWork(string error)
	{
		FillPromptContent(NET_WARNING_TITLE, error, LABEL_OK);
		if (mOkBtn != null)
		{
			mOkBtn.interactable = true;
			mOkBtn.onClick.RemoveAllListeners();
			mOkBtn.onClick.AddListener(OnQuitGame);
		}
		if (mCancelBtn != null)
		{
			SetCancelBtnLabel(LABEL_RETRY);
			mCancelBtn.gameObject.SetActive(true);
			mCancelBtn.interactable = true;
			mCancelBtn.onClick.RemoveAllListeners();
			mCancelBtn.onClick.AddListener(OnRetryCheckversion);
		}
	}

	/// <summary>
	/// Mobile-data confirmation before a patch: OK starts the download and Cancel quits.
	/// </summary>
	void OnAssetsUpdate(string content)
	{
		FillPromptContent(DLG_TITLE_ASSETSUPDATE, content, LABEL_UPDATE);
		if (mOkBtn != null)
		{
			mOkBtn.interactable = true;
			mOkBtn.onClick.RemoveAllListeners();
			mOkBtn.onClick.AddListener(OnClickAssetsUpdate);
		}
		if (mCancelBtn != null)
		{
			SetCancelBtnLabel(LABEL_LATE);
			mCancelBtn.gameObject.SetActive(true);
			mCancelBtn.interactable = true;
			mCancelBtn.onClick.RemoveAllListeners();
			mCancelBtn.onClick.AddListener(OnQuitGame);
		}
	}

	/// <summary>
	/// OK is disabled after the first click so the download cannot be started twice.
	/// </summary>
	void OnClickAssetsUpdate()
	{
		mOkBtn.onClick.RemoveAllListeners();
		mOkBtn.interactable = false;

		ShowProgressUI();
		DownloadAssets();
	}


	/// <summary>
	/// Hides the prompt and shows progress; the labels are cached the first time, and the version
	/// label text is set only then.
	/// </summary>
	void ShowProgressUI()
	{
		if (mPromptGo != null)
		{
			mPromptGo.SetActive(false);
		}

		if (mProgressGo != null)
		{
			if (!mPageBody.gameObject.activeSelf)
			{
				mPageBody.gameObject.SetActive(true);
			}

			if (mVersionText == null)
			{
				Transform tf = mProgressGo.transform.Find("Lblversion");
				if (tf != null)
				{
					mVersionText = tf.GetComponent<Text>();
				}

				mVersionText.text = "下一版本:" + mServerVersion;
			}

			if (mDownloadSizeLbl == null)
			{
				Transform tf = mProgressGo.transform.Find("UpdateUIPage/GrpProgress/Progress");
				if (tf != null)
				{
					mDownloadSizeLbl = tf.GetComponent<Text>();
				}
			}

			if (mDownloadPercentLbl == null)
			{
				Transform tf = mProgressGo.transform.Find("UpdateUIPage/GrpProgress/Percent");
				if (tf != null)
				{
					mDownloadPercentLbl = tf.GetComponent<Text>();
				}
			}

			mProgressGo.SetActive(true);
		}
	}

	// 更新进度
	void OnProgress()
	{
		// Shows downloaded size over total size, both formatted by ConvertSize.
		if (mDownloadSizeLbl != null)
		{
			// 已经下载文件
			string downloadFileSize = ConvertSize(mDownloadedFileSize);
			mDownloadSizeLbl.text = string.Format("({0}/{1})", downloadFileSize, mDownloadSizeText);
		}

		if (mDownloadPercentLbl != null)
		{
			// Integer percent of server-listed sizes; for example, 3 MB of 12 MB gives 25%.
			mDownloadPercentLbl.text = string.Format("{0}%", (mDownloadedFileSize * 100) / downloadSize);
		}
	}

	void Init()
	{
		RegisterEvent();
		CheckSysConfig();

		Log.w("Init ok");
	}

	/// <summary>
	/// Handlers for the event flow; UnRegisterEvent removes the same set before a scene change or
	/// quit.
	/// </summary>
	private void RegisterEvent()
	{
		EventMgr.Instance.AddEventListener(GameEventIDs.EID_GET_CHECK_RES_FAIL, OnGetCheckResFail);
		EventMgr.Instance.AddEventListener(GameEventIDs.EID_CHECK_PACKAGE_UPDATE_OK, OnCheckPkgUpdateOk);
		EventMgr.Instance.AddEventListener(GameEventIDs.EID_CHECK_PACKAGE_LIST_OK, OnCheckPkgListOk);
		EventMgr.Instance.AddEventListener(GameEventIDs.EID_CHECK_AUTH, OnCheckAuth);
		EventMgr.Instance.AddEventListener(GameEventIDs.EID_SYNC_NTP_FAIL, OnSyncNTPFail);
	}

	public void UnRegisterEvent()
	{
		EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GET_CHECK_RES_FAIL, OnGetCheckResFail);
		EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_CHECK_PACKAGE_UPDATE_OK, OnCheckPkgUpdateOk);
		EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_CHECK_PACKAGE_LIST_OK, OnCheckPkgListOk);

		EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_CHECK_AUTH, OnCheckAuth);
		EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_SYNC_NTP_FAIL, OnSyncNTPFail);
	}

	/// <summary>
	/// If the persistent systable is missing, every file in AssetUtils.mMustCopyFiles is queued for
	/// copying from the bundled sysconfig folder; the local dictionaries are cleared so the merge
	/// rebuilds them.
	/// </summary>
	private void CheckSysConfig()
	{
		string sysTablePath = Application.persistentDataPath + "/Patch/sysconfig/systable";
		if (!File.Exists(sysTablePath))
		{
			for (int i = 0; i < AssetUtils.mMustCopyFiles.Length; i++)
			{
				string fileName = AssetUtils.mMustCopyFiles[i];
				mNeedDownloadFiles.Push(fileName);
			}
		}

		// 读取最新的assetmapping.asset
		mLocalResVersion.Clear();
		mLocalResLocation.Clear();

		CopySysConfig2Persistent();
	}

	// 合并本地的assetmapping和persist目录的assetmapping
	private System.Collections.IEnumerator MergeAssetsMappingFile()
	{
		// The persistent mapping is read through WWW with a file URL, and the bundled one through
		// the platform base URL.
		string persistAssetMappingUrl = "file:///" + mLocalAssetMappingPath;
		string streamingAssetMappingurl = mLocalDefaultResPath + Common.s_AssetsMappingPkgName;

		string version1 = "0.0.0.0";
		string version2 = "0.0.0.0";

		Dictionary<string, string> persistResDict = new Dictionary<string, string>();
		WWW www = null;
		string content = string.Empty;
		if (File.Exists(mLocalAssetMappingPath))
		{
			www = new WWW(persistAssetMappingUrl);
			yield return www;
			// Any read failure ends the coroutine before bReady is set.
			if (!string.IsNullOrEmpty(www.error))
			{
				Log.e("load persist assetmapping failed:{0}", www.error);
				ConfigData.ReleaseWWW(www);

				yield break;
			}

			content = www.text;
			ConfigData.ReleaseWWW(www);
			AssetUtils.ParseVersionFile(content, ref persistResDict, false, false, out version1, ref mServerFileSizeDict);
		}

		www = new WWW(streamingAssetMappingurl);
		yield return www;
		if (!string.IsNullOrEmpty(www.error))
		{
			Log.e("load StreamingAsset assetmapping failed:{0}", www.error);
			ConfigData.ReleaseWWW(www);
			yield break;
		}

		Dictionary<string, string> streamingResDict = new Dictionary<string, string>();
		content = www.text;
		ConfigData.ReleaseWWW(www);
		AssetUtils.ParseVersionFile(content, ref streamingResDict, true, false, out version2, ref mServerFileSizeDict);

		int nFlag = -1;
		// MergeABFile fills mLocalResVersion, mLocalResLocation and mLocalVersion, and reports in
		// nFlag which side was newer.
		if (MergeABFile(version1, version2, ref persistResDict, ref streamingResDict, out nFlag))
		{

		}

		// Flag 0 (bundled newer) rewrites the persistent mapping from the bundled text and copies
		// systable again, waiting for the copy before bReady is set.
		if (nFlag == 0)
		{
			// 都不存在persistent目录，强制生成以streamingasset为准
			SaveAssetingmapFile(content);
			// 更新系统sysconfig
			yield return StartCoroutine(DownloadFile("systable", mLocalDefaultResPath + "sysconfig/systable", false, null, Application.persistentDataPath + "/Patch/sysconfig"));
		}

		// bReady tells outside code that the local versions have been merged.
		bReady = true;
	}

	// 获得最新本地版本
	string GetLatestLocalVersion(string persistVersion, string streamingVersion)
	{
		int[] persistVal = StringUtil.split2Int(persistVersion, '.');
		int[] streamingVal = StringUtil.split2Int(streamingVersion, '.');

		int persistVal1 = persistVal[0];
		int persistVal2 = persistVal[1];
		int persistVal3 = persistVal[2];
		int persistVal4 = persistVal[3];

		int streamingVal1 = streamingVal[0];
		int streamingVal2 = streamingVal[1];
		int streamingVal3 = streamingVal[2];
		int streamingVal4 = streamingVal[3];

		if (persistVal1 < streamingVal1)
		{
			return streamingVersion;
		}
		else if (persistVal1 > streamingVal1)
		{
			return persistVersion;
		}
		else
		{
			if (persistVal2 < streamingVal2)
			{
				return streamingVersion;
			}
			else if (persistVal2 > streamingVal2)
			{
				return persistVersion;
			}
			else
			{
				if (persistVal3 < streamingVal3)
				{
					return streamingVersion;
				}
				else if (persistVal3 > streamingVal3)
				{
					return persistVersion;
				}
				else
				{
					if (persistVal4 < streamingVal4)
					{
						return streamingVersion;
					}
					return persistVersion;
				}
			}
		}
	}

	/// <summary>
	/// Hides the prompt and restarts the event flow from the connect-failure dialog.
	/// </summary>
	void OnRetryNewCheckingVersion()
	{
		if (mPromptGo != null)
		{
			mPromptGo.SetActive(false);
		}

		StartCoroutine(AsyncNewCheckingVersion());
	}

	/// <summary>
	/// Resets the data manager, then waits two frames before calling init again.
	/// </summary>
	System.Collections.IEnumerator AsyncNewCheckingVersion()
	{
		LORLERENDataMgr.Instance.Reset();
		yield return 1;
		yield return 1;

		NewCheckingVersion();
	}

	/// <summary>
	/// Starts the event-driven check; the auth watchdog begins now and OnCheckAuth clears it.
	/// </summary>
	public void NewCheckingVersion()
	{
		Log.w ("=====NewCheckingVersion=====");
		LORLERENDataMgr.Instance.init(Constants.GetVersionString ());
		mWaitingCheckAuthTime = Time.realtimeSinceStartup;
	}
#endregion

#region package信息
	/// <summary>
	/// Coroutine flow: queries package_update for a forced app update, then package_list for the
	/// resource base and max version, then hands over to UpdateAssetMapping. A failed first request
	/// shows the retry dialog, and a malformed or unsuccessful first response enters the game
	/// unpatched; any failure of the second shows the quit-only error.
	/// </summary>
	System.Collections.IEnumerator CheckingVersion()
	{
		// The same timestamp and signature are used for both requests.
		long ts = DateTimeUtil.toUTP(System.DateTime.Now);
		string partnerId = Constants.GetPartnerId();

		string versionStr = Constants.GetVersionString();

		StringBuilder sb = new StringBuilder();
		sb.Append(partnerId);
		sb.Append(versionStr);
		sb.Append(ts.ToString());
		sb.Append(LoginParams.SIGN_KEY_SERVERLIST);

		// The signature is MD5Util.Encode of partner id, version, timestamp and
		// LoginParams.SIGN_KEY_SERVERLIST concatenated, cut to 24 characters starting at index 3.
		string sign = MD5Util.Encode(sb.ToString()).Substring(3, 24);

		// The endpoint is picked with LoginParams.PLATFORM as the array index.
		string server_url = LoginParams.CHECKVERSION_ENDPOINTS[(int)LoginParams.PLATFORM];

		string requestUrl = string.Format("{0}/package_update?version={1}&partner_id={2}&timestamp={3}&sign={4}",
			server_url, versionStr, partnerId, ts, sign);
		Log.w("Request Server URL: {0}", requestUrl);

		// Arms CheckOssTimeout for this request.
		mBeginReqTime = Time.time;
		bReqFinished = false;
		bPopupAccessTimeout = false;

		httpReq = new WWW(requestUrl);
		yield return httpReq;

		// Set before error handling so the timeout check stops watching even on failure.
		bReqFinished = true;

		if (httpReq.error != null)
		{
			Log.e("Get Server URL Failed: {0}", httpReq.error);
			ConfigData.ReleaseWWW(httpReq);
			OnRetryNetWork(NET_ERROR_NOT_FOUND);
			yield break;
		}

		string reqText = httpReq.text;

		JSONObject httpResponse = new JSONObject(reqText);
		ConfigData.ReleaseWWW(httpReq);
		if(!httpResponse.HasField("return_code"))
		{
			Log.e("package_update return code error:{0}", reqText);
			DoCheckingEnding();
			yield break;
		}

		// return_code 1 means success; other codes are logged through ErrorMsg.
		int ret_code = (int)httpResponse["return_code"].n;

		if (ret_code != 1)
		{
			Log.e("Fetch Package_update failed:{0}", ErrorMsg(ret_code));
			// 拉取资源列表失败，进入游戏

			DoCheckingEnding();
			yield break;
		}

		// update_flag arrives as a string; 2 marks a forced package update and supplies the
		// download page address, with escaped slashes unescaped.
		int updateFlag = int.Parse(httpResponse["update_flag"].str);
		if (updateFlag == 2)
		{
			FORCE_DOWNLOAD_URL = httpResponse["update_url"].str.Replace("\\/", "/");
			bForceUpdate = true;
		}
		else
		{
			bForceUpdate = false;
		}

		// 从gameserver获得下载资源地址
		requestUrl = string.Format("{0}/package_list?version={1}&partner_id={2}&timestamp={3}&sign={4}", 
			server_url, versionStr, partnerId, ts, sign);
		Log.w("Request PackageList URL: {0}", requestUrl);

		// The second request reuses httpReq but is not watched by CheckOssTimeout, since
		// bReqFinished is already true.
		httpReq = new WWW(requestUrl);
		yield return httpReq;

		if (httpReq.error != null)
		{
			Log.e("Get PackageList Failed: {0}", httpReq.error);
			ConfigData.ReleaseWWW(httpReq);
            OnNetworkError(NET_ERRORMESSAGE);
            yield break;
		}

		httpResponse = new JSONObject(httpReq.text);
		ConfigData.ReleaseWWW(httpReq);

		if (!httpResponse.HasField("return_code"))
		{
			Log.e("package_list return code error:{0}", httpReq.text);
            OnNetworkError(NET_ERRORMESSAGE);
            yield break;
		}

		ret_code = (int)httpResponse["return_code"].n;

		if (ret_code != 1)
		{
			Log.e("fetch PackageList failed:{0}", ErrorMsg(ret_code));
			// 拉取资源列表失败，进入游戏
            OnNetworkError(NET_ERRORMESSAGE);

            yield break;
		}

		// An empty resource base skips patching and enters the game.
		SERVER_RES_URL = httpResponse["source_url"].str.Replace("\\/", "/");
		string maxVersion = httpResponse["max_version"].str;

		if (string.IsNullOrEmpty(SERVER_RES_URL))
		{
			DoCheckingEnding();
			yield break;
		}

		// 从Oss服务器获得assetmapping
		yield return StartCoroutine(UpdateAssetMapping(maxVersion));
	}
#endregion


#region 检测更新
	/// <summary>
	/// Takes the oldest pooled buffer, or allocates 256 × 1024 bytes when the pool is empty or has
	/// been cleaned.
	/// </summary>
	private byte[] PopDownloadBuffer()
	{
		if(m_BufferPools != null && m_BufferPools.Count > 0)
		{
			byte[] buffer = m_BufferPools[0];
			m_BufferPools.RemoveAt(0);
			return buffer;
		}
		return new byte[256 * 1024];
	}

	/// <summary>
	/// Recreates the pool if CleanDownloadBuffer dropped it.
	/// </summary>
	private void PushDownloadBuffer( byte[] buffer)
	{
		if (m_BufferPools == null)
		{
			m_BufferPools = new List<byte[]>();
		}
		m_BufferPools.Add(buffer);
	}

	/// <summary>
	/// Drops all pooled buffers; called before leaving the scene or quitting.
	/// </summary>
	private void CleanDownloadBuffer()
	{
		if (m_BufferPools != null)
		{
			m_BufferPools.Clear();
			m_BufferPools = null;
		}
	}

	internal class DownloadFileHandler : DownloadHandlerScript
	{
		private int m_TotalContentLength;
		private int m_DownloadedContentLength;
		private string m_LocalFileName = string.Empty;
		private string m_TempFile = string.Empty;
		private FileStream m_fileWriter;

		private bool m_bIsDone = false;
		internal DownloadFileHandler( string localFile, byte[] buffer) : base(buffer)
		{
			m_LocalFileName = localFile;
			m_TempFile = localFile + ".tmp";
			// FileMode.Create truncates any leftover temp file from an earlier attempt.
			m_fileWriter = new FileStream(m_TempFile, FileMode.Create);
		}

		public bool isDone()
		{
			return m_bIsDone;
		}

		protected override void ReceiveContentLength(int contentLength)
		{
			m_TotalContentLength = contentLength;
		}

		protected override void CompleteContent()
		{
			// Without a content length the totals cannot match, so the file stays as .tmp and
			// isDone stays false.
			if(m_TotalContentLength == m_DownloadedContentLength && m_DownloadedContentLength > 0)
			{
				m_fileWriter.Flush ();
				m_fileWriter.Close ();

				// The stream is closed before the move so the temp file is no longer held open.
				File.Move (m_TempFile, m_LocalFileName);
				m_bIsDone = true;
			}
			else
			{
				Log.SE("Download file: {0} failed.", m_LocalFileName);
			}

			if ( m_fileWriter != null)
			{
				// The writer is disposed on both outcomes; after a failure the temp file remains.
				m_fileWriter.Dispose();
				m_fileWriter = null;
			}
		}

		protected override bool ReceiveData(byte[] data, int dataLength)
		{
			m_fileWriter.Write(data, 0, dataLength);
			m_DownloadedContentLength += dataLength;
			// Returns true while more bytes are expected, which tells UnityWebRequest whether to
			// keep receiving.
			return m_DownloadedContentLength < m_TotalContentLength;
		}
	}

	public delegate void DownloadCallback();
	/// <summary>
	/// UnityWebRequest variant of DownloadFile with the same bookkeeping, writing through
	/// DownloadFileHandler to GetFinalFilePath(fileName).
	/// </summary>
	IEnumerator DownloadFileRequest(string fileName, string url, bool download, DownloadCallback callback, string dstDir = "" )
	{
		using(UnityWebRequest request = new UnityWebRequest())
		{
			request.disposeDownloadHandlerOnDispose = true;
			
			request.url = url;
			byte[] buffer = PopDownloadBuffer();
			DownloadFileHandler downHandler = new DownloadFileHandler ( GetFinalFilePath(fileName), buffer);
			request.downloadHandler = downHandler;
			yield return request.Send();
			// The buffer goes back to the pool once the request has finished with it.
			PushDownloadBuffer (buffer);

			// Success needs no request error and a completed, length-checked file.
			if(string.IsNullOrEmpty(request.error) && downHandler.isDone() && request.isDone)
			{
				if (download)
				{
					// The indexer throws if the name is missing from the server map, so patch
					// downloads must use names taken from it.
					string version = mServerResVersion[fileName];
					if (!mDownloadedFiles.ContainsKey(fileName))
					{
						mDownloadedFiles.Add(fileName, version);
					}

					if (mLocalResVersion.ContainsKey(fileName))
					{
						mLocalResVersion[fileName] = version;
					}
					else
					{
						mLocalResVersion.Add(fileName, version);
					}

					if (mLocalResLocation.ContainsKey(fileName))
					{
						mLocalResLocation[fileName] = Constants.RES_IN_PERSIST;
					}
					else
					{
						mLocalResLocation.Add(fileName, Constants.RES_IN_PERSIST);
					}

					long fileSize = 0;
					mServerFileSizeDict.TryGetValue(fileName, out fileSize);
					mDownloadedFileSize += fileSize;

					mDownloadedCount++;
					mCurrentDownloadFileCount--;
					OnProgress();
				}

				if (callback != null)
				{
					callback();
				}
			}
			else
			{
				if (download)
				{
					Log.SE("下载文件:{0} 出错：{1}", fileName, request.error);
					mDownloadedErrorCount++;
					mCurrentDownloadFileCount--;
					if (mDownloadErrorFiles == null)
						mDownloadErrorFiles = new Stack<string>();

					mDownloadErrorFiles.Push(fileName);
				}

				if (callback != null)
				{
					callback();
				}
			}
		}
	}

	// @fileName:资源文件绝对路径（远程或本地）
	// @callback: 异步回调
	IEnumerator DownloadFile(string fileName, string url, bool download, DownloadCallback callback, string dstDir = "" )
	{
		// Fetches one file with WWW and saves it through AssetUtils.ReplaceLocalRes into dstDir or
		// the default location. With download set, it also records the file as persistent at its
		// server version and advances the progress counters. The callback runs after both success
		// and failure, which keeps the CopySysConfig2Persistent chain moving even when a copy
		// fails.
		WWW www = new WWW(url);
		yield return www;

		if (string.IsNullOrEmpty(www.error))
		{
			if (www.isDone)
			{
				// 覆盖文件：将文件保存在自己系统统一管理的persist目录下
				AssetUtils.ReplaceLocalRes(fileName, www.bytes, dstDir);

				if (download)
				{
					// The server map supplies the version stored in the resume list and the local
					// map.
					string version = mServerResVersion[fileName];
					if (!mDownloadedFiles.ContainsKey(fileName))
					{
						mDownloadedFiles.Add(fileName, version);
					}

					if (mLocalResVersion.ContainsKey(fileName))
					{
						mLocalResVersion[fileName] = version;
					}
					else
					{
						mLocalResVersion.Add(fileName, version);
					}

					if (mLocalResLocation.ContainsKey(fileName))
					{
						mLocalResLocation[fileName] = Constants.RES_IN_PERSIST;
					}
					else
					{
						mLocalResLocation.Add(fileName, Constants.RES_IN_PERSIST);
					}

					// Progress counts the server-listed size, not the length of the received
					// bytes.
					long fileSize = 0;
					mServerFileSizeDict.TryGetValue(fileName, out fileSize);
					mDownloadedFileSize += fileSize;

					mDownloadedCount++;
					mCurrentDownloadFileCount--;
					OnProgress();
				}

				if (callback != null)
				{
					callback();
				}
			}
		}
		else
		{
			// Failures are pushed to mDownloadErrorFiles for the next retry round and still free a
			// download slot.
			if (download)
			{
				Log.SE("下载文件:{0} 出错：{1}", fileName, www.error);
				mDownloadedErrorCount++;
				mCurrentDownloadFileCount--;
				if (mDownloadErrorFiles == null)
					mDownloadErrorFiles = new Stack<string>();

				mDownloadErrorFiles.Push(fileName);
			}

			if (callback != null)
			{
				callback();
			}
		}

		// The request is released on every path that reaches the end.
		ConfigData.ReleaseWWW(www);
	}

	/// <summary>
	/// Starts a download round; the success count and the total are kept so progress continues
	/// across retries, and UpdateDownloadTask picks up the queue on the next frame.
	/// </summary>
	void DownloadAssets()
	{
		mDownloadedErrorCount = 0;
		mBeginDownloadTask = true;
		mCurrentDownloadFileCount = 0;
	}

	// 获取最终文件路径
	string GetFinalFilePath(string fileName, string dstDir = "")
	{
		// Builds the on-disk path, creating the parent directory and passing it to NobackupPatch
		// when needed. For example, "ui/main" with no dstDir becomes mLocalPatchResPath +
		// "ui/main.bin"; names accepted by AssetUtils.IgnoreFile and "sysconfig/systable" get no
		// suffix.
		string path = string.Empty;

		if (!string.IsNullOrEmpty(dstDir))
		{
			path = dstDir + "/" + fileName;
		}
		else
		{
			path = mLocalPatchResPath + fileName;
		}

		// 查找父目录
		string parentPath;
		if (FileUtils.ExtractParent(path, out parentPath))
		{
			if (!Directory.Exists(parentPath))
			{
				Directory.CreateDirectory(parentPath);
				TPUnityProtocol.Instance.NobackupPatch(parentPath);
			}
		}

		string filePath = path;
		if (!AssetUtils.IgnoreFile(fileName) && fileName != "sysconfig/systable")
		{
			filePath += ".bin";
		}
	
		return filePath;
	}

	/// <summary>
	/// Force-update dialog: OK opens the package page and quits, and Cancel quits.
	/// </summary>
	void ForceUpdate()
	{
		FillPromptContent(DLG_TITLE_FORCEUPDATE, DLG_CONTENT_FORCEUPDATE, LABEL_FORCEUPDATE);
		if (mOkBtn != null)
		{
			mOkBtn.interactable = true;
			mOkBtn.onClick.AddListener(OnClickForceUpdate);
		}

		if (mCancelBtn != null)
		{
			SetCancelBtnLabel(LABEL_LATE);
			mCancelBtn.gameObject.SetActive(true);
			mCancelBtn.interactable = true;
			mCancelBtn.onClick.RemoveAllListeners();
			mCancelBtn.onClick.AddListener(OnQuitGame);
		}
	}

	/// <summary>
	/// Sets the cancel button's child "Text" label; does nothing when there is no cancel button.
	/// </summary>
	void SetCancelBtnLabel(string lbl)
	{
		if (mCancelBtn == null)
		{
			return;
		}

		GameObject elObj = mCancelBtn.transform.Find("Text").gameObject;
		if (elObj == null)
		{
			return;
		}

		Text uitext = elObj.GetComponent<Text>();
		uitext.text = lbl;
	}

	/// <summary>
	/// Restarts the coroutine flow from the timeout dialog; CheckingVersion resets the timeout
	/// flags itself.
	/// </summary>
	void OnRetryCheckversion()
	{
		checkCo = StartCoroutine(CheckingVersion());
	}

	/// <summary>
	/// Disposes the data manager, then quits after one second.
	/// </summary>
	void OnAsyncQuitGame()
	{
		LORLERENDataMgr.Instance.Dispose();
		StartCoroutine(AsyncQuitGame());
	}


	System.Collections.IEnumerator AsyncQuitGame()
	{
		yield return new WaitForSeconds(1.0f);
		OnQuitGame();
	}

	/// <summary>
	/// Every quit path goes through here so buffers and event handlers are released first.
	/// </summary>
	void OnQuitGame()
	{
		CleanDownloadBuffer();
		UnRegisterEvent();
		Application.Quit();
	}

	/// <summary>
	/// The cached srvlist.bin is deleted before the download page is opened, and bOpenUrl lets
	/// OnApplicationFocus react when the app regains focus.
	/// </summary>
	void OnClickForceUpdate()
	{
		string tgwFile = mLocalPatchResPath + "srvlist.bin";
		if (File.Exists(tgwFile))
		{
			File.Delete(tgwFile);
		}

		mOkBtn.onClick.RemoveAllListeners();
		mOkBtn.interactable = false;

		bOpenUrl = true;
		Application.OpenURL(FORCE_DOWNLOAD_URL);

		OnQuitGame();
	}

	/// <summary>
	/// Deletes every file matching the pattern in dir and all its subdirectories.
	/// </summary>
	void RemoveFiles(string dir, string pattern)
	{
		DirectoryInfo dict = new DirectoryInfo(dir);

		FileInfo[] fileList = dict.GetFiles(pattern, SearchOption.AllDirectories);
		for (int i = 0; i < fileList.Length; i++)
		{
			File.Delete(fileList[i].FullName);
		}
	}
#endregion

#region 文件相关操作
	// persistVersion服下载的版本 ,streamingVersion:Assetbundles自带的版本
	bool MergeABFile(string persistVersion, string streamingVersion, ref Dictionary<string, string> persistABDict, ref Dictionary<string, string> streamingABDict, out int oFlag)
	{
		int[] persistVal = StringUtil.split2Int(persistVersion, '.');
		int[] streamingVal = StringUtil.split2Int(streamingVersion, '.');

		int newFlag = -1;
		for (int i = 0; i < 3; ++i)
		{
			if (persistVal[i] < streamingVal[i])
			{
				newFlag = 0;
				break;
			}
			if (persistVal[i] > streamingVal[i])
			{
				newFlag = 1;
				break;
			}
		}

		int persist4 = 0, streaming4 = 0;
		if (newFlag == -1)
		{
			persist4 = persistVal[3];
			streaming4 = streamingVal[3];
			if (persist4 > streaming4)
			{
				newFlag = 1;
			}
			else if (persist4 == streaming4)
			{
				newFlag = 2;
			}
			else
			{
				newFlag = 0;
			}
		}

		oFlag = newFlag;

		List<string> mergeKeys = new List<string>();
		// Bundled newer: the old patch files at each key's path and the dynamic sysconfig files
		// are deleted, and the persistent list is emptied, so only bundled entries remain.
		if (newFlag == 0)
		{
			foreach (KeyValuePair<string, string> kvp in persistABDict)
			{
				string key = kvp.Key;
				string path = mLocalPatchResPath + key;
				bool persisten = File.Exists(path);
				if (persisten)
				{
					File.Delete(path);
				}
			}
			RemoveFiles(Application.persistentDataPath, "dynamic_systable");
			RemoveFiles(Application.persistentDataPath, "sysnconfigversion");
			persistABDict.Clear();
		}
		else
		{
			// Otherwise the names present in both lists are collected to decide which copy wins.
			foreach (KeyValuePair<string, string> kvp in streamingABDict)
			{
				string key = kvp.Key;
				if (persistABDict.ContainsKey(key))
				{
					mergeKeys.Add(key);
				}
			}
		}

		// On a tie the bundled copy of a shared file wins, and the local version becomes the
		// bundled one.
		if (newFlag == 0 || newFlag == 2)
		{
			Log.d("the same files will use from streamingassets");
			for (int k = mergeKeys.Count - 1; k >= 0; --k)
			{
				string key = mergeKeys[k];
				string value = streamingABDict[key];
				if (mLocalResVersion.ContainsKey(key))
				{
					mLocalResVersion[key] = value;
				}
				else
				{
					mLocalResVersion.Add(key, value);
				}

				if (mLocalResLocation.ContainsKey(key))
				{
					mLocalResLocation[key] = Constants.RES_IN_STREAMINGASSET;
				}
				else
				{
					mLocalResLocation.Add(key, Constants.RES_IN_STREAMINGASSET);
				}

				streamingABDict.Remove(key);
				persistABDict.Remove(key);
			}
			mLocalVersion = streamingVersion;
		}
		else if (newFlag == 1)
		{
			// Persistent newer: shared files keep the persistent entry and location, and the local
			// version becomes the persistent one.
			Log.d("the same files will use from streamingassets");
			for (int k = mergeKeys.Count - 1; k >= 0; --k)
			{
				string key = mergeKeys[k];
				string value = persistABDict[key];
				if (mLocalResVersion.ContainsKey(key))
				{
					mLocalResVersion[key] = value;
				}
				else
				{
					mLocalResVersion.Add(key, value);
				}

				if (mLocalResLocation.ContainsKey(key))
				{
					mLocalResLocation[key] = Constants.RES_IN_PERSIST;
				}
				else
				{
					mLocalResLocation.Add(key, Constants.RES_IN_PERSIST);
				}

				streamingABDict.Remove(key);
				persistABDict.Remove(key);
			}
			mLocalVersion = persistVersion;
		}

		// The remaining names exist on only one side and keep that side's version and location.
		foreach (KeyValuePair<string, string> kvp in persistABDict)
		{
			string key = kvp.Key;
			if (mLocalResVersion.ContainsKey(key))
			{
				mLocalResVersion[key] = kvp.Value;
			}
			else
			{
				mLocalResVersion.Add(key, kvp.Value);
			}

			if (mLocalResLocation.ContainsKey(key))
			{
				mLocalResLocation[key] = Constants.RES_IN_PERSIST;
			}
			else
			{
				mLocalResLocation.Add(key, Constants.RES_IN_PERSIST);
			}
		}
		persistABDict.Clear();

		foreach (KeyValuePair<string, string> kvp in streamingABDict)
		{
			string key = kvp.Key;
			if (mLocalResVersion.ContainsKey(key))
			{
				mLocalResVersion[key] = kvp.Value;
			}
			else
			{
				mLocalResVersion.Add(key, kvp.Value);
			}

			if (mLocalResLocation.ContainsKey(key))
			{
				mLocalResLocation[key] = Constants.RES_IN_STREAMINGASSET;
			}
			else
			{
				mLocalResLocation.Add(key, Constants.RES_IN_STREAMINGASSET);
			}
		}
		streamingABDict.Clear();

		// On Android, when the bundled build is newer or equal, a leftover code-update file is
		// deleted and has_csupdate is set, which makes DoCheckingEnding ask for a restart.
		if (Application.platform == RuntimePlatform.Android)
		{
			if (newFlag == 0 || newFlag == 2)
			{
				string csUpdateTargetPath = AssetUtils.GetCsUpdateTargetPath();
				if (File.Exists(csUpdateTargetPath))
				{
					File.Delete(csUpdateTargetPath);
					AssetUtils.has_csupdate = true;
				}
			}
		}

		// The merged version becomes the asset bundle version, and Constants.ResetVersionString is
		// called so later version strings use it.
		ChannelsConfig.VERSION_ASSETBUNDLE = mLocalVersion;

		Constants.ResetVersionString();
		return true;
	}

	//******************************************
	// @mServerContent: 服务器assetsmapping.asset内容
	// @mLocalContent:本地assetmapping.asset内容
	//******************************************
	bool CheckABFile(string localVersion, string serverVersion, out long downloadSize)
	{
		downloadSize = 0;

		int[] localVal = StringUtil.split2Int(localVersion, '.');
		int[] serverVal = StringUtil.split2Int(serverVersion, '.');

		int localVal1 = localVal[0];
		int localVal2 = localVal[1];
		int localVal3 = localVal[2];

		int serverVal1 = serverVal[0];
		int serverVal2 = serverVal[1];
		int serverVal3 = serverVal[2];

		if (localVal1 < serverVal1)
		{
			return true;
		}
		else if (localVal1 > serverVal1)
		{
			return false;
		}
		else
		{
			if (localVal2 < serverVal2)
			{
				return true;
			}
			else if (localVal2 > serverVal2)
			{
				return false;
			}
			else
			{
				if (localVal3 < serverVal3)
				{
					return true;
				}
				else if (localVal3 > serverVal3)
				{
					return false;
				}
			}
		}

		// 读取之前下载过的文件
		ReadDownloadedFile(serverVersion);

		int localVal4 = localVal[3];
		int serverVal4 = serverVal[3];
		Log.w("local res version:{0}, server res version:{1}", localVal4, serverVal4);

		if (localVal4 > serverVal4)
		{
			return false;
		}

		// Files confirmed by the record and present on disk are marked persistent and skipped; a
		// stale record entry is dropped so the file is judged again.
		foreach (KeyValuePair<string, string> kvp in mServerResVersion)
		{
			string key = kvp.Key;
			string path = mLocalPatchResPath + key;
			bool persisten = File.Exists(path);

			string version = kvp.Value;
			string persistentVersion = string.Empty;

			if (mDownloadedFiles.TryGetValue(key, out persistentVersion))
			{
				// 已经下载过，直接相同
				if (persisten && version == persistentVersion)
				{
					if (mLocalResVersion.ContainsKey(key))
					{
						mLocalResVersion[key] = persistentVersion;
					}
					else
					{
						mLocalResVersion.Add(key, persistentVersion);
					}

					if (mLocalResLocation.ContainsKey(key))
					{
						mLocalResLocation[key] = Constants.RES_IN_PERSIST;
					}
					else
					{
						mLocalResLocation.Add(key, Constants.RES_IN_PERSIST);
					}
					continue;
				}

				mDownloadedFiles.Remove(key);
			}

			// A name unknown locally is queued, except csupdate when the fourth parts are equal.
			if (!mLocalResVersion.ContainsKey(key))
			{
				// 服务器上新增文件
				if (localVal4 < serverVal4 || key != "csupdate")
				{
					long fileSize = 0;
					if (mServerFileSizeDict.TryGetValue(key, out fileSize))
					{
						downloadSize += fileSize;
					}
					mNeedDownloadFiles.Push(key);
				}
			}
			else
			{
				// cs文件更新
				if (localVal4 < serverVal4)
				{
					// Changed files are queued only when the server's fourth part is higher; with
					// equal versions only new files are fetched.
					string localResversion;
					mLocalResVersion.TryGetValue(key, out localResversion);
					if (version != localResversion)
					{
						// 文件不相同
						long fileSize = 0;
						if (mServerFileSizeDict.TryGetValue(key, out fileSize))
						{
							downloadSize += fileSize;
						}
						mNeedDownloadFiles.Push(key);
					}
				}
			}
		}

		// Nothing is left to fetch but some files came from the record, so the finished patch is
		// committed by writing the server mapping.
		if (mNeedDownloadFiles.Count == 0 && mDownloadedFiles.Count > 0)
		{
			// 之前下载过，却没有全部更新
			SaveAssetingmapFile(mServerContent);
		}

		return false;
	}

	// 校验文件，随机访问文件
	void CheckFileValidRandomly()
	{
	}

	#endregion

	#region 辅助方法
	/// <summary>
	/// Formats bytes with one decimal; for example, 1536 gives "1.5KB" and 5,242,880 gives "5.0M".
	/// Sizes of 1024³ bytes or more give an empty string.
	/// </summary>
	string ConvertSize(long size)
	{
		if (size < 1024)
		{
			return size + "Byte";
		}
		else if (size < Mathf.Pow(1024, 2))
		{
			return string.Format("{0:F1}KB", size / 1024f);
		}
		else if (size < Mathf.Pow(1024, 3))
		{
			return string.Format("{0:F1}M", size / 1024f / 1024f);
		}

		return string.Empty;
	}

	// 拷贝sysconfig文件到本地可读写目录
	private void CopySysConfig2Persistent()
	{
		// Copies one queued sysconfig file per call and passes itself as the callback, so the
		// files are copied one after another; an empty queue starts the mapping merge.
		if (mNeedDownloadFiles.Count == 0)
		{
			StartCoroutine(MergeAssetsMappingFile());
			return;
		}

		string fileName = mNeedDownloadFiles.Pop();
		string url = mLocalDefaultResPath + "sysconfig/" + fileName;
		string path = Application.persistentDataPath + "/Patch/sysconfig";
		StartCoroutine(DownloadFile(fileName, url, false, CopySysConfig2Persistent, path));
	}
#endregion

#region 本地缓存

	/// <summary>
	/// Loads the resume record only if its first line equals the given server version. Each
	/// "name:version" line is added to mDownloadedFiles and marks the file as persistent in the
	/// local maps; lines without a colon are skipped, and the first entry for a name wins.
	/// </summary>
	private void ReadDownloadedFile(string version)
	{
		string recordFilePath = mLocalPatchResPath + mRecordDownloadFileName;
		if (!File.Exists(recordFilePath))
		{
			return;
		}

		StreamReader reader = new StreamReader(recordFilePath, Encoding.UTF8);
		string content = reader.ReadLine();
		if (content != null)
		{
			// A record for another server version is ignored.
			if (content != version)
				return;
		}

		content = reader.ReadLine();
		string[] sline = null;
		while ( content != null)
		{
			sline = content.Split(':');
			if (sline.Length >= 2 )
			{
				string fileName = sline[0];
				if (!mDownloadedFiles.ContainsKey(fileName))
				{
					string ver = sline[1];
					mDownloadedFiles.Add(fileName, ver);

					if ( mLocalResVersion.ContainsKey (fileName))
					{
						mLocalResVersion[fileName] = ver;
					}
					else
					{
						mLocalResVersion.Add(fileName, ver);
					}

					if (mLocalResLocation.ContainsKey(fileName))
					{
						mLocalResLocation[fileName] = Constants.RES_IN_PERSIST;
					}
					else
					{
						mLocalResLocation.Add(fileName, Constants.RES_IN_PERSIST);
					}
				}
			}

			sline = null;
			content = reader.ReadLine();
		}
		reader.Close();
		reader = null;
	}

	/// <summary>
	/// Rewrites the record with the server version and every finished file; does nothing when no
	/// file has finished, leaving any earlier record in place.
	/// </summary>
	private void SaveDownloadedFile(string version)
	{
		if (mDownloadedFiles.Count == 0)
			return;

		string recordFilePath = mLocalPatchResPath + mRecordDownloadFileName;

		StringBuilder sb = new StringBuilder();
		sb.AppendLine(version);

		foreach (KeyValuePair<string, string> kvp in mDownloadedFiles)
		{
			sb.AppendLine(string.Format("{0}:{1}", kvp.Key, kvp.Value));
		}

		StreamWriter writer = new StreamWriter(recordFilePath, false, Encoding.UTF8);
		writer.Write(sb.ToString());
		writer.Flush();
		writer.Close();
		writer = null;
	}

	/// <summary>
	/// Removes the record once a patch is committed.
	/// </summary>
	private void DeleteDownloadedFile()
	{
		string recordFilePath = mLocalPatchResPath + mRecordDownloadFileName;
		if (File.Exists(recordFilePath))
		{
			File.Delete(recordFilePath);
		}
	}

	// 保存assetmapping.asset到共享目录
	void SaveAssetingmapFile(string content)
	{
		// fix folder bug
		string parent;
		// Writes the mapping text, then rewrites it line by line. The version after '#' on a first
		// line containing "assetbundles" becomes mLocalVersion, and each later entry with a known
		// location gets it as a third ':' field; for example, "a#v:10" with location L becomes
		// "a#v:10:L". Afterwards the server content is dropped, the resume record is deleted and
		// the bundle version is updated.
		if (FileUtils.ExtractParent(mLocalAssetMappingPath, out parent))
		{
			if (!Directory.Exists(parent))
			{
				Directory.CreateDirectory(parent);
			}
		}

		FileStream fs = new FileStream(mLocalAssetMappingPath, FileMode.Create);
		byte[] bytes = System.Text.Encoding.UTF8.GetBytes(content);
		fs.Write(bytes, 0, bytes.Length);
		fs.Flush();
		fs.Close();

		// 追加自己的文件大小
		string[] lines = File.ReadAllLines(mLocalAssetMappingPath, Encoding.UTF8);

		string localVersion = mLocalVersion;

		StreamWriter writer = new StreamWriter(mLocalAssetMappingPath, false, Encoding.UTF8);
		for (int i = 0; i < lines.Length; ++i)
		{
			string line = lines[i];
			if (i == 0 && line.ToLower().Contains("assetbundles"))
			{
				string[] sline = line.Split(':');
				string[] sline2 = sline[0].Split('#');

				if (sline2.Length == 2)
				{
					// 版本信息
					mLocalVersion = sline2[1];
				}
			}
			else if (i != 0 && line.IndexOf('#') >= 0)
			{
				string sTmp = line.Trim(new char[] { ' ', '\t' });
				string[] sline = StringUtil.split(sTmp, '#');
				string key = sline[0];
				uint location;
				if (mLocalResLocation.TryGetValue(key, out location))
				{
					sline = StringUtil.split(line, ':');
					if (sline.Length >= 2)
					{
						line = string.Format("{0}:{1}:{2}", sline[0], sline[1], location);
					}
				}
			}

			writer.WriteLine(line);
		}

		writer.Flush();
		writer.Close();

		mServerContent = null;

		DeleteDownloadedFile();

		ChannelsConfig.VERSION_ASSETBUNDLE = mLocalVersion;

		Constants.ResetVersionString();
	}
#endregion

	// 返回错误
	string ErrorMsg(int ret)
	{
		// Maps known server return codes to fixed messages for logging; other codes give an empty
		// string.
		if (ret == -10000)
			return "系统错误";

		if (ret == -10001)
			return "没有符合条件的记录";

		if (ret == -1)
			return "参数错误";

		if (ret == -2)
			return "key配置错误";

		if (ret == -3)
			return "签名错误";

		return string.Empty;
	}

	void OnApplicationQuit()
	{
		Log.w("OnApplicationQuit");
	}

	/// <summary>
	/// Fail types 1 and 2 show different messages in the retry dialog that restarts the event flow;
	/// other types are ignored.
	/// </summary>
	private void OnSyncNTPFail(CoreEvent e)
	{
		int nFailType = (int)e.Data;
		if (nFailType == 1)
		{
			// GWX授权校验失败
			OnRetryLorlerenConnect(NET_GWXERRORMSG);
		}
		else if (nFailType == 2)
		{
			OnRetryLorlerenConnect(NET_CheckAuth_FAILED);
		}
	}

	/// <summary>
	/// Result 0 moves on to the package-update request and arms its watchdog; any other result
	/// shows the quit-only error.
	/// </summary>
	private void OnCheckAuth(CoreEvent e)
	{
		mWaitingCheckAuthTime = -1f;
		int nResult = (int)e.Data;
		if (nResult == 0)
		{
			LORLERENDataMgr.Instance.RequestPackageUpdate();
			mWaitingPackageUpdateTime = Time.realtimeSinceStartup;
		}
		else
		{
			OnNetworkError(NET_ERRORMESSAGE);
		}
	}

	/// <summary>
	/// The event flow could not get check results, so the game is entered without patching after
	/// reporting.
	/// </summary>
	private void OnGetCheckResFail(CoreEvent e)
	{
		SubmitGameInfo("version_check", "local_version:" + mLocalVersion +
			" server_version:" + mLocalVersion);

		DoCheckingEnding();
	}

	/// <summary>
	/// Event data is the force-update flag followed by the download page address; the package-list
	/// request and its watchdog start next.
	/// </summary>
	private void OnCheckPkgUpdateOk(CoreEvent e)
	{
		mWaitingPackageUpdateTime = -1f;
		object[] arg = (object[])e.Data;
		bForceUpdate = (bool)arg[0];
		FORCE_DOWNLOAD_URL = (string)arg[1];
		
		Log.w("start RequestPackageList");
		LORLERENDataMgr.Instance.RequestPackageList();
		mWaitingPackageListTime = Time.realtimeSinceStartup;
	}

	/// <summary>
	/// Event data is the resource base followed by the max version; the loading animation stops,
	/// the data manager is reset and the mapping download starts under
	/// CheckFetchAssetmappingTimeout.
	/// </summary>
	private void OnCheckPkgListOk(CoreEvent e)
	{
		mWaitingPackageListTime = -1f;
		EnableAnimLoading = false;
		Log.W("=============OnCheckPkgListOk==============");
		object[] arg = (object[])e.Data;
		SERVER_RES_URL = (string)arg[0];
		string maxVersion = (string)arg[1];

		HotAssetsMgr.Instance.ServerResUrlRealy = true;
		LORLERENDataMgr.Instance.Reset();
		downloadAssetmappingCo = StartCoroutine(UpdateAssetMapping(maxVersion));
	}

	/// <summary>
	/// Downloads the server mapping, named from the current version string with its dots removed
	/// plus maxVersion, under SERVER_RES_URL; for example, "1.2.3" and "7" give
	/// "assetsmapping.1237". It then chooses between force update, patch download or entering the
	/// game.
	/// </summary>
	System.Collections.IEnumerator UpdateAssetMapping(string maxVersion)
	{
		Log.W("======UpdateAssetMapping begin=====");

		string versionStr = Constants.GetVersionString();
		string mappingSuffix = string.Empty;
		string[] versionParts = versionStr.Split('.');
		for (int i = 0; i < versionParts.Length; i++)
		{
			mappingSuffix += versionParts[i];
		}
		mappingSuffix += maxVersion;

		string serverAssetMappingUrl = string.Format("{0}assetsmapping.{1}", SERVER_RES_URL, mappingSuffix);

		Log.w("Download server url:{0}", serverAssetMappingUrl);
		WWW www = new WWW(serverAssetMappingUrl);
		bRequestAssetMapping = true;
		fBeginDownloadAssetmappingTime = Time.time;
		yield return www;
		Log.w("UpdateAssetMapping OK");
		bRequestAssetMapping = false;

		if (www.error != null)
		{
			Log.e("Download AssetMapping failed:{0}", www.error);
			ConfigData.ReleaseWWW(www);
			// A failed download still forces the app update when one is pending; otherwise the
			// game starts unpatched.
			if (bForceUpdate)
			{
				if (mSplash != null)
				{
					mSplash.gameObject.SetActive(false);
				}

				ForceUpdate();
			}
			else
			{
				mServerContent = null;
				DoCheckingEnding();
			}

			yield break;
		}

		if (www.isDone)
		{
			mServerContent = www.text;
			ConfigData.ReleaseWWW(www);
			// Parsing fills mServerResVersion and mServerVersion and adds entries to
			// mServerFileSizeDict.
			AssetUtils.ParseVersionFile(mServerContent, ref mServerResVersion, false, true, out mServerVersion, ref mServerFileSizeDict);
		}

		downloadSize = 0;

		SubmitGameInfo("version_check", "local_version:" + mLocalVersion +
			" server_version:" + mServerVersion);

		bool lowerVersion = CheckABFile(mLocalVersion, mServerVersion, out downloadSize);
		// A force update also wins when the server flags one and any file is queued.
		if (lowerVersion || (bForceUpdate && mNeedDownloadFiles.Count > 0))
		{
			if (mSplash != null)
			{
				mSplash.gameObject.SetActive(false);
			}

			ForceUpdate();
		}
		else
		{
			if (mNeedDownloadFiles.Count > 0)
			{
				if (mSplash != null)
				{
					mSplash.gameObject.SetActive(false);
				}

				// The queue size is fixed as the round's total before downloading starts.
				mTotalNeedDownCount = mNeedDownloadFiles.Count;
				Debug.LogFormat("{0} files need download", mTotalNeedDownCount);
				mDownloadSizeText = ConvertSize(downloadSize);

				// Off Wi-Fi the user confirms the size first; on Wi-Fi the download starts at
				// once.
				if (!mIsWifiState)
				{
                    OnAssetsUpdate(string.Format(DLG_CONTENT_ASSETSUPDATE, mDownloadSizeText));
				}
				else
				{
					ShowProgressUI();
					DownloadAssets();
				}
			}
			else
			{
				mServerContent = null;
				DoCheckingEnding();
			}
		}
	}

	/// <summary>
	/// Compares dot-separated numbers, treating missing parts as 0, and returns the 1-based index
	/// of the first differing part, negative when v1 is lower; for example, "1.2" vs "1.2.1" gives
	/// -3, and equal versions give 0.
	/// </summary>
	private int CompareVersionNum(string v1, string v2)
	{
		string[] v1s = v1.Split('.');
		string[] v2s = v2.Split('.');
		int maxLen = Mathf.Max(v1s.Length, v2s.Length);
		for (int i = 0; i < maxLen; i++)
		{
			int v1n = i >= v1s.Length ? 0 : int.Parse(v1s[i]);
			int v2n = i >= v2s.Length ? 0 : int.Parse(v2s[i]);
			if (v1n > v2n)
			{
				return i + 1;
			}
			else if (v1n < v2n)
			{
				return -(i + 1);
			}
		}
		return 0;
	}

	/// <summary>
	/// Reports a typed event through the SDK only when SDK_TOOLS is TpSdk.
	/// </summary>
	private void SubmitGameInfo(string strType, string strMessage)
	{
		Log.W ("========SubmitGameInfo ChannelsConfig.SDK_TOOLS:{0}", ChannelsConfig.SDK_TOOLS);
		if (ChannelsConfig.SDK_TOOLS == eSdkTools.TpSdk)
		{
			TpSdk.SubmitGameData data = new TpSdk.SubmitGameData();
			data.dataType = strType;
			data.expansion = strMessage;
			AlrelixSDK.Instance.SubmitGameData(GameMgr.s_CurPlatform, data);
		}
	}
}
