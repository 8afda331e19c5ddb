/*
 * Loads, checks, downloads and saves config tables stored in a length-prefixed binary format. Each
 * record is a 4-byte big-endian length with a UTF-8 table name, then a 4-byte length with the
 * content; a "version" record carries a version string instead of a table. Saved files start with
 * 32 bytes of MD5 text ahead of those records: the normal table lives under Patch/sysconfig, and
 * the dynamic table in a per-server directory. Downloads from the two RPC calls are
 * gzip-decompressed, applied to DataTableMgr, written back with a fresh hash header and announced
 * by an event. A per-server version file holds the hash sent with the dynamic request and is reset
 * to "0" when local data fails a check. bRequesting lets only one request run at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Ionic.Zlib;
using UnityEngine;

public class ConfigData
{
    #region Members

    /// <summary>
    /// File name of the normal table, kept under persistentDataPath/Patch/sysconfig.
    /// </summary>
    const string sysTblName = "systable";

    const string hotAssts = "HotAssets";

    /// <summary>
    /// File name of the dynamic table, kept under persistentDataPath/ServerName.
    /// </summary>
    public const string dynamicTblName = "dynamic_systable";

    /// <summary>
    /// Per-server file that holds the hash of the last applied dynamic download; "0" stands for
    /// none.
    /// </summary>
    public const string versionName = "sysnconfigversion";

    /// <summary>
    /// Length of the MD5 text header at the start of both saved files; parsing of saved files
    /// starts right after it.
    /// </summary>
    public const int md5Len = 32;

    private string mDynamicTblMd5 = string.Empty;

    private string mNormalTblMd5 = string.Empty;

    private string mHotAssetsMd5 = string.Empty;

    /// <summary>
    /// Set once the local dynamic load has finished, or when either local file is too short to hold
    /// a header.
    /// </summary>
    bool LoadedLoacalSys = false;


    /// <summary>
    /// Value last read from the version file, sent with get_system_config so the server can compare
    /// it.
    /// </summary>
    public string CacheMd5 { get; set; }

    #endregion

    /// <summary>
    /// m_strVersion gets the version record from the latest ParseDataTable run, and each local
    /// loader copies it into its own field. m_NormalVersion is sent with get_systable_config and
    /// saved back by SaveSysTable.
    /// </summary>
    string m_DynamicVersion = "0";
    string m_NormalVersion = "0";
    string m_strVersion = "0";
    public bool Valid { get { return mValid; } }
    /// <summary>
    /// Reset at the start of each ParseDataTable run and cleared on the first bad record, so it
    /// reflects only the latest local parse.
    /// </summary>
    bool mValid = true;

    /// <summary>
    /// Collects every table name found in downloaded server configs, including tables that were not
    /// applied.
    /// </summary>
    private List<string> mChangeTableNameList = new List<string>();

    #region Coroutine


    /// <summary>
    /// Reads a newline-separated list of hot asset names and registers each non-blank trimmed line.
    /// A failed request still sets ConfigLoaded, so the check does not wait forever, but no names
    /// are registered.
    /// </summary>
    public IEnumerator LoadLocalHotAssets()
    {
        string hotAssetsUrl = string.Format("{0}/sysconfig/{1}", Platform.BaseAssetBundleUrl, hotAssts);
        WWW www = new WWW(hotAssetsUrl);

        yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
            Log.e("HotAssets Not Find:" + hotAssetsUrl);
            HotAssetsMgr.Instance.ConfigLoaded = true;
            yield break;
        }

        string strVal = string.Empty;

        // If the request is not done, the text stays empty and the loop registers nothing.
        if (www.isDone)
            strVal = www.text;

        www.Dispose();
        www = null;

        StringReader sr = new StringReader(strVal);

        string line = sr.ReadLine();

        while (line != null)
        {
            if (line.Trim().Length>0)
            {
                HotAssetsMgr.Instance.AddAssetName(line.Trim());
            }

            line = sr.ReadLine();
        }

        sr.Close();

        // Download info is loaded only after all names are registered.
        HotAssetsMgr.Instance.LoadHotAssetsDownloadInfo();

        //由于sysconfig在ResMgr启动时读取完毕，在sysconfig读取后会真正开始检测HotAssets的情况，所以将ConfigLoaded设置为true的操作提前预定到这里
        HotAssetsMgr.Instance.ConfigLoaded = true;

        //已经下载过的情况需要切换路径到下载目录
        if (HotAssetsMgr.Instance.HotAssetsDownloaded)
        {
            // Each registered name is pointed at persistent storage.
            for (int i = 0; i < HotAssetsMgr.Instance.HotAssetNames.Count; ++i)
            {
                string key = HotAssetsMgr.Instance.HotAssetNames[i];
                string tempPath = string.Format("{0}/Patch/{1}{2}", Platform.DocumentPath, key, ".bin");
                ResMgr.Instance.ChangeAssetLocation(key, 0, Constants.RES_IN_PERSIST);
            }
        }
    }

    /// <summary>
    /// Loads the saved normal table. A missing file does nothing here and leaves LoadedLoacalSys
    /// unchanged.
    /// </summary>
    public IEnumerator LoadLocalSysConfigTable()
    {
        SBool cheated = false;
        string normalTblPath = string.Format("{0}/Patch/sysconfig/{1}", Application.persistentDataPath, sysTblName);
        
        if (File.Exists(normalTblPath))
        {
            FileStream fs = new FileStream(normalTblPath, FileMode.Open);
            int len = (int)fs.Length;
            byte[] data = new byte[len];
            fs.Read(data, 0, len);
            fs.Close();
            // Files shorter than the header count as unreadable. They still mark the local load
            // finished, so startup does not wait on them.
            if (data.Length < md5Len)
            {
                Log.e("读取动态配置文件失败");
                LoadedLoacalSys = true;
                yield break;
            }
                
            // The header is the first 32 bytes read as UTF-8 text: the hash written by
            // SaveSysTable over the body.
            mNormalTblMd5 = Encoding.UTF8.GetString(data, 0, md5Len);
            // A mismatch skips parsing and resets the version file to "0". Here the flag only
            // blocks the parse; the cheat flag on GameMgr is raised by the dynamic loader's own
            // check.
            if (DataMgr.Instance.NeedVerifySysConfig)
            {
                string curMd5 = MD5Util.Encode(data, md5Len);
                if (curMd5 != mNormalTblMd5)
                {
                    Log.e("本地文件被修改:{0}/{1}", mNormalTblMd5, curMd5);
                    cheated = true;
                    WriteSysConfigMD5("0");
                }
            }

            if (!cheated)
            {
                // Parsing starts after the header. If the file has no version record, m_strVersion
                // keeps its earlier value, "0" at first, and that is copied into m_NormalVersion.
                yield return GameMgr.Instance.StartCoroutine(ParseDataTable(data, md5Len, true));
                m_NormalVersion = m_strVersion;
            }
            data = null;
        }
    }

    public IEnumerator LoadLocalServerDynamicTable()
    {
        SBool cheated = false;
        // ServerName must already be set, because it picks the directory.
        string dynamicUpdateTblPath = string.Format("{0}/{1}/{2}", Application.persistentDataPath, ServerName, dynamicTblName);
        Log.E("dynamicUpdateTblPath:{0}",dynamicUpdateTblPath);
        if (File.Exists(dynamicUpdateTblPath))
        {
            FileStream fs = new FileStream(dynamicUpdateTblPath, FileMode.Open);
            int len = (int)fs.Length;
            byte[] data = new byte[len];
            fs.Read(data, 0, len);
            fs.Close();

            if (data.Length < md5Len)
            {
                Log.SE("读取动态配置文件失败");
                LoadedLoacalSys = true;
                yield break;
            }

            mDynamicTblMd5 = Encoding.UTF8.GetString(data, 0, md5Len);

            if (DataMgr.Instance.NeedVerifySysConfig)
            {
                string curMd5 = MD5Util.Encode(data, md5Len);
                if (curMd5 != mDynamicTblMd5)
                {
                    cheated = true;
                    WriteSysConfigMD5("0");
                    Log.e("本地文件dynamic被修改:{0}/{1}", mDynamicTblMd5, curMd5);
                }
            }

            if (!cheated)
            {
                yield return GameMgr.Instance.StartCoroutine(ParseDataTable(data, md5Len, false));
                m_DynamicVersion = m_strVersion;
            }

            data = null;
        }

        // SaveCheckSysConfig runs whenever checking is on, even if the file was missing. The cheat
        // flag is raised only when the dynamic file failed its hash.
        if(DataMgr.Instance.NeedVerifySysConfig)
        {
            if (cheated)
                GameMgr.Instance.SysConfigCheat = true;
            DataMgr.Instance.SaveCheckSysConfig();
        } 

        // Reached whether or not the dynamic file exists.
        LoadedLoacalSys = true;

        MemoryUtil.CollectMonoMem();
    }

    bool bRequesting;
    bool m_bTryCheckDynamicConfig = false;
    public bool IsRequesting { get { return bRequesting;} }
    /// <summary>
    /// The pending flag is set before the busy check. If a systable request is in flight, its reply
    /// handler reissues this call instead of dropping it.
    /// </summary>
    public void UpdateServerCfgFromServer()
    {
        m_bTryCheckDynamicConfig = true;
        if (bRequesting)
            return;

        bRequesting = true;
        CacheMd5 = ReadSysConfigMD5(ServerName);
        GameMgr.Instance.rpc.CallForObj("get_system_config", CacheMd5, OnUpdateServerCfgFromServer);
    }


    /// <summary>
    /// Expects a list whose first item is a code and whose second is the payload; code 0 means data
    /// follows. A reply that is not a list is ignored after both flags are cleared.
    /// </summary>
    void OnUpdateServerCfgFromServer(object objdata)
    {
        m_bTryCheckDynamicConfig = false;
        bRequesting = false;
        var vList = objdata as IList;
        if (vList == null)
            return;
        int ret = int.Parse(vList[0].ToString());
        if (ret == 0)
        {
            var extObj = (SelreNo.Ext)vList[1];
            byte[] pUnzipArray = extObj.Data;

            GameMgr.Instance.StartCoroutine(parseDownloadData(pUnzipArray));
        }
    }

    /// <summary>
    /// Ignored while any request is in flight, and unlike the dynamic request it is not deferred.
    /// </summary>
    public void UpdateSystableFromServer(bool notify=false)
    {
        if (bRequesting)
            return;

        bRequesting = true;
        GameMgr.Instance.rpc.CallForObj("get_systable_config", m_NormalVersion, OnUpdateSystableFromServer);        
    }
    void OnUpdateSystableFromServer(object objdata)
    {
        bRequesting = false;
        // bRequesting was already cleared, so the reissued dynamic request goes through. That call
        // sets the pending flag again, hence the reset after it.
        if (m_bTryCheckDynamicConfig)
        {
            UpdateServerCfgFromServer();
            m_bTryCheckDynamicConfig = false;
        }
        var vList = objdata as IList;
        if (vList == null)
            return;
        int ret = int.Parse(vList[0].ToString());
        if (ret == 0)
        {
            var extObj = (SelreNo.Ext)vList[1];
            byte[] pUnzipArray = extObj.Data;

            GameMgr.Instance.StartCoroutine(parseDownloadSystable(pUnzipArray));
        }
    }

    /// <summary>
    /// An empty payload ends with no event. Otherwise the tables are applied, the whole normal
    /// table is rewritten to disk, Translate runs, and then UpdateSystableEnd is sent.
    /// </summary>
    IEnumerator parseDownloadSystable(byte[] data)
    {
        if (data == null || data.Length == 0)
        {
            yield break;
        }

        byte[] uncompressData = GZipStream.UncompressBuffer(data);

        yield return GameMgr.Instance.StartCoroutine(parseSystableConfig(uncompressData));

        yield return GameMgr.Instance.StartCoroutine(SaveSysTable());
        DataTableMgr.Instance.Translate();


        CoreEvent ce = new CoreEvent((int)CoreEventType.UpdateSystableEnd, 0);
        EventMgr.Instance.DispatchEvent(ce);

    }

    /// <summary>
    /// Decodes downloaded records in the same layout. A version record replaces m_NormalVersion, so
    /// the next save and request carry it. Unregistered tables are still deserialized and stepped
    /// over. The loop needs more than 4 bytes left, so a tail of exactly 4 bytes is ignored. It
    /// yields after every sixth table (t = 5, 11, 17 …); version records are not counted.
    /// </summary>
    IEnumerator parseSystableConfig(byte[] bytes)
    {
        int index = 0;
        int t = 0;
        while (index + 4 < bytes.Length)
        {
            int len_Tablename;
            if (!TryReadLength(bytes, ref index, out len_Tablename))
                break;
            string strTable = Encoding.UTF8.GetString(bytes, index, len_Tablename);
            index += len_Tablename;

            if (strTable == "version")
            {
                int iVersionLen;
                if (!TryReadLength(bytes, ref index, out iVersionLen))
                    break;
                m_NormalVersion = Encoding.UTF8.GetString(bytes, index, iVersionLen);
                index += iVersionLen;
                Log.w("config version: {0}", m_NormalVersion);
                continue;
            }

            int len_Content;
            if (!TryReadLength(bytes, ref index, out len_Content))
                break;

            object tableObj = ConfigMsgPack.DeserializeBytes(bytes, len_Content, index);

            if (DataTableMgr.Instance.TableRegistered(strTable))
            {
                DataTableMgr.Instance.ConvertJsonData2Table(strTable, tableObj, true);
            }

            index += len_Content;

            if ((t++) % 6 == 5)
            {
                yield return 1;
            }
        }
    }

    /// <summary>
    /// Writes the version record first, then each non-dynamic table that WriteTable accepts; tables
    /// it rejects are left out. Lengths are big-endian, so "version" (7 bytes) gets the prefix 00
    /// 00 00 07.
    /// </summary>
    public IEnumerator SaveSysTable()
    {

        Stream stream = new MemoryStream();

        byte[] version_Array = Encoding.UTF8.GetBytes("version");
        byte[] version_Data = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(version_Array.Length));

        stream.Write(version_Data, 0, version_Data.Length);
        stream.Write(version_Array, 0, version_Array.Length);

        version_Array = Encoding.UTF8.GetBytes(m_NormalVersion);
        version_Data = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(version_Array.Length));
        stream.Write(version_Data, 0, version_Data.Length);
        stream.Write(version_Array, 0, version_Array.Length);

        for (int i = 0; i < DataTableMgr.Instance.TableNameList.Count; ++i)
        {
            string tblName = DataTableMgr.Instance.TableNameList[i];

            if (DataTableMgr.Instance.IsDynamicTable(tblName))
                continue;

            Stream stTmp = new MemoryStream();

            bool b = DataTableMgr.Instance.WriteTable(tblName, ref stTmp);
            if (!b)
            {
                continue;
            }

            byte[] tbname = Encoding.UTF8.GetBytes(tblName);
            byte[] arrayLen = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(tbname.Length));
            stream.Write(arrayLen, 0, arrayLen.Length);
            stream.Write(tbname, 0, tbname.Length);

            byte[] tableData = ((MemoryStream)stTmp).ToArray();

            arrayLen =
                BitConverter.GetBytes(IPAddress.HostToNetworkOrder(tableData.Length));
            stream.Write(arrayLen, 0, arrayLen.Length);
            stream.Write(tableData, 0, tableData.Length);
        }

        // Yields split the build, hashing and write across frames.
        yield return 1;

        string normalTblPath = string.Format("{0}/Patch/sysconfig/{1}", Application.persistentDataPath, sysTblName);
        // Create truncates any old file. The Patch/sysconfig directory is not created here, so it
        // must already exist.
        FileStream fs = new FileStream(normalTblPath, FileMode.Create);

        byte[] configData = ((MemoryStream)stream).ToArray();
        string md5 = MD5Util.Encode(configData);
        yield return 1;

        byte[] md5Array = System.Text.Encoding.UTF8.GetBytes(md5);
        //先写32个字节的Md5
        fs.Write(md5Array, 0, md5Len);
        //再写配置数据
        fs.Seek(32, SeekOrigin.Begin);
        fs.Write(configData, 0, configData.Length);
        fs.Flush();
        fs.Close();
    }

    #endregion

    #region
    /// <summary>
    /// Unlike the systable path, an empty payload still sends UpdateSysConfigEnd. The hash is taken
    /// from the compressed payload and is written to the version file only after the dynamic table
    /// is saved.
    /// </summary>
    IEnumerator parseDownloadData(byte[] data)
    {
        if (data == null || data.Length == 0)
        {
            CoreEvent ce1 = new CoreEvent((int)CoreEventType.UpdateSysConfigEnd,0);
            EventMgr.Instance.DispatchEvent(ce1);
            yield break;
        }

        string configMd5 = MD5Util.Encode(data);
        Log.w("更新数据生成新md5:{0}", configMd5);

        byte[] uncompressData = GZipStream.UncompressBuffer(data);

        yield return GameMgr.Instance.StartCoroutine(parseServerConfig(uncompressData));
        yield return GameMgr.Instance.StartCoroutine(SaveDynamicTable());
        // WriteSysConfigMD5 does not create the directory; SaveDynamicTable creates it just
        // before.
        WriteSysConfigMD5(configMd5);
        CoreEvent ce = new CoreEvent((int)CoreEventType.UpdateSysConfigEnd,0);
        EventMgr.Instance.DispatchEvent(ce);
    }

    /// <summary>
    /// The version record is logged but not stored. Only registered dynamic tables are applied, but
    /// every name goes into mChangeTableNameList. That list is not cleared here, so names pile up
    /// across downloads.
    /// </summary>
    IEnumerator parseServerConfig(byte[] bytes)
    {
        int index = 0;
        int t = 0;
        while (index + 4 < bytes.Length)
        {
            int len_Tablename;
            if (!TryReadLength(bytes, ref index, out len_Tablename))
                break;
            string strTable = Encoding.UTF8.GetString(bytes, index, len_Tablename);
            index += len_Tablename;

            if (strTable == "version")
            {
                int iVersionLen;
                if (!TryReadLength(bytes, ref index, out iVersionLen))
                    break;
                string strVerion = Encoding.UTF8.GetString(bytes, index, iVersionLen);
                index += iVersionLen;
                Log.w("config version: {0}", strVerion);
                continue;
            }

            int len_Content;
            if (!TryReadLength(bytes, ref index, out len_Content))
                break;

            object tableObj = ConfigMsgPack.DeserializeBytes(bytes, len_Content, index);

            if (DataTableMgr.Instance.TableRegistered(strTable) && DataTableMgr.Instance.IsDynamicTable(strTable))
            {
                DataTableMgr.Instance.ConvertJsonData2Table(strTable, tableObj, false);
            }
            mChangeTableNameList.Add(strTable);


            index += len_Content;

            if ((t++) % 6 == 5)
            {
                yield return 1;
            }
        }
    }

    /// <summary>
    /// Parses saved records, handing raw content bytes to DataTableMgr.ParseTable. A bad length or
    /// failed table stops the loop, marks the data invalid and resets the version file to "0";
    /// tables parsed before that stay loaded. It never yields inside the loop, so one call does all
    /// the work in a single step.
    /// </summary>
    private IEnumerator ParseDataTable(byte[] bytes, int startIdx, bool common)
    {
        mValid = true;
        int index = startIdx;
        while (index + 4 < bytes.Length)
        {
            int len_Tablename;
            if (!TryReadLength(bytes, ref index, out len_Tablename))
            {
                mValid = false;
                WriteSysConfigMD5("0");
                break;
            }
            string strTable = Encoding.UTF8.GetString(bytes, index, len_Tablename);
            index += len_Tablename;

            if (strTable == "version")
            {
                int iVersionLen;
                if (!TryReadLength(bytes, ref index, out iVersionLen))
                {
                    mValid = false;
                    WriteSysConfigMD5("0");
                    break;
                }
                
                m_strVersion = Encoding.UTF8.GetString(bytes, index, iVersionLen);
                index += iVersionLen;
                Log.w("config version: {0}", m_strVersion);
                continue;
            }

            int len_Content;
            if (!TryReadLength(bytes, ref index, out len_Content))
            {
                mValid = false;
                WriteSysConfigMD5("0");
                break;
            }


            bool success = DataTableMgr.Instance.ParseTable(strTable, bytes, len_Content, index, common);

            if (success)
            {
                index += len_Content;
            }
            else
            {
                mValid = false;
                WriteSysConfigMD5("0");
                break;
            }

        }
        yield break;
    }

    /// <summary>
    /// Saves only dynamic tables, with no version record, using the same hash header and layout as
    /// SaveSysTable. It creates the per-server directory first.
    /// </summary>
    IEnumerator SaveDynamicTable()
    {
        Stream stream = new MemoryStream();
        for (int i = 0; i < DataTableMgr.Instance.TableNameList.Count; ++i)
        {

            string tblName = DataTableMgr.Instance.TableNameList[i];

            if (!DataTableMgr.Instance.IsDynamicTable(tblName))
                continue;

            Stream stTmp = new MemoryStream();

            bool b = DataTableMgr.Instance.WriteTable(tblName, ref stTmp);
            if (!b)
            {
                continue;
            }

            byte[] tbname = Encoding.UTF8.GetBytes(tblName);
            byte[] arrayLen = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(tbname.Length));
            stream.Write(arrayLen, 0, arrayLen.Length);
            stream.Write(tbname, 0, tbname.Length);
            
            byte[] tableData = ((MemoryStream)stTmp).ToArray();

            arrayLen =
                BitConverter.GetBytes(IPAddress.HostToNetworkOrder(tableData.Length));
            stream.Write(arrayLen, 0, arrayLen.Length);
            stream.Write(tableData, 0, tableData.Length);
        }

        yield return 1;
        string dynamicUpdateTblDir = string.Format("{0}/{1}", Application.persistentDataPath, ServerName);
        if (!Directory.Exists(dynamicUpdateTblDir))
        {
            Directory.CreateDirectory(dynamicUpdateTblDir);
        }
        
        string dynamicUpdateTblPath = string.Format("{0}/{1}", dynamicUpdateTblDir, dynamicTblName);
        FileStream fs = new FileStream(dynamicUpdateTblPath, FileMode.Create);

        byte[] configData = ((MemoryStream)stream).ToArray();
        string md5 = MD5Util.Encode(configData);
        yield return 1;

        byte[] md5Array = System.Text.Encoding.UTF8.GetBytes(md5);
        //先写32个字节的Md5
        fs.Write(md5Array, 0, md5Len);
        //再写配置数据
        fs.Seek(32, SeekOrigin.Begin);
        fs.Write(configData, 0, configData.Length);
        fs.Flush();
        fs.Close();
    }
    public string ServerName { get; set; }
    #endregion

    #region index
    /// <summary>
    /// A missing or empty file gives "0"; otherwise the content is trimmed of surrounding
    /// whitespace.
    /// </summary>
    public static string ReadSysConfigMD5(string serverName)
    {
        string path = string.Format("{0}/{1}/{2}", Application.persistentDataPath, serverName, versionName);
        if (!File.Exists(path))
            return "0";

        StreamReader reader = new StreamReader(path, Encoding.UTF8);
        string str = reader.ReadToEnd();
        reader.Close();
        if (string.IsNullOrEmpty(str))
            return "0";
        return str.Trim();
    }

    /// <summary>
    /// Overwrites the per-server version file. It is called with "0" to force a full fetch, or with
    /// the new download hash.
    /// </summary>
    private void WriteSysConfigMD5(string version)
    {
        string path = string.Format("{0}/{1}/{2}", Application.persistentDataPath, ServerName, versionName);
        StreamWriter fs = new StreamWriter(path, false, Encoding.UTF8);
        fs.Write(version);
        fs.Flush();
        fs.Close();
        fs = null;
    }

    /// <summary>
    /// Reads 4 bytes at index as big-endian and moves index past them; bytes 00 00 01 2C give 300.
    /// It does not check bounds itself.
    /// </summary>
    public static int parseLength(ref byte[] bytes, ref int index)
    {
        int len = BitConverter.ToInt32(bytes, index);
        int convLen = IPAddress.NetworkToHostOrder(len);
        index += 4;
        return convLen;
    }

    /// <summary>
    /// Fails when fewer than 4 bytes remain, or when the length is negative or longer than what
    /// follows the prefix. With 10 bytes at index 0, a length of 6 passes and a length of 7 fails.
    /// Index has still moved by 4 when the length check fails.
    /// </summary>
    private static bool TryReadLength(byte[] bytes, ref int index, out int len)
    {
        len = 0;
        if (index < 0 || bytes.Length - index < 4)
            return false;
        len = parseLength(ref bytes, ref index);
        return len >= 0 && len <= bytes.Length - index;
    }

    public static void ReleaseWWW(WWW www)
    {
        if (www == null)
            return;

        www.Dispose();
        www = null;
    }

    static ConfigData _Instance;

    /// <summary>
    /// Created on first access and reused after that.
    /// </summary>
    public static ConfigData Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new ConfigData();
            }
            return _Instance;
        }
    }
    #endregion
}
