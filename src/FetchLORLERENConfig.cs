/*
 * Loads the patched or bundled server-list bundle at startup and copies its endpoint lists,
 * channel data, NTP servers and time zone into shared static settings. It then fetches a remote
 * LORLEREN server config and registers it with LORLERENDataMgr. Start runs FetchCfg, which waits
 * for LoadSrvListCfg to finish before DownloadCfg begins, because the download reads the URL list
 * and default config that the server list fills in. When a patch copy of srvlist.bin exists,
 * CheckPatchSrvList compares its channel version with the bundled copy and keeps the newer list.
 * Every download path ends in ReadLocalCfg, which sets Downloaded.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LORLEREN.Net.Simple;
using System;
using System.IO;

public class FetchLORLERENConfig : MonoBehaviour
{
    /// <summary>
    /// DownloadCfg replaces this with the third entry of LoginParams.DOWNLOAD_LORLEREN before any
    /// request is made.
    /// </summary>
    private string downloadUrl = "http://203.0.113.10:3000/poc_api/game_api/package?filename=client/lorleren.x";
    private string mLocalPatchResPath;
    private string mLocalDefaultResPath;
    private bool bDownloaded = false;
    /// <summary>
    /// Default server entry taken from the server list's lorleren field; ReadLocalCfg registers it
    /// when present.
    /// </summary>
    private JSONObject mDefaultLORLERENCfg = null;
    private static FetchLORLERENConfig _instance;

    /// <summary>
    /// Set by CheckPatchSrvList when the bundled list is newer than the patch copy, which makes
    /// LoadSrvListCfg delete the patch file.
    /// </summary>
    private bool mbNewSrvList = false;
    /// <summary>
    /// List chosen by CheckPatchSrvList; when non-null, LoadSrvListCfg parses it instead of loading
    /// srvlist.bin again.
    /// </summary>
    private TextAsset mTheNewSrvList = null;
    /// <summary>
    /// Together with bReq, records when the config request started and whether it is still pending.
    /// </summary>
    private float fBeginDownloadTime;
    private bool bReq;
    private Coroutine downloadCo;

    /// <summary>
    /// True once ReadLocalCfg has run, which happens on success and on every failure path of
    /// DownloadCfg.
    /// </summary>
    public bool Downloaded { get { return bDownloaded; } }
    public static FetchLORLERENConfig Instance { get { return _instance; } }

    void Awake()
    {
        // Set in Awake so Instance is available before any Start runs; the coroutines that Start
        // launches need both paths.
        _instance = this;
        mLocalPatchResPath = Platform.DocumentPath + "/Patch/";
        mLocalDefaultResPath = Platform.BaseAssetBundleUrl + "/";
    }

    void Start()
    {
        bDownloaded = false;

        StartCoroutine(FetchCfg());
    }

    IEnumerator FetchCfg()
    {
        // Waiting here keeps DownloadCfg from reading DOWNLOAD_LORLEREN and mDefaultLORLERENCfg
        // before the server list has set them.
        yield return StartCoroutine(LoadSrvListCfg());

        downloadCo = StartCoroutine(DownloadCfg());
    }

    void GetChannelId()
    {
        // Only partner id "1" is resolved through the SDK: the platform1 entry becomes the current
        // platform and its channel type becomes the partner id, and an empty platform list falls
        // back to "000".
        if (ChannelsConfig.PARTNER_ID == "1")
        {
            string jstr = AlrelixSDK.Instance.getAllPlatforms();
            JSONObject jobj = new JSONObject(jstr);
            if (null!=jobj && jobj.Count > 0)
            {
                GameMgr.s_CurPlatform = jobj.GetField("platform1").str;
                ChannelsConfig.PARTNER_ID = AlrelixSDK.Instance.channelType(GameMgr.s_CurPlatform).ToString();
            }
            else
            {
                ChannelsConfig.PARTNER_ID = "000";
            }
        }

        Log.w("partner_id:{0}", ChannelsConfig.PARTNER_ID);
    }
    
    IEnumerator CheckPatchSrvList()
    {
        // Cleared on every run, so only a successful comparison below can mark the bundled list as
        // newer.
        mbNewSrvList = false;

        string srvListPath = mLocalPatchResPath + "srvlist.bin";

        // The partner id must be final before it is used to look up the channel entry in each
        // list.
        GetChannelId();

        string srvListUrl = "file:///" + srvListPath;
        WWW www = new WWW(srvListUrl);
        yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
            Log.SE("Load srvlist failed");
            ConfigData.ReleaseWWW(www);
            yield break;
        }

        string patchVersion = "0.0.0.0";
        string streamingVersion = "0.0.0.0";
        TextAsset ta = www.assetBundle.LoadAsset<TextAsset>("serverList.bytes");
        www.assetBundle.Unload(false);
        // The patch list is kept by default and is replaced below only when the bundled list is
        // newer.
        mTheNewSrvList = ta;
        if (null != ta)
        {
            JSONObject jobj = new JSONObject(ta.text);

            if (jobj.HasField("Channels"))
            {
                JSONObject jchannel = jobj.GetField("Channels");

                if (null != jchannel)
                {
                    // A partner id missing from Channels is switched to "000", and the change
                    // lasts for the rest of the session, including the second lookup below.
                    if (!jchannel.HasField(ChannelsConfig.PARTNER_ID))
                    {
                        ChannelsConfig.PARTNER_ID = "000";
                    }

                    if (jchannel.HasField(ChannelsConfig.PARTNER_ID))
                    {
                        JSONObject jPartner = jchannel.GetField(ChannelsConfig.PARTNER_ID);
                        if (jPartner.HasField("Version"))
                        {
                            patchVersion = jPartner.GetField("Version").str;
                        }
                    }
                }
            }

            jobj.Clear();
            jobj = null;
        }
        ConfigData.ReleaseWWW(www);

        // The second pass reads the bundled copy the same way to obtain streamingVersion.
        srvListUrl = mLocalDefaultResPath + "srvlist.bin";
        www = new WWW(srvListUrl);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            Log.SE("Load srvlist failed");
            ConfigData.ReleaseWWW(www);
            yield break;
        }

        ta = www.assetBundle.LoadAsset<TextAsset>("serverList.bytes");
        www.assetBundle.Unload(false);
        if (null != ta)
        {
            JSONObject jobj = new JSONObject(ta.text);

            if (jobj.HasField("Channels"))
            {
                JSONObject jchannel = jobj.GetField("Channels");

                if (null != jchannel)
                {
                    if (!jchannel.HasField(ChannelsConfig.PARTNER_ID))
                    {
                        ChannelsConfig.PARTNER_ID = "000";
                    }

                    if (jchannel.HasField(ChannelsConfig.PARTNER_ID))
                    {
                        JSONObject jPartner = jchannel.GetField(ChannelsConfig.PARTNER_ID);
                        if (jPartner.HasField("Version"))
                        {
                            streamingVersion = jPartner.GetField("Version").str;
                        }
                    }
                }
            }

            jobj.Clear();
            jobj = null;
        }
        ConfigData.ReleaseWWW(www);

        int[] ivs1 = StringUtil.split2Int(patchVersion, '.');
        int[] ivs2 = StringUtil.split2Int(streamingVersion, '.');
        // Ends as 0 when the bundled version is newer, 1 when the patch version is newer, and 2
        // when they are equal.
        int max = -1;
        for (int i = 0; i < 3; ++i)
        {
            if (ivs1[i] < ivs2[i])
            {
                max = 0;
                break;
            }
            if (ivs1[i] > ivs2[i])
            {
                max = 1;
                break;
            }
        }

        if (max == -1)
        {
            int t1 = ivs1[3];
            int t2 = ivs2[3];

            if (t1 < t2)
            {
                max = 0;
            }
            else if (t1 == t2)
            {
                max = 2;
            }
            else
            {
                max = 1;
            }
        }

        // Only a strictly newer bundled list replaces the patch list; equal versions keep the
        // patch copy and leave the file on disk.
        if (0 == max)
        {
            mTheNewSrvList = ta;
            mbNewSrvList = true;
        }

    }

    IEnumerator LoadSrvListCfg()
    {
        string srvListPath = mLocalPatchResPath + "srvlist.bin";
        string srvListUrl;

        // Without a patch file the comparison is skipped and the bundled list is loaded directly.
        if (File.Exists(srvListPath))
        {
            srvListUrl = "file:///" + srvListPath;
            yield return StartCoroutine(CheckPatchSrvList());

            if (mbNewSrvList)
            {
                // Removes the outdated patch list from disk; its contents were already replaced by
                // the bundled list held in mTheNewSrvList.
                File.Delete(srvListPath);
            }
        }
        else
        {
            srvListUrl = mLocalDefaultResPath + "srvlist.bin";
        }

        TextAsset ta = null;
        // If the patch file itself could not be loaded, mTheNewSrvList stays null and the same
        // file is requested again below.
        if (null != mTheNewSrvList)
        {
            ta = mTheNewSrvList;
        }
        else
        {
            WWW www = new WWW(srvListUrl);
            yield return www;

            if (!string.IsNullOrEmpty(www.error))
            {
                Log.SE("Load srvlist failed");
                ConfigData.ReleaseWWW(www);
                yield break;
            }

            ta = www.assetBundle.LoadAsset<TextAsset>("serverList.bytes");
            www.assetBundle.Unload(false);
        }

        if (null != ta)
        {
            JSONObject jobj = new JSONObject(ta.text);

            if (jobj.HasField("ntp"))
            {
                JSONObject jntpsrvlist = jobj.GetField("ntp");

                // Each list section replaces its static array only when non-empty, so an empty or
                // missing section keeps the existing values.
                List<JSONObject> jlist = jntpsrvlist.list;
                if (null != jlist && jlist.Count > 0)
                {
                    LORLERENDataMgr.NTPServerList = new string[jlist.Count];
                    for (int i = 0; i < jlist.Count; ++i )
                        LORLERENDataMgr.NTPServerList[i] = jlist[i].str;
                }
            }

            if (jobj.HasField("lorleren"))
            {
                mDefaultLORLERENCfg = jobj.GetField("lorleren");
            }
            if (jobj.HasField("cdngwx"))
            {
                JSONObject jcdngwx = jobj.GetField("cdngwx");

                List<JSONObject> jlist = jcdngwx.list;
                if (null != jlist && jlist.Count > 0)
                {
                    LoginParams.DOWNLOAD_LORLEREN = new string[jlist.Count];
                    for (int i = 0; i < jlist.Count; ++i)
                        LoginParams.DOWNLOAD_LORLEREN[i] = jlist[i].str;
                }
            }

            if (jobj.HasField("Channels"))
            {
                // Stores the whole Channels object for VersionCheck and rebuilds the version
                // string from it.
                VersionCheck.channels = jobj.GetField("Channels");
                Constants.ResetVersionString();
            }

            if (jobj.HasField("LoginSrvList"))
            {
                JSONObject jobjLoginEpList = jobj.GetField("LoginSrvList");
                List<JSONObject> jlistLoginList = jobjLoginEpList.list;
                if (null != jlistLoginList && jlistLoginList.Count > 0)
                {
                    for (int i = 0; i < jlistLoginList.Count; ++i)
                    {
                        JSONObject jobjLoginEpSvrList = jlistLoginList[i];
                        // Entries go into the existing LOGIN_ENDPOINTs array, which is not resized
                        // here, so its dimensions must cover every row and column of the list.
                        for (int j = 0; j < jobjLoginEpSvrList.Count; ++j)
                        {
                            string tmpstr = jobjLoginEpSvrList[j].str;
                            LoginParams.LOGIN_ENDPOINTs[i, j] = tmpstr;
                        }
                    }
                }
            }

            if (jobj.HasField("CheckVersionSrvList"))
            {
                JSONObject jCheckVersionEpList = jobj.GetField("CheckVersionSrvList");
                List<JSONObject> jClist = jCheckVersionEpList.list;
                if (null != jClist && jClist.Count > 0)
                {
                    LoginParams.CHECKVERSION_ENDPOINTS = new string[jClist.Count];
                    for (int i = 0; i < jClist.Count; ++i)
                    {
                        LoginParams.CHECKVERSION_ENDPOINTS[i] = jClist[i].str;
                    }
                }
            }

            if (jobj.HasField("DownloadSrvList"))
            {
                JSONObject jDownloadImgEpList = jobj.GetField("DownloadSrvList");
                List<JSONObject> jDlist = jDownloadImgEpList.list;
                if (null != jDlist && jDlist.Count > 0)
                {
                    LoginParams.DOWNLOADIMG_ADDRESS = new string[jDlist.Count];
                    for (int i = 0; i < jDlist.Count; ++i)
                    {
                        LoginParams.DOWNLOADIMG_ADDRESS[i] = jDlist[i].str;
                    }
                }
            }

#region timezone in serverlist.bin
            if (jobj.HasField("timezone"))
            {
                // The time zone is read as an integer field.
                TimeSync.TIME_ZONE_INT = jobj["timezone"].i;
                Log.W("time zone:{0}, new server list:{1}", TimeSync.TIME_ZONE_INT, mbNewSrvList);
            }
#endregion            
        }
    }

    IEnumerator DownloadCfg()
    {
        // With no network the download is skipped, and only the default entry from the server list
        // is registered.
        eNetType mNetType = DeviceInfo.GetNetType();
        if (eNetType.NetType_None == mNetType)
        {
            ReadLocalCfg();
            yield break;
        }

        // Needs at least three entries from the cdngwx list, and the third one is used.
        downloadUrl = LoginParams.DOWNLOAD_LORLEREN[2];
        Log.w("##downloadUrl:" + downloadUrl);

        bReq = true;
        fBeginDownloadTime = Time.time;
        WWW downloadWWW = new WWW(downloadUrl);
        yield return downloadWWW;
        bReq = false;

        // An error or an unfinished request falls back to registering the default entry only.
        if (!string.IsNullOrEmpty(downloadWWW.error) || !downloadWWW.isDone)
        {
            ConfigData.ReleaseWWW(downloadWWW);
            ReadLocalCfg();
            yield break;
        }

        string content = downloadWWW.text;
        ConfigData.ReleaseWWW(downloadWWW);
        JSONObject jsonObj = new JSONObject(content);
        if (jsonObj.Count == 0)
        {
            ReadLocalCfg();
            yield break;
        }

        // Entries are looked up by the names lorleren1 to lorlerenN, where N is the object's field
        // count. With two fields, lorleren1 and lorleren2 are tried, and a missing name is
        // skipped.
        for (int i = 1; i <= jsonObj.Count; ++i)
        {
            JSONObject lorleren1 = jsonObj.GetField("lorleren" + i);
            if (lorleren1 == null)
                continue;

            string domain = lorleren1.GetField("Domain").str;
            string ip = lorleren1.GetField("Ip").str;
            int port = (int)lorleren1.GetField("Port").n;
            stLORLERENCfg cfg = new stLORLERENCfg(domain, ip, port);

            // Downloaded entries go through InsertCfg with 0, while the default entry goes through
            // AddCfg in ReadLocalCfg, which still runs afterwards.
            LORLERENDataMgr.Instance.InsertCfg(cfg, 0);
        }

        ReadLocalCfg();
    }

    void ReadLocalCfg()
    {
        // Marks the fetch finished before registering anything, so Downloaded is true even when no
        // default entry exists.
        bDownloaded = true;

        if (null != mDefaultLORLERENCfg)
        {
            string domain = mDefaultLORLERENCfg.GetField("Domain").str;
            string ip = mDefaultLORLERENCfg.GetField("Ip").str;
            // Port is stored as a JSON number and truncated to int.
            int port = (int)mDefaultLORLERENCfg.GetField("Port").n;
            stLORLERENCfg cfg = new stLORLERENCfg(domain, ip, port);
            LORLERENDataMgr.Instance.AddCfg(cfg);
        }
    }
}
