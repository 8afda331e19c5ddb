//缓存经常使用以及被经常需要的资源，避免经常性的加载资源，卸载资源带来的资源消耗
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CacheResPoolMgr
{
    /// <summary>
    /// One cached prefab entry: the prefab loaded from a package and the Time.time of its last load
    /// or use, which Update compares against the idle limits and uses to pick which entries to
    /// evict when a cache is over its limit.
    /// </summary>
    class CacheGO
    {
        public GameObject prefab;
        public float lastUsedTime;
    }

    /// <summary>
    /// Seconds of Time.time a cached model may go unused before Update drops it; example: last used
    /// at 10.0, a sweep at 130.0 finds 120 idle and removes it.
    /// </summary>
    private float m_maxModelIdleTime = 120;
    /// <summary>
    /// The same idle limit for UI-effect prefabs; Init resets it by device tier.
    /// </summary>
    private float m_maxEffectIdleTime = 120;
    /// <summary>
    /// Update sweeps both caches only when at least this many seconds have passed since
    /// mLastCheckTime.
    /// </summary>
    private float mInternalCheckTime = 4;
    private float mLastCheckTime = 0;

    /// <summary>
    /// Update trims the model cache down to this count; Init sets it by device tier, and InitCfg
    /// may override it from the CacheTreshold table.
    /// </summary>
    private int m_MaxModelCacheNum = 30; 	//模型最多缓存多少个prefab
    private int m_MaxUIEffectCacheNum = 20;		//UIEffect过多需要缓存多少个prefab




    /// <summary>
    /// Model prefabs are keyed by the lowercased package, a slash and the asset name. UI-effect
    /// prefabs in the next dictionary are keyed by asset or prefab name alone, since all of them
    /// load from mUIEffectPackageName.
    /// </summary>
    private Dictionary<string, CacheGO> mCacheModelPrefabDict = new Dictionary<string, CacheGO>();
    private Dictionary<string, CacheGO> mCacheUIPrefabDict = new Dictionary<string, CacheGO>();

    //需要缓存的UIEffect名称列表
    private List<string> mNeedCacheUIEffectSet = null;
    //需要一直缓存的UIID
    private List<int> mUIResidentIDList = null;
    //待回收的temp列表
    private List<string> mTempList = null;
    //预加载列表
    private List<string> mPreloadResList = null;
    //预加载后的实例化对象
    private Dictionary<string, GameObject> mPreloadPrefabDict = null;

    //需要等待加载完毕的资源集
    private Dictionary<string, List<ResMgr.GameObjectLoaderCallback>> mWaitingModel = null;
    /// <summary>
    /// Both waiting maps hold callbacks queued while an asset is still loading, keyed as in the
    /// matching cache; removing a key means the callbacks under it are never called.
    /// </summary>
    private Dictionary<string, List<ResMgr.GameObjectLoaderCallback>> mWaitingUIEffect = null;
    #region Singleton
    private static CacheResPoolMgr s_Instance = null;
    /// <summary>
    /// Created lazily on first access, which also runs Init; after Dispose the next access builds a
    /// fresh instance.
    /// </summary>
    public static CacheResPoolMgr Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new CacheResPoolMgr();
                s_Instance.Init();
            }
            return s_Instance;
        }
    }
    #endregion
    private bool bInitCfg = false;
    /// <summary>
    /// Reads the cache configuration from Lua once per instance; it returns without setting
    /// bInitCfg when LuaScriptMgr is absent, so a later call can still succeed.
    /// </summary>
    public void InitCfg()
    {
        if (LuaScriptMgr.Instance == null)
        {
            return;
        }
        if (bInitCfg)
        {
            return;
        }

        // Running the config script first defines the global tables read below; any table that is
        // missing leaves the matching setting as it was.
        LuaScriptMgr.Instance.DoFile("common/CacheResource");
        LuaInterface.LuaTable table = LuaScriptMgr.Instance.GetLuaTable("UICacheEffects");
        if (table != null)
        {
            if (mNeedCacheUIEffectSet == null)
            {
                mNeedCacheUIEffectSet = new List<string>();
            }
            else
            {
                mNeedCacheUIEffectSet.Clear();
            }
            string[] arr = table.ToArray<string>();
            mNeedCacheUIEffectSet.AddRange(arr);
        }
        table = LuaScriptMgr.Instance.GetLuaTable("UIResidentIDs");
        if (table != null)
        {
            if (mUIResidentIDList == null)
            {
                mUIResidentIDList = new List<int>();
            }
            else
            {
                mUIResidentIDList.Clear();
            }
            string[] arr = table.ToArray<string>();
            foreach (string strId in arr)
            {
                // IDs arrive as strings and go through int.Parse, so a non-numeric entry throws
                // FormatException, ends InitCfg early and leaves bInitCfg false.
                int iPageId = int.Parse(strId);
                mUIResidentIDList.Add(iPageId);
            }
        }
        table = LuaScriptMgr.Instance.GetLuaTable("UICachePackages");
        if (table != null)
        {
            mUIEffectPackageName = (string)table["uieffectAB"];
        }

        //读取那些缓存的阔值 直接用内存
        table = LuaScriptMgr.Instance.GetLuaTable("CacheTreshold");
        if (table != null)
        {
            // Only the good tier reads the Good_* thresholds; every other device state reads
            // Normal_*, and these values replace the ones Init chose.
            if (DeviceInfo.m_DeviceState == DeviceInfo.eDeviceState.GOOD_DEVICE)
            {
                m_MaxModelCacheNum = int.Parse((string)table["Good_MaxModelNum"]);
                m_MaxUIEffectCacheNum = int.Parse((string)table["Good_MaxUIEffectNum"]);
            }
            else
            {
                m_MaxModelCacheNum = int.Parse((string)table["Normal_MaxModelNum"]);
                m_MaxUIEffectCacheNum = int.Parse((string)table["Normal_MaxUIEffectNum"]);
            }

        }
        //预加载的配置
        table = LuaScriptMgr.Instance.GetLuaTable("UIPreload");
        if (table != null)
        {
            if (mPreloadResList == null)
            {
                mPreloadResList = new List<string>();
            }
            else
            {
                mPreloadResList.Clear();
            }
            string[] arr = table.ToArray<string>();
            // Preload consumes this list, so it has to run after InitCfg.
            mPreloadResList.AddRange(arr);
        }
        bInitCfg = true;
        return;
    }
    
    /// <summary>
    /// Sets idle time and cache limits by device tier, which leaves the model and UI-effect limits
    /// at 10 on bad devices and at 15 on normal and good ones; any other state keeps the field
    /// initial values of 30 and 20. It also subscribes to fellow-switch events, and Dispose
    /// unsubscribes them.
    /// </summary>
    private void Init()
    {
        //根据硬件信息读取U数据 
        if (DeviceInfo.m_DeviceState == DeviceInfo.eDeviceState.BAD_DEVICE)
        {
            m_maxEffectIdleTime = 120;
            m_MaxModelCacheNum = 10;
            m_MaxModelCacheNum = 10;
            m_MaxUIEffectCacheNum = 10;
        }
        else if (DeviceInfo.m_DeviceState == DeviceInfo.eDeviceState.NORMAL_DEVICE)
        {
            m_maxEffectIdleTime = 120;
            m_MaxModelCacheNum = 30;
            m_MaxModelCacheNum = 15;
            m_MaxUIEffectCacheNum = 15;
        }
        else if (DeviceInfo.m_DeviceState == DeviceInfo.eDeviceState.GOOD_DEVICE)
        {
            m_maxEffectIdleTime = 120;
            m_MaxModelCacheNum = 30;
            m_MaxModelCacheNum = 15;
            m_MaxUIEffectCacheNum = 15;
        }
        //监听玩伴变化事件
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_FTEAM_FELLOWSWITCH, OnTeamFellowChangeEvt);
    }
    /// <summary>
    /// Event data is a '|'-separated string whose first field is a type and whose second is a
    /// fellow ID; example: "0|7" unloads fellow 7's skin model and its heroshow preview, while a
    /// fellow ID of 0 is ignored.
    /// </summary>
    private void OnTeamFellowChangeEvt(CoreEvent evt)
    {
        LocalPlayerInfoData localInfo = GameMgr.Instance.LocalPlayerInfo;
        if (localInfo == null)
        {
            return;
        }
        string evtData = (string)evt.Data;
        string[] strArr = evtData.Split('|');
        //是玩家变化的事件
        if (int.Parse(strArr[0]) == 0)
        {
            int fellowId = int.Parse(strArr[1]);
            if (fellowId == 0)
            {
                return;
            }
            string prefabName = localInfo.GetFellowMemberPrefabName(fellowId);
            //显示预览用的模型
            string showPrefabName = prefabName.Replace("Skin", "heroshow");
            // Both case forms are replaced, so a name like "aSkin" or "askin" becomes "aheroshow".
            showPrefabName = showPrefabName.Replace("skin", "heroshow");
            // This must match the key LoadModel builds, package + "/" + asset; UnloadModel
            // lowercases the package the same way LoadModel does.
            string packageName = "monster/" + prefabName;
            UnloadModel(packageName, prefabName);
            UnloadModel(packageName, showPrefabName);
        }
    }
    /// <summary>
    /// Issues one batched load of the UIPreload list from the ui/commprefab package. bPreload is
    /// set only when a load is actually issued, so a call made before InitCfg has filled the list
    /// still lets a later call preload.
    /// </summary>
    public void Preload()
    {
        if (!bPreload)
        {
            if (mPreloadResList != null && mPreloadResList.Count > 0)
            {
                // Results arrive in OnPreloadAssetLoaded, which fills mPreloadPrefabDict for
                // FindPreloadPrefab and CreateTopMenu.
                ResMgr.Instance.LoadMultiGameObjectAssetRef("ui/commprefab", mPreloadResList.ToArray(), OnPreloadAssetLoaded);
                bPreload = true;
            }
        }
    }
    //是否开始预加载
    bool bPreload = false;
    
    /// <summary>
    /// Tears down this instance. Clean drops the cache references and destroys pooled top menus,
    /// the lists and waiting callbacks are discarded, and the event listener is removed. s_Instance
    /// is then cleared, so the next Instance access builds a new object that needs InitCfg and
    /// Preload again.
    /// </summary>
    public void Dispose()
    {
        if (s_Instance == null)
        {
            return;
        }
        Clean();
        if (mNeedCacheUIEffectSet != null)
        {
            mNeedCacheUIEffectSet.Clear();
        }
        mNeedCacheUIEffectSet = null;
        if (mUIResidentIDList != null)
        {
            mUIResidentIDList.Clear();
        }
        mUIResidentIDList = null;
        if (mTempList != null)
        {
            mTempList.Clear();
        }
        mTempList = null;
        if (mPreloadResList != null)
        {
            mPreloadResList.Clear();
        }
        mPreloadResList = null;
        if (mPreloadPrefabDict != null)
        {
            mPreloadPrefabDict.Clear();
        }
        mPreloadPrefabDict = null;
        if (mLoadedPkgList != null)
        {
            mLoadedPkgList.Clear();
        }
        mLoadedPkgList = null;
        if (mWaitingModel != null)
        {
            foreach (var item in mWaitingModel)
            {
                List<ResMgr.GameObjectLoaderCallback> callBacks = item.Value;
                if (callBacks != null)
                {
                    for (int i = 0; i < callBacks.Count; i++)
                    {
                        callBacks[i] = null;
                    }
                    callBacks.Clear();
                }
            }
            mWaitingModel.Clear();
        }
        mWaitingModel = null;
        if (mWaitingUIEffect != null)
        {
            foreach (var item in mWaitingUIEffect)
            {
                List<ResMgr.GameObjectLoaderCallback> callBacks = item.Value;
                if (callBacks != null)
                {
                    for (int i = 0; i < callBacks.Count; i++)
                    {
                        callBacks[i] = null;
                    }
                    callBacks.Clear();
                }
            }
            mWaitingUIEffect.Clear();
        }
        mWaitingUIEffect = null;
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_FTEAM_FELLOWSWITCH, OnTeamFellowChangeEvt);

        s_Instance = null;
    }
    #region TopMenu
    //顶部菜单缓存
    private Stack<GameObject> mTopMenuStack = new Stack<GameObject>();

    private Transform mTopMenuRoot = null;
    [NoToLua]
    public Transform TopMenuRoot
    {
        // Looked up lazily under the UI root and deactivated once, so menus parked here by
        // GarbageTopMenu are hidden without being destroyed.
        get
        {
            if (mTopMenuRoot == null)
            {
                mTopMenuRoot = UIManager.Instance.UIRoot.transform.Find("TopMenuRoot");
                mTopMenuRoot.gameObject.SetActive(false);
            }
            return mTopMenuRoot;
        }
    }
    /// <summary>
    /// Hands out a top menu, reusing a parked one before instantiating a fresh copy of the
    /// preloaded TopMenu prefab; it returns null until preloading has supplied that prefab, even
    /// when parked menus exist.
    /// </summary>
    public GameObject CreateTopMenu()
    {
        GameObject srcTopMenuPrefab = FindPreloadPrefab("TopMenu");
        if (srcTopMenuPrefab == null)
        {
            return null;
        }
        if (mTopMenuStack.Count > 0)
        {
            // A reused menu is still a child of the inactive TopMenuRoot, so the caller has to
            // reparent it for it to show.
            GameObject newTopMenu = mTopMenuStack.Pop();
            return newTopMenu;
        }
        GameObject reuse = GameObject.Instantiate(srcTopMenuPrefab) as GameObject;
        reuse.name = "TopMenu";
        return reuse;
    }
    /// <summary>
    /// Parks a menu for reuse by CreateTopMenu; null is ignored.
    /// </summary>
    public void GarbageTopMenu(GameObject menu)
    {
        if (menu == null)
        {
            return;
        }
        menu.transform.SetParent(TopMenuRoot);
        mTopMenuStack.Push(menu);
    }
    #endregion
    
    #region 预加载的资源获取

    /// <summary>
    /// Looks up a prefab from the UIPreload batch by its object name; the result is null before
    /// that batch has arrived or for an unknown name.
    /// </summary>
    public GameObject FindPreloadPrefab(string name)
    {
        if (mPreloadPrefabDict == null || mPreloadPrefabDict.Count == 0)
        {
            return null;
        }
        GameObject prefab;
        mPreloadPrefabDict.TryGetValue(name, out prefab);
        return prefab;
    }
    /// <summary>
    /// Checks the pages listed in UIResidentIDs; it returns false for every page until InitCfg has
    /// read that table.
    /// </summary>
    public bool IsResidentPage(int pageId)
    {
        if (mUIResidentIDList == null || mUIResidentIDList.Count == 0)
        {
            return false;
        }
        return mUIResidentIDList.Contains(pageId);
    }
    /// <summary>
    /// Checks the effects listed in UICacheEffects; UnloadUIEffect keeps these in the cache.
    /// </summary>
    public bool UIEffectCanCache(string uiEffectName)
    {
        if (mNeedCacheUIEffectSet == null || mNeedCacheUIEffectSet.Count == 0)
        {
            return false;
        }
        return mNeedCacheUIEffectSet.Contains(uiEffectName);
    }
    #endregion
    /// <summary>
    /// Drops every cached model and UI-effect prefab reference and destroys pooled top menus;
    /// waiting callbacks and preloaded prefabs are left untouched.
    /// </summary>
    public void Clean()
    {
        //把保留在内存中的模型缓存清空
        #region 清模型
        if (mCacheModelPrefabDict.Count > 0)
        {
            foreach (var item in mCacheModelPrefabDict)
            {
                CacheGO resGo = item.Value;
                resGo.prefab = null;
            }
            mCacheModelPrefabDict.Clear();
        }
        #endregion

        #region 清特效
        if (mCacheUIPrefabDict.Count > 0)
        {
            foreach (var item in mCacheUIPrefabDict)
            {
                CacheGO resGo = item.Value;
                resGo.prefab = null;
            }
            mCacheUIPrefabDict.Clear();
        }
        #endregion

        CleanTopMenu();
    }
    void CleanTopMenu()
    {
        while (mTopMenuStack.Count > 0)
        {
            GameObject reuse = mTopMenuStack.Pop();
            GameObject.Destroy(reuse);
            reuse = null;
        }
    }

    /// <summary>
    /// Records a package that served a model load and the Time.time of its latest load, so Update
    /// can release the package shortly afterwards.
    /// </summary>
    struct stLoadedPkgName
    {
        public string packageName;
        public float loadedTime;
    }
    float mCheckLoadedPkgTime = 0;
    List<stLoadedPkgName> mLoadedPkgList = new List<stLoadedPkgName>();
    /// <summary>
    /// Every mInternalCheckTime seconds, removes cache entries idle for the configured time, then
    /// trims each cache to its size limit by repeatedly removing the entry with the longest idle
    /// time. Separately, every half second, it releases packages whose last model load is more than
    /// half a second old.
    /// </summary>
    public void Update()
    {
        float currtime = Time.time;
        float passedTime = currtime - mLastCheckTime;
        if (passedTime >= mInternalCheckTime)
        {
            if (mCacheModelPrefabDict.Count > 0)
            {
                foreach (var item in mCacheModelPrefabDict)
                {
                    CacheGO resGo = item.Value;
                    float diff = currtime - resGo.lastUsedTime;
                    // Keys are collected first and removed after the loop, because removing from a
                    // Dictionary while enumerating it throws; mTempList is shared with the
                    // UI-effect pass and cleared after each use.
                    if (diff >= m_maxModelIdleTime)
                    {
                        if (mTempList == null)
                        {
                            mTempList = new List<string>();
                        }
                        mTempList.Add(item.Key);
                    }
                }
                if (mTempList != null && mTempList.Count > 0)
                {
                    for (int i = 0; i < mTempList.Count; i++)
                    {
                        CacheGO resGo = mCacheModelPrefabDict[mTempList[i]];
                        resGo.prefab = null;
                        mCacheModelPrefabDict.Remove(mTempList[i]);
                    }
                    mTempList.Clear();
                }

                //模型缓存数量过多超过阔值需要删掉一部分
                if (mCacheModelPrefabDict.Count > m_MaxModelCacheNum)
                {
                    // Example: 35 entries with a limit of 30 run five passes, and each pass scans
                    // all entries for the largest idle time and removes that one.
                    int cnt = mCacheModelPrefabDict.Count - m_MaxModelCacheNum;
                    for (; cnt > 0; cnt--)
                    {
                        float maxIdleTime = 0;
                        string deletePrefabName = string.Empty;
                        Dictionary<string, CacheGO>.Enumerator enumer = mCacheModelPrefabDict.GetEnumerator();
                        while (enumer.MoveNext())
                        {
                            float delta = currtime - enumer.Current.Value.lastUsedTime;
                            // The strict comparison means an entry used in this very frame (idle
                            // 0) is never chosen; if all entries are like that, deletePrefabName
                            // stays empty and the pass removes nothing.
                            if (delta > maxIdleTime)
                            {
                                maxIdleTime = delta;
                                deletePrefabName = enumer.Current.Key;
                            }
                        }
                        if (deletePrefabName != string.Empty)
                        {
                            mCacheModelPrefabDict.Remove(deletePrefabName);
                        }
                    }
                }
            }

            if (mCacheUIPrefabDict.Count > 0)
            {
                foreach (var item in mCacheUIPrefabDict)
                {
                    CacheGO resGo = item.Value;
                    float diff = currtime - resGo.lastUsedTime;
                    if (diff >= m_maxEffectIdleTime)
                    {
                        if (mTempList == null)
                        {
                            mTempList = new List<string>();
                        }
                        mTempList.Add(item.Key);
                    }
                }
                if (mTempList != null && mTempList.Count > 0)
                {
                    for (int i = 0; i < mTempList.Count; i++)
                    {
                        CacheGO resGo = mCacheUIPrefabDict[mTempList[i]];
                        resGo.prefab = null;
                        mCacheUIPrefabDict.Remove(mTempList[i]);
                    }
                    mTempList.Clear();
                }

                //缓存数量过多超过阔值需要删掉一部分
                if (mCacheUIPrefabDict.Count > m_MaxUIEffectCacheNum)
                {
                    // Trims the same way as for models; example: 18 effects with a limit of 15
                    // evict the three least recently used.
                    int cnt = mCacheUIPrefabDict.Count - m_MaxUIEffectCacheNum;
                    for (; cnt > 0; cnt--)
                    {
                        float maxIdleTime = 0;
                        string deletePrefabName = string.Empty;
                        Dictionary<string, CacheGO>.Enumerator enumer = mCacheUIPrefabDict.GetEnumerator();
                        while (enumer.MoveNext())
                        {
                            float delta = currtime - enumer.Current.Value.lastUsedTime;
                            if (delta > maxIdleTime)
                            {
                                maxIdleTime = delta;
                                deletePrefabName = enumer.Current.Key;
                            }
                        }
                        if (deletePrefabName != string.Empty)
                        {
                            mCacheUIPrefabDict.Remove(deletePrefabName);
                        }
                    }
                }
            }
            mLastCheckTime = currtime;
        }
        // Package release runs on its own half-second timer, independent of the cache sweep above.
        if (mLoadedPkgList.Count > 0 && (currtime - mCheckLoadedPkgTime) > 0.5)
        {
            // Walking backwards keeps indexes valid while RemoveAt shifts later elements.
            for (int i = mLoadedPkgList.Count - 1; i >= 0; i--)
            {
                stLoadedPkgName pkg = mLoadedPkgList[i];
                float delta = currtime - pkg.loadedTime;
                if (delta > 0.5)
                {
                    // Example: a package last loaded at 10.0 is released by the first check after
                    // 10.5 and removed from the list, so it is released once.
                    ResMgr.Instance.ReleasePackage(pkg.packageName);

                    mLoadedPkgList.RemoveAt(i);
                }
            }
            mCheckLoadedPkgTime = currtime;
        }
    }
    /// <summary>
    /// Looks up a model prefab by package and asset and refreshes its last-used time; the package
    /// must already be lowercased, as LoadModel does, or the key will not match.
    /// </summary>
    public GameObject GetCachePrefab(string packageName,string assetName)
    {
        string key = packageName + "/" + assetName;
        CacheGO cacheGO = null;
        if (mCacheModelPrefabDict.TryGetValue(key, out cacheGO))
        {
            cacheGO.lastUsedTime = Time.time;
            return cacheGO.prefab;
        }
        return null;
    }
    /// <summary>
    /// Instantiates a UI effect synchronously and only from the cache; on a miss it returns null
    /// and does not start a load.
    /// </summary>
    public GameObject LoadUIEffect(string assetName)
    {
        CacheGO cacheGO = null;
        if (mCacheUIPrefabDict.TryGetValue(assetName, out cacheGO))
        {
            GameObject node = GameObject.Instantiate(cacheGO.prefab) as GameObject;
            cacheGO.lastUsedTime = Time.time;
            return node;
        }
        return null;
    }
    /// <summary>
    /// On a cache hit the callback gets a new instance at once. On a miss the callback is queued
    /// under the asset name and a load from mUIEffectPackageName is requested, and
    /// OnUIEffectAssetLoaded hands the result to every queued callback and caches it. A null
    /// callback is ignored.
    /// </summary>
    public void LoadUIEffectAsync(string assetName, ResMgr.GameObjectLoaderCallback callBack)
    {
        if (callBack == null)
        {
            return;
        }
        CacheGO cacheGO = null;
        if (mCacheUIPrefabDict.TryGetValue(assetName, out cacheGO))
        {
            GameObject node = GameObject.Instantiate(cacheGO.prefab) as GameObject;
            cacheGO.lastUsedTime = Time.time;
            callBack(node);
            return;
        }

        if (mWaitingUIEffect == null)
        {
            mWaitingUIEffect = new Dictionary<string, List<ResMgr.GameObjectLoaderCallback>>();
        }
        List<ResMgr.GameObjectLoaderCallback> callBackList;
        if (mWaitingUIEffect.TryGetValue(assetName, out callBackList))
        {
            callBackList.Add(callBack);
        }
        else
        {
            callBackList = new List<ResMgr.GameObjectLoaderCallback>();
            callBackList.Add(callBack);
            mWaitingUIEffect.Add(assetName, callBackList);
        }

        // A load is requested on every miss, even when callbacks for the same asset are already
        // queued; the first result delivers to all of them.
        ResMgr.Instance.LoadGameObjectRefAsset(mUIEffectPackageName, assetName, OnUIEffectAssetLoaded);
    }
    /// <summary>
    /// Lowercases the package, then either instantiates from the cache at once or queues the
    /// callback under the package/asset key and requests the load. OnModelAssetLoaded later
    /// instantiates one copy per queued callback, names each copy after the asset, and caches the
    /// prefab.
    /// </summary>
    public void LoadModel(string packageName,string assetName,ResMgr.GameObjectLoaderCallback callBack)
    {
        if (callBack == null)
        {
            return;
        }
        packageName = packageName.ToLower();
        GameObject cacheNode = GetCachePrefab(packageName, assetName);
        if (cacheNode != null)
        {
            GameObject node = GameObject.Instantiate(cacheNode) as GameObject;
            node.name = assetName;
            callBack(node);
            return;
        }

        string key = packageName + "/" + assetName;
        if (mWaitingModel == null)
        {
            mWaitingModel = new Dictionary<string, List<ResMgr.GameObjectLoaderCallback>>();
        }
        List<ResMgr.GameObjectLoaderCallback> callBackList;
        if (mWaitingModel.TryGetValue(key, out callBackList))
        {
            callBackList.Add(callBack);
        }
        else
        {
            callBackList = new List<ResMgr.GameObjectLoaderCallback>();
            callBackList.Add(callBack);
            mWaitingModel.Add(key, callBackList);
        }
        ResMgr.Instance.LoadGameObjectRefAsset(packageName, assetName, OnModelAssetLoaded);
    }
    #region 预先加载

    /// <summary>
    /// Warms the UI-effect cache without a callback; OnUIEffectAssetLoaded caches the result even
    /// when nobody waits for it.
    /// </summary>
    public void PreloadUIEffect(string assetName)
    {
        if (mCacheUIPrefabDict.ContainsKey(assetName))
        {
            return;
        }
        ResMgr.Instance.LoadGameObjectRefAsset(mUIEffectPackageName, assetName, OnUIEffectAssetLoaded);
    }
    /// <summary>
    /// Batched warm-up: names not yet cached are collected once each with a .prefab suffix and
    /// loaded together; example: ["a","a","b"] with b already cached loads only "a.prefab".
    /// </summary>
    public void PreloadUIEffect(UIEffectCfg.stUIEffect[] effects)
    {
        if (effects == null || effects.Length == 0)
        {
            return;
        }
        temp.Clear();
        for (int i = 0; i < effects.Length; i++)
        {
            string assetName = effects[i].assetName;
            if (!mCacheUIPrefabDict.ContainsKey(assetName))
            {
                string effectName = assetName + ".prefab";
                if (!temp.Contains(effectName))
                {
                    temp.Add(effectName);
                }
            }
        }
        if (temp.Count == 0)
        {
            return;
        }
        ResMgr.Instance.LoadMultiGameObjectAssetRef(mUIEffectPackageName, temp.ToArray(), OnUIMultiEffectAssetLoaded);
    }
    /// <summary>
    /// Scratch list shared by both batched PreloadUIEffect overloads; it is cleared on entry and
    /// copied with ToArray before the load request.
    /// </summary>
    List<string> temp = new List<string>();
    public void PreloadUIEffect(string[] assetNames)
    {
        if (assetNames == null || assetNames.Length == 0)
        {
            return;
        }
        temp.Clear();
        for (int i = 0; i < assetNames.Length; i++)
        {
            string assetName = assetNames[i];
            if (!mCacheUIPrefabDict.ContainsKey(assetName))
            {
                string effectName = assetName + ".prefab";
                if (!temp.Contains(effectName))
                {
                    temp.Add(effectName);
                }
            }
        }
        if (temp.Count == 0)
        {
            return;
        }
        ResMgr.Instance.LoadMultiGameObjectAssetRef(mUIEffectPackageName, temp.ToArray(), OnUIMultiEffectAssetLoaded);
    }
    #endregion
    public bool HasUIEffect(string assetName)
    {
        return mCacheUIPrefabDict.ContainsKey(assetName);
    }
    /// <summary>
    /// Cancels any pending callbacks for the effect, then removes it from the cache unless it is
    /// listed in UICacheEffects, in which case the cached prefab stays.
    /// </summary>
    public void UnloadUIEffect(string assetName)
    {
        if (mWaitingUIEffect != null)
        {
            if (mWaitingUIEffect.ContainsKey(assetName))
            {
                mWaitingUIEffect.Remove(assetName);
            }
        }
        if (mNeedCacheUIEffectSet != null && mNeedCacheUIEffectSet.Contains(assetName))
        {
            return;
        }
        mCacheUIPrefabDict.Remove(assetName);
    }
    public void UnloadUIEffect(string[] assetNames)
    {
        if (assetNames == null || assetNames.Length == 0)
        {
            return;
        }
        for (int i = 0; i < assetNames.Length; i++)
        {
            UnloadUIEffect(assetNames[i]);
        }
    }
    /// <summary>
    /// Removes the cached model or, if it is not cached, cancels its pending load, so the arriving
    /// prefab is neither delivered nor cached.
    /// </summary>
    public void UnloadModel(string packageName, string assetName)
    {
        // Lowercased as in LoadModel, so the key matches the one it stored.
        packageName = packageName.ToLower();
        string key = packageName + "/" + assetName;
        if (mCacheModelPrefabDict.ContainsKey(key))
        {
            mCacheModelPrefabDict.Remove(key);
        }
        else if (mWaitingModel != null && mWaitingModel.ContainsKey(key))
        {
            mWaitingModel.Remove(key);
        }
    }
    /// <summary>
    /// Receives a finished model load. With a prefab and a waiting entry, each queued callback gets
    /// its own instance and the prefab is cached. With no waiting entry, as after UnloadModel, the
    /// prefab is dropped. With a null prefab the waiting callbacks are discarded without being
    /// called. Past the guard, the package is always recorded for delayed release.
    /// </summary>
    private void OnModelAssetLoaded(string pkg,string assetName,GameObject prefab)
    {
        string key = pkg + "/" + assetName;
        if (mWaitingModel == null || mLoadedPkgList == null)
        {
            return;
        }
        if (prefab != null)
        {
            List<ResMgr.GameObjectLoaderCallback> callBacks;
            // mWaitingModel exists here, since the check above returns once Dispose has cleared it.
            if (mWaitingModel.TryGetValue(key, out callBacks))
            {
                //因为有可能这时候正在回调 所以放到回调前
                mWaitingModel.Remove(key);
                for (int i = 0; i < callBacks.Count; i++)
                {
                    ResMgr.GameObjectLoaderCallback callback = callBacks[i];
                    GameObject obj = GameObject.Instantiate(prefab) as GameObject;
                    obj.name = assetName;
                    callback(obj);
                }
                CacheGO cacheGO = new CacheGO();
                cacheGO.prefab = prefab;
                cacheGO.lastUsedTime = Time.time;
                mCacheModelPrefabDict.Add(key, cacheGO);
            }
        }
        else
        {
            mWaitingModel.Remove(key);
        }
        AddLoadedPkg(pkg, Time.time);
    }

    /// <summary>
    /// Records or refreshes a package's load time; the list holds structs, so the modified copy
    /// must be written back into the list for the change to stick.
    /// </summary>
    void AddLoadedPkg(string pkgName, float time)
    {
        for (int i = 0; i < mLoadedPkgList.Count; i++)
        {
            stLoadedPkgName pkg = mLoadedPkgList[i];
            if (pkg.packageName == pkgName)
            {
                pkg.loadedTime = time;
                mLoadedPkgList[i] = pkg;
                return;
            }
        }
        stLoadedPkgName pkgtmp = new stLoadedPkgName();
        pkgtmp.loadedTime = time;
        pkgtmp.packageName = pkgName;
        mLoadedPkgList.Add(pkgtmp);
    }

    string mUIEffectPackageName = "effect-ui";
    /// <summary>
    /// Receives a single UI-effect load. Queued callbacks each get an instance, and the prefab is
    /// cached, or its existing entry refreshed, whether or not anyone was waiting. On failure the
    /// queued callbacks are dropped without being called. Unlike model loads, no package is
    /// recorded for release.
    /// </summary>
    private void OnUIEffectAssetLoaded(string pkg, string assetName, GameObject effect)
    {
        if (effect != null)
        {
            List<ResMgr.GameObjectLoaderCallback> callBacks;
            if (mWaitingUIEffect != null && mWaitingUIEffect.TryGetValue(assetName, out callBacks))
            {
                //因为有可能这时候正在回调 所以放到回调前
                mWaitingUIEffect.Remove(assetName);
                for (int i = 0; i < callBacks.Count; i++)
                {
                    ResMgr.GameObjectLoaderCallback callback = callBacks[i];
                    GameObject obj = GameObject.Instantiate(effect) as GameObject;
                    obj.name = assetName;
                    callback(obj);
                }
            }
            CacheGO cacheGO;
            if (mCacheUIPrefabDict.TryGetValue(assetName, out cacheGO))
            {
                cacheGO.prefab = effect;
                cacheGO.lastUsedTime = Time.time;
            }
            else
            {
                cacheGO = new CacheGO();
                cacheGO.prefab = effect;
                cacheGO.lastUsedTime = Time.time;
                mCacheUIPrefabDict.Add(assetName, cacheGO);
            }
        }
        else
        {
            if (mWaitingUIEffect != null && mWaitingUIEffect.ContainsKey(assetName))
            {
                mWaitingUIEffect.Remove(assetName);
            }
        }
    }
    /// <summary>
    /// Receives a batched UI-effect load keyed by each prefab's own name; null results and names
    /// already cached are skipped, so callbacks waiting on an already-cached name are not served
    /// here.
    /// </summary>
    private void OnUIMultiEffectAssetLoaded(GameObject[] effects)
    {
        for (int i = 0; i < effects.Length; i++)
        {
            GameObject effect = effects[i];
            if (effect == null)
            {
                continue;
            }
            if (mCacheUIPrefabDict.ContainsKey(effect.name))
            {
                continue;
            }
            string name = effect.name;
            CacheGO cacheGO = new CacheGO();
            cacheGO.prefab = effect;
            cacheGO.lastUsedTime = Time.time;
            mCacheUIPrefabDict.Add(name, cacheGO);

            List<ResMgr.GameObjectLoaderCallback> callBacks;
            if (mWaitingUIEffect != null && mWaitingUIEffect.TryGetValue(name, out callBacks))
            {
                //因为有可能这时候正在回调 所以放到回调前
                mWaitingUIEffect.Remove(name);
                for (int j = 0; j < callBacks.Count; j++)
                {
                    ResMgr.GameObjectLoaderCallback callback = callBacks[j];
                    GameObject obj = GameObject.Instantiate(cacheGO.prefab) as GameObject;
                    obj.name = name;
                    callback(obj);
                }
            }
        }
    }
    /// <summary>
    /// Builds the preload lookup keyed by prefab name; the dictionary is created even for an empty
    /// result, and with duplicate names the first prefab wins.
    /// </summary>
    private void OnPreloadAssetLoaded(GameObject[] prefabs)
    {
        //以name为key
        if (mPreloadPrefabDict == null)
        {
            mPreloadPrefabDict = new Dictionary<string, GameObject>();
        }
        if (prefabs == null || prefabs.Length == 0)
        {
            return;
        }

        for (int i = 0; i < prefabs.Length; i++)
        {
            GameObject prefab = prefabs[i];
            if (prefab == null)
            {
                continue;
            }

            string key = prefab.name;
            if (mPreloadPrefabDict.ContainsKey(key))
            {
                continue;
            }
            mPreloadPrefabDict.Add(key, prefab);
        }
    }
}
