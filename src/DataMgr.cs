/*
 * Keeps one lazily created instance that decides whether the system configuration needs remote
 * verification, runs the coroutine sequence that loads local configuration, and caches parsed JSON
 * config files by key in m_Data. LoadCache compares a saved UTC tick stamp against a 12 hour
 * window, and SaveCheckSysConfig refreshes that stamp and clears the flag. LoadLocalConfig empties
 * the JSON cache before loading. The role, map and dialogue getters fill the cache on demand from
 * text assets in the config package. Map data is also flattened into an id lookup held in maps.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using EnumInfo;
using LuaInterface;
using SelreNo;

public class DataMgr
{
    /// <summary>
    /// Singleton backing field. Dispose sets it back to null, so the next Instance read builds a
    /// fresh manager with empty caches.
    /// </summary>
    private static DataMgr m_Instance;
    public static DataMgr Instance
    {
        get
        {
            // Created on the first read of Instance.
            if (m_Instance == null)
            {
                m_Instance = new DataMgr();
            }
            return m_Instance;
        }
    }

    private bool mLoadAllConfig = false;

    public Texture2D TempExchangeTexture2D { get; set; }
    /// <summary>
    /// Starts false. Only LoadCache raises it, and only SaveCheckSysConfig lowers it again.
    /// </summary>
    private bool mNeedVerifySysConfig = false;

    /// <summary>
    /// Cache of parsed config JSON, keyed by file base name such as a role name, map or
    /// PlotDialogue. It stays null until LoadLocalConfig or GetMapItemData creates it.
    /// </summary>
    private Dictionary<string, object> m_Data;    
    /*
     * 本地数据读取函数
     */
    public void LoadCache()
    {
        //由于需校验服务器更新内容的字段最后更新时间距今超过了12个小时，需校验
        if(PlayerPrefs.HasKey("csctime") == true)
        {
            // The stamp is the Ticks of DateTime.UtcNow written by SaveCheckSysConfig. An
            // unparsable value is treated the same as a missing key.
            String timeRecordInStr = PlayerPrefs.GetString("csctime");
            long timeRecord = 0;
            if (Int64.TryParse(timeRecordInStr, out timeRecord))
            {
                long newTime = DateTime.UtcNow.Ticks;
                long span = newTime - timeRecord;
                // TicksPerHour is 36,000,000,000, so the limit is 432,000,000,000 ticks. A stamp
                // 13 hours old exceeds it and forces verification. A stamp exactly 12 hours old
                // does not, because the test is strictly greater.
                if (span > TimeSpan.TicksPerHour * 12)
                {
                    mNeedVerifySysConfig = true;
                }
            }
            else
            {
                mNeedVerifySysConfig = true;
            }
        }
        else
        {
            mNeedVerifySysConfig = true;
        }
        
        // Player info is loaded whatever the verification outcome.
        GameMgr.Instance.LocalPlayerInfo.Load();
    }

    /*
     * 保存缓存数据
     */
    public void SaveCache()
    {
        GameMgr.Instance.LocalPlayerInfo.Save();
    }

    /*
     * 内部数据类
     */
    protected DataMgr()
    {

    }

    /*
     * 销毁本地数据
     */
    public void Dispose()
    {
        // Clears this object's JSON cache and drops the static reference, so the next Instance
        // read constructs a new manager.
        if (m_Instance != null)
        {
            if (m_Data != null)
            {
                m_Data.Clear();
                m_Data = null;
            }
            m_Instance = null;
        }
    }

    private string mConfigHost = "192.168.8.246";
    private int mConfigPort = 20380;

    [NoToLua]
    public bool IsLoadAllConfig
    {
        get { return mLoadAllConfig; }
        set { mLoadAllConfig = value; }
    }

    public string ConfigHost
    {
        get { return mConfigHost; }
        set { 
            if (mConfigHost != value)
            {
                mConfigHost = value;
            }
        }
    }

    public int ConfigPort
    {
        get { return mConfigPort; }
        set
        {
            if (mConfigPort != value)
            {
                mConfigPort = value;
            }
        }
    }

    public bool LoadedLocalCfg
    {
        get;
        private set;
    }

    private ConfigData configData;
    /// <summary>
    /// This coroutine has to be started through a MonoBehaviour. Each nested step is awaited before
    /// the next, so the order is account info, then the system config table, then hot assets, then
    /// the per-server dynamic table.
    /// </summary>
    public IEnumerator LoadLocalConfig()
    {
        // Clearing here drops any role, map or dialogue JSON parsed earlier, so the JSON-level
        // caches are reparsed on next use.
        if (null == m_Data)
        {
            m_Data = new Dictionary<string, object>();
        }
        else
        {
            m_Data.Clear();
        }

        configData = ConfigData.Instance;

        if (GameMgr.Instance.IsOffline)
        {
            configData.ServerName = "offline";
        }

        // The offline name is set first and then replaced whenever a current server is known, so a
        // known server's name wins even offline.
        if (GameMgr.Instance != null && GameMgr.Instance.LocalPlayerInfo != null && GameMgr.Instance.LocalPlayerInfo.CurServer != null)
        {
            configData.ServerName = GameMgr.Instance.LocalPlayerInfo.CurServer.ServerName;
        }

        yield return GameMgr.Instance.StartCoroutine(GameMgr.Instance.LocalPlayerInfo.doOldAccuntInfoInitialize());
        
        yield return GameMgr.Instance.StartCoroutine(configData.LoadLocalSysConfigTable());

        yield return GameMgr.Instance.StartCoroutine(configData.LoadLocalHotAssets());

        yield return GameMgr.Instance.StartCoroutine(configData.LoadLocalServerDynamicTable());

        // Set only after all four load steps finish. The completion event follows, so listeners
        // already see LoadedLocalCfg as true.
        LoadedLocalCfg = true;
        /** 加载系统配置数据后派发事件 */
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)ENUM_GAME_EVENT.Event_System_Data_Load_Complete, (object)(int) ENUM_DATALOAD.LOAD_LOCAL_SYSTEM_DATA_COMPLETE));

        GC.Collect();

        // In offline mode the basic data is prepared and awaited before OfflineRPC and the Lua
        // first battle are triggered. Translate runs afterwards in both modes.
        if (GameMgr.Instance.IsOffline)
        {
            yield return GameMgr.Instance.StartCoroutine(GameMgr.Instance.PrepareBasicDataForOffline());
            SelreNo.OfflineRPC.Instance.PushMethod();
            OpenFirstBattle();
        }

        DataTableMgr.Instance.Translate();
    }

    
    /// <summary>
    /// Reloads the per-server dynamic table only when the current server differs from the one last
    /// loaded, then always applies the server updates to the system and server tables. It requires
    /// LocalPlayerInfo.CurServer to be set. For example, switching from a server named A to B
    /// triggers the reload, and calling again with B skips it.
    /// </summary>
    public IEnumerator LoadCurrentServerConfig()
    {
        // Covers a call made before LoadLocalConfig has run.
        if (null == configData)
        {
            configData = ConfigData.Instance;
        }

        if (configData.ServerName != GameMgr.Instance.LocalPlayerInfo.CurServer.ServerName)
        {
            configData.ServerName = GameMgr.Instance.LocalPlayerInfo.CurServer.ServerName;
            yield return GameMgr.Instance.StartCoroutine(configData.LoadLocalServerDynamicTable());
        }

        configData.UpdateSystableFromServer(false);
        configData.UpdateServerCfgFromServer();
    }

    void OpenFirstBattle()
    {
        // When no Lua function of that name exists, nothing is called.
        LuaFunction battleFunction = LuaScriptMgr.Instance.GetLuaFunction("OpenFirstBattle");
        if (null != battleFunction)
        {
            battleFunction.Call();
        }
    }

    /*
     * 远程校验完毕后，缓存记录当前时间，以避免12小时内重启引发的无效校验
     */
    [NoToLua]
    public void SaveCheckSysConfig()
    {
        // Stores the current UTC ticks as text. LoadCache parses this back with Int64.TryParse to
        // measure the 12 hour window.
        PlayerPrefs.SetString("csctime", DateTime.UtcNow.Ticks.ToString());
        mNeedVerifySysConfig = false;
    }

    [NoToLua]
    public bool NeedVerifySysConfig
    {
        get { return mNeedVerifySysConfig; }
    }

    [NoToLua]
    public void LoadDiffConfigData()
    {
    }

    [NoToLua]
    public IEnumerator LoadAllConfig()
    {
        yield break;
    }


    [NoToLua]
    public RoleData GetRoleData(string name)
    {
        // Parses name.bytes from the config package once and caches the JSON under the bare name,
        // but wraps it in a new RoleData on every call. m_Data must already exist.
        if(!m_Data.ContainsKey(name))
        {
            string fileName = name + ".bytes";
            TextAsset asset = ResMgr.Instance.LoadTextAsset("config", fileName);
            JSONObject json = new JSONObject(asset.text);
            m_Data[name] = json;
        }

        RoleData data = new RoleData(m_Data[name] as JSONObject);

        return data;
    }
    
    [NoToLua]
    public void ResetMapData()
    {
        // Removes both the merged map JSON and its flattened lookup, so the next GetMapItemData or
        // GetAllMaps rereads every map file and rebuilds the lookup.
        if (m_Data.ContainsKey("map"))
        {
            m_Data.Remove("map");
        }

        maps = null;
    }

    /// <summary>
    /// Id-to-item lookup built from the merged map JSON. Null means it has not been built yet.
    /// </summary>
    Dictionary<int, MapItemData> maps = null;

    [NoToLua]
    public MapItemData GetMapItemData(int id)
    {
        //load all map files and unpackage files
        if (m_Data == null)
        {
            m_Data = new Dictionary<string, object>();
        }
        // Builds the merged list once. Entries from map.bytes come first, then those of each file
        // named in map_catalog.bytes, in catalog order.
        if (!(m_Data as Dictionary<string, object>).ContainsKey("map"))
        {
            JSONObject catObj = new JSONObject();
            catObj.list = new List<JSONObject>();
            
            // get the configs from the PC res file map.bytes
            try
            {
                TextAsset totalMapAsset = ResMgr.Instance.LoadTextAsset("config", "map.bytes");
                if (totalMapAsset != null)
                {
                    JSONObject baseMapObj = new JSONObject(totalMapAsset.text);
                    catObj.list.AddRange(baseMapObj.list);
                }
            }
            catch (Exception e)
            {
                // A missing or unreadable base file is logged and skipped, leaving the catalog
                // files to fill the list.
                Log.SE("read map file 'map' error : {0} {1}",e.StackTrace,e.Message);
            }


            // get the configs from the assetbundle catalog assetbundle
            try
            {
                TextAsset catalogAsset = ResMgr.Instance.LoadTextAsset("config", "map_catalog.bytes");
                if (catalogAsset != null)
                {
                    JSONObject fileListObj = new JSONObject(catalogAsset.text);
                    foreach (JSONObject jo in fileListObj.list)
                    {
                        // Skips a catalog entry named map, since map.bytes was already added above
                        // and would otherwise appear twice.
                        if (jo.str == "map")
                            continue;

                        // Each catalog file has its own try, so one unreadable file is logged
                        // while the rest still load.
                        try
                        {
                            string mapFileName = jo.str + ".bytes";
                            TextAsset totalMapAsset = ResMgr.Instance.LoadTextAsset("config", mapFileName);
                            JSONObject baseMapObj = new JSONObject(totalMapAsset.text);
                            catObj.list.AddRange(baseMapObj.list);
                        }
                        catch (Exception e)
                        {
                            Log.SE("read map file '{0}' error : {1} {2}",jo.str,e.StackTrace,e.Message);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.SE("read map file 'map_catalog' error : {0} {1}",e.StackTrace,e.Message);
            }

            // set the json to local buffer
            (m_Data as Dictionary<string, object>)["map"] = catObj;
        }
        // By now the merged JSON is cached, possibly as an empty list if every read failed. It is
        // not retried until ResetMapData.
        if (null == maps)
        {
            //flat all events
            maps = new Dictionary<int, MapItemData>();

            JSONObject dataList = (m_Data as Dictionary<string, object>)["map"] as JSONObject;
            foreach (var json in dataList.list)
            {
                MapItemData[] map_item = MapItemData.CreateMapItems(json);
                if (null != map_item)
                {
                    for (int i = 0; i < map_item.Length; i++)
                    {
                        // Later entries with the same id overwrite earlier ones. If map.bytes and
                        // a catalog file both define id 5, the catalog file's item is kept.
                        maps[map_item[i].id] = map_item[i];
                    }
                }
            }
        }

        // Unknown ids return null.
        if (maps.ContainsKey(id))
        {
            return maps[id];
        }
        
        return null;
    }

    /// <summary>
    /// Performs the same merge and flatten as GetMapItemData but returns the whole lookup. It does
    /// not create m_Data, so it expects the cache to exist already.
    /// </summary>
    [NoToLua]
    public Dictionary<int, MapItemData> GetAllMaps()
    {
       // load all map files and unpackage files
        if (!(m_Data as Dictionary<string, object>).ContainsKey("map"))
        {
            JSONObject catObj = new JSONObject();
            catObj.list = new List<JSONObject>();

            // get the configs from the PC res file map.bytes
            try
            {
                TextAsset totalMapAsset = ResMgr.Instance.LoadTextAsset("config", "map.bytes");
                if (totalMapAsset != null)
                {
                    JSONObject baseMapObj = new JSONObject(totalMapAsset.text);
                    catObj.list.AddRange(baseMapObj.list);
                }
            }
            catch (Exception e)
            {
                Log.SE("read map file 'map' error : {0} {1}", e.StackTrace, e.Message);
            }


            // get the configs from the assetbundle catalog assetbundle
            try
            {
                TextAsset catalogAsset = ResMgr.Instance.LoadTextAsset("config", "map_catalog.bytes");
                if (catalogAsset != null)
                {
                    JSONObject fileListObj = new JSONObject(catalogAsset.text);
                    foreach (JSONObject jo in fileListObj.list)
                    {
                        if (jo.str == "map")
                            continue;

                        try
                        {
                            string mapFileName = jo.str + ".bytes";
                            TextAsset totalMapAsset = ResMgr.Instance.LoadTextAsset("config", mapFileName);
                            JSONObject baseMapObj = new JSONObject(totalMapAsset.text);
                            catObj.list.AddRange(baseMapObj.list);
                        }
                        catch (Exception e)
                        {
                            Log.SE("read map file '{0}' error : {1} {2}", jo.str, e.StackTrace, e.Message);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.SE("read map file 'map_catalog' error : {0} {1}", e.StackTrace, e.Message);
            }

            // set the json to local buffer
            (m_Data as Dictionary<string, object>)["map"] = catObj;
        }
        if (null == maps)
        {
            //flat all events
            maps = new Dictionary<int, MapItemData>();

            JSONObject dataList = (m_Data as Dictionary<string, object>)["map"] as JSONObject;
            foreach (var json in dataList.list)
            {
                MapItemData[] map_item = MapItemData.CreateMapItems(json);
                if (null != map_item)
                {
                    for (int i = 0; i < map_item.Length; i++)
                    {
                        maps[map_item[i].id] = map_item[i];
                    }
                }
            }
        }

        // The dictionary returned is the cached one, so changes made by a caller are seen by later
        // GetMapItemData calls.
        return maps;
    }


    [NoToLua]
    public PlotDialogueData DialogueData
    {
        get
        {
            // Parsed once from PlotDialogue.bytes and wrapped into m_DialogueData. Clearing m_Data
            // alone does not rebuild the wrapper.
            if (m_DialogueData == null)
            {
                if (!(m_Data as Dictionary<string, object>).ContainsKey("PlotDialogue"))
                {
                    TextAsset asset = ResMgr.Instance.LoadTextAsset("config", "PlotDialogue.bytes");
                    JSONObject json = new JSONObject(asset.text);
                    (m_Data as Dictionary<string, object>)["PlotDialogue"] = json;
                }              
                m_DialogueData = new PlotDialogueData((m_Data as Dictionary<string, object>)["PlotDialogue"] as JSONObject);
            }
            return m_DialogueData;
        }
    }

    PlotDialogueData m_DialogueData = null;

}
