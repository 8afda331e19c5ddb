/*
 * Downloads hot-update asset files through a single component that survives scene loads. Start
 * loads the server version map from the local mapping file. Once a second, Update queues listed
 * assets that are missing or older than the server version, runs at most six WWW downloads at
 * once, cancels downloads that have stopped progressing, and requeues failed files until a file
 * has failed more than five times. Each finished file is written to the patch folder, recorded in
 * a "name:version" info file, and reported to ResMgr as persistent.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;

public class HotAssetsMgr : MonoBehaviour
{
	#region fields
	/// <summary>
	/// Limit on downloads running at the same time; UpdateDownloadTask starts new ones only while
	/// mCurrentDownloadFileCount is below this.
	/// </summary>
	const int conNum = 6;
	private const string HOTASSETSDOWNLOADED = "hotassetsdownloaded";

	//更新热资源集合
	private List<string> mHotAssetNames = new List<string>();
	//需要加载的文件列表
	private Stack<string> mNeedDownloadFiles = new Stack<string>();
	//需要加载的但是加载出现出错的列表
	private Stack<string>  mDownloadErrorFiles = new Stack<string>();
	//已经加载的文件列表
	private Dictionary<string, string> mDownloadedFiles = new Dictionary<string, string>();
	//服务器中热资源版本号
	private Dictionary<string, string> mServerVersionFile = new Dictionary<string, string>();
	/// <summary>
	/// Replaced by the version parsed in InitServerVersionFile. Every download is stamped with this
	/// value and every local record is compared against it.
	/// </summary>
	private string mServerVersion = "0.0.0";
	//服务器热资源文件大小信息
	private Dictionary<string, long> mServerFileSizeDict = new Dictionary<string, long>();
	//热资源本地存放情况
	private Dictionary<string, uint> mLocalResLocation = new Dictionary<string, uint>();

	/// <summary>
	/// Set by DownloadAssets and cleared only when UpdateDownloadTask finds all work finished.
	/// While it is true, CheckDownloadHotAssets does nothing.
	/// </summary>
	private bool mBeginDownloadTask = false;
	/// <summary>
	/// Downloads currently in flight. It goes up on each dispatch and down on success, failure, a
	/// stall or StopDownloadingFiles.
	/// </summary>
	private int mCurrentDownloadFileCount = 0;
	private int mDownloadedErrorCount = 0;
	private float mLasetUpdateTime = 0;
	/// <summary>
	/// Files given up after repeated failures. Any nonzero value keeps UpdateDownloadTask out of
	/// its completion branch.
	/// </summary>
	private int mDeadDownloadErrorCount = 0;
	private Dictionary<string, int> mErrorCountMap = new Dictionary<string, int>();
	/// <summary>
	/// CheckDownloadHotAssets starts nothing until this is set true through ServerResUrlRealy.
	/// </summary>
	private bool mServerResUrlRealy = false;
	//配置是否已经读取完成
	private bool mConfigLoaded = false;

	private static HotAssetsMgr mInstance;
	#endregion

	private HotAssetsMgr()
	{
	}

	#region properties
	/// <summary>
	/// Allows downloading on a non-WiFi network; Instance sets it false when it creates the
	/// component.
	/// </summary>
	public bool EnableDowloadNotWifi
	{
		get;
		set;
	}

	public bool IsWifiState
	{
		get {
			return DeviceInfo.GetNetType() == eNetType.NetType_WIFI;
		}
	}

	public List<string> HotAssetNames
	{
		get { return mHotAssetNames; }
	}

	//热资源是否已经下载完成
	bool mHotAssetsDownloaded = false;
	public bool HotAssetsDownloaded
	{
		// An empty asset list counts as done once config is loaded. Otherwise the flag comes from
		// LoadHotAssetsDownloadInfo or SaveHotAssetsDownloaded.
		get {
			if (ConfigLoaded && mHotAssetNames.Count == 0) {
				return true;
			}
			return mHotAssetsDownloaded;
		}
	}

	public bool ServerResUrlRealy
	{
		get { return mServerResUrlRealy; }
		set { mServerResUrlRealy = value; }
	}

	public bool ConfigLoaded
	{
		get { return mConfigLoaded; }
		set { mConfigLoaded = value; }
	}

	int mLastDownloadedCount = 0;
	public float DownloadProgress
	{
		get {
			if (mHotAssetNames.Count > 0)
			{
				// Counts assets judged current at the first check plus files downloaded since.
				// Example: 10 assets with 4 queued gives 6; after 2 downloads the result is
				// (6+2)*100/10 = 80.
				return (mLastDownloadedCount + mDownloadedFiles.Count) * 100.0f / mHotAssetNames.Count;
			}
			return 0;
		}
	}

	public static HotAssetsMgr Instance
	{
		// Creates the host GameObject on first access and keeps it across scene loads, so every
		// caller shares one download state.
		get {
			if (null == mInstance)
			{
				GameObject go = new GameObject("HotAssetsMgr");
				DontDestroyOnLoad(go);
				mInstance = go.AddComponent<HotAssetsMgr>();
				mInstance.EnableDowloadNotWifi = false;
			}
			return mInstance;
		}
	}
	#endregion

	public bool CanLoadAsset(string name)
	{
		// True for any name not in the hot list, or for a hot asset downloaded during this run.
		return !HotAssetNames.Contains(name) || mDownloadedFiles.ContainsKey(name);
	}

	public void AddAssetName(string name)
	{
		// Duplicates are ignored. Names added after the first check pass are never queued, because
		// that pass runs only once.
		if (!mHotAssetNames.Contains(name))
		{
			mHotAssetNames.Add(name);
		}
	}

	//下载热资源
	public void CheckDownloadHotAssets()
	{
		if (!HotAssetsDownloaded && !mBeginDownloadTask && ServerResUrlRealy && ConfigLoaded)
		{
			// The queue is built once per component lifetime. Assets already current locally are
			// reported to ResMgr as persistent instead of being queued.
			if (!mChecked) {
				for (int i = 0; i < HotAssetNames.Count; i++)
				{
					string name = HotAssetNames[i];
					string localFile = string.Format("{0}/Patch/{1}{2}", Platform.DocumentPath, name, ".bin");
					//检查本地文件是否有，或者是否是当前需要版本
					if (!IsHotAssetFileDownloaded(name))
					{
						string version;
						// Only assets with a non-empty server version are queued. Any others still
						// count toward mLastDownloadedCount.
						if (mServerVersionFile.TryGetValue(name, out version) && !string.IsNullOrEmpty(version))
						{
							mNeedDownloadFiles.Push(name);
						}
					} else {
						ResMgr.Instance.ChangeAssetLocation(name, 0, Constants.RES_IN_PERSIST);
					}
				}
				mLastDownloadedCount = HotAssetNames.Count - mNeedDownloadFiles.Count;
				mChecked = true;
			}
			// Starts the task on WiFi, or on another network only if EnableDowloadNotWifi is true.
			eNetType netType = DeviceInfo.GetNetType();
			if (netType == eNetType.NetType_WIFI)
			{
				DownloadAssets();
			}
			else
			{
				if (EnableDowloadNotWifi){
					DownloadAssets();
				}
			}
		}
	}

	public void UpdateDownloadTask()
	{
		if (!mBeginDownloadTask)
		{
			return;
		}

		if (mNeedDownloadFiles.Count == 0)
		{
			// Finishes only when nothing is queued, failed, in flight or given up. It then saves
			// the location flags, first copying the bundled mapping file if none exists locally.
			if (mDownloadErrorFiles.Count == 0 && mCurrentDownloadFileCount == 0 && mDeadDownloadErrorCount == 0)
			{
				mBeginDownloadTask = false;

				//任务完成。
				//替换本地包资源里的“catalog.txt”为：外部下载资源里的“catalog.txt”
				//目的：保证asset从“包资源里”或“外部资源里”加载时保证统一的index。
				if (!File.Exists(VersionCheck.Instance.LocalAssetMappingPath))
				{
					StartCoroutine(CopyAssetMaping2Persistent());
				}
				else
				{
					AssetUtils.SaveAssetingmapFileLocFalog(mLocalResLocation);
				}
				return;
			}

			// Moves failed files back into the queue, except those whose failure count is above 5
			// (the sixth failure), which are counted as given up.
			while (mDownloadErrorFiles.Count > 0)
			{
				string file = mDownloadErrorFiles.Pop();
				if (mErrorCountMap.ContainsKey(file) && mErrorCountMap[file] > 5)
				{
					mDeadDownloadErrorCount++;
					continue;
				}
				mNeedDownloadFiles.Push(file);
			}
		}

		// The stack order means the file pushed last downloads first. The URL appends the server
		// check code, so asset "ui" with code "abc" becomes SERVER_RES_URL + "ui.abc".
		while (mCurrentDownloadFileCount < conNum && mNeedDownloadFiles.Count > 0)
		{
			mCurrentDownloadFileCount++;
			string fileName = mNeedDownloadFiles.Pop();
			string checkCode;
			mServerVersionFile.TryGetValue(fileName, out checkCode);
			string url = VersionCheck.SERVER_RES_URL + fileName + "." + checkCode;
			DownloadingInfo info = new DownloadingInfo(fileName, url);
			info.coroutine = StartCoroutine(DownloadFile(info, true, null));
		}
	}

	//拷贝asset映射表文件到下载资源文件夹
	IEnumerator CopyAssetMaping2Persistent()
	{
		string streamingAssetMappingurl = Platform.BaseAssetBundleUrl + "/" + Common.s_AssetsMappingPkgName;
		// The writer opens the target path, replacing any contents, before the bundled copy is
		// fetched. The loop below yields one frame per line written.
		StreamWriter sw = new StreamWriter(VersionCheck.Instance.LocalAssetMappingPath, false, System.Text.Encoding.UTF8);
		string content = string.Empty;
		WWW www = new WWW(streamingAssetMappingurl);
		yield return www;
		if (!string.IsNullOrEmpty(www.error))
		{
			ConfigData.ReleaseWWW(www);
			yield break;
		}

		content = www.text;
		ConfigData.ReleaseWWW(www);

		StringReader sr = new StringReader(content);
		string line = sr.ReadLine();
		while (line != null)
		{
			yield return 1;
			sw.WriteLine(line);
			line = sr.ReadLine();
		}
		sw.Flush();
		sw.Close();

		// Location flags are saved only after the copy finishes.
		AssetUtils.SaveAssetingmapFileLocFalog(mLocalResLocation);
	}

	//下载资源
	void DownloadAssets()
	{
		// Only resets counters and raises the flag; UpdateDownloadTask dispatches the actual
		// downloads on its next tick.
		mDownloadedErrorCount = 0;
		mBeginDownloadTask = true;
		mCurrentDownloadFileCount = 0;
	}

	void Start()
	{
		InitServerVersionFile();
	}

	//初始化服务器端版本文件
	void InitServerVersionFile()
	{
		// Skipped when downloads are already complete, which leaves mServerVersion at "0.0.0".
		if (HotAssetsDownloaded)
		{
			return;
		}

		mServerVersionFile.Clear();
		if (VersionCheck.Instance != null)
		{
			string configStr = File.ReadAllText(VersionCheck.Instance.LocalAssetMappingPath, System.Text.Encoding.UTF8);
			AssetUtils.ParseVersionFile(configStr,ref mServerVersionFile, true, false, out mServerVersion,ref mServerFileSizeDict);
			Log.w("--------------InitServerVersionFile:server version:{0}----------", mServerVersion);
		}
	}

	void Update()
	{
		// Runs once a second, in this order: start the task, cancel stalled downloads and requeue
		// them, then dispatch up to the concurrency limit.
		if (Time.time - mLasetUpdateTime >= 1.0f)
		{
			mLasetUpdateTime = Time.time;
			CheckDownloadHotAssets();
			CheckDownloadingInfos();
			UpdateDownloadTask();
		}
	}

    //下载到默认文件夹，直接用
    public delegate void DownloadCallback();

    IEnumerator DownloadFile(DownloadingInfo info, bool download, DownloadCallback callback, string dstDir="")
	{
		string fileName = info.fileName;
		string url = info.url;
		info.startTime = Time.time;
		Log.E("starting download from:{0}", url);
		WWW www = new WWW(url);
		info.www = www;
		// Registering before the yield lets CheckDownloadingInfos watch the download's progress
		// while it is pending.
		downloadingInfos.Add(info);
		yield return www;
		downloadingInfos.Remove(info);

		if (string.IsNullOrEmpty(www.error))
		{
			if (www.isDone)
			{
                // Writes the bytes to local storage whether or not download is true. Only queued
                // downloads update the counters and location tables below.
                AssetUtils.ReplaceLocalRes(fileName, www.bytes, dstDir);

				if (download)
				{
					string checkCode = mServerVersionFile[fileName];

					if (!mDownloadedFiles.ContainsKey(fileName))
					{
						mDownloadedFiles.Add(fileName, checkCode);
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
					ResMgr.Instance.ChangeAssetLocation(fileName, 0 , Constants.RES_IN_PERSIST);
					mCurrentDownloadFileCount--;
				}

				if (callback != null)
				{
					callback();
				}
				// Stamps the file with mServerVersion and rewrites the info file after every
				// successful download.
				AddDownloadedHotAssetFile(fileName);

			}
		}
		else
		{
			if (download)
			{
				Log.E("download file:{0} error：{1}", fileName, www.error);
				mDownloadedErrorCount++;
				mCurrentDownloadFileCount--;
				if (mDownloadErrorFiles == null)
				{
					mDownloadErrorFiles = new Stack<string>();
				}
				// A failed file goes back to the retry stack, and its failure count grows toward
				// the give-up threshold.
				mDownloadErrorFiles.Push(fileName);

				if (mErrorCountMap == null)
				{
					mErrorCountMap = new Dictionary<string, int>();
				}
				if (mErrorCountMap.ContainsKey(fileName))
				{
					mErrorCountMap[fileName]++;
				}
				else
				{
					mErrorCountMap.Add(fileName, 1);
				}
			}

			if (callback != null)
			{
				callback();
			}
		}
		www.Dispose();
		www = null;
	}

	void StopDownloadingFiles()
	{
		// Cancels every pending download and queues its file for retry. It does not raise the
		// per-file failure counts.
		for (int i = 0; i < downloadingInfos.Count; i++)
		{
			Log.W("stop downloading file :{0}", downloadingInfos[i].url);
			if (downloadingInfos[i].coroutine != null)
				StopCoroutine(downloadingInfos[i].coroutine);
			if (downloadingInfos[i].www != null)
				downloadingInfos[i].www.Dispose();
			mDownloadedErrorCount++;
			mCurrentDownloadFileCount--;
			if (mDownloadErrorFiles == null)
			{
				mDownloadErrorFiles = new Stack<string>();
			}
			mDownloadErrorFiles.Push(downloadingInfos[i].fileName);
		}
		downloadingInfos.Clear();
	}

	List<DownloadingInfo> downloadingInfos = new List<DownloadingInfo>();
	/// <summary>
	/// Tracks one pending download: its WWW, coroutine, and the progress snapshot used to detect a
	/// stall.
	/// </summary>
	class DownloadingInfo
	{
		public string fileName;
		public string url;
		public WWW www;
		public Coroutine coroutine;
		public float startTime;
		public float lastCheckTime;
		public float lastCheckProgress;
		public int errorCount;
		public DownloadingInfo(string fileName, string url)
		{
			this.fileName = fileName;
			this.url = url;
			this.www = null;
			this.coroutine = null;
			startTime = -1;
			lastCheckTime = -1;
			lastCheckProgress = -1;
			errorCount = 0;
		}
	}

	void CheckDownloadingInfos()
	{
		float now = Time.time;
		// Runs in reverse so that RemoveAt does not skip entries. The first pass records a
		// baseline, and later passes compare progress after more than 5 seconds.
		for (int i = downloadingInfos.Count - 1; i >= 0; i--)
		{
			if (downloadingInfos[i].lastCheckTime < 0)
			{
				downloadingInfos[i].lastCheckTime = now;
				downloadingInfos[i].lastCheckProgress = downloadingInfos[i].www.progress;
			}
			else if (now > downloadingInfos[i].lastCheckTime + 5)
			{
				// No progress since the last snapshot: the download is cancelled, counted as a
				// failure and requeued.
				if (downloadingInfos[i].www.progress <= downloadingInfos[i].lastCheckProgress)
				{
					Log.W("removing suspend downloading file {0}", downloadingInfos[i].url);
					StopCoroutine(downloadingInfos[i].coroutine);
					downloadingInfos[i].www.Dispose();
					downloadingInfos[i].errorCount++;
					mDownloadedErrorCount++;
					mCurrentDownloadFileCount--;
					if (mDownloadErrorFiles == null)
					{
						mDownloadErrorFiles = new Stack<string>();
					}
					string fileName = downloadingInfos[i].fileName;
					mDownloadErrorFiles.Push(fileName);

					if (mErrorCountMap == null)
					{
						mErrorCountMap = new Dictionary<string, int>();
					}
					if (mErrorCountMap.ContainsKey(fileName))
					{
						mErrorCountMap[fileName]++;
					}
					else
					{
						mErrorCountMap.Add(fileName, 1);
					}
					downloadingInfos.RemoveAt(i);
				} else {
					downloadingInfos[i].lastCheckTime = now;
					downloadingInfos[i].lastCheckProgress = downloadingInfos[i].www.progress;
				}
			}
		}
	}

	private Dictionary<string, string> downloadedInfo = new Dictionary<string, string>();
	//加载已经下载的信息
	public void LoadHotAssetsDownloadInfo()
	{
		try
		{
			downloadedInfo.Clear();
			mHotAssetsDownloaded = false;
			// Each line has the form "name:version". A missing file or a line without ':' throws,
			// and the exception is logged. Lines read before the throw stay loaded.
			string file = string.Format("{0}/Patch/{1}", Platform.DocumentPath, "hotassetsdownloadinfo");
			Log.w("-------LoadHotAssetsDownloadInfo:{0}------", file);
			StreamReader sr = new StreamReader(file);
			if (sr == null)
			{
				Log.w("-------{0} not found!------", file);
				return;
			}

			while (!sr.EndOfStream)
			{
				string line = sr.ReadLine();
				if (string.IsNullOrEmpty(line)) continue;
				line = line.Replace("\n", string.Empty);
				line = line.Replace("\r", string.Empty);
				string[] items = line.Split(':');

				if (items[0] == "done_version")
				{
					//如果服务器版本大于下载版本，下载需要重下
                    Log.W("done_version:{0}, mServerVersion:{1}", items[1], mServerVersion);
					// Marks everything done only if the recorded done_version is not older than
					// mServerVersion. This depends on InitServerVersionFile having already run.
					mHotAssetsDownloaded = CompareVersion(items[1], mServerVersion) >= 0;
					Log.w(line);
				} else {
					downloadedInfo[items[0]] = items[1];
				}
			}
			sr.Close();
		}
		catch( Exception ex)
		{
			Log.w("-------LoadHotAssetsDownloadInfo error:{0}------", ex.Message);
		}
	}

	//判定资源的文件中是否已经下载了
	private bool IsHotAssetFileDownloaded(string assetName)
	{
		// A file counts as current only if it exists on disk and its recorded version is at least
		// the server version.
		string localFile = string.Format("{0}/Patch/{1}{2}", Platform.DocumentPath, assetName, ".bin");
		if (!File.Exists(localFile))
		{
			return false;
		}

		if (!downloadedInfo.ContainsKey(assetName))
		{
			return false;
		}

		string localVersion = downloadedInfo[assetName];
		return CompareVersion(localVersion, mServerVersion) >= 0;
	}

	/// <summary>
	/// Compares only the first two dot-separated parts as integers and returns their difference.
	/// Example: "1.2.9" against "1.3.0" has equal first parts, so it returns 2-3 = -1.
	/// </summary>
	private int CompareVersion(string ver1, string ver2)
	{
		string[] items1 = ver1.Split('.');
		string[] items2 = ver2.Split('.');

		//先比较主版本号
		int n1 = int.Parse(items1[0]);
		int n2 = int.Parse(items2[0]);
		if (n1 != n2)
		{
			return n1 - n2;
		}

		//如果主版本号一样才比较次版本号
		n1 = int.Parse(items1[1]);
		n2 = int.Parse(items2[1]);
		return n1 - n2;
	}

	//保存已经下载的热资源信息
	private void AddDownloadedHotAssetFile(string assetName)
	{
		if (downloadedInfo.ContainsKey(assetName))
		{
			downloadedInfo[assetName] = mServerVersion;
		}
		else
		{
			downloadedInfo.Add(assetName, mServerVersion);
		}

		string file = string.Format("{0}/Patch/{1}", Platform.DocumentPath, "hotassetsdownloadinfo");
		// Rewrites the whole info file without a done_version line, so completion is recorded only
		// by SaveHotAssetsDownloaded.
		StreamWriter sw = new StreamWriter(file, false);
		foreach (var kv in downloadedInfo)
		{
			sw.WriteLine(kv.Key + ":" + kv.Value);
		}
		sw.Flush();
		sw.Close();
	}

	//保存标记，说所有热资源都下载完成
	public void SaveHotAssetsDownloaded()
	{
		Log.W("SaveHotAssetsDownloaded");
		mHotAssetsDownloaded = true;
		string file = string.Format("{0}/Patch/{1}", Platform.DocumentPath, "hotassetsdownloadinfo");
		StreamWriter sw = new StreamWriter(file, false);

		// done_version is written first, followed by every per-file record.
		sw.WriteLine("done_version:" + mServerVersion);
		foreach (var kv in downloadedInfo)
		{
			sw.WriteLine(kv.Key + ":" + kv.Value);
		}
		sw.Flush();
		sw.Close();
	}

	bool mChecked = false;

}
