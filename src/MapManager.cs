/*
 * Loads and serves the map record for a scene id. LoadMapData fetches the record from DataMgr and
 * runs LoadMapAssets, which additively loads an optional addition level and then the main level
 * through ResMgr. It then issues callback-based requests for the triggers prefab, the guide UI,
 * each battle's interlude prefabs and the map's preload bundle, and those results may arrive after
 * the coroutine ends. The scene's SceneCameraConfig is copied into the record for GetCameraOfFiled
 * to use. The remaining getters read fields of the record and return fixed defaults while no
 * record is held, and Dispose, UnloadCurrentAsset and UnloadScene release what loading acquired.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MapManager : IManager
{
    /// <summary>
    /// Record for the current scene id. It is null before LoadMapData, after a failed lookup and
    /// after Dispose, and most getters then return defaults such as 0, null, false or 5.
    /// </summary>
    private MapItemData mMapData;
    private GameObject mTriggersGo;
    private GameObject mSceneGo;
    private AssetBundle currentAssetBundle;
    private Dictionary<string, AssetBundle> loadAssets = new Dictionary<string, AssetBundle>();
    private bool mbPreloadAssetLoaded;
    /// <summary>
    /// Root object named "PreLoad" that holds the preloaded models and effects, kept inactive under
    /// it.
    /// </summary>
    private GameObject mPreLoadGo;
    /// <summary>
    /// Package name taken from the preload name, released once the preload root has been processed.
    /// </summary>
    private string mPreloadPackageName = string.Empty;
    /// <summary>
    /// Set true only when LoadMapData reaches its end; trigger loading is tracked separately in
    /// isTriggersLoaded.
    /// </summary>
    private bool isLoaded;
    private bool isTriggersLoaded;

    public string BgMusic
    {
        get
        {
            if ( mMapData != null )
            {
                return mMapData.bgmusic;
            }
            return null;
        }
    }

    /// <summary>
    /// Returns the script at idx, or an empty string when the list is null or idx is past its end.
    /// With 3 scripts, idx 2 returns the last one and idx 3 returns empty. This method reads
    /// mMapData without checking it for null.
    /// </summary>
    public string GetScript(int idx)
    {
        if (mMapData.scripts != null 
            && mMapData.scripts.Length > idx)
        {
            return mMapData.scripts[idx];
        }

        return string.Empty;
    }

    public int WinAct
    {
        get
        {
            if (mMapData == null)
            {
                return 0;
            }
            return mMapData.win_act;
        }
    }

    /// <summary>
    /// False once the current dungeon has been passed. Otherwise the first battle that has a
    /// non-empty guide_script or guide_automode set makes it true, and no battles gives false.
    /// </summary>
    public bool EnableGuide
    {
        get
        {
            if (BattleSystem.Instance.HasPassCurrentDungeon)
            {
                return false;
            }

            if (mMapData != null)
            {
                if (mMapData.battles != null)
                {
                    for (int i=0; i < mMapData.battles.Length; i++)
                    {
                        var battle = mMapData.battles[i];
                        if (string.IsNullOrEmpty(battle.guide_script) == false)
                            return true;
                        else if (battle.guide_automode)
                            return true;
                    }
                }
            }

            return false;
        }
    }

    public GameObject TriggersGo
    {
        get { return mTriggersGo; }
        set
        {
            mTriggersGo = value;
        }
    }

    public GameObject SceneGo
    {
        get { return mSceneGo; }
    }

    /// <summary>
    /// Returns null for a missing record, missing battles or idx at or past the end, so LoadMapData
    /// can walk indices 0, 1, 2… until it gets null.
    /// </summary>
    public BattleInfo GetBattle(int idx)
    {
        if (mMapData == null)
        {
            return null;
        }

        if (mMapData.battles == null)
        {
            return null;
        }

        if (idx >= mMapData.battles.Length)
        {
            return null;
        }

        return mMapData.battles[idx];
    }

    public int BattleCount
    {
        get
        {
            if (mMapData == null || mMapData.battles == null)
            {
                return 0;
            }

            return mMapData.battles.Length;
        }
    }

    public MapItemData Data
    {
        get { return mMapData; }
    }

    public int CurrentID
    {
        get
        {
            return null == mMapData ? 0 :  mMapData.id;
        }
    }

    public string ScriptWin
    {
        get
        {
            if (Data == null)
            {
                return null;
            }
            return Data.script_win;
        }
    }

    public string ScriptFailed
    {
        get
        {
            if (Data == null)
            {
                return null;
            }
            return Data.script_failed;
        }
    }

    /// <summary>
    /// Steps run in a fixed order. The record is looked up, and a null record stops here with
    /// isLoaded left false. Loading assets come next, then the scenes, which must finish before the
    /// triggers, guide and interludes are requested. isLoaded turns true once the requests are
    /// issued, not when their callbacks have run.
    /// </summary>
    public IEnumerator LoadMapData(int sceneid)
    {
        isLoaded = false;
        // Reset here so a true value left by the previous map does not carry over while this map's
        // triggers load.
        isTriggersLoaded = false;
        mMapData = DataMgr.Instance.GetMapItemData(sceneid);
        if (mMapData == null)
        {
            yield break;
        }

        // Yielding on StartCoroutine waits until the nested coroutine has finished, so the scenes
        // exist before the code below runs.
        yield return ResMgr.Instance.StartCoroutine(LoadLoadingAssets());

        yield return ResMgr.Instance.StartCoroutine(LoadMapAssets());
        
        if (string.IsNullOrEmpty(mMapData.triggername) == false)
        {
            ResMgr.Instance.LoadGameObjectAsset("triggers", mMapData.triggername, OnTriggerLoad);
        }
        else
        {
            // With no trigger prefab there is nothing to wait for, so the flag is set at once.
            isTriggersLoaded = true;
        }

        if (EnableGuide)
        {
            ResMgr.Instance.LoadMultiGameObjectAsset("ui/lead", new string[] { "BattleUILead.prefab" }, OnGuideLoaded);
        }

        // Every non-empty interlude or post-battle prefab name is passed as both arguments to
        // LoadInterludeGameObject.
        int battleIdx = 0;
        var battle = GetBattle(battleIdx);
        while (battle != null)
        {
            if (string.IsNullOrEmpty(battle.prefab_before_interlude) == false)
            {
                BattleSystem.Instance.LoadInterludeGameObject(battle.prefab_before_interlude, battle.prefab_before_interlude);
            }

            if (string.IsNullOrEmpty(battle.prefab_post_interlude) == false)
            {
                BattleSystem.Instance.LoadInterludeGameObject(battle.prefab_post_interlude, battle.prefab_post_interlude);
            }

            if (string.IsNullOrEmpty(battle.prefab_post_battle) == false)
            {
                BattleSystem.Instance.LoadInterludeGameObject(battle.prefab_post_battle, battle.prefab_post_battle);
            }

            battleIdx++;
            battle = GetBattle(battleIdx);
        }

        // Runs after both levels are loaded so that the "lights" object from the map can be found.
        PostLoadingMap();

        isLoaded = true;
    }

    /// <summary>
    /// Uses only the first loaded object and gives it a BattleLead component if it has none.
    /// </summary>
    private void OnGuideLoaded(GameObject[] gos)
    {
        var lead = gos[0].GetComponent<BattleLead>();
        if (lead == null)
        {
            lead = gos[0].AddComponent<BattleLead>();
        }
    }

    /// <summary>
    /// GameObject.Find returns only active objects, so a "lights" object that is already inactive
    /// is left untouched.
    /// </summary>
    private void PostLoadingMap()
    {
        var lightGo = GameObject.Find("lights");
        if (lightGo != null)
        {
            lightGo.SetActive(false);
        }
    }

    /// <summary>
    /// The flag is set before the null check, so a failed load (null) still counts as loaded. A
    /// valid object is parented under BattleSystem with a reset local position and scale. Load is
    /// then called on every SceneObjectPoint under it, inactive ones included. The "triggers"
    /// package is released in both cases.
    /// </summary>
    private void OnTriggerLoad(GameObject go)
    {
        mTriggersGo = go;
        isTriggersLoaded = true;

        if (mTriggersGo != null)
        {
            mTriggersGo.name = "Triggers";

            mTriggersGo.transform.SetParent(BattleSystem.Instance.transform);
            mTriggersGo.transform.localPosition = Vector3.zero;
            mTriggersGo.transform.localScale = Vector3.one;

            var soPoints = mTriggersGo.GetComponentsInChildren<SceneObjectPoint>(true);
            foreach (var point in soPoints)
            {
                point.Load();
            }
        }

        ResMgr.Instance.ReleasePackage("triggers");
    }

    private IEnumerator LoadLoadingAssets()
    {
        if (mMapData == null)
        {
            yield break;
        }

        if (mMapData.loadingType == 1)
        {
            yield break;
        }
        else if (mMapData.loadingType == 2)
        {
            yield break;
        }
    }

    /// <summary>
    /// Each level load clears a local flag in its completion callback, and the coroutine polls that
    /// flag once per frame. The following level step only starts after the previous one has
    /// completed.
    /// </summary>
    private IEnumerator LoadMapAssets()
    {
        if (mMapData == null)
        {
            Log.W("[ {0} ][ LoadMapAssets ]................m_Data == null: {1}", Time.realtimeSinceStartup, mMapData == null);
            yield break;
        }
        
        if (currentAssetBundle != null)
        {
            currentAssetBundle.Unload(true);
            currentAssetBundle = null;
        }

        // Captured by the completion delegates, so the callback setting it false is what ends each
        // wait loop.
        bool isLoadingLevel;

        if (string.IsNullOrEmpty(mMapData.additionLevel) == false)
        {
            // The addition bundle name comes from additionLevelBundleName, lower-cased and without
            // ".u3d". For example "Forest.u3d" becomes "map_scene/forest".
            var addLevelBundlename = "map_scene/" + mMapData.additionLevelBundleName.ToLower().Replace(".u3d", string.Empty);
            isLoadingLevel = true;
            ResMgr.Instance.LoadLevelAdditiveAsync(addLevelBundlename, mMapData.additionLevel, delegate
            {
                isLoadingLevel = false;
            });

            while (isLoadingLevel)
            {
                yield return 0;
            }

            // If the addition scene loaded, its root object named "CameraContainer" is
            // deactivated.
            var addScene = SceneManager.GetSceneByName(mMapData.additionLevel);
            if (addScene.isLoaded)
            {
                var rootObjs = addScene.GetRootGameObjects();
                if (rootObjs != null)
                {
                    var objCamera = PocHelper.FindFirst(rootObjs, obj => obj.name == "CameraContainer");
                    if (objCamera != null)
                    {
                        objCamera.SetActive(false);
                    }
                }
            }
            
        }//~ end if addlevel != null

        Log.D("[ {0} ][ LoadMapAssets ]Begin LoadFromCacheOrDownload.... [{1}]", Time.realtimeSinceStartup, mMapData.bundlename.ToLower());
        isLoadingLevel = true;
        // Built the same way as the addition bundle name. UnloadCurrentAsset rebuilds this exact
        // string to release the package.
        var bundlename = "map_scene/" + mMapData.bundlename.ToLower().Replace(".u3d", string.Empty);
        ResMgr.Instance.LoadLevelAdditiveAsync(bundlename, mMapData.levelname, delegate
        {
            isLoadingLevel = false;
        });

        while (isLoadingLevel)
        {
            yield return 0;
        }

        LightmapSettings.lightmaps = LightmapSettings.lightmaps;

        #region==== Camera ====

        BattleCamera.ResetInstance(null);

        // Copies camera configs and maxGroupId from the main level's SceneCameraConfig root object
        // into the record, which GetCameraOfFiled later searches.
        var cameraCfgGo = FindRootGameObject("SceneCameraConfig");
        if (cameraCfgGo != null)
        {
            var cameraCfg = cameraCfgGo.GetComponent<SceneCameraConfig>();
            if (cameraCfg != null)
            {
                mMapData.cameraConfigs = cameraCfg.cameraConfigs;
                mMapData.maxGroupId = cameraCfg.maxGroupId;
            }
        }
        #endregion
        // Preloading is skipped once the dungeon has been passed or when no preload name is set.
        if (string.IsNullOrEmpty(mMapData.preloadname) == false && !BattleSystem.Instance.HasPassCurrentDungeon)
        {
            LoadMapPreloadAssets(mMapData.preloadname);
        }
    }


    /// <summary>
    /// Accepts "package:asset" or a bare name. "fx:boss" loads asset "boss" from package "fx",
    /// while "boss" uses "boss" for both. A colon at index 0 fails the &gt; 0 test, so the whole
    /// string is used as the name. Only the first two split parts are read.
    /// </summary>
    private void LoadMapPreloadAssets(string assetName)
    {
        mbPreloadAssetLoaded = false;
        if (assetName.IndexOf(':') > 0)
        {
            var arr = assetName.Split(':');
            mPreloadPackageName = arr[0];
            ResMgr.Instance.LoadGameObjectAsset(arr[0], arr[1], OnMapPreloadAssetLoaded);
        }
        else
        {
            mPreloadPackageName = assetName;
            ResMgr.Instance.LoadGameObjectAsset(assetName, assetName, OnMapPreloadAssetLoaded);
        }
    }

    /// <summary>
    /// Marks preload done and returns early on null without releasing the package. Otherwise it
    /// moves the root to scene level at the origin and processes its "Model", "Sound" and "Effect"
    /// children. Any exception is logged with its stack trace, and the package release at the end
    /// of the try block is then skipped.
    /// </summary>
    private void OnMapPreloadAssetLoaded(GameObject go)
    {
        mbPreloadAssetLoaded = true;
        if (go == null)
        {
            return;
        }

        try
        {
            #region===== PreLoad Models =====
            // Assigned before any model or effect is requested, because OnMapPreLoadModelLoaded
            // parents each result under this object.
            mPreLoadGo = go;
            mPreLoadGo.name = "PreLoad";
            mPreLoadGo.transform.SetParent(null);
            mPreLoadGo.transform.localPosition = Vector3.zero;
            mPreLoadGo.transform.localScale = Vector3.one;

            if (SceneSetting.Instance != null)
            {
                SceneSetting.Instance.SetConfigShader(mPreLoadGo.transform, true);
            }

            var tsPreloadModel = mPreLoadGo.transform.Find("Model");
            if (tsPreloadModel != null)
            {
                var tsModel = tsPreloadModel.GetComponent<ModelPreload>();
                if (tsModel != null)
                {
                    if (tsModel.PreloadModels != null
                        && tsModel.PreloadModels.Length > 0)
                    {
                        for (int i = 0; i < tsModel.PreloadModels.Length; i++)
                        {
                            // Each model result arrives in OnMapPreLoadModelLoaded, which stores
                            // it under the PreLoad root.
                            ResMgr.Instance.LoadMonsterAsset(tsModel.PreloadModels[i], OnMapPreLoadModelLoaded);
                        }
                    }
                }
            }
            #endregion
            #region===== PreLoad Sounds =====
            var tsPreloadSound = mPreLoadGo.transform.Find("Sound");
            if (tsPreloadSound != null)
            {
                // The Sound child reuses ModelPreload, and its PreloadModels array is read as a
                // list of sound names for MusicMgr.
                var tsSounds = tsPreloadSound.GetComponent<ModelPreload>();
                if (tsSounds != null)
                {
                    var preSounds = tsSounds.PreloadModels;
                    if (preSounds != null && preSounds.Length > 0)
                    {
                        MusicMgr.Instance.PreloadUISound(preSounds);
                    }
                }
            }
            #endregion
            #region===== PreLoad Effects =====
            var tsPreloadEffect = mPreLoadGo.transform.Find("Effect");
            if (tsPreloadEffect != null)
            {
                var tsEffects = tsPreloadEffect.GetComponent<EffectPreload>();
                if (tsEffects != null)
                {
                    var preEffects = tsEffects.PreloadEffects;
                    if (preEffects != null && preEffects.Length > 0)
                    {
                        for (int i = 0; i < preEffects.Length; i++)
                        {
                            // Effects follow the same "package:name" rule as the preload name. A
                            // bare name loads from the "fight-effect" package.
                            if (preEffects[i].IndexOf(':') > 0)
                            {
                                var arr = preEffects[i].Split(':');
                                ResMgr.Instance.LoadGameObjectAsset(arr[0], arr[1], OnMapPreLoadModelLoaded);
                            }
                            else
                            {
                                ResMgr.Instance.LoadGameObjectAsset("fight-effect", preEffects[i], OnMapPreLoadModelLoaded);
                            }
                        }
                    }
                }
            }
            #endregion
            // Runs after all model and effect requests have been issued.
            ResMgr.Instance.ReleasePackage(mPreloadPackageName);
        }
        catch (Exception e)
        {
            string errorInfo = string.Format("OnMapPreloadAssetLoaded:{0},{1}", e.StackTrace, e.Message);
            Log.SE(errorInfo);
        }

    }

    /// <summary>
    /// Each preloaded model or effect is parented under the PreLoad root with a reset position and
    /// scale. It also gets shader configuration with false, is put on the "3D" layer and is
    /// deactivated.
    /// </summary>
    private void OnMapPreLoadModelLoaded(GameObject go)
    {
        mbPreloadAssetLoaded = true;
        if (go != null)
        {
            go.transform.SetParent(mPreLoadGo.transform);
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;

            if (SceneSetting.Instance != null)
            {
                SceneSetting.Instance.SetConfigShader(go.transform,false);
            }

            Common.SetGameObjectLayer(go, "3D");
            go.SetActive(false);
        }

    }

    protected override void addEventListener()
    {

    }

    protected override void removeEventListener()
    {

    }

    public override void Update()
    {

    }

    public override void FixedUpdate()
    {

    }

    /// <summary>
    /// mMapData is cleared before UnloadCurrentAsset runs, so when called from here that method
    /// skips its map_scene package release.
    /// </summary>
    public override void Dispose()
    {
        removeEventListener();
        mMapData = null;
        if (mTriggersGo != null)
        {
            UnityEngineExtends.Destroy(mTriggersGo);
        }
        UnloadCurrentAsset();
    }

    /// <summary>
    /// Rebuilds the same "map_scene/…" name that LoadMapAssets loaded, so the package released
    /// matches the one loaded.
    /// </summary>
    public void UnloadCurrentAsset()
    {
        if (currentAssetBundle != null)
        {
            currentAssetBundle.Unload(true);
            currentAssetBundle = null;
        }

        if (mMapData != null
            && string.IsNullOrEmpty(mMapData.bundlename) == false)
        {
            var bundlename = "map_scene/" + mMapData.bundlename.ToLower().Replace(".u3d", string.Empty);
            ResMgr.Instance.ReleasePackage(bundlename);
        }
    }

    /// <summary>
    /// A cameraGroup of -1 picks a random group from 0 to maxGroupId inclusive. The int Range upper
    /// bound is exclusive, hence the +1, so maxGroupId 2 gives 0, 1 or 2. The first config with a
    /// matching id and group is returned; otherwise the first config with a matching id, or null if
    /// none matches.
    /// </summary>
    public MapCameraConfig GetCameraOfFiled(int id)
    {
        if (mMapData == null || mMapData.cameraConfigs == null)
        {
            return null;
        }

        var group = 0;
        if (mMapData.cameraGroup == -1)
        {
            group = UnityEngine.Random.Range(0, mMapData.maxGroupId + 1);
        }
        else
        {
            group = mMapData.cameraGroup;
        }

        MapCameraConfig cfg = null;
        for (int i = 0; i < mMapData.cameraConfigs.Length; i++)
        {
            if (mMapData.cameraConfigs[i].id == id)
            {
                if (mMapData.cameraConfigs[i].groupID == group)
                {
                    return mMapData.cameraConfigs[i];
                }
                else if (cfg == null)
                {
                    cfg = mMapData.cameraConfigs[i];
                }
            }
        }

        return cfg;
    }

    public void ApplyLightMap(string lmName, int lmCount)
    {
        // With lmCount 2 the names are "Lightmap-0_comp_light" and "Lightmap-1_comp_light", and
        // lmName "Cave" gives bundle "lightmap/level_cave_lm".
        var lmNames = new string[lmCount];
        for (int i = 0; i < lmNames.Length; i++)
        {
            lmNames[i] = string.Format("Lightmap-{0}_comp_light", i);
        }
        var bundlename = "lightmap/level_" + lmName.ToLower() + "_lm";
        ResMgr.Instance.LoadMultiTextureAsset(bundlename, lmNames, OnLightMapTextures);
    }

    /// <summary>
    /// Null textures are dropped, so later entries shift down and indices may not match the
    /// requested names. A texture that is not a Texture2D gives a null color. The whole lightmap
    /// array is replaced.
    /// </summary>
    public void OnLightMapTextures(Texture[] lightmap)
    {
        var lightmapsData = new List<LightmapData>();

        for (int i = 0; i < lightmap.Length; i++)
        {
            if (lightmap[i] != null)
            {
                var lightmapData = new LightmapData();
                lightmapData.lightmapColor = lightmap[i] as Texture2D;
                lightmapsData.Add(lightmapData);
            }
        }
        LightmapSettings.lightmaps = lightmapsData.ToArray();
    }

    /// <summary>
    /// Falls back to 5 heroes when no record is loaded.
    /// </summary>
    public int MaxHeroCount
    {
        get
        {
            if (mMapData == null)
            {
                return 5;
            }

            return mMapData.maxHeroCount;
        }
    }

    public GameMode GameMode
    {
        get
        {
            if (mMapData == null)
            {
                return GameMode.GameMode_Normal;
            }

            return mMapData.gameMode;
        }
    }

    public bool DisableAbort
    {
        get
        {
            if (mMapData == null)
            {
                return false;
            }

            return mMapData.disableAbort;
        }
    }

    public float MaxTime
    {
        get
        {
            if (mMapData == null)
            {
                return 0;
            }

            return mMapData.maxTime;
        }
    }

    /// <summary>
    /// Looks for a loaded scene whose name matches levelname case-insensitively, and falls back to
    /// the active scene when none matches or no record is loaded.
    /// </summary>
    public Scene CurrentScene
    {
        get
        {
            if (mMapData != null)
            {
                var loadcount = SceneManager.sceneCount;

                for (int i = 0; i < loadcount; i++)
                {
                    var loadScene = SceneManager.GetSceneAt(i);
                    if (loadScene.name.ToLower() == mMapData.levelname.ToLower())
                    {
                        return loadScene;
                    }
                }
            }
            return SceneManager.GetActiveScene();
        }
    }

    /// <summary>
    /// Same case-insensitive search as CurrentScene, but returns the scene's position in
    /// SceneManager's list, or -1.
    /// </summary>
    public int SceneIdx
    {
        get
        {
            if (mMapData != null)
            {
                var loadcount = SceneManager.sceneCount;

                for (int i = 0; i < loadcount; i++)
                {
                    var loadScene = SceneManager.GetSceneAt(i);
                    if (loadScene.name.ToLower() == mMapData.levelname.ToLower())
                    {
                        return i;
                    }
                }
            }
            return -1;
        }
    }

    /// <summary>
    /// Unloads the main level and then the addition level, each only if it is currently loaded, and
    /// does nothing without a record.
    /// </summary>
    public void UnloadScene()
    {
        if (mMapData != null)
        {
            if (SceneManager.GetSceneByName(mMapData.levelname).isLoaded)
            {
                SceneManager.UnloadScene(mMapData.levelname);
            }

            if(!string.IsNullOrEmpty(mMapData.additionLevel))
            {
                 if (SceneManager.GetSceneByName(mMapData.additionLevel).isLoaded)
                 {
                     SceneManager.UnloadScene(mMapData.additionLevel);
                 }
            }
        }
    }

    /// <summary>
    /// Matches root objects of the main level by exact, case-sensitive name and returns the first
    /// match or null. It reads mMapData without checking it for null.
    /// </summary>
    public GameObject FindRootGameObject(string name)
    {
        var rootObjs = SceneManager.GetSceneByName(mMapData.levelname).GetRootGameObjects();
        for (int i = 0; i < rootObjs.Length; i++)
        {
            if (rootObjs[i].name == name)
            {
                return rootObjs[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Stays false when the map record was not found, because LoadMapData stops before setting it.
    /// </summary>
    public bool IsLoaded
    {
        get
        {
            return isLoaded;
        }

    }

    public bool IsTriggersLoaded
    {
        get { return isTriggersLoaded; }
    }
}
