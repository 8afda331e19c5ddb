/*
 * Loads asset bundles, assets from those bundles, Resources assets and scenes asynchronously for
 * C# and Lua callers. Each request is queued as a LoaderTask that owns one or more LoadAssetTask
 * parts. Each frame Update moves up to six queued tasks into processing, prior tasks first, and
 * ticks them. It also ticks LoadAssetbundleTask items, which open a bundle file once the bundle's
 * dependencies are cached. When a bundle finishes, NotifyAssetbundleLoaded stores it in the saved
 * or temp dictionary and offers it to the registered parts so they can issue their asset requests.
 * A finished LoaderTask is handed to NotifyLoaderTaskEnding, which passes either the loaded
 * objects or Instantiate clones to the callback. Parts do not issue requests until LoadResMapping
 * has parsed the bundle table (packaged scenes included); CancelLoadTasks drains the work and
 * fires its callback from LateUpdate.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using LuaInterface;

/// <summary>
/// Singleton MonoBehaviour: Awake sets s_Instance, and the nested task classes reach the manager's
/// lists and bundle caches through that static field, so they can only do work between Awake and
/// the end of Dispose.
/// </summary>
public class ResMgr : MonoBehaviour
{
    private const string TAG = "ResMgr";

    #region define
    /// <summary>
    /// C# callback shapes. The delegate type a caller passes decides both the Unity type requested
    /// (see ProcessAssetType) and how NotifyLoaderTaskEnding packs the result before invoking it.
    /// </summary>
    public delegate void LevelCallback();
    public delegate void GameObjectLoaderCallback(GameObject param);
    public delegate void MultiGameObjectLoaderCallback(GameObject[] param);
    public delegate void GameObjectLoaderCallbackEx(string pkg, string assetName, GameObject param);
    public delegate void MultiGameObjectLoaderCallbackEx(List<object> param);
    public delegate void MaterialLoaderCallback(Material param);
    public delegate void TextAssetLoaderCallback(TextAsset param);
    public delegate void TextureLoaderCallback(Texture param);
    public delegate void AudioLoaderCallback(AudioClip param);
    public delegate void MultiAudioLoaderCallback(AudioClip[] param);
    public delegate void MultiTextureCallback(Texture[] param);
    public delegate void MultiSpriteCallback(Sprite[] param);
    public delegate void MultiAnimCtrlCallback(RuntimeAnimatorController[] param);
    /// <summary>
    /// Appended to the package name to form the bundle file name, e.g. package "ui/comm/x" is
    /// opened as "&lt;base path&gt;/ui/comm/x.bin".
    /// </summary>
    public const string suffix = ".bin";
    #endregion

    /// <summary>
    /// Set in Awake and cleared at the end of Dispose; the nested tasks check it before touching
    /// the shared lists.
    /// </summary>
    private static ResMgr s_Instance;

    #region common

    /// <summary>
    /// One caller request (a single asset, a list of assets, a scene or a preload prefab). It wraps
    /// one LoadAssetTask in mTask or an array of them in mMultiTasks, and carries the callback to
    /// fire once they finish.
    /// </summary>
    class LoaderTask
    {
        /// <summary>
        /// Assigned from s_TaskSeq, which counts up from 1. Load methods return it so callers can
        /// cancel or poll the task, and it never collides with the 0 that LoadMonsterAsset returns
        /// on a cache hit.
        /// </summary>
        public int taskId;
        private static int s_TaskSeq = 1;

        /// <summary>
        /// Lower-cased caller package, possibly replaced by the asset remapping; when empty, the
        /// parts load from Resources instead of a bundle.
        /// </summary>
        public string package = string.Empty;
        public string assetName = string.Empty;
        public string[] assetMultiNames;
        public Delegate callback;

        /// <summary>
        /// True when the callback receives the loaded objects themselves rather than fresh
        /// Instantiate clones; see NotifyLoaderTaskEnding.
        /// </summary>
        public bool bIsRef;
        public bool bIsMonster;
        public bool bIsAdditive;
        /// <summary>
        /// bIsLevel and bIsPreLoad are set by the scene and preload constructors before InitLua or
        /// Init runs, because those methods choose the part type from them.
        /// </summary>
        protected bool bIsLevel;
        protected bool bIsPreLoad;

        //Lua
        public LuaTable luaSelf;

        /// <summary>
        /// Selects the Lua branch of NotifyLoaderTaskEnding, where luaSelf is passed as the first
        /// callback argument.
        /// </summary>
        public bool bIsLuaTask;

        ResMgr.LoadAssetTask mTask;
        ResMgr.LoadAssetTask[] mMultiTasks;

        /// <summary>
        /// Once ReleaseTask sets this, Update still ticks the parts but no longer calls
        /// NotifyLoaderTaskEnding; during a cancel ResMgr.Update erases the task when IsDone
        /// reports true.
        /// </summary>
        private bool mbTryReleaseTask;

        /// <summary>
        /// Constructors taking a LuaTable go through InitLua, the others through Init. The
        /// bRef/isRef argument selects reference versus clone delivery, and multi-name overloads
        /// pass an empty single name so that the array of parts is built.
        /// </summary>
        public LoaderTask(string pack, string name, LuaTable self, Delegate cb)
        {
            InitLua(pack, name, null, cb, false, self);
        }

        public LoaderTask(string pack, string[] multiName, LuaTable self, Delegate cb)
        {
            InitLua(pack, string.Empty, multiName, cb, false, self);
        }

        public LoaderTask(string pack, string name, LuaTable self, Delegate cb, bool bRef)
        {
            InitLua(pack, name, null, cb, bRef, self);
        }

        public LoaderTask(string pack, string[] multiName, LuaTable self, Delegate cb, bool bRef)
        {
            InitLua(pack, string.Empty, multiName, cb, bRef, self);
        }

        /// <summary>
        /// Scene overload: bIsAdditive and bIsLevel must be set before InitLua so it builds a
        /// LoadLevelAssetTask. Scenes are passed as ref, so NotifyLoaderTaskEnding never clones
        /// anything for them.
        /// </summary>
        public LoaderTask(string pack, string name, bool bAdditive, LuaTable self, Delegate cb)
        {
            bIsAdditive = bAdditive;
            bIsLevel = true;
            InitLua(pack, name, null, cb, true, self);
        }

        /// <summary>
        /// PreLoad Ues LuaTask
        /// </summary>
        public LoaderTask(string pack, string name, LuaTable self, Delegate cb, string assetType)
        {
            // Setting bIsPreLoad before InitLua makes it build a LoadPreLoadAssetTask for the
            // prefab called name; like scenes, the task is delivered as ref.
            bIsPreLoad = true;
            InitLua(pack, name, null, cb, true, self);
        }

        /// <summary>
        /// C# overloads without isRef deliver clones. Init registers every non-Lua task with
        /// LoadTrackMgr, including scene and preload tasks, whereas InitLua registers only plain
        /// asset tasks.
        /// </summary>
        public LoaderTask(string pack, string name, Delegate cb)
        {
            Init(pack, name, null, cb, false);
        }

        public LoaderTask(string pack, string name, Delegate cb, bool isRef)
        {
            Init(pack, name, null, cb, isRef);
        }

        public LoaderTask(string pack, string[] multiName, Delegate cb)
        {
            Init(pack, string.Empty, multiName, cb, false);
        }

        public LoaderTask(string pack, string[] multiName, Delegate cb, bool isRef)
        {
            Init(pack, string.Empty, multiName, cb, isRef);
        }

        public LoaderTask(string pack, string name, bool bAdditive, Delegate cb)
        {
            bIsAdditive = bAdditive;
            bIsLevel = true;
            Init(pack, name, null, cb, true);
        }

        /// <summary>
        /// PreLoad Ues LuaTask
        /// </summary>
        public LoaderTask(string pack, string name, Delegate cb, string assetType)
        {
            bIsPreLoad = true;
            Init(pack, name, null, cb, true);
        }

        /// <summary>
        /// Joins the non-empty entries, each followed by a comma: {"a", null, "b"} gives "[a,b,]",
        /// and a null array gives "[]".
        /// </summary>
        static string StringArrayToString(string[] strArray)
        {
            if(strArray == null)
            {
                return "[]";
            }

            string resStr = "[";
            for(int i = 0; i < strArray.Length; i++)
            {
                if (!string.IsNullOrEmpty(strArray[i]))
                    resStr = resStr + strArray[i] + ",";
            }
            resStr += "]";
            return resStr;
        }

        /// <summary>
        /// Assigns the id, normalises and remaps the package, then creates the parts and adds them
        /// to the shared mAssetLoadTasks list so that bundle-loaded notifications reach them. The
        /// parts try to start their requests in their constructors.
        /// </summary>
        private void InitLua(string pack, string name, string[] multiName, Delegate cb, bool isRef, LuaTable self)
        {
            taskId = s_TaskSeq++;

            // Lower-cased to match bundle keys, which parseAssetText builds from lower-cased
            // lines.
            if (!string.IsNullOrEmpty(pack))
            {
                package = pack.ToLower();
            }

            // Remapping uses the lower-cased package and the name as given. Multi-name tasks have
            // an empty name here, so their parts all use the caller's package unremapped.
            if (!string.IsNullOrEmpty(name))
            {
                package = ResMgr.Instance.GetAssetRemappingPackage(package, name);
            }

            assetName = name;
            assetMultiNames = multiName;
            callback = cb;
            bIsRef = isRef;
            bIsLuaTask = true;
            luaSelf = self;

            // Scene and preload tasks are checked first even though they also carry a name.
            if (bIsLevel)
            {
                mTask = new LoadLevelAssetTask(this, assetName, bIsAdditive);
                Instance.mAssetLoadTasks.Add(mTask);
            }
            else if (bIsPreLoad)
            {
                mTask = new LoadPreLoadAssetTask(this, assetName);
                Instance.mAssetLoadTasks.Add(mTask);
            }
            else
            {
                // Only plain asset tasks are tracked on the Lua path.
                LoadTrackMgr.Instance.AddAutoTrackTask(taskId);

                // A non-empty single name takes precedence over a name array.
                if (!string.IsNullOrEmpty(assetName))
                {
                    mTask = new LoadAssetTask(this, assetName);
                    Instance.mAssetLoadTasks.Add(mTask);
                }
                else if (assetMultiNames != null)
                {
                    // One part per name in the same order, so callback arrays line up index by
                    // index with the requested names.
                    mMultiTasks = new LoadAssetTask[assetMultiNames.Length];
                    for (int i = 0; i < assetMultiNames.Length; i++)
                    {
                        mMultiTasks[i] = new LoadAssetTask(this, assetMultiNames[i]);
                        Instance.mAssetLoadTasks.Add(mMultiTasks[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Same as InitLua without the Lua fields. Scene, preload, single and multi parts are
        /// chosen in one chain, in that order.
        /// </summary>
        private void Init(string pack, string name, string[] multiName, Delegate cb, bool isRef)
        {
            taskId = s_TaskSeq++;

            if (!string.IsNullOrEmpty(pack))
            {
                package = pack.ToLower();
            }

            if (!string.IsNullOrEmpty(name))
            {
                package = ResMgr.Instance.GetAssetRemappingPackage(package, name);
            }

            assetName = name;
            assetMultiNames = multiName;
            callback = cb;
            bIsRef = isRef;
            LoadTrackMgr.Instance.AddAutoTrackTask(taskId);

            if (bIsLevel)
            {
                mTask = new LoadLevelAssetTask(this, assetName, bIsAdditive);
                Instance.mAssetLoadTasks.Add(mTask);
            }
            else if (bIsPreLoad)
            {
                mTask = new LoadPreLoadAssetTask(this, assetName);
                Instance.mAssetLoadTasks.Add(mTask);
            }
            else if (!string.IsNullOrEmpty(assetName))
            {
                mTask = new LoadAssetTask(this, assetName);
                Instance.mAssetLoadTasks.Add(mTask);
            }
            else if (assetMultiNames != null)
            {
                mMultiTasks = new LoadAssetTask[assetMultiNames.Length];
                for (int i = 0; i < assetMultiNames.Length; i++)
                {
                    mMultiTasks[i] = new LoadAssetTask(this, assetMultiNames[i]);
                    Instance.mAssetLoadTasks.Add(mMultiTasks[i]);
                }
            }
        }

        /// <summary>
        /// Null for multi-name tasks and after Dispose; NotifyLoaderTaskEnding reads it only when
        /// assetName is non-empty.
        /// </summary>
        public LoadAssetTask CurrentTask
        {
            get { return mTask; }
        }

        /// <summary>
        /// Null for single-asset, scene and preload tasks.
        /// </summary>
        public LoadAssetTask[] AllTasks
        {
            get { return mMultiTasks; }
        }

        /// <summary>
        /// Makes the task finish without its callback; CancelLoadTasks(LevelCallback) calls this on
        /// every processing task.
        /// </summary>
        public void ReleaseTask()
        {
            mbTryReleaseTask = true;
        }

        /// <summary>
        /// For multi tasks this also ticks the parts, stopping at the first unfinished one; a task
        /// with no parts counts as done.
        /// </summary>
        public bool IsDone()
        {
            if (mTask != null)
            {
                return mTask.IsDone;
            }

            if (mMultiTasks != null)
            {
                bool res = true;
                for (int i = 0; i < mMultiTasks.Length; i++)
                {
                    mMultiTasks[i].Update();
                    if(res && !mMultiTasks[i].IsDone)
                    {
                        res = false;
                        break;
                    }
                }

                return res;
            }

            return true;
        }

        /// <summary>
        /// Called by ResMgr.Update for processing tasks. When all parts have finished and no
        /// release was requested, the task hands itself to NotifyLoaderTaskEnding. That method
        /// queues it in mErasedTasks, so it is disposed later in the same ResMgr.Update.
        /// </summary>
        public void Update()
        {
            if (s_Instance == null)
            {
                return;
            }

            if (mTask != null)
            {
                mTask.Update();

                if (mTask.IsDone && !mbTryReleaseTask)
                {
                    s_Instance.NotifyLoaderTaskEnding(this);
                }
            }
            else if (mMultiTasks != null)
            {
                // Unlike IsDone, this loop ticks every part even after finding an unfinished one,
                // so all requests keep progressing.
                bool res = true;
                for (int i = 0; i < mMultiTasks.Length; i++)
                {
                    mMultiTasks[i].Update();
                    if (res && !mMultiTasks[i].IsDone)
                    {
                        res = false;
                    }
                }

                if (res && !mbTryReleaseTask)
                {
                    s_Instance.NotifyLoaderTaskEnding(this);
                }
            }
        }

        /// <summary>
        /// Removes the parts from the shared list before disposing them, so later bundle
        /// notifications no longer reach the cleared parts. The s_Instance checks let a task be
        /// disposed after the manager has gone.
        /// </summary>
        public void Dispose()
        {
            if(mTask != null)
            {
                if (s_Instance != null)
                {
                    Instance.mAssetLoadTasks.Remove(mTask);
                }

                mTask.Dispose();
                mTask = null;
            }
            else if(mMultiTasks != null)
            {
                for(int i = 0; i < mMultiTasks.Length; i++)
                {
                    if (s_Instance != null)
                    {
                        Instance.mAssetLoadTasks.Remove(mMultiTasks[i]);
                    }

                    mMultiTasks[i].Dispose();
                    mMultiTasks[i] = null;
                }
                mMultiTasks = null;
            }
            assetMultiNames = null;
            callback = null;
        }
    }

    /// <summary>
    /// Loads one named asset from a cached bundle through an AssetBundleRequest or, when the
    /// package is empty, from Resources through a ResourceRequest. If the bundle is not cached yet,
    /// it asks the manager to load it and waits for NotifyAssetbundleLoaded.
    /// </summary>
    class LoadAssetTask
    {
        protected ResMgr.LoaderTask mHostTask;
        protected bool mbIsDone;
        protected bool mbIsInited;
        protected AssetBundleRequest mRequest;
        protected ResourceRequest mResRequest;
        protected UnityEngine.Object mAsset;
        protected UnityEngine.Object[] mAllAssets;
        /// <summary>
        /// When set, InitRequest and NotifyAssetbundleLoaded mark the part done without loading
        /// anything.
        /// </summary>
        protected bool mbTryReleaseTask;
        protected string mPackageName = string.Empty;
        protected string mAssetName = string.Empty;
        /// <summary>
        /// Defaults to GameObject; ProcessAssetType narrows it from the host's callback type. The
        /// type is passed to every load call, so a Sprite and a Texture with the same name resolve
        /// to different objects.
        /// </summary>
        protected System.Type mAssetType = typeof(GameObject);
        protected string mErroMessage = string.Empty;

        /// <summary>
        /// A part owned by a LoaderTask: it inherits the host's package, derives the asset type
        /// from the host's callback and tries to start the request immediately. If the mapping is
        /// not loaded yet, Update retries through InitRequest.
        /// </summary>
        public LoadAssetTask(ResMgr.LoaderTask host, string assetName)
        {
            if (host != null && !string.IsNullOrEmpty(host.package))
            {
                mPackageName = host.package;
            }

            mHostTask = host;
            mAssetName = assetName;
            mbIsDone = false;
            ProcessAssetType();
            InitRequest();
        }

        /// <summary>
        /// A standalone part used by the preload steps. It has no host, so ProcessAssetType is not
        /// called and the requested type stays GameObject.
        /// </summary>
        public LoadAssetTask(string package, string assetName)
        {
            mPackageName = package;
            mAssetName = assetName;
            mbIsDone = false;
            InitRequest();
        }

        /// <summary>
        /// Drops the request, asset and host references; the package name and asset type are kept.
        /// </summary>
        public virtual void Dispose()
        {
            mAsset = null;
            mAllAssets = null;
            mRequest = null;
            mResRequest = null;
            mErroMessage = string.Empty;
            mHostTask = null;
            mAssetName = string.Empty;
        }

        public void ReleaseTask()
        {
            mbTryReleaseTask = true;
        }

        public bool IsDone
        {
            get { return mbIsDone; }
        }

        public string Error
        {
            get { return mErroMessage; }
        }

        public UnityEngine.Object Asset
        {
            get { return mAsset; }
        }

        /// <summary>
        /// Until InitRequest marks the part initialised, each tick just retries it. After that,
        /// Update polls whichever request exists. While the part waits for a bundle both requests
        /// are null, and nothing happens until NotifyAssetbundleLoaded creates mRequest.
        /// </summary>
        public virtual void Update()
        {
            if (!mbIsInited)
            {
                InitRequest();
                return;
            }

            if (!mbIsDone)
            {
                if (mRequest != null && mRequest.isDone)
                {
                    ProcessRequest();
                }
                else if (mResRequest != null && mResRequest.isDone)
                {
                    ProcessRequest();
                }
            }
        }

        /// <summary>
        /// Maps the callback delegate type to the Unity type to request. The C# delegates are
        /// tested in one chain and the Lua delegates in a second. Callbacks that match neither
        /// chain, such as the GameObject and level callbacks, keep the GameObject default.
        /// </summary>
        protected virtual void ProcessAssetType()
        {
            if (mHostTask.callback != null)
            {
                if (mHostTask.callback is MaterialLoaderCallback)
                {
                    mAssetType = typeof(Material);
                }
                else if (mHostTask.callback is TextAssetLoaderCallback)
                {
                    mAssetType = typeof(TextAsset);
                }
                else if (mHostTask.callback is TextureLoaderCallback || mHostTask.callback is MultiTextureCallback)
                {
                    mAssetType = typeof(Texture);
                }
                else if (mHostTask.callback is AudioLoaderCallback || mHostTask.callback is MultiAudioLoaderCallback)
                {
                    mAssetType = typeof(AudioClip);
                }
                else if (mHostTask.callback is MultiAnimCtrlCallback)
                {
                    mAssetType = typeof(RuntimeAnimatorController);
                }
                else if (mHostTask.callback is MultiSpriteCallback)
                {
                    mAssetType = typeof(Sprite);
                }

                if (mHostTask.callback is LuaMultiTextureCallback)
                {
                    mAssetType = typeof(Texture);
                }
                else if (mHostTask.callback is LuaAudioLoaderCallback || mHostTask.callback is LuaMultiAudioLoaderCallback)
                {
                    mAssetType = typeof(AudioClip);
                }
                else if (mHostTask.callback is LuaMultiAnimCtrlCallback)
                {
                    mAssetType = typeof(RuntimeAnimatorController);
                }
                else if (mHostTask.callback is LuaMultiSpriteCallback)
                {
                    mAssetType = typeof(Sprite);
                }
            }
        }

        /// <summary>
        /// Waits until parseAssetText has filled mAssetBundles. Returning without setting
        /// mbIsInited makes Update call this again on the next frame.
        /// </summary>
        protected virtual void InitRequest()
        {
            if (s_Instance.mAssetBundles.Count == 0)
            {
                return;
            }

            if (mbTryReleaseTask)
            {
                mbIsDone = true;
                return;
            }

            // With an empty package the name is used as a Resources path.
            if (string.IsNullOrEmpty(mPackageName))
            {
                mResRequest = Resources.LoadAsync(mAssetName, mAssetType);
                mbIsInited = true;
                return;
            }

            // The saved cache is checked before the temp cache; NotifyAssetbundleLoaded stores a
            // package in only one of them.
            AssetBundle bundle = null;
            if (s_Instance.m_SavedAssetBundles.ContainsKey(mPackageName))
            {
                bundle = s_Instance.m_SavedAssetBundles[mPackageName];
            }
            else if (s_Instance.m_TempAssetBundles.ContainsKey(mPackageName))
            {
                bundle = s_Instance.m_TempAssetBundles[mPackageName];
            }

            if (bundle)
            {
                // For language sprite packages where MLManager names a texture holding the sprite,
                // the texture is loaded with all its sub-assets. ProcessRequest can then pool
                // every sprite and pick the wanted one by name.
                if (mPackageName.StartsWith("language/") && mAssetType == typeof(UnityEngine.Sprite))
                {
                    string spriteTextureName = MLManager.GetSpriteTextureName(mAssetName);
                    if (!string.IsNullOrEmpty(spriteTextureName))
                    {
                        mRequest = bundle.LoadAssetWithSubAssetsAsync(spriteTextureName, mAssetType);
                    }
                    else
                    {
                        mRequest = bundle.LoadAssetAsync(mAssetName, mAssetType);
                    }
                }
                else
                {
                    mRequest = bundle.LoadAssetAsync(mAssetName, mAssetType);
                }
            }
            else
            {
                // The bundle is not cached, so it is requested; a repeat request is ignored while
                // a load is in flight. The part is still marked initialised, so it now waits for
                // NotifyAssetbundleLoaded instead of retrying here.
                s_Instance.NotifyLoadAssetbundle(mPackageName);
            }
            mbIsInited = true;
        }

        /// <summary>
        /// Runs once the request reports done. Any exception is logged and leaves a null asset, and
        /// the part is marked done either way, so the host's callback receives null instead of
        /// waiting.
        /// </summary>
        protected virtual void ProcessRequest()
        {
            try
            {
                if (mRequest != null)
                {
                    // All sub-assets go into the language sprite pool, so later LoadSprite calls
                    // for sibling sprites are synchronous hits. Only the object named mAssetName
                    // becomes this part's asset; if none matches, the asset stays null.
                    if (mPackageName.StartsWith("language/") && mAssetType == typeof(UnityEngine.Sprite) && mRequest.allAssets != null)
                    {
                        ResMgr.Instance.FetchLanguageTextureSpritesIntoPool(mRequest.allAssets);
                        // 注意只是把目标名传回Lua
                        foreach (UnityEngine.Object ob in mRequest.allAssets)
                        {
                            if (ob.name == mAssetName)
                            {
                                mAsset = ob;
                                break;
                            }
                        }
                    }
                    else
                    {
                        mAsset = mRequest.asset;
                    }
                }
                else if (mResRequest != null)
                {
                    mAsset = mResRequest.asset;
                }
            }
            catch (Exception e)
            {
                Log.SE("ResMgr: {0}", e.Message);
                mAsset = null;
            }
            mbIsDone = true;
        }

        /// <summary>
        /// The manager calls this on every registered part whenever any bundle finishes. It acts
        /// only if the part has no request yet and the package matches; a null bundle means the
        /// load failed, so the part finishes with no asset.
        /// </summary>
        public virtual void NotifyAssetbundleLoaded(string package, AssetBundle bundle)
        {
            if (mbTryReleaseTask)
            {
                mbIsDone = true;
                return;
            }

            if (mRequest == null && package == mPackageName)
            {
                if (bundle != null)
                {
                    if (package.StartsWith("language/") && mAssetType == typeof(Sprite))
                    {
                        string spriteTextureName = MLManager.GetSpriteTextureName(mAssetName);
                        if (!string.IsNullOrEmpty(spriteTextureName))
                        {
                            mRequest = bundle.LoadAssetWithSubAssetsAsync(spriteTextureName, mAssetType);
                        }
                        else
                        {
                            mRequest = bundle.LoadAssetAsync(mAssetName, mAssetType);
                        }
                    }
                    else
                    {
                        mRequest = bundle.LoadAssetAsync(mAssetName, mAssetType);
                    }
                }
                else
                {
                    mbIsDone = true;
                }
            }
        }
    }
    #endregion

    #region Level

    /// <summary>
    /// Scene part. With a package it first loads that bundle, then starts
    /// SceneManager.LoadSceneAsync when the bundle arrives; without a package it loads a scene
    /// built into the player directly.
    /// </summary>
    class LoadLevelAssetTask : LoadAssetTask
    {

        protected AsyncOperation mLevelOperator;
        protected bool mbDoInitRequest;
        protected bool mbNeedLoadPackage = true;
        protected bool mbAdditive = true;

        /// <summary>
        /// The base constructor already called InitRequest while mbDoInitRequest was still false,
        /// so that call returned at once. The flags are set here first and InitRequest runs again
        /// with the right package and load mode.
        /// </summary>
        public LoadLevelAssetTask(ResMgr.LoaderTask host, string assetName, bool bAdditive)
            : base(host, assetName)
        {
            mbAdditive = bAdditive;
            mbNeedLoadPackage = !string.IsNullOrEmpty(host.package);
            mbDoInitRequest = true;
            InitRequest();
        }

        public override void Dispose()
        {
            mLevelOperator = null;
            base.Dispose();
        }

        protected override void InitRequest()
        {
            if (!mbDoInitRequest)
            {
                return;
            }

            // Packaged scenes wait for the mapping like other parts; a scene without a package can
            // start before the mapping is loaded.
            if (s_Instance.mAssetBundles.Count == 0 && mbNeedLoadPackage)
            {
                return;
            }

            if (mbTryReleaseTask)
            {
                mbIsDone = true;
                return;
            }

            // The packaged path only requests the bundle; mLevelOperator is created later in
            // NotifyAssetbundleLoaded.
            if (mbNeedLoadPackage)
            {
                s_Instance.NotifyLoadAssetbundle(mHostTask.package);
            }
            else
            {
                if (mbAdditive)
                {
                    mLevelOperator = SceneManager.LoadSceneAsync(mAssetName, LoadSceneMode.Additive);
                }
                else
                {
                    mLevelOperator = SceneManager.LoadSceneAsync(mAssetName, LoadSceneMode.Single);
                }
            }
            mbIsInited = true;
        }

        protected override void ProcessAssetType() { }

        /// <summary>
        /// No asset is kept for scenes, so the host sees a null asset; level callbacks take no
        /// asset anyway.
        /// </summary>
        protected override void ProcessRequest()
        {
            mbIsDone = true;
        }

        /// <summary>
        /// Polls only the scene operation; unlike the base Update it never looks at mRequest or
        /// mResRequest.
        /// </summary>
        public override void Update()
        {
            if (!mbIsInited)
            {
                InitRequest();
                return;
            }

            if (mLevelOperator != null && mLevelOperator.isDone)
            {
                ProcessRequest();
            }
        }

        /// <summary>
        /// Matches on the host's package; a null bundle ends the task without loading the scene.
        /// </summary>
        public override void NotifyAssetbundleLoaded(string  package, AssetBundle bundle)
        {
            if (mbTryReleaseTask)
            {
                mbIsDone = true;
                return;
            }
            if (package == mHostTask.package)
            {
                if (bundle != null)
                {
                    if (mbAdditive)
                    {
                        mLevelOperator = SceneManager.LoadSceneAsync(mAssetName, LoadSceneMode.Additive);
                    }
                    else
                    {
                        mLevelOperator = SceneManager.LoadSceneAsync(mAssetName, LoadSceneMode.Single);
                    }
                }
                else
                {
                    mbIsDone = true;
                }
            }
        }
    }

    #endregion

    #region PreLoad

    /// <summary>
    /// Preloads content in up to three steps. Step 1 loads and instantiates a prefab. Step 2 loads
    /// the monster models listed on its "Model" child, and step 3 loads the effects listed on its
    /// "Effect" child. Every loaded object is cloned under the root instance and hidden, and the
    /// clones live until Dispose destroys the root.
    /// </summary>
    class LoadPreLoadAssetTask : LoadAssetTask
    {
        /// <summary>
        /// The current step: 1 = root prefab, 2 = monster models, 3 = effects. A step with an empty
        /// list is skipped, and the task finishes when no later step has been started.
        /// </summary>
        private int mStep;

        /// <summary>
        /// mCurTask is the step 1 part; mAllTasks holds the parts of step 2 or step 3, one step at
        /// a time.
        /// </summary>
        private LoadAssetTask mCurTask;
        private LoadAssetTask[] mAllTasks;

        /// <summary>
        /// Root instance that the hidden clones are parented to; Dispose destroys it.
        /// </summary>
        private GameObject mPreLoadGo;

        protected bool mbDoInitRequest;
        /// <summary>
        /// As with scene tasks, the base constructor's InitRequest call returned early because
        /// mbDoInitRequest was false; the real start happens here once the flag is set.
        /// </summary>
        public LoadPreLoadAssetTask(ResMgr.LoaderTask host, string assetName) : base(host, assetName)
        {
            mbDoInitRequest = true;
            InitRequest();
        }

        /// <summary>
        /// Disposes the nested parts and the root instance before the base Dispose clears
        /// mHostTask.
        /// </summary>
        public override void Dispose()
        {
            if (mCurTask != null)
            {
                mCurTask.Dispose();
                mCurTask = null;
            }

            if (mAllTasks != null)
            {
                for (int i = 0; i < mAllTasks.Length; i++)
                {
                    if (mAllTasks[i] != null)
                    {
                        mAllTasks[i].Dispose();
                        mAllTasks[i] = null;
                    }
                }
                mAllTasks = null;
            }

            if (mPreLoadGo)
            {
                mPreLoadGo.Destroy();
                mPreLoadGo = null;
            }

            base.Dispose();
        }

        /// <summary>
        /// Starts step 1 by creating a host-owned part for the prefab. That part is not added to
        /// mAssetLoadTasks, so NotifyAssetbundleLoaded below forwards bundle notifications to it.
        /// </summary>
        protected override void InitRequest()
        {
            if (!mbDoInitRequest)
            {
                return;
            }

            if (s_Instance.mAssetBundles.Count == 0)
            {
                return;
            }

            if (mbTryReleaseTask)
            {
                mbIsDone = true;
                return;
            }

            mStep = 1;
            //load prefab first
            mCurTask = new LoadAssetTask(mHostTask, mAssetName);
            mbIsInited = true;
        }

        protected override void ProcessAssetType() { }

        /// <summary>
        /// Completion is driven by the step logic in Update, not by a request of this task's own.
        /// </summary>
        protected override void ProcessRequest()
        {

        }

        /// <summary>
        /// The preload task itself sits in mAssetLoadTasks and forwards each notification to
        /// whichever parts belong to the current step.
        /// </summary>
        public override void NotifyAssetbundleLoaded(string package, AssetBundle bundle)
        {
            if (mbTryReleaseTask)
            {
                mbIsDone = true;
                return;
            }

            if (mCurTask != null)
            {
                mCurTask.NotifyAssetbundleLoaded(package, bundle);
            }
            else if (mAllTasks != null)
            {
                for (int i = 0; i < mAllTasks.Length; i++)
                {
                    mAllTasks[i].NotifyAssetbundleLoaded(package, bundle);
                }
            }
        }

        /// <summary>
        /// Detaches and resets the root instance, then starts step 2 if the "Model" child's
        /// ModelPreload lists names. Model names map to package "monster/&lt;lower-case name&gt;",
        /// so "Orc" loads asset "Orc" from "monster/orc". Sound names go straight to MusicMgr.
        /// Effects are queued here only when no models were queued; otherwise Update queues them
        /// after the models.
        /// </summary>
        private void ProcessPreLoadAsset(GameObject preLoad)
        {
            preLoad.name = "PreLoad";
            preLoad.transform.SetParent(null);
            preLoad.transform.localPosition = Vector3.zero;
            preLoad.transform.localScale = Vector3.one;
            mPreLoadGo = preLoad;

            Transform modelTransf = preLoad.transform.Find("Model");
            if (modelTransf != null)
            {
                ModelPreload modelPreload = modelTransf.GetComponent<ModelPreload>();
                if (modelPreload != null && modelPreload.PreloadModels.Length > 0)
                {
                    mStep = 2;
                    mAllTasks = new LoadAssetTask[modelPreload.PreloadModels.Length];
                    for (int i = 0; i < modelPreload.PreloadModels.Length; i++)
                    {
                        // Step 2 parts are added to the shared list so they also receive
                        // notifications directly; Update removes them when the step completes.
                        mAllTasks[i] = new LoadAssetTask(string.Format("monster/{0}", modelPreload.PreloadModels[i].ToLower()), modelPreload.PreloadModels[i]);
                        Instance.mAssetLoadTasks.Add(mAllTasks[i]);
                    }
                }
            }

            Transform soundTransf = preLoad.transform.Find("Sound");
            if (soundTransf != null)
            {
                ModelPreload soundPreload = soundTransf.GetComponent<ModelPreload>();
                if(soundPreload != null)
                {
                    string[] preloadList = soundPreload.PreloadModels;
                    if (preloadList != null && preloadList.Length > 0)
                    {
                        MusicMgr.Instance.PreloadUISound(preloadList);
                    }
                }
            }

            if (mStep != 2)
            {
                ProcessPreLoadEffectAsset(preLoad);
            }
        }

        /// <summary>
        /// Queues step 3 parts from package "fight-effect" when the "Effect" child lists any names.
        /// If it queues nothing, mStep is left unchanged and the caller ends the task.
        /// </summary>
        private void ProcessPreLoadEffectAsset(GameObject preLoad)
        {
            Transform effectTransf = preLoad.transform.Find("Effect");
            if (effectTransf != null)
            {
                EffectPreload effectPreload = effectTransf.GetComponent<EffectPreload>();
                if (effectPreload != null)
                {
                    string[] preloadList = effectPreload.PreloadEffects;
                    if (preloadList != null && preloadList.Length > 0)
                    {
                        mStep = 3;
                        mAllTasks = new LoadAssetTask[preloadList.Length];
                        for (int i = 0; i < preloadList.Length; i++)
                        {
                            mAllTasks[i] = new LoadAssetTask("fight-effect", preloadList[i]);
                            Instance.mAssetLoadTasks.Add(mAllTasks[i]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ticks the current parts, handles a pending release, then advances the step machine.
        /// mCurTask is cleared after step 1 and mAllTasks after steps 2 and 3, so at most one of
        /// the two tick branches runs.
        /// </summary>
        public override void Update()
        {
            if (!mbIsInited)
            {
                InitRequest();
                return;
            }

            if (mCurTask != null)
            {
                mCurTask.Update();
            }
            else if (mAllTasks != null)
            {
                for (int i = 0; i < mAllTasks.Length; i++)
                {
                    mAllTasks[i].Update();
                }
            }

            // On release, the task counts as done only once its current parts have finished their
            // own requests; with no parts it is done at once.
            if(mbTryReleaseTask)
            {
                if (mCurTask != null)
                {
                    mbIsDone = mCurTask.IsDone;
                }
                else if (mAllTasks != null)
                {
                    bool allDone = true;
                    for (int i = 0; i < mAllTasks.Length; i++)
                    {
                        if(!mAllTasks[i].IsDone)
                        {
                            allDone = false;
                            break;
                        }
                    }
                    mbIsDone = allDone;
                }
                else
                {
                    mbIsDone = true;
                }
                return;
            }

            // Step 1: a missing prefab ends the whole preload. Otherwise the clone becomes the
            // root. If ProcessPreLoadAsset did not move on to step 2 or 3, mStep is still 1 and
            // the task ends here.
            if(mStep == 1)
            {
                if (mCurTask.IsDone)
                {
                    if (mCurTask.Asset == null)
                    {
                        mbIsDone = true;
                        return;
                    }
                    GameObject go = (GameObject)UnityEngine.Object.Instantiate(mCurTask.Asset);
                    go.name = mCurTask.Asset.name;
                    ProcessPreLoadAsset(go);

                    mCurTask.Dispose();
                    mCurTask = null;
                    if (mStep == 1)
                    {
                        mbIsDone = true;
                    }
                }
            }
            else if (mStep == 2)
            {
                // Step 2 waits for every model part. It then clones each loaded model under the
                // root, puts it on the "3D" layer and hides it, and removes and disposes each
                // part. Models that failed to load are skipped, and effects are queued afterwards.
                bool allDone = true;
                for(int i = 0; i < mAllTasks.Length; i++)
                {
                    if(!mAllTasks[i].IsDone)
                    {
                        allDone = false;
                        break;
                    }
                }

                if (allDone)
                {
                    for (int i = 0; i < mAllTasks.Length; i++)
                    {
                        if (mAllTasks[i].Asset != null)
                        {
                            GameObject go = (GameObject)UnityEngine.Object.Instantiate(mAllTasks[i].Asset);
                            go.name = mAllTasks[i].Asset.name;
                            go.transform.SetParent(mPreLoadGo.transform);

                            go.transform.localPosition = Vector3.zero;
                            go.transform.localScale = Vector3.one;

                            Common.SetGameObjectLayer(go, "3D");
                            go.SetActive(false);
                        }
                        if (s_Instance != null)
                        {
                            s_Instance.mAssetLoadTasks.Remove(mAllTasks[i]);
                        }

                        mAllTasks[i].Dispose();
                        mAllTasks[i] = null;
                    }
                    mAllTasks = null;

                    ProcessPreLoadEffectAsset(mPreLoadGo);
                    // ProcessPreLoadEffectAsset sets mStep to 3 only if it queued effects;
                    // otherwise the task ends after the models.
                    if (mStep == 2)
                    {
                        mbIsDone = true;
                    }
                }
            }
            else if(mStep == 3)
            {
                // Step 3 works like step 2, but clones also get the scene shader settings and
                // shadow setup when those singletons exist; this is the last step.
                bool allDone = true;
                for (int i = 0; i < mAllTasks.Length; i++)
                {
                    if (!mAllTasks[i].IsDone)
                    {
                        allDone = false;
                        break;
                    }
                }

                if (allDone)
                {
                    for (int i = 0; i < mAllTasks.Length; i++)
                    {
                        if (mAllTasks[i].Asset != null)
                        {
                            GameObject go = (GameObject)UnityEngine.Object.Instantiate(mAllTasks[i].Asset);
                            go.name = mAllTasks[i].Asset.name;
                            go.transform.SetParent(mPreLoadGo.transform);

                            go.transform.localPosition = Vector3.zero;
                            go.transform.localScale = Vector3.one;
                            if (SceneSetting.Instance != null)
                            {
                                SceneSetting.Instance.SetConfigShader(go.transform, false);
                            }

                            if (BattleConfig.Instance != null)
                            {
                                BattleConfig.Instance.SetObjectShadow(go);
                            }

                            Common.SetGameObjectLayer(go, "3D");
                            go.SetActive(false);
                        }
                        if (s_Instance != null)
                        {
                            s_Instance.mAssetLoadTasks.Remove(mAllTasks[i]);
                        }
                       
                        mAllTasks[i].Dispose();
                        mAllTasks[i] = null;
                    }
                    mAllTasks = null;
                    mbIsDone = true;
                }
            }
        }
    }

    #endregion

    #region AssetbundleTask
    /// <summary>
    /// State of one bundle load, shared by NotifyLoadAssetbundle, the LoadAssetbundleTask that
    /// performs it and the dependency checks; isDependencyDone controls when the file load may
    /// start.
    /// </summary>
    class LoadingPackageInfo
    {
        public string package = string.Empty;
        public AssetBundle bundle;
        public bool isDone;
        public bool isDependency;
        public bool isDependencyDone = true;
    }

    /// <summary>
    /// Opens one bundle file once its dependencies are cached, then reports the result through
    /// ResMgr.NotifyAssetbundleLoaded once, as guarded by mbNotified.
    /// </summary>
    class LoadAssetbundleTask
    {
        LoadingPackageInfo mLoader;
        AssetBundleCreateRequest mAsync;
        bool mbIsDone;
        bool mbNotified;

        protected bool mbTryReleaseTask;

        public LoadAssetbundleTask(LoadingPackageInfo info)
        {
            mLoader = info;
        }

        public bool IsDone
        {
            get { return mbIsDone; }
        }

        public LoadingPackageInfo Loader
        {
            get { return mLoader; }
        }

        public void ReleaseTask()
        {
            mbTryReleaseTask = true;
        }

        /// <summary>
        /// Waits while dependencies are pending. If CreatePackageLoader returns null, the load is
        /// reported at once with a null bundle, so the waiting parts finish with no asset.
        /// </summary>
        public void Update()
        {
            if (mAsync == null && mLoader.isDependencyDone)
            {
                mAsync = s_Instance.CreatePackageLoader(mLoader.package);
                if (mAsync == null)
                {
                    if (!mbNotified)
                    {
                        Ending(null);
                        mbNotified = true;
                    }
                }
            }
            else if (mAsync != null && mAsync.isDone && !mbNotified)
            {
                Ending(mAsync.assetBundle);
                mbNotified = true;
            }
        }

        /// <summary>
        /// Stores the bundle and notifies the manager, which caches it and wakes the waiting parts
        /// and bundle tasks, then queues this task for removal. A task flagged by ReleaseTask skips
        /// the queueing, because ResMgr.Update collects done tasks itself while a cancel is
        /// running.
        /// </summary>
        void Ending(AssetBundle bundle)
        {
            mLoader.bundle = bundle;
            mbIsDone = true;
            Instance.NotifyAssetbundleLoaded(mLoader);

            if(!mbTryReleaseTask)
            {
                Instance.mErasedAssetbundleLoadTasks.Add(this);
            }
        }

        public void Dispose()
        {
            mLoader = null;
            mAsync = null;
        }
    }
    #endregion

    #region public

    public static ResMgr Instance
    {
        get { return s_Instance; }
    }

    public static bool IsValid
    {
        get { return s_Instance != null; }
    }

    public bool IsUnloadingUnused
    {
        get { return mIsUnloadingUnused; }
    }

    #endregion

    #region private
    /// <summary>
    /// Saved bundles stay until they are released explicitly. Temp bundles are unloaded by Clean
    /// once no queued or running task names their package. NotifyAssetbundleLoaded chooses the
    /// dictionary from the package prefix.
    /// </summary>
    private Dictionary<string, AssetBundle> m_SavedAssetBundles;
    private Dictionary<string, AssetBundle> m_TempAssetBundles;

    private System.Collections.Generic.Dictionary<string, LoadingObjectInfo> mLoadingObjects = new System.Collections.Generic.Dictionary<string, LoadingObjectInfo>();
    /// <summary>
    /// Packages with a bundle load in flight. Entries stop duplicate loads and let LoadCommonAsset
    /// wait for another caller's load; NotifyAssetbundleLoaded removes each entry at its end.
    /// </summary>
    private Dictionary<string, LoadingPackageInfo> mInLoadingPackage = new Dictionary<string, LoadingPackageInfo>();
    /// <summary>
    /// The erased lists are drained after the loops in Update, so tasks are not removed from a list
    /// while it is being walked.
    /// </summary>
    private List<LoadAssetbundleTask> mAssetbundleLoadTasks = new List<LoadAssetbundleTask>();
    private List<LoadAssetbundleTask> mErasedAssetbundleLoadTasks = new List<LoadAssetbundleTask>();
    /// <summary>
    /// Asset parts created by LoaderTask and by preload steps 2 and 3, kept so that a finished
    /// bundle can be offered to each of them. A part leaves the list when its owner disposes it.
    /// </summary>
    private List<LoadAssetTask> mAssetLoadTasks = new List<LoadAssetTask>();

    /// <summary>
    /// Prior tasks move into processing before normal ones, and at most six tasks process at once.
    /// </summary>
    private List<LoaderTask> mPriorLoadTasks = new List<LoaderTask>();
    private List<LoaderTask> mLoadTasks = new List<LoaderTask>();
    private List<LoaderTask> mProcessingTasks = new List<LoaderTask>();
    private List<LoaderTask> mErasedTasks = new List<LoaderTask>();

    /// <summary>
    /// Bundle table from the mapping file, holding each bundle's name, crc, asset names, dependency
    /// names and location flag. It is empty until LoadResMapping finishes, which holds back the
    /// asset parts.
    /// </summary>
    private Dictionary<string, BundleInfo> mAssetBundles = new Dictionary<string, BundleInfo>();

    // 非活跃的临时包
    private List<string> mErasedTempAssetbundles = new List<string>();

    /// <summary>
    /// Per-package name-to-sprite caches that LoadSprite builds when a direct load by name fails;
    /// ReleaseCacheSprite removes a package's cache.
    /// </summary>
    private Dictionary<string, Dictionary<string, Sprite>> mSpritePool = new Dictionary<string, Dictionary<string, Sprite>>();
    /// <summary>
    /// Sprites from language packages, keyed by sprite name only and shared by all language
    /// packages; filled by ProcessRequest and LoadLanguageSprite.
    /// </summary>
    private Dictionary<string, Sprite> mLanguageSpritePool = new Dictionary<string, Sprite>();

    /// <summary>
    /// Starts a bundle load unless one is already in flight. The package is registered before its
    /// dependencies are checked recursively, so a dependency cycle stops at the in-flight check
    /// instead of recursing forever.
    /// </summary>
    private void NotifyLoadAssetbundle(string packageName)
    {
        LoadingPackageInfo info = null;
        if (mInLoadingPackage.TryGetValue(packageName, out info))
        {
            return;
        }

        info = new LoadingPackageInfo();
        info.package = packageName;
        mInLoadingPackage.Add(packageName, info);
        CheckDependencyPackageInfo(info);
        mAssetbundleLoadTasks.Add(new LoadAssetbundleTask(info));
    }

    /// <summary>
    /// Marks the package ready only when every dependency is in one of the caches; unknown packages
    /// and packages without dependencies are ready at once. Each missing dependency is requested:
    /// with dependencies [x, y], where x is cached and y is not, isDependencyDone becomes false and
    /// only y is requested.
    /// </summary>
    private void CheckDependencyPackageInfo(LoadingPackageInfo info)
    {
        BundleInfo bInfo = null;
        if (!mAssetBundles.TryGetValue(info.package, out bInfo))
        {
            info.isDependencyDone = true;
            return;
        }

        if (bInfo.dependency == null || bInfo.dependency.Count == 0)
        {
            info.isDependencyDone = true;
        }
        else
        {
            info.isDependencyDone = true;
            for (int i = 0; i < bInfo.dependency.Count; i++)
            {
                string name = bInfo.dependency[i];
                if (m_SavedAssetBundles.ContainsKey(name))
                {
                    continue;
                }

                if (m_TempAssetBundles.ContainsKey(name))
                {
                    continue;
                }

                info.isDependencyDone = false;
                NotifyLoadAssetbundle(name);
            }
        }
    }

    /// <summary>
    /// Completion path for every bundle load, also called by LoadCommonAsset. It caches a
    /// successful bundle, offers it to every registered part, re-evaluates bundle tasks still
    /// waiting on dependencies, and finally clears the in-flight entry.
    /// </summary>
    private void NotifyAssetbundleLoaded(LoadingPackageInfo info)
    {
        if (info.bundle)
        {
            if (!m_SavedAssetBundles.ContainsKey(info.package)
                && !m_TempAssetBundles.ContainsKey(info.package))
            {
                // Packages with these prefixes go to the saved cache, which Clean leaves alone,
                // except res/fight-sound, which goes to the temp cache like every other package.
                if (info.package.StartsWith("ui/comm/")
                    || info.package.StartsWith("ui/icon/")
                    || info.package.StartsWith("ui/anim/")
                    || info.package.StartsWith("res/")
                    || info.package.StartsWith("monster/anim/")
                    || info.package.StartsWith("language/"))
                {
                    if (info.package != "res/fight-sound")
                    {
                        m_SavedAssetBundles[info.package] = info.bundle;
                    }
                    else
                    {
                        m_TempAssetBundles[info.package] = info.bundle;
                    }
                }
                else
                {
                    m_TempAssetBundles[info.package] = info.bundle;
                }
            }
        }

        // Each part checks the package itself, so the bundle is offered to every part.
        for (int i = 0; i < mAssetLoadTasks.Count; i++)
        {
            mAssetLoadTasks[i].NotifyAssetbundleLoaded(info.package, info.bundle);
        }

        for (int i = 0; i < mAssetbundleLoadTasks.Count; i++)
        {
            if (!mAssetbundleLoadTasks[i].Loader.isDependencyDone)
            {
                // A failed load releases the tasks that list it as a dependency, so they go on to
                // load and succeed or fail on their own instead of waiting. Otherwise the
                // dependency list is checked again against the caches.
                if (info.bundle == null && mAssetBundles[mAssetbundleLoadTasks[i].Loader.package].dependency.Contains(info.package))
                {
                    mAssetbundleLoadTasks[i].Loader.isDependencyDone = true;
                }
                else
                {
                    CheckDependencyOnAssetbundleLoaded(mAssetbundleLoadTasks[i].Loader);
                }
            }
        }

        mInLoadingPackage.Remove(info.package);
    }

    /// <summary>
    /// Like CheckDependencyPackageInfo, but it issues no new requests and stops at the first
    /// dependency still missing. It reads mAssetBundles by index, so the package must be in the
    /// table.
    /// </summary>
    private void CheckDependencyOnAssetbundleLoaded(LoadingPackageInfo info)
    {
        BundleInfo bInfo = mAssetBundles[info.package];
        if (bInfo.dependency == null || bInfo.dependency.Count == 0)
        {
            info.isDependencyDone = true;
        }
        else
        {
            info.isDependencyDone = true;
            for (int i = 0; i < bInfo.dependency.Count; i++)
            {
                string name = bInfo.dependency[i];
                if (m_SavedAssetBundles.ContainsKey(name))
                {
                    continue;
                }

                if (m_TempAssetBundles.ContainsKey(name))
                {
                    continue;
                }

                info.isDependencyDone = false;
                break;
            }
        }
    }

    /// <summary>
    /// Delivers a finished task to its callback and queues the task for disposal. Ref tasks get the
    /// loaded objects themselves. Non-ref tasks get Instantiate clones renamed to the source name,
    /// so Unity's "(Clone)" suffix is dropped, and null where a load failed. The branch depends on
    /// Lua versus C#, ref versus clone, single versus multi and the callback's delegate type.
    /// DynamicInvoke is used, so the argument arrays must match the delegate's parameters.
    /// </summary>
    private void NotifyLoaderTaskEnding(LoaderTask task)
    {
        // With no callback there is nothing to deliver, so the task is only erased.
        if (task.callback == null)
        {
            mErasedTasks.Add(task);
            return;
        }

        UnityEngine.Object cloneObject = null;
        if (task.bIsLuaTask)
        {
            if (task.bIsRef)
            {
                if (!string.IsNullOrEmpty(task.assetName))
                {
                    // A Lua level callback receives only luaSelf, and the task's bundle is then
                    // unloaded with releaseAsset false, which keeps loaded objects. Preload tasks
                    // take this branch too, since their callback is also a LuaLevelCallback.
                    if (task.callback is LuaLevelCallback)
                    {
                        task.callback.DynamicInvoke(new object[] { task.luaSelf });

                        ReleasePackage(task.package);
                    }
                    else
                    {
                        task.callback.DynamicInvoke(new object[] { task.luaSelf, task.CurrentTask.Asset });
                    }
                }
                else if (task.callback is LuaMultiAnimCtrlCallback)
                {
                    // Multi results are cast from each part's asset in request order; a part that
                    // failed gives a null entry.
                    RuntimeAnimatorController[] animators = new RuntimeAnimatorController[task.AllTasks.Length];
                    for (int i = 0; i < animators.Length; i++)
                    {
                        animators[i] = (RuntimeAnimatorController)task.AllTasks[i].Asset;
                    }
                    task.callback.DynamicInvoke(new object[] { task.luaSelf, animators });
                    animators = null;
                }
                else if (task.callback is LuaMultiAudioLoaderCallback)
                {
                    AudioClip[] audios = new AudioClip[task.AllTasks.Length];
                    for (int i = 0; i < audios.Length; i++)
                    {
                        audios[i] = (AudioClip)task.AllTasks[i].Asset;
                    }
                    task.callback.DynamicInvoke(new object[] { task.luaSelf, audios });
                    audios = null;
                }
                else if (task.callback is LuaMultiTextureCallback)
                {
                    Texture[] textures = new Texture[task.AllTasks.Length];
                    for (int i = 0; i < textures.Length; i++)
                    {
                        textures[i] = (Texture)task.AllTasks[i].Asset;
                    }
                    task.callback.DynamicInvoke(new object[] { task.luaSelf, textures });
                    textures = null;
                }
                else if (task.callback is LuaMultiSpriteCallback)
                {
                    Sprite[] sps = new Sprite[task.AllTasks.Length];
                    for (int i = 0; i < sps.Length; i++)
                    {
                        sps[i] = (Sprite)task.AllTasks[i].Asset;
                    }
                    task.callback.DynamicInvoke(new object[] { task.luaSelf, sps });
                    sps = null;
                }
                else
                {
                    // Any other ref multi callback, such as LuaMultiGoLoaderCallback, receives
                    // GameObjects.
                    GameObject[] goArr = new GameObject[task.AllTasks.Length];
                    for (int i = 0; i < goArr.Length; i++)
                    {
                        goArr[i] = (GameObject)task.AllTasks[i].Asset;
                    }
                    task.callback.DynamicInvoke(new object[] { task.luaSelf, goArr});
                    goArr = null;
                }
            }
            else
            {
                // A non-ref Lua single task gets a clone when the asset loaded, and null
                // otherwise.
                if (!string.IsNullOrEmpty(task.assetName))
                {
                    if (task.CurrentTask.Asset != null)
                    {
                        cloneObject = (UnityEngine.Object)UnityEngine.Object.Instantiate(task.CurrentTask.Asset);
                        cloneObject.name = task.CurrentTask.Asset.name;
                    }

                    task.callback.DynamicInvoke(new object[] { task.luaSelf, cloneObject });
                }
                else if (task.callback is LuaMultiAnimCtrlCallback)
                {
                    RuntimeAnimatorController[] animators = new RuntimeAnimatorController[task.AllTasks.Length];
                    for (int i = 0; i < animators.Length; i++)
                    {
                        if (task.AllTasks[i].Asset != null)
                        {
                            animators[i] = (RuntimeAnimatorController)UnityEngine.Object.Instantiate(task.AllTasks[i].Asset);
                            animators[i].name = task.AllTasks[i].Asset.name;
                        }
                        else
                        {
                            animators[i] = null;
                        }
                    }
                    task.callback.DynamicInvoke(new object[] { task.luaSelf, animators });
                    animators = null;
                }
                else
                {
                    // Non-ref Lua multi tasks other than animator controllers are delivered as
                    // GameObject clones.
                    GameObject[] goArr = new GameObject[task.AllTasks.Length];
                    for (int i = 0; i < goArr.Length; i++)
                    {
                        if (task.AllTasks[i].Asset)
                        {
                            goArr[i] = (GameObject)UnityEngine.Object.Instantiate(task.AllTasks[i].Asset);
                            goArr[i].name = task.AllTasks[i].Asset.name;
                        }
                        else
                        {
                            goArr[i] = null;
                        }
                    }
                    task.callback.DynamicInvoke(new object[] { task.luaSelf, goArr });
                    goArr = null;
                }
            }
        }

        // C# tasks are handled from here; Lua tasks were delivered above and skip both branches.
        if (!task.bIsLuaTask && task.bIsRef)
        {
            if (!string.IsNullOrEmpty(task.assetName))
            {
                // C# scenes use a LevelCallback with no arguments. GameObjectLoaderCallbackEx also
                // receives the package, after remapping, and the asset name.
                if (task.callback is ResMgr.LevelCallback)
                {
                    task.callback.DynamicInvoke(new object[] { });
                }
                else if (task.callback is ResMgr.GameObjectLoaderCallbackEx)
                {
                    task.callback.DynamicInvoke(new object[] { task.package, task.assetName, task.CurrentTask.Asset });
                }
                else
                {
                    task.callback.DynamicInvoke(new object[] { task.CurrentTask.Asset });
                }
            }
            else if (task.callback is ResMgr.MultiTextureCallback)
            {
                Texture[] textures = new Texture[task.AllTasks.Length];
                for (int i = 0; i < textures.Length; i++)
                {
                    textures[i] = (Texture)task.AllTasks[i].Asset;
                }
                task.callback.DynamicInvoke(new object[] { textures });
                textures = null;
            }
            else if (task.callback is ResMgr.MultiAudioLoaderCallback)
            {
                AudioClip[] audios = new AudioClip[task.AllTasks.Length];
                for (int i = 0; i < audios.Length; i++)
                {
                    audios[i] = (AudioClip)task.AllTasks[i].Asset;
                }
                task.callback.DynamicInvoke(new object[] { audios });
                audios = null;
            }
            else if (task.callback is ResMgr.MultiSpriteCallback)
            {
                Sprite[] sps = new Sprite[task.AllTasks.Length];
                for (int i = 0; i < sps.Length; i++)
                {
                    sps[i] = (Sprite)task.AllTasks[i].Asset;
                }
                task.callback.DynamicInvoke(new object[] { sps });
                sps = null;
            }
            else if (task.callback is ResMgr.MultiAnimCtrlCallback)
            {
                RuntimeAnimatorController[] animators = new RuntimeAnimatorController[task.AllTasks.Length];
                for (int i = 0; i < animators.Length; i++)
                {
                    animators[i] = (RuntimeAnimatorController)task.AllTasks[i].Asset;
                }
                task.callback.DynamicInvoke(new object[] { animators });
                animators = null;
            }
            else
            {
                GameObject[] goArr = new GameObject[task.AllTasks.Length];
                for (int i = 0; i < goArr.Length; i++)
                {
                    goArr[i] = (GameObject)task.AllTasks[i].Asset;
                }
                task.callback.DynamicInvoke(new object[] { goArr });
                goArr = null;
            }
        }
        else if (!task.bIsLuaTask)
        {
            // Clone delivery for C# single tasks. A MaterialLoaderCallback from LoadMaterialAsset,
            // for example, receives a cloned Material.
            if (!string.IsNullOrEmpty(task.assetName))
            {
                if (task.CurrentTask.Asset != null)
                {
                    cloneObject = (UnityEngine.Object)UnityEngine.Object.Instantiate(task.CurrentTask.Asset);
                    cloneObject.name = task.CurrentTask.Asset.name;
                }
                else
                {
                    cloneObject = null;
                }

                if (task.callback is ResMgr.LevelCallback)
                {
                    task.callback.DynamicInvoke(new object[] { });
                }
                else if (task.callback is ResMgr.GameObjectLoaderCallbackEx)
                {
                    task.callback.DynamicInvoke(new object[] { task.package, task.assetName, cloneObject });
                }
                else
                {
                    task.callback.DynamicInvoke(new object[] { cloneObject });
                }
            }
            else if (task.callback is ResMgr.MultiAnimCtrlCallback)
            {
                RuntimeAnimatorController[] animators = new RuntimeAnimatorController[task.AllTasks.Length];
                for (int i = 0; i < animators.Length; i++)
                {
                    if (task.AllTasks[i].Asset)
                    {
                        animators[i] = (RuntimeAnimatorController)UnityEngine.Object.Instantiate(task.AllTasks[i].Asset);
                        animators[i].name = task.AllTasks[i].Asset.name;
                    }
                    else
                    {
                        animators[i] = null;
                    }
                }
                task.callback.DynamicInvoke(new object[] { animators });
                animators = null;
            }
            else
            {
                GameObject[] goArr = new GameObject[task.AllTasks.Length];
                for (int i = 0; i < goArr.Length; i++)
                {
                    if (task.AllTasks[i].Asset)
                    {
                        goArr[i] = (GameObject)UnityEngine.Object.Instantiate(task.AllTasks[i].Asset);
                        goArr[i].name = task.AllTasks[i].Asset.name;
                    }
                    else
                    {
                        goArr[i] = null;
                    }
                }
                task.callback.DynamicInvoke(new object[] { goArr });
                goArr = null;
            }
        }
        // Every delivered task is queued here, so it leaves processing and is disposed later in
        // the same ResMgr.Update.
        mErasedTasks.Add(task);
    }

    #endregion

    /// <summary>
    /// True while LoadAllCommonAsset runs, while the setter's flag is on, or while any task is
    /// queued or processing; bundle loads alone do not count.
    /// </summary>
    public bool IsLoading
    {
        get { return mbLoading || mLoadTasks.Count > 0 || mPriorLoadTasks.Count > 0 || mProcessingTasks.Count > 0; }
        set { mbLoading = value; }
    }

    /// <summary>
    /// One mapping entry. assets is used as a set of lower-cased asset names, with every value 0,
    /// and dependency lists the bundles that must be cached before this one is opened.
    /// </summary>
    class BundleInfo
    {
        public string name = string.Empty;
        public uint crc;
        public Dictionary<string, int> assets = new Dictionary<string, int>();
        public List<string> dependency = new List<string>();
        public uint locationFlag;
    }

    /// <summary>
    /// Platform is initialised before the caches are created, and s_Instance is set before any work
    /// can be queued.
    /// </summary>
    void Awake()
    {
        Platform.Initialize();
        s_Instance = this;
        s_Instance.Initialize();
    }

    void Start()
    {
    }

    void OnDestroy()
    {
    }

    #region 释放缓存
    /// <summary>
    /// Tears everything down. It stops coroutines and disposes all tasks, which also detaches their
    /// parts. It unloads every cached bundle with false, so instantiated objects survive, then
    /// clears s_Instance. The lists are nulled, so Update returns early on its mProcessingTasks
    /// check afterwards.
    /// </summary>
    [NoToLua]
    public void Dispose()
    {
        if (s_Instance == null)
        {
            return;
        }
        StopAllCoroutines();

        if (mLoadTasks != null)
        {
            for (int i = 0; i < mLoadTasks.Count; i++)
            {
                mLoadTasks[i].Dispose();
            }
            mLoadTasks.Clear();
            mLoadTasks = null;
        }

        if (mProcessingTasks != null)
        {
            for (int i = 0; i < mProcessingTasks.Count; i++)
            {
                mProcessingTasks[i].Dispose();
            }
            mProcessingTasks.Clear();
            mProcessingTasks = null;
        }

        if (mErasedTasks != null)
        {
            for (int i = 0; i < mErasedTasks.Count; i++)
            {
                mErasedTasks[i].Dispose();
            }
            mErasedTasks.Clear();
            mErasedTasks = null;
        }

        if (mPriorLoadTasks != null)
        {
            for (int i = 0; i < mPriorLoadTasks.Count; i++)
            {
                mPriorLoadTasks[i].Dispose();
            }
            mPriorLoadTasks.Clear();
            mPriorLoadTasks = null;
        }

        if (mAssetLoadTasks != null)
        {
            for (int i = 0; i < mAssetLoadTasks.Count; i++)
            {
                mAssetLoadTasks[i].Dispose();
            }
            mAssetLoadTasks.Clear();
            mAssetLoadTasks = null;
        }

        if (mInLoadingPackage != null)
        {
            mInLoadingPackage.Clear();
            mInLoadingPackage = null;
        }

        if (m_SavedAssetBundles != null)
        {
            var it = m_SavedAssetBundles.GetEnumerator();
            while (it.MoveNext())
            {
                it.Current.Value.Unload(false);
            }
            m_SavedAssetBundles.Clear();

            it = m_TempAssetBundles.GetEnumerator();
            while (it.MoveNext())
            {
                it.Current.Value.Unload(false);
            }
            m_TempAssetBundles.Clear();
        }

        s_Instance = null;
    }

    #endregion

    /// <summary>
    /// Set around LoadAllCommonAsset and by the IsLoading setter.
    /// </summary>
    private bool mbLoading;

    private int mAssetbundlesVersion = 0;

    /// <summary>
    /// Guards InternalUnloadUnusedAssets against overlapping runs and stops Update from moving new
    /// tasks into processing while it runs.
    /// </summary>
    private bool mIsUnloadingUnused;

    #region common

    /// <summary>
    /// Maps each package to a table of asset name, or prefix ending in *, to a replacement package,
    /// read from config/asset_remapping.bytes. It stays null, meaning no remapping, until
    /// InitAssetRemapping finds that asset.
    /// </summary>
    private Dictionary<string, Dictionary<string, string>> asset_remapping;

    #endregion

    #region common init
    void Initialize()
    {
        m_SavedAssetBundles = new Dictionary<string, AssetBundle>();
        m_TempAssetBundles = new Dictionary<string, AssetBundle>();
    }

    [NoToLua]
    public AssetBundle GetAssetBundle(string name)
    {
        if (m_SavedAssetBundles.ContainsKey(name))
        {
            return m_SavedAssetBundles[name];
        }

        if (m_TempAssetBundles.ContainsKey(name))
        {
            return m_TempAssetBundles[name];
        }

        return null;
    }

    // Update is called once per frame
    void Update()
    {
        // Frame loop. It refills processing unless a cancel or an unload is running, ticks the
        // tasks, drains the erased tasks and ticks the bundle loads. During a cancel it also drops
        // everything still queued. Finally, GameObject requests posted to AssetLoaderProxy become
        // normal loads.
        if (mProcessingTasks == null || s_Instance == null)
        {
            return;
        }

        if (!mIsUnloadingUnused && !mbTryReleaseTask)
        {
            // Example: with 4 tasks processing, 3 prior and 5 normal queued, two prior tasks move
            // in and the normal ones wait.
            while (mProcessingTasks.Count < 6 && (mPriorLoadTasks.Count > 0 || mLoadTasks.Count > 0))
            {
                LoaderTask task = null;
                if (mPriorLoadTasks.Count > 0)
                {
                    task = mPriorLoadTasks[0];
                    mPriorLoadTasks.RemoveAt(0);
                }
                else
                {
                    task = mLoadTasks[0];
                    mLoadTasks.RemoveAt(0);
                }
                mProcessingTasks.Add(task);
            }
        }

        for (int i = 0; i < mProcessingTasks.Count; i++)
        {
            mProcessingTasks[i].Update();

            // During a cancel, finished tasks are collected here because their own Update no
            // longer calls NotifyLoaderTaskEnding.
            if (mbTryReleaseTask && mProcessingTasks[i].IsDone())
            {
                mErasedTasks.Add(mProcessingTasks[i]);
            }
        }

        // Erased tasks are removed and disposed after the loop; disposing also removes their parts
        // from mAssetLoadTasks.
        if (mErasedTasks.Count > 0)
        {
            for (int i = 0; i < mErasedTasks.Count; i++)
            {
                mProcessingTasks.Remove(mErasedTasks[i]);
                mErasedTasks[i].Dispose();
                mErasedTasks[i] = null;
            }
            mErasedTasks.Clear();
        }

        for (int i = 0; i < mAssetbundleLoadTasks.Count; i++)
        {
            mAssetbundleLoadTasks[i].Update();
            if (mbTryReleaseTask && mAssetbundleLoadTasks[i].IsDone)
            {
                mErasedAssetbundleLoadTasks.Add(mAssetbundleLoadTasks[i]);
            }
        }

        if (mErasedAssetbundleLoadTasks.Count > 0)
        {
            for (int i = 0; i < mErasedAssetbundleLoadTasks.Count; i++)
            {
                mAssetbundleLoadTasks.Remove(mErasedAssetbundleLoadTasks[i]);
                mErasedAssetbundleLoadTasks[i].Dispose();
            }
            mErasedAssetbundleLoadTasks.Clear();
        }

        // Queued tasks that never started are disposed without callbacks. LateUpdate fires the
        // cancel callback once the processing and bundle lists are empty.
        if (mbTryReleaseTask)
        {
            if (mLoadTasks.Count > 0)
            {
                for (int i = 0; i < mLoadTasks.Count; i++)
                {
                    mLoadTasks[i].Dispose();
                    mLoadTasks[i] = null;
                }
                mLoadTasks.Clear();
            }

            if (mPriorLoadTasks.Count > 0)
            {
                for (int i = 0; i < mPriorLoadTasks.Count; i++)
                {
                    mPriorLoadTasks[i].Dispose();
                    mPriorLoadTasks[i] = null;
                }
                mPriorLoadTasks.Clear();
            }
        }

        // Proxy requests are consumed once per frame and the list is cleared; each becomes a
        // clone-delivering LoadGameObjectAsset.
        for (int i = 0; i < AssetLoaderProxy.gameObjectLoaderList.Count; i++)
        {
            ProcessAssetLoaderProxyItem(AssetLoaderProxy.gameObjectLoaderList[i]);
        }
        AssetLoaderProxy.gameObjectLoaderList.Clear();
    }

    private void ProcessAssetLoaderProxyItem(AssetLoaderProxy.GameObjectLoaderItem item)
    {
        LoadGameObjectAsset(item.packageName, item.assetName, item.cb == null ? null : new GameObjectLoaderCallback(item.cb));
    }

    public void ClearCache()
    {
    }

    /// <summary>
    /// True while the id is in either queue or processing. Once the callback has run the task is
    /// gone, and this returns false.
    /// </summary>
    [NoToLua]
    public bool HasLoaderTask(int taskId)
    {
        for (int i = 0; i < mProcessingTasks.Count; i++)
        {
            if (mProcessingTasks[i].taskId == taskId)
            {
                return true;
            }
        }

        for (int i = 0; i < mLoadTasks.Count; i++)
        {
            if (mLoadTasks[i].taskId == taskId)
            {
                return true;
            }
        }

        for (int i = 0; i < mPriorLoadTasks.Count; i++)
        {
            if (mPriorLoadTasks[i].taskId == taskId)
            {
                return true;
            }
        }

        return false;
    }

    public void ReleasePackage(string pkg)
    {
        ReleasePackage(pkg, false);
    }

    /// <summary>
    /// 建议统一游戏中使用false,释放完整资源
    /// </summary>
    /// <param name="pkg">包名</param>
    /// <param name="releaseAsset">是否去除Asset</param>
    [NoToLua]
    public void ReleasePackage(string pkg, bool releaseAsset)
    {
        // Unloads the bundle from whichever cache holds it. With releaseAsset true, Unity also
        // destroys objects loaded from the bundle, and the package's pooled sprites are unloaded
        // as well. A package that is not cached is ignored.
        AssetBundle bundle = null;
        if (m_TempAssetBundles.TryGetValue(pkg, out bundle))
        {
            m_TempAssetBundles.Remove(pkg);
            bundle.Unload(releaseAsset);
            bundle = null;
        }
        else if (m_SavedAssetBundles.TryGetValue(pkg, out bundle))
        {
            m_SavedAssetBundles.Remove(pkg);
            bundle.Unload(releaseAsset);
            bundle = null;
        }

        if(releaseAsset)
        {
            ReleaseCacheSprite(pkg);
        }
    }

    public void ForceReleasePackage(string pkg)
    {
        ReleasePackage(pkg, true);
    }

    /// <summary>
    /// Unloads, keeping loaded objects, every temp bundle whose package no queued or processing
    /// task names; saved bundles are untouched. Keys are collected first and removed after the
    /// enumeration, because a Dictionary cannot change while it is enumerated.
    /// </summary>
    [NoToLua]
    public void Clean()
    {
        var it = m_TempAssetBundles.GetEnumerator();
        mErasedTempAssetbundles.Clear();

        while (it.MoveNext())
        {
            if (!HasInLoaderTask(it.Current.Key))
            {
                it.Current.Value.Unload(false);
                mErasedTempAssetbundles.Add(it.Current.Key);
            }
        }

        // When every temp bundle was unloaded the dictionary is cleared outright;
        // mErasedTempAssetbundles then keeps its entries until the next Clean clears it at the
        // start.
        if (mErasedTempAssetbundles.Count == m_TempAssetBundles.Count)
        {
            m_TempAssetBundles.Clear();
        }
        else
        {
            for (int i = 0; i < mErasedTempAssetbundles.Count; i++)
            {
                m_TempAssetBundles.Remove(mErasedTempAssetbundles[i]);
            }
            mErasedTempAssetbundles.Clear();
        }
    }

    /// <summary>
    /// Compares against each task's package after remapping.
    /// </summary>
    bool HasInLoaderTask(string package)
    {
        if (mLoadTasks.Count > 0)
        {
            for (int i = 0; i < mLoadTasks.Count; i++)
            {
                if (mLoadTasks[i].package == package)
                {
                    return true;
                }
            }
        }

        if (mPriorLoadTasks.Count > 0)
        {
            for (int i = 0; i < mPriorLoadTasks.Count; i++)
            {
                if (mPriorLoadTasks[i].package == package)
                {
                    return true;
                }
            }
        }

        if (mProcessingTasks.Count > 0)
        {
            for (int i = 0; i < mProcessingTasks.Count; i++)
            {
                if (package == mProcessingTasks[i].package)
                {
                    return true;
                }
            }
        }

        return false;
    }

    #endregion

    #region resourceParse

    /// <summary>
    /// Loads the packages one after another, each waiting for the previous one, then raises
    /// EID_COMMONRES_LOADED; IsLoading stays true meanwhile.
    /// </summary>
    public IEnumerator LoadAllCommonAsset(string[] packages)
    {
        mbLoading = true;

        for (int i = 0; i < packages.Length; i++)
        {
            yield return StartCoroutine(LoadCommonAsset(packages[i]));
        }

        mbLoading = false;
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_COMMONRES_LOADED, 0));
    }

    /// <summary>
    /// Reads the parts in reverse order, each as one decimal place: "1.2.3" gives 3, then 32, then
    /// 321. A non-numeric part makes int.Parse throw.
    /// </summary>
    private int ToVersionNumber(string version)
    {
        string[] parts = version.Split(new char[] { '.' });
        int res = 0;
        for (int i = parts.Length - 1; i >= 0; i--)
        {
            res = res * 10 + int.Parse(parts[i]);
        }
        return res;
    }

    private bool mIsLoadedResMapping;
    private bool mIsLoadingResMapping;

    /// <summary>
    /// Loads the bundle mapping text, preferring the copy under DocumentPath/Patch and falling back
    /// to the base bundle URL when the patch copy is missing or does not parse. A second caller
    /// waits for the first instead of loading again. A download error stops the load without
    /// setting mIsLoadedResMapping, so the next LoadCommonAsset tries again.
    /// </summary>
    [NoToLua]
    public IEnumerator LoadResMapping()
    {
        if (mIsLoadingResMapping)
        {
            while (mIsLoadingResMapping)
            {
                yield return 1;
            }
            yield break;
        }

        mIsLoadingResMapping = true;
        // Clearing first means parts stop starting requests, because they test the count, until
        // the new table is parsed.
        mAssetBundles.Clear();

        string packageName = Common.s_AssetsMappingPkgName;

        WWW mappingAssetWWW = null;

        string patchDir = string.Format("{0}/{1}", Platform.DocumentPath, "Patch");
        if (!System.IO.Directory.Exists(patchDir))
        {
            System.IO.Directory.CreateDirectory(patchDir);
        }
        bool loadedOk = false;

        if (System.IO.File.Exists(string.Format("{0}/{1}", patchDir, packageName)))
        {
            string url = string.Format("file:///{0}/{1}", patchDir, packageName);
            mappingAssetWWW = new WWW(url);
            yield return mappingAssetWWW;
            if (!string.IsNullOrEmpty(mappingAssetWWW.error))
            {
                Log.e("[{0}]: {1}", TAG, "Load AssetsMapping Failed.");
                mIsLoadingResMapping = false;

                mappingAssetWWW.Dispose();
                mappingAssetWWW = null;
                yield break;
            }

            string assetText = string.Empty;
            if (mappingAssetWWW.isDone)
            {
                assetText = mappingAssetWWW.text;
            }
            mappingAssetWWW.Dispose();
            mappingAssetWWW = null;

            if (assetText != string.Empty)
            {
                loadedOk = parseAssetText(assetText);
            }
        }

        if (!loadedOk)
        {
            string url = string.Format("{0}/{1}", Platform.BaseAssetBundleUrl, packageName);
            mappingAssetWWW = new WWW(url);
            yield return mappingAssetWWW;
            if (!string.IsNullOrEmpty(mappingAssetWWW.error))
            {
                Log.e("[{0}]: {1}", TAG, "Load AssetsMapping from main assets failed.");
                mIsLoadingResMapping = false;

                mappingAssetWWW.Dispose();
                mappingAssetWWW = null;
                yield break;
            }
            string assetText = string.Empty;
            if (mappingAssetWWW.isDone)
            {
                assetText = mappingAssetWWW.text;
            }
            mappingAssetWWW.Dispose();
            mappingAssetWWW = null;

            if (assetText != string.Empty)
            {
                loadedOk = parseAssetText(assetText);
            }
        }

        mIsLoadedResMapping = true;
        mIsLoadingResMapping = false;
    }

    /// <summary>
    /// Parses a line-based format, with each line trimmed and lower-cased. A header line contains
    /// "assetbundles#&lt;version&gt;". A bundle line has the form "name[#crc]:...:location". After
    /// a bundle line, an "asset:" or "dependency:" line opens a section whose colon-free lines are
    /// added to that bundle. For example, "ui/a#123:x:2" creates bundle "ui/a" with crc 123 and
    /// locationFlag 2.
    /// </summary>
    bool parseAssetText(string assetText)
    {
        if (string.IsNullOrEmpty(assetText))
        {
            return false;
        }

        StringReader resMappingReader = new StringReader(assetText);
        string line = resMappingReader.ReadLine();
        bool isAsset = false;
        bool isDependency = false;

        string[] parts = null;
        BundleInfo info = null;
        while (line != null)
        {
            line = line.Trim(' ', '\t').ToLower();
            if (line.Contains("assetbundles#"))
            {
                parts = line.Split(':');
                string[] cols = parts[0].Split('#');
                if (cols.Length == 2)
                {
                    string versionString = cols[1];
                    int[] versionValues = StringUtil.split2Int(versionString, '.');
                    if (versionValues.Length >= 4)
                    {
                        mAssetbundlesVersion = versionValues[3];
                    }
                    else
                    {
                        mAssetbundlesVersion = 1;
                    }
                }
                else
                {
                    mAssetbundlesVersion = 1;
                }
                Constants.SetAssetBundleVersion(mAssetbundlesVersion);
            }
            else if (line.IndexOf(':') > 0)
            {
                // Section markers switch where the following colon-free lines go; any other line
                // with a colon starts a new bundle and ends the current section.
                if (!isAsset && line.StartsWith("asset:"))
                {
                    isAsset = true;
                    isDependency = false;
                }
                else if (!isDependency && line.StartsWith("dependency:"))
                {
                    isDependency = true;
                    isAsset = false;
                }
                else
                {
                    isAsset = false;
                    isDependency = false;
                    parts = line.Split(':');

                    string[] cols = parts[0].Split('#');
                    info = new BundleInfo();
                    if (cols.Length == 1)
                    {
                        info.name = cols[0];
                        info.crc = 0;
                        // Missing fields default to crc 0 and the Constants.RES_IN_STREAMINGASSET
                        // location.
                        info.locationFlag = Constants.RES_IN_STREAMINGASSET;
                    }
                    else
                    {
                        info.name = cols[0];
                        uint.TryParse(cols[1], out info.crc);
                    }

                    if (parts.Length > 2)
                    {
                        uint.TryParse(parts[2], out info.locationFlag);
                    }
                    else
                    {
                        info.locationFlag = Constants.RES_IN_STREAMINGASSET;
                    }

                    // Dictionary.Add throws when a bundle name appears twice.
                    mAssetBundles.Add(info.name, info);
                }
            }
            else if (isAsset)
            {
                // An asset name listed twice in one bundle is logged and kept once.
                if (!info.assets.ContainsKey(line))
                {
                    info.assets.Add(line, 0);
                }
                else
                {
                    Log.w("[warning!!!] asset 重复: {0}", line);
                }
            }
            else if (isDependency)
            {
                info.dependency.Add(line);
            }
            line = resMappingReader.ReadLine();
        }
        resMappingReader.Close();
        resMappingReader = null;

        return true;
    }

    /// <summary>
    /// Unknown packages default to the streaming-assets location.
    /// </summary>
    [NoToLua]
    public uint GetAssetLocation(string package)
    {
        if (mAssetBundles.ContainsKey(package))
        {
            return mAssetBundles[package].locationFlag;
        }
        return Constants.RES_IN_STREAMINGASSET;
    }

    /// <summary>
    /// Changes where CreatePackageLoader and LoadCommonAsset look for a known package; an unknown
    /// name is only logged.
    /// </summary>
    public void ChangeAssetLocation(string name, uint crc, uint fileLocFlag)
    {
        if (mAssetBundles.ContainsKey(name))
        {
            BundleInfo info = mAssetBundles[name];
            info.locationFlag = fileLocFlag;
        }
        else
        {
            Log.e("not finde package:" + name);
        }
    }

    /// <summary>
    /// Coroutine that loads one package into the saved cache, apart from the task queues. It
    /// ensures the mapping is loaded, returns at once if the bundle is cached and waits if another
    /// load is in flight. Otherwise it loads from the location flag's path and finishes through
    /// NotifyAssetbundleLoaded so waiting parts are served. Dependencies are not loaded here.
    /// </summary>
    public IEnumerator LoadCommonAsset(string packageName)
    {
        if (!mIsLoadedResMapping)
        {
            yield return StartCoroutine(LoadResMapping());
        }

        if (m_TempAssetBundles.ContainsKey(packageName) || m_SavedAssetBundles.ContainsKey(packageName))
        {
            yield break;
        }

        if (mInLoadingPackage.ContainsKey(packageName))
        {
            while (mInLoadingPackage.ContainsKey(packageName))
            {
                yield return 1;
            }
            yield break;
        }

        LoadingPackageInfo info = new LoadingPackageInfo();
        info.package = packageName;
        info.isDependencyDone = true;
        // Registered as in flight so that task-driven requests for the same package wait instead
        // of opening the bundle a second time.
        mInLoadingPackage.Add(packageName, info);

        uint locationFlag = GetAssetLocation(packageName);
        AssetBundleCreateRequest download = null;

        AssetBundle assetBundle = null;
        // A location flag other than the two handled here leaves the bundle null, so the load is
        // reported as failed.
        if (locationFlag == Constants.RES_IN_STREAMINGASSET)
        {
            try
            {
                download = AssetBundle.LoadFromFileAsync(string.Format("{0}/{1}{2}", Platform.BaseAssetBundlePath, packageName, suffix));
            }
            catch
            {
                Log.SE("LoadFromFileAsync: {0} Failed", packageName);
            }
            yield return download;
            assetBundle = download.assetBundle;
        }
        else if (locationFlag == Constants.RES_IN_PERSIST)
        {
            try
            {
                string path = string.Format("{0}/Patch/{1}{2}", Platform.DocumentPath, packageName, suffix);
                if (System.IO.File.Exists(path))
                {
                    download = AssetBundle.LoadFromFileAsync(path);
                }
                else
                {
                    download = AssetBundle.LoadFromFileAsync(string.Format("{0}/{1}{2}", Platform.BaseAssetBundlePath, packageName, suffix));
                }
            }
            catch
            {
                Log.SE("LoadFromFileAsync {0} Failed", packageName);
            }
            yield return download;
            assetBundle = download.assetBundle;
        }
        if (assetBundle == null)
        {
            Log.e("[{0}]:LoadCommonAsset {1} failed.", TAG, packageName);
            // Failure is still reported, so parts waiting on this package finish with no asset and
            // the in-flight entry is removed.
            NotifyAssetbundleLoaded(info);
            yield break;
        }
        assetBundle.name = packageName;
        // Stored before NotifyAssetbundleLoaded, which then finds the package cached and does not
        // store it again.
        m_SavedAssetBundles.Add(packageName, assetBundle);

        if (packageName == "res/shader")
        {
            assetBundle.LoadAllAssets();
        }
        download = null;
        NotifyAssetbundleLoaded(info);
    }

    /// <summary>
    /// Persist-flagged packages use the Patch copy if it exists; everything else, including persist
    /// packages without a patch file, loads from the base bundle path. An exception from starting
    /// the load is logged and becomes null, which LoadAssetbundleTask treats as a failed bundle.
    /// </summary>
    private AssetBundleCreateRequest CreatePackageLoader(string package)
    {
        uint locFlag = GetAssetLocation(package);

        if (locFlag == Constants.RES_IN_PERSIST)
        {
            string path = string.Format("{0}/Patch/{1}{2}", Platform.DocumentPath, package, suffix);
            if (System.IO.File.Exists(path))
            {
                try
                {
                    return AssetBundle.LoadFromFileAsync(path);
                }
                catch
                {
                    Log.SE("CreatePackageLoader: {0} Failed", package);
                    return null;
                }
            }
        }

        try
        {
            return AssetBundle.LoadFromFileAsync(Path.Combine(Platform.BaseAssetBundlePath, package + suffix));
        }
        catch
        {
            Log.SE("CreatePackageLoader: {0} Failed", package);
            return null;
        }
    }

    /// <summary>
    /// Logs the asset names of a saved bundle; temp bundles are not listed.
    /// </summary>
    [NoToLua]
    public void DumpPackage(string packageName)
    {
        if (m_SavedAssetBundles.ContainsKey(packageName))
        {
            string[] names = m_SavedAssetBundles[packageName].GetAllAssetNames();
            foreach (string name in names)
            {
                Log.d("Package [{0}] has: {1}", packageName, name);
            }
        }
    }

    [NoToLua]
    public void DumpPackages()
    {
        var it = m_SavedAssetBundles.GetEnumerator();
        while (it.MoveNext())
        {
            Log.w("SaveAssetBundle: {0}", it.Current.Key);
        }
        it.Dispose();

        it = m_TempAssetBundles.GetEnumerator();
        while (it.MoveNext())
        {
            Log.w("TempAssetBundle: {0}", it.Current.Key);
        }
        it.Dispose();
    }

    #endregion

    #region LoadAsset
    /// <summary>
    /// Synchronous lookup in saved bundles only, without remapping. It returns the prefab itself,
    /// not a clone, or null when the bundle is not saved or lacks the asset.
    /// </summary>
    public GameObject LoadGameObject(string packageName, string assetName)
    {
        if (!string.IsNullOrEmpty(assetName) && m_SavedAssetBundles.ContainsKey(packageName))
        {
            GameObject loaded = m_SavedAssetBundles[packageName].LoadAsset<GameObject>(assetName);
            if (loaded != null)
            {
                return loaded;
            }
        }

        return null;
    }

    /// <summary>
    /// Loads a texture's sprite sub-assets and stores each one by sprite name, overwriting any
    /// earlier entry with the same name.
    /// </summary>
    public void FetchLanguageTextureSpritesIntoPool(AssetBundle bundle, string textureName, Dictionary<string, Sprite> sptPool)
    {
        Sprite[] sptList = bundle.LoadAssetWithSubAssets<Sprite>(textureName);
        for (int i = 0; i < sptList.Length; i++)
        {
            sptPool[sptList[i].name] = sptList[i];
        }
    }

    // 获取给Lua的回调参数
    public void FetchLanguageTextureSpritesIntoPool(UnityEngine.Object[] assets)
    {
        // Any asset that is not a Sprite is stored as null under its name, because the as-cast
        // yields null.
        for (int i = 0; i < assets.Length; i++)
        {
            if (assets[i] != null)
            {
                mLanguageSpritePool[assets[i].name] = assets[i] as Sprite;
            }
        }
    }

    public void ReleaseLanguageTextureSpritesPool()
    {
        mLanguageSpritePool.Clear();
    }

    /// <summary>
    /// Checks the pool first. For a sprite that MLManager does not place in a texture, it loads the
    /// sprite directly and caches the result even when null, so a missing sprite is not looked up
    /// again. Otherwise it pools all sprites of the texture and looks the name up there.
    /// </summary>
    private Sprite LoadLanguageSprite(AssetBundle bundle, string packageName, string assetName)
    {
        if (mLanguageSpritePool.ContainsKey(assetName))
        {
            return mLanguageSpritePool[assetName];
        }

        string textureName = MLManager.GetSpriteTextureName(assetName);
        if (string.IsNullOrEmpty(textureName))
        {
            // 缓存非.spt的Sprite
            mLanguageSpritePool[assetName] = bundle.LoadAsset<Sprite>(assetName);
            return mLanguageSpritePool[assetName];
        }

        FetchLanguageTextureSpritesIntoPool(bundle, textureName, mLanguageSpritePool);
        if (mLanguageSpritePool.ContainsKey(assetName))
        {
            return mLanguageSpritePool[assetName];
        }
        return null;
    }

    public Sprite LoadCurrentLanguageSprite(string spriteName)
    {
        return LoadSprite(MLManager.default_sprite_package, spriteName);
    }

    /// <summary>
    /// Synchronous sprite lookup in saved bundles after remapping. Language packages go through the
    /// language pool. Other packages try a direct load by name, then a per-package pool of all
    /// sprites built on the first miss. Once that pool exists, names missing from it return null
    /// without reloading.
    /// </summary>
    public Sprite LoadSprite(string packageName, string assetName)
    {
        packageName = GetAssetRemappingPackage(packageName, assetName);

        if (!string.IsNullOrEmpty(assetName) && m_SavedAssetBundles.ContainsKey(packageName))
        {
            if (packageName.StartsWith("language/"))
            {
                return LoadLanguageSprite(m_SavedAssetBundles[packageName], packageName, assetName);
            }
            Sprite sp = m_SavedAssetBundles[packageName].LoadAsset<Sprite>(assetName);
            if (sp != null)
            {
                return sp;
            }
            else
            {
                if (mSpritePool.ContainsKey(packageName))
                {
                    Dictionary<string, Sprite> coll = mSpritePool[packageName];
                    if (coll.ContainsKey(assetName))
                    {
                        return coll[assetName];
                    }
                }
                else
                {
                    Sprite[] all = m_SavedAssetBundles[packageName].LoadAllAssets<Sprite>();
                    Dictionary<string, Sprite> coll = new Dictionary<string, Sprite>(all.Length);
                    for (int i = 0; i < all.Length; i++)
                    {
                        coll[all[i].name] = all[i];
                    }
                    mSpritePool[packageName] = coll;

                    if (coll.ContainsKey(assetName))
                    {
                        return coll[assetName];
                    }
                }
            }
        }

        return null;
    }

    [NoToLua]
    public bool HasSpritePackage(string packageName)
    {
        return m_SavedAssetBundles.ContainsKey(packageName);
    }

    /// <summary>
    /// Like the other queueing methods, this builds the task, whose parts start at once, and queues
    /// it unless GameMgr reports a relogin. During a relogin the task is not queued, so its
    /// callback does not run, yet an id is still returned.
    /// </summary>
    [NoToLua]
    public int LoadMultiSpriteAsset(string packageName, string[] assetName, MultiSpriteCallback cb)
    {
        LoaderTask task = new LoaderTask(packageName, assetName, cb, true);
        if (!GameMgr.Instance.IsRelogining)
        {
            mLoadTasks.Add(task);
        }
        return task.taskId;
    }

    /// <summary>
    /// Synchronous; saved bundles only, without remapping.
    /// </summary>
    [NoToLua]
    public TextAsset LoadTextAsset(string packName, string assetName)
    {
        if (!string.IsNullOrEmpty(assetName) && m_SavedAssetBundles.ContainsKey(packName))
        {
            return m_SavedAssetBundles[packName].LoadAsset<TextAsset>(assetName);
        }

        return null;
    }

    /// <summary>
    /// Queues an additive load of a packaged scene; the LevelCallback receives no arguments.
    /// </summary>
    [NoToLua]
    public void LoadLevelAdditiveAsync(string package, string name, LevelCallback cb)
    {
        LoaderTask task = new LoaderTask(package, name, true, cb);
        if (!GameMgr.Instance.IsRelogining)
        {
            mLoadTasks.Add(task);
        }
    }

    /// <summary>
    /// Synchronous load that opens the bundle with LoadFromFile if it is not cached and stores it
    /// in the saved cache, bypassing mInLoadingPackage and dependency loading. It returns the
    /// prefab itself, not a clone.
    /// </summary>
    [NoToLua]
    public GameObject LoadGoAssetSync(string package, string name)
    {
        AssetBundle bundle;
        if (m_SavedAssetBundles.ContainsKey(package))
        {
            bundle = m_SavedAssetBundles[package];
        }
        else if (m_TempAssetBundles.ContainsKey(package))
        {
            bundle = m_TempAssetBundles[package];
        }
        else
        {
            uint locFlag = GetAssetLocation(package);

            if (locFlag == Constants.RES_IN_PERSIST)
            {
                string path = string.Format("{0}/Patch/{1}{2}", Platform.DocumentPath, package, suffix);
                if (System.IO.File.Exists(path))
                {
                    bundle = AssetBundle.LoadFromFile(path);
                }
                else
                {
                    bundle = AssetBundle.LoadFromFile(Path.Combine(Platform.BaseAssetBundlePath, package + suffix));
                }
            }
            else
            {
                bundle = AssetBundle.LoadFromFile(Path.Combine(Platform.BaseAssetBundlePath, package + suffix));
            }

            if (bundle != null)
            {
                m_SavedAssetBundles[package] = bundle;
            }
        }
        return bundle == null ? null : bundle.LoadAsset<GameObject>(name);
    }

    /// <summary>
    /// The preload runs as a ref task with a LuaLevelCallback, so the callback receives only
    /// luaSelf when all steps end, and the package is then released.
    /// </summary>
    public void LoadPreLoadAssets(string package, string name, LuaTable self, LuaLevelCallback cb)
    {
        LoaderTask task = new LoaderTask(package, name, self, cb, "PreLoad");
        if (!GameMgr.Instance.IsRelogining)
        {
            mLoadTasks.Add(task);
        }
    }

    // 本方法效率低下，切场景时手动调用 
    public void UnloadUnusedAssets()
    {
        StartCoroutine(InternalUnloadUnusedAssets());
    }

    /// <summary>
    /// Runs Resources.UnloadUnusedAssets and then MemoryUtil.CollectMonoMem; a call made while one
    /// is running returns at once. While it runs, Update moves no new tasks into processing.
    /// </summary>
    private IEnumerator InternalUnloadUnusedAssets()
    {
        if (mIsUnloadingUnused)
        {
            yield break;
        }
        mIsUnloadingUnused = true;
        AsyncOperation opr = Resources.UnloadUnusedAssets();
        yield return opr;
        MemoryUtil.CollectMonoMem();
        mIsUnloadingUnused = false;
    }

    // 比 LoadLevelAsync 希望多做些内存的释放
    public void LoadEmptyLevelAsync(string name, LuaTable self, LuaLevelCallback cb)
    {
        // GameMgr's pre-change hook runs before the coroutine starts.
        GameMgr.Instance.DoSomethingBeforeChangeScene();
        StartCoroutine(InternalLoadEmptyLevel(name, self, cb));
    }

    public void LoadEmptyLevel(string name)
    {
        SceneManager.LoadScene(name);
    }

    /// <summary>
    /// Waits briefly, loads the scene in Single mode, Cleans unneeded temp bundles, unloads unused
    /// assets and collects memory, then waits a second before the callback. The unload comes after
    /// the switch, so assets used only by the previous scene can be freed.
    /// </summary>
    private IEnumerator InternalLoadEmptyLevel(string name, LuaTable self, LuaLevelCallback cb)
    {
        yield return new WaitForSeconds(0.1f);

        AsyncOperation opr = SceneManager.LoadSceneAsync(name, LoadSceneMode.Single);
        yield return opr;

        Clean();
        yield return 0;

        opr = Resources.UnloadUnusedAssets();
        yield return opr;

        MemoryUtil.CollectMonoMem();

        yield return new WaitForSeconds(1);

        if (cb != null)
        {
            cb(self);
        }
    }

    public void LoadLevel(string name)
    {
        SceneManager.LoadScene(name, LoadSceneMode.Single);
    }

    /// <summary>
    /// An empty package makes this a scene built into the player, loaded in Single mode.
    /// </summary>
    public void LoadLevelAsync(string name, LuaTable self, LuaLevelCallback cb)
    {
        LoaderTask task = new LoaderTask(string.Empty, name, false, self, cb);
        if (!GameMgr.Instance.IsRelogining)
        {
            mLoadTasks.Add(task);
        }
    }

    public void LoadLevelAdditiveAsync(string name, LuaTable self, LuaLevelCallback cb)
    {
        LoaderTask task = new LoaderTask(string.Empty, name, true, self, cb);
        if (!GameMgr.Instance.IsRelogining)
        {
            mLoadTasks.Add(task);
        }
    }

    public void LoadLevelAdditiveAsync(string package, string name, LuaTable self, LuaLevelCallback cb)
    {
        LoaderTask task = new LoaderTask(package, name, true, self, cb);
        if (!GameMgr.Instance.IsRelogining)
        {
            mLoadTasks.Add(task);
        }
    }

    /// <summary>
    /// Audio, texture and sprite loads are ref tasks, so their callbacks receive the bundle's
    /// objects, not copies.
    /// </summary>
    public int LoadAudioAsset(string packageName, string assetName, LuaTable self, LuaAudioLoaderCallback cb)
    {
        LoaderTask task = new LoaderTask(packageName, assetName, self, cb, true);

        if (!GameMgr.Instance.IsRelogining)
        {
            mLoadTasks.Add(task);
        }
        return task.taskId;
    }

    public int LoadMultiAudioAsset(string packageName, string[] assetName, LuaTable self, LuaMultiAudioLoaderCallback cb)
    {
        LoaderTask task = new LoaderTask(packageName, assetName, self, cb, true);
        if (!GameMgr.Instance.IsRelogining)
        {
            mLoadTasks.Add(task);
        }
        return task.taskId;
    }

    public int LoadMultiTextureAsset(string packageName, string[] assetName, LuaTable self, LuaMultiTextureCallback cb)
    {
        LoaderTask task = new LoaderTask(packageName, assetName, self, cb, true);
        if (!GameMgr.Instance.IsRelogining)
        {
            mLoadTasks.Add(task);
        }
        return task.taskId;
    }

    public int LoadMultiSpriteAsset(string packageName, string[] assetName, LuaTable self, LuaMultiSpriteCallback cb)
    {
        LoaderTask task = new LoaderTask(packageName, assetName, self, cb, true);
        if (!GameMgr.Instance.IsRelogining)
        {
            mLoadTasks.Add(task);
        }
        return task.taskId;
    }

    /// <summary>
    /// Non-ref: the callback receives a clone, or null if the load failed.
    /// </summary>
    public int LoadGameObjectAsset(string packageName, string assetName, LuaTable self, LuaGoLoaderCallback cb)
    {
        LoaderTask task = new LoaderTask(packageName, assetName, self, cb);
        
        if (!GameMgr.Instance.IsRelogining)
        {
            mLoadTasks.Add(task);
        }
        return task.taskId;
    }

    /// <summary>
    /// Starts a cancel. Processing tasks and bundle loads are flagged so they finish without
    /// callbacks, and queued tasks are dropped in the next Update. cb runs in LateUpdate once the
    /// processing and bundle lists are empty, and no new tasks start meanwhile.
    /// </summary>
    [NoToLua]
    public void CancelLoadTasks(LevelCallback cb)
    {
        mbTryReleaseTask = true;
        mTryReleaseTaskCallback = cb;

        for (int i = 0; i < mProcessingTasks.Count; i++)
        {
            mProcessingTasks[i].ReleaseTask();
        }
        for (int i = 0; i < mAssetbundleLoadTasks.Count; i++)
        {
            mAssetbundleLoadTasks[i].ReleaseTask();
        }
    }

    /// <summary>
    /// Manager-wide cancel flag; LateUpdate clears it when the cancel completes.
    /// </summary>
    bool mbTryReleaseTask;
    LevelCallback mTryReleaseTaskCallback;

    LuaTable mTryReleaseTaskLuaHost;

    LuaLevelCallback mTryReleaseTaskLuaCallback;

    /// <summary>
    /// Sets only the manager flag, so tasks already processing still deliver their callbacks.
    /// Queued tasks are dropped, and the Lua callback runs in LateUpdate.
    /// </summary>
    public void CancelLoadTasks(LuaTable self, LuaLevelCallback cb)
    {
        mbTryReleaseTask = true;
        mTryReleaseTaskLuaCallback = cb;
        mTryReleaseTaskLuaHost = self;
    }

    /// <summary>
    /// A task is disposed as it is removed, so its asset parts leave the shared list.
    /// </summary>
    public void CancelLoadGameObjectAsset(int taskId)
    {
        // Accepts any task id, not only GameObject loads. It stops at the first match and does
        // nothing for unknown or finished ids.
        for (int i = 0; i < mLoadTasks.Count; i++)
        {
            if (mLoadTasks[i].taskId == taskId)
            {
                mLoadTasks[i].Dispose();
                mLoadTasks.RemoveAt(i);
                return;
            }
        }

        for (int i = 0; i < mPriorLoadTasks.Count; i++)
        {
            if (mPriorLoadTasks[i].taskId == taskId)
            {
                mPriorLoadTasks[i].Dispose();
                mPriorLoadTasks.RemoveAt(i);
                return;
            }
        }

        for (int i = 0; i < mProcessingTasks.Count; i++)
        {
            if (mProcessingTasks[i].taskId == taskId)
            {
                mProcessingTasks[i].Dispose();
                mProcessingTasks.RemoveAt(i);
                return;
            }
        }
    }

    /// <summary>
    /// A prefab cached in CacheResPoolMgr is cloned and handed to the callback synchronously, and 0
    /// is returned instead of an id. Otherwise the asset loads from package "monster/&lt;lower-case
    /// name&gt;". The cache key uses the name as given, while the package is lower-cased.
    /// </summary>
    public int LoadMonsterAsset(string assetName, bool cache, LuaTable self, LuaGoLoaderCallback cb)
    {
        GameObject prefab = CacheResPoolMgr.Instance.GetCachePrefab("monster/" + assetName, assetName);

        if (prefab != null)
        {
            if (cb != null)
            {
                GameObject go = (GameObject)UnityEngine.GameObject.Instantiate(prefab);
                go.name = assetName;

                cb(self, go);
            }
            return 0;
        }

        LoaderTask task = new LoaderTask("monster/" + assetName.ToLower(), assetName, self, cb);
        task.bIsMonster = true;
        if (!GameMgr.Instance.IsRelogining)
        {
            mLoadTasks.Add(task);
        }
        return task.taskId;
    }

    public int LoadMultiGameObjectAsset(string packageName, string[] assetName, LuaTable self, LuaMultiGoLoaderCallback cb)
    {
        LoaderTask task = new LoaderTask(packageName, assetName, self, cb);
        if (!GameMgr.Instance.IsRelogining)
        {
            mLoadTasks.Add(task);
        }
        return task.taskId;
    }

    public int LoadMultiGameObjectAssetRef(string packageName, string[] assetNames, LuaTable self, LuaMultiGoLoaderCallback cb)
    {
        LoaderTask task = new LoaderTask(packageName, assetNames, self, cb, true);
        if (!GameMgr.Instance.IsRelogining)
        {
            mLoadTasks.Add(task);
        }
        return task.taskId;
    }

    /// <summary>
    /// An empty package makes the name a Resources path.
    /// </summary>
    public int LoadResourceAudioAsset(string assetName, LuaTable self, LuaAudioLoaderCallback cb)
    {
        LoaderTask task = new LoaderTask(string.Empty, assetName, self, cb, true);

        if (!GameMgr.Instance.IsRelogining)
        {
            mLoadTasks.Add(task);
        }
        return task.taskId;
    }

    public int LoadResourceMultiAudioAsset(string[] assetNames, LuaTable self, LuaMultiAudioLoaderCallback cb)
    {
        LoaderTask task = new LoaderTask(string.Empty, assetNames, self, cb, true);
        if (!GameMgr.Instance.IsRelogining)
        {
            mLoadTasks.Add(task);
        }
        return task.taskId;
    }

    public int LoadResourceMultiGameObjectAsset(string[] assetNames, LuaTable self, LuaMultiGoLoaderCallback cb)
    {
        LoaderTask task = new LoaderTask(string.Empty, assetNames, self, cb);
        if (!GameMgr.Instance.IsRelogining)
        {
            mLoadTasks.Add(task);
        }
        return task.taskId;
    }

    /// <summary>
    /// Non-ref: the callback receives cloned animator controllers, with null for any that failed.
    /// </summary>
    public int LoadResourceMultiAnimCtrlAsset(string[] assetNames, LuaTable self, LuaMultiAnimCtrlCallback cb)
    {
        LoaderTask task = new LoaderTask(string.Empty, assetNames, self, cb);
        if (!GameMgr.Instance.IsRelogining)
        {
            mLoadTasks.Add(task);
        }
        return task.taskId;
    }
    [NoToLua]
    public int LoadAudioAsset(string packageName, string assetName, AudioLoaderCallback cb)
    {
        LoaderTask task = new LoaderTask(packageName, assetName, cb, true);

        if (!GameMgr.Instance.IsRelogining)
        {
            mLoadTasks.Add(task);
        }
        return task.taskId;
    }

    [NoToLua]
    public int LoadMultiAudioAsset(string packageName, string[] assetName, MultiAudioLoaderCallback cb)
    {
        LoaderTask task = new LoaderTask(packageName, assetName, cb, true);
        if (!GameMgr.Instance.IsRelogining)
        {
            mLoadTasks.Add(task);
        }
        return task.taskId;
    }

    [NoToLua]
    public int LoadMultiTextureAsset(string packageName, string[] assetName, MultiTextureCallback cb)
    {
        LoaderTask task = new LoaderTask(packageName, assetName, cb, true);
        if (!GameMgr.Instance.IsRelogining)
        {
            mLoadTasks.Add(task);
        }
        return task.taskId;
    }

    /// <summary>
    /// Ref delivery through GameObjectLoaderCallbackEx: the callback receives the package, the name
    /// and the prefab itself.
    /// </summary>
    [NoToLua]
    public int LoadGameObjectRefAsset(string packageName, string assetName, GameObjectLoaderCallbackEx cb)
    {
        LoaderTask task = new LoaderTask(packageName, assetName, cb, true);
        if (!GameMgr.Instance.IsRelogining)
        {
            mLoadTasks.Add(task);
        }
        return task.taskId;
    }

    [NoToLua]
    public int LoadMultiGameObjectRefAsset(string packageName, string[] assetNames, MultiGameObjectLoaderCallback cb)
    {
        LoaderTask task = new LoaderTask(packageName, assetNames, cb, true);
        if (!GameMgr.Instance.IsRelogining)
        {
            mLoadTasks.Add(task);
        }
        return task.taskId;
    }

    [NoToLua]
    public int LoadGameObjectAsset(string packageName, string assetName, GameObjectLoaderCallback cb)
    {
        LoaderTask task = new LoaderTask(packageName, assetName, cb);
        if (!GameMgr.Instance.IsRelogining)
        {
            mLoadTasks.Add(task);
        }
        return task.taskId;
    }

    /// <summary>
    /// The prior queue skips the relogin check, and its tasks move into processing ahead of normal
    /// ones.
    /// </summary>
    [NoToLua]
    public int LoadPriorGameObjectRefAsset(string packageName, string assetName, GameObjectLoaderCallback cb)
    {
        LoaderTask task = new LoaderTask(packageName, assetName, cb, true);
        mPriorLoadTasks.Add(task);
        return task.taskId;
    }

    [NoToLua]
    public int LoadPriorGameObjectAsset(string packageName, string assetName, GameObjectLoaderCallback cb)
    {
        LoaderTask task = new LoaderTask(packageName, assetName, cb);
        mPriorLoadTasks.Add(task);
        return task.taskId;
    }

    [NoToLua]
    public int LoadMonsterAsset(string assetName, GameObjectLoaderCallback cb)
    {
        GameObject prefab = CacheResPoolMgr.Instance.GetCachePrefab("monster/" + assetName, assetName);

        if (prefab != null)
        {
            if (cb != null)
            {
                GameObject go = (GameObject)UnityEngine.GameObject.Instantiate(prefab);
                go.name = assetName;
                cb(go);
            }
            return 0;
        }

        LoaderTask task = new LoaderTask("monster/" + assetName.ToLower(), assetName, cb);
        if (!GameMgr.Instance.IsRelogining)
        {
            mLoadTasks.Add(task);
        }
        return task.taskId;
    }

    [NoToLua]
    public int LoadTextureAsset(string packageName, string assetName, TextureLoaderCallback cb)
    {
        LoaderTask task = new LoaderTask(packageName, assetName, cb, true);
        if (!GameMgr.Instance.IsRelogining)
        {
            mLoadTasks.Add(task);
        }
        return task.taskId;
    }

    /// <summary>
    /// Non-ref: the callback receives a cloned Material.
    /// </summary>
    [NoToLua]
    public int LoadMaterialAsset(string packageName, string assetName, MaterialLoaderCallback cb)
    {
        LoaderTask task = new LoaderTask(packageName, assetName, cb);
        if (!GameMgr.Instance.IsRelogining)
        {
            mLoadTasks.Add(task);
        }
        return task.taskId;
    }

    [NoToLua]
    public int LoadMultiGameObjectAsset(string packageName, string[] assetName, MultiGameObjectLoaderCallback cb)
    {
        LoaderTask task = new LoaderTask(packageName, assetName, cb);
        if (!GameMgr.Instance.IsRelogining)
        {
            mLoadTasks.Add(task);
        }
        return task.taskId;
    }

    [NoToLua]
    public int LoadMultiGameObjectAssetRef(string packageName, string[] assetNames, MultiGameObjectLoaderCallback cb)
    {
        LoaderTask task = new LoaderTask(packageName, assetNames, cb, true);
        if (!GameMgr.Instance.IsRelogining)
        {
            mLoadTasks.Add(task);
        }
        return task.taskId;
    }

    [NoToLua]
    public int LoadResourceGameObjectAsset(string assetName, GameObjectLoaderCallback cb)
    {
        LoaderTask task = new LoaderTask(string.Empty, assetName, cb);

        if (!GameMgr.Instance.IsRelogining)
        {
            mLoadTasks.Add(task);
        }
        return task.taskId;
    }

    [NoToLua]
    public int LoadResourceAudioAsset(string assetName, AudioLoaderCallback cb)
    {
        LoaderTask task = new LoaderTask(string.Empty, assetName, cb, true);

        if (!GameMgr.Instance.IsRelogining)
        {
            mLoadTasks.Add(task);
        }
        return task.taskId;
    }

    [NoToLua]
    public int LoadResourceMultiGameObjectAsset(string[] assetNames, MultiGameObjectLoaderCallback cb)
    {
        LoaderTask task = new LoaderTask(string.Empty, assetNames, cb);
        if (!GameMgr.Instance.IsRelogining)
        {
            mLoadTasks.Add(task);
        }
        return task.taskId;
    }

    [NoToLua]
    public int LoadResourceMultiAudioAsset(string[] assetNames, MultiAudioLoaderCallback cb)
    {
        LoaderTask task = new LoaderTask(string.Empty, assetNames, cb, true);
        if (!GameMgr.Instance.IsRelogining)
        {
            mLoadTasks.Add(task);
        }
        return task.taskId;
    }

    [NoToLua]
    public int LoadResourceMultiAnimCtrlAsset(string[] assetNames, MultiAnimCtrlCallback cb)
    {
        LoaderTask task = new LoaderTask(string.Empty, assetNames, cb);
        if (!GameMgr.Instance.IsRelogining)
        {
            mLoadTasks.Add(task);
        }
        return task.taskId;
    }

    #region

    /// <summary>
    /// Returns the lower-cased package if it is a known bundle. Otherwise it returns the first
    /// bundle whose name starts with the package and that lists the asset; "ui/icon" with asset
    /// "a.png" may return "ui/icon/part1". Dictionary order decides between several matches, and
    /// with none the lower-cased input comes back.
    /// </summary>
    [NoToLua]
    string GetValidPackageName(string packageName, string name)
    {
        packageName = packageName.ToLower();
        name = name.ToLower();
        if (mAssetBundles.ContainsKey(packageName))
        {
            return packageName;
        }

        var keys = mAssetBundles.Keys.GetEnumerator();
        while (keys.MoveNext())
        {
            if (keys.Current.StartsWith(packageName))
            {
                if (mAssetBundles[keys.Current].assets.ContainsKey(name))
                {
                    return keys.Current;
                }
            }
        }
        keys.Dispose();

        return packageName;
    }

    #endregion

    #region other

    /// <summary>
    /// Waits for the download and saves it through WebImageRequest only when there is no error; the
    /// downloader is disposed once it is done.
    /// </summary>
    [NoToLua]
    public IEnumerator DownloadLoadingImage(WWW downloader, string imgName, int version)
    {
        yield return downloader;

        if (downloader.isDone)
        {
            if (downloader.error == null)
            {
                WebImageRequest.SaveData(imgName, version, downloader);
            }
            downloader.Dispose();
            downloader = null;
        }
    }



    /// <summary>
    /// Walks the ids from the end, removes ids no longer queued or processing, and returns true at
    /// the first live one; ids before it are left unchecked. With [5, 9], where 9 is finished and 5
    /// running, 9 is removed, 5 is found and the list ends as [5].
    /// </summary>
    [NoToLua]
    public bool CheckTasksLoading(System.Collections.Generic.List<int> tasks)
    {
        if (tasks == null)
        {
            return false;
        }

        for (int i = tasks.Count - 1; i >= 0; i--)
        {
            if (HasLoaderTask(tasks[i]))
            {
                return true;
            }
            else
            {
                tasks.RemoveAt(i);
            }
        }

        return false;
    }

    #endregion

    /// <summary>
    /// Completes a cancel once nothing is processing or loading bundles: it clears the flag, then
    /// calls and clears the C# and Lua callbacks. Packages posted to ReleasePackageOnDestroy are
    /// each released after 0.2 s, keeping loaded objects.
    /// </summary>
    void LateUpdate()
    {
        if (mbTryReleaseTask && mProcessingTasks.Count == 0 && mAssetbundleLoadTasks.Count == 0)
        {
            mbTryReleaseTask = false;

            if (mTryReleaseTaskCallback != null)
            {
                mTryReleaseTaskCallback();
                mTryReleaseTaskCallback = null;
            }

            if (mTryReleaseTaskLuaCallback != null)
            {
                mTryReleaseTaskLuaCallback(mTryReleaseTaskLuaHost);
                mTryReleaseTaskLuaCallback = null;
            }
        }

        if (ReleasePackageOnDestroy.ToReleasePackages.Count > 0)
        {
            for (int i = 0; i < ReleasePackageOnDestroy.ToReleasePackages.Count; i++)
            {
                StartCoroutine(DelayReleasePackage(ReleasePackageOnDestroy.ToReleasePackages[i], false, 0.2f));
            }
            ReleasePackageOnDestroy.ToReleasePackages.Clear();
        }
    }

    /// <summary>
    /// When unloadLoadedObjects is true, ForceReleasePackage is used, which also destroys loaded
    /// objects and pooled sprites.
    /// </summary>
    private IEnumerator DelayReleasePackage(string packageName, bool unloadLoadedObjects, float time)
    {
        yield return new WaitForSeconds(time);
        if (!unloadLoadedObjects)
        {
            ReleasePackage(packageName);
        }
        else
        {
            ForceReleasePackage(packageName);
        }
    }

    /// <summary>
    /// Searches saved bundles only.
    /// </summary>
    [NoToLua]
    public bool ExistAssetBuild(string assetName)
    {
        var it = m_SavedAssetBundles.GetEnumerator();
        while (it.MoveNext())
        {
            if (it.Current.Value.Contains(assetName))
            {
                it.Dispose();
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Unloads each pooled sprite of the package through Resources.UnloadAsset and drops the pool;
    /// the language pool is not touched.
    /// </summary>
    [NoToLua]
    public void ReleaseCacheSprite(string packageName)
    {
        if (string.IsNullOrEmpty(packageName))
        {
            return;
        }

        Dictionary<string, Sprite> coll;
        if (mSpritePool.TryGetValue(packageName, out coll))
        {
            var it = coll.GetEnumerator();
            while (it.MoveNext())
            {
                Resources.UnloadAsset(it.Current.Value);
            }
            mSpritePool.Remove(packageName);
        }
    }

    /// <summary>
    /// Remapping is read only after the config bundle is in the saved cache, because
    /// InitAssetRemapping loads from it synchronously; tasks created before this get no remapping.
    /// </summary>
    [NoToLua]
    public IEnumerator LoadConfig()
    {
        yield return LoadCommonAsset("config");
        InitAssetRemapping();
    }

    /// <summary>
    /// Parses the JSON into package, then asset, then replacement package; if the asset is missing,
    /// asset_remapping keeps its previous value.
    /// </summary>
    void InitAssetRemapping()
    {
        TextAsset assetRemap = LoadTextAsset("config", "asset_remapping.bytes");
        if (assetRemap != null)
        {
            JSONObject jo = new JSONObject(assetRemap.text, -2, false, false);
            asset_remapping = new Dictionary<string, Dictionary<string, string>>();
            foreach (string p in jo.keys)
            {
                asset_remapping.Add(p, new Dictionary<string, string>());
                foreach (string a in jo[p].keys)
                {
                    asset_remapping[p].Add(a, jo[p][a].str);
                }
            }
        }
    }

    /// <summary>
    /// Both exact names and prefixes ending in * match; key "hero_*" matches "hero_01". Keys are
    /// tried in dictionary order and the first match wins; with no match the package is returned
    /// unchanged.
    /// </summary>
    public string GetAssetRemappingPackage(string packageName, string assetName)
    {
        if (asset_remapping != null
            && asset_remapping.ContainsKey(packageName))
        {
            foreach (string a in asset_remapping[packageName].Keys)
            {
                if (assetName == a)
                {
                    return asset_remapping[packageName][a];
                }
                if (a.EndsWith("*") && assetName.StartsWith(a.Replace("*", string.Empty)))
                {
                    return asset_remapping[packageName][a];
                }
            }
        }
        return packageName;
    }
}
#endregion
