/*
 * Drives the scene side of one LogicBattle. It resolves the map entry for the dungeon, then loads
 * the trigger layout, the Unity scene with its optional additional level, interlude animation
 * prefabs, preload assets and the guide prefab, and then steps through the map's battles one field
 * at a time. StartLoad must run first. Each asynchronous request raises mLoadingTaskCount and its
 * callback lowers it, so IsLoaded turns true once every request has answered, nested preload loads
 * included. NextBattle then builds each field's camera config, battle field, spawn points,
 * interlude path and scene triggers, taking them from the trigger layout or, during playback, from
 * the recorder. Dispose unloads everything and drops the references.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

public class LogicBattleScene
{
    private LogicBattle mBattle;
    private MapItemData mMapItem;
    private Scene mScene;
    /// <summary>
    /// Instance of the trigger prefab, parented under the battle. The BattleField, SpawnPoint,
    /// MovePath and SceneTrigger components are all looked up beneath it. It stays null in record
    /// playback or when the prefab fails to load.
    /// </summary>
    private Transform mTrigger;

    /// <summary>
    /// Index into mMapItem.battles. -1 means no battle has started, so the first NextBattle selects
    /// index 0.
    /// </summary>
    private int mBattleIdx = -1;
    private bool mHasStartLoad = false;
    /// <summary>
    /// Number of outstanding async loads, read by IsLoading and IsLoaded.
    /// </summary>
    private int mLoadingTaskCount = 0;
    /// <summary>
    /// Sum of FightingTime from finished fields, added each time NextBattle leaves a field.
    /// </summary>
    private float mTotalBattleTimeBefore = 0;

    private SceneCameraConfig mSceneCameraConfig = null;
    /// <summary>
    /// Spawn points of the current field; UpdateSpawnPoints drops each one once it is no longer
    /// enabled.
    /// </summary>
    private List<LogicSpawnPoint> mActiveSpawnPoints = null;

    private const string trigger_package_name = "triggers";

    private const string go_name_camera_container = "CameraContainer";
    private const string go_name_camera_setting = "SceneCameraConfig";
    private const string camera_real_camera_node_name = "Camera";
    private const string camera_transition_efx_name = "EFX_TransitionBattle";

    private const string package_name_battle_guide = "ui/lead";
    private const string asset_name_battle_guide = "BattleUILead.prefab";

    private const string preload_name = "PreLoad";

    public const string go_name_realtime_light = "RealTimeLight";

    /// <summary>
    /// Fallback for MaxTotalTime when the map's maxTime is 0 or less.
    /// </summary>
    private const float default_max_time = 10800f;

    public LogicBattleScene(LogicBattle battle)
    {
        mBattle = battle;
        mMapItem = DataMgr.Instance.GetMapItemData(battle.DungeonId);
        // With no map entry the constructor stops here, leaving MaxTotalTime at 0 and mMapItem
        // null, which makes StartLoad do nothing and BattleCount return 0.
        if (mMapItem == null)
        {
            Log.E("invalid dungeion id {0}", battle.DungeonId);
            return;
        }

        if (mMapItem != null && mMapItem.maxTime > 0)
        {
            MaxTotalTime = mMapItem.maxTime;
        }
        else
        {
            MaxTotalTime = default_max_time;
        }
        IsDisposed = false;
    }

    /// <summary>
    /// Example: "Forest_01.U3D" becomes "map_scene/forest_01"; lowercasing first lets the extension
    /// be stripped whatever its case.
    /// </summary>
    private static string BuildScenePackageName(string bundleName)
    {
        return "map_scene/" + bundleName.ToLower().Replace(".u3d", string.Empty);
    }

    public LogicBattle Battle { get { return mBattle; } }
    public MapItemData MapData { get { return mMapItem; } }

    public bool IsDisposed
    {
        get;
        private set;
    }

    public string SceneName { get { return mMapItem == null ? string.Empty : mMapItem.levelname; } }
    public string TriggerName { get { return mMapItem == null ? string.Empty : mMapItem.triggername; } }

    public bool IsLoading { get { return mLoadingTaskCount > 0; } }
    /// <summary>
    /// False before StartLoad even with no pending tasks, and false while any async request is
    /// still out.
    /// </summary>
    public bool IsLoaded { get { return mHasStartLoad && (!IsLoading); } }

    public int CurrentBattleIdx { get { return mBattleIdx; } }
    public int BattleCount { get { return mMapItem == null || mMapItem.battles == null ? 0 : mMapItem.battles.Length; } }
    public BattleInfo CurrentBattleInfo
    {
        get;
        private set;
    }
    public LogicBattleField CurrentBattleField
    {
        get;
        private set;
    }
    public GameMode GameMode
    {
        get
        {
            return mMapItem == null ? GameMode.GameMode_Normal : mMapItem.gameMode;
        }
    }
    public float TotalBattleTimeBefore
    {
        get { return mTotalBattleTimeBefore; }
    }
    public float TotalBattleTime
    {
        get
        {
            // Example: finished fields of 40 and 12.5 plus 8 in the current field give 60.5.
            return CurrentBattleField == null ? mTotalBattleTimeBefore : mTotalBattleTimeBefore + CurrentBattleField.FightingTime;
        }
    }
    public GameObject CameraContainer
    {
        get;
        private set;
    }
    public MapCameraConfig CurrentMapCameraConfig
    {
        get;
        private set;
    }

    public CameraConfig CurrentCameraConfig
    {
        get;
        private set;
    }
    public MovePath CurrentInterludeMovePath
    {
        get;
        private set;
    }

    public SceneTrigger[] SceneTriggers
    {
        get;
        private set;
    }

    public bool HasNextBattle
    {
        get
        {
            // With 3 battles this is true at index -1, 0 and 1, and false from index 2 on.
            return mMapItem != null && mMapItem.battles != null && mBattleIdx + 1 < mMapItem.battles.Length;
        }
    }

    public AutoInterludeInfo Interlude
    {
        get { return CurrentBattleInfo == null ? null : CurrentBattleInfo.interlude; }
    }
    public AutoInterludeInfo NextInterlude
    {
        // Interlude of the battle the next NextBattle call would select, or null when the current
        // battle is the last.
        get { return !HasNextBattle ? null : mMapItem.battles[mBattleIdx + 1].interlude; }
    }

    public float MaxTotalTime
    {
        get;
        private set;
    }

    public bool DisableAbort
    {
        get { return mMapItem != null && mMapItem.disableAbort; }
    }

    public bool EnableRealTimeShadow
    {
        get;
        private set;
    }

    /// <summary>
    /// Runs at most once. The trigger layout loads synchronously even for logic-only battles, while
    /// the scene, animation and guide loads are skipped for logic-only battles, and the animation
    /// and guide loads also once the battle has passed.
    /// </summary>
    public void StartLoad()
    {
        if (mHasStartLoad || mMapItem == null) return;
        mHasStartLoad = true;

        LoadTrigger();
        if (!mBattle.IsLogicOnly)
        {
            LoadScene();
            if (!mBattle.HasPassed)
            {
                LoadAnimation();
            }
            if (!mBattle.HasPassed)
            {
                LoadBattleGuide();
            }
        }
    }

    /// <summary>
    /// Advances to the next battle and returns true, or clears the per-field state and returns
    /// false when the index runs past the end. Order matters: the camera config must exist before
    /// CreateBattleField reads its forceField, and the field must exist before ResetSpawnPoints
    /// adds default points and UpdateRealTimeShadow reads its floor centre.
    /// </summary>
    public bool NextBattle()
    {
        if (CurrentBattleField != null)
        {
            mTotalBattleTimeBefore += CurrentBattleField.FightingTime;
        }

        // In escape mode the finished battle's own maxTime extends the overall limit; example: a
        // limit of 300 and a finished battle with maxTime 60 give 360. The first call has no
        // CurrentBattleInfo and adds nothing.
        if(CurrentBattleInfo!=null&&GameMode == GameMode.GameMode_Escape)
            MaxTotalTime += CurrentBattleInfo.maxTime;

        // The index is raised even past the end, so after the last battle it sits at BattleCount
        // and HasNextBattle stays false until ResetBattle.
        mBattleIdx++;
        if (mMapItem != null && mMapItem.battles != null && mBattleIdx < mMapItem.battles.Length && mBattleIdx >= 0)
        {
            CurrentBattleInfo = mMapItem.battles[mBattleIdx];
            CreateCurrentCameraConfig();
            // Live battles build the field from the trigger layout and record it; playback instead
            // takes the field the recorder returns for this battle.
            if (!mBattle.IsPlayRecord)
            {
                CurrentBattleField = CreateBattleField(CurrentBattleInfo.fieldid);
                mBattle.Recorder.RecordFieldActive(CurrentBattleField);
                Log.D("field position {0}", CurrentBattleField.Position.ToString("F3"));
                
            }
            else
            {
                CurrentBattleField = mBattle.Recorder.CreateNextField(CurrentBattleInfo);
                Log.D("recorder field position {0}", CurrentBattleField.Position.ToString("F3"));
            }
            ResetSpawnPoints();
            GetInterludePath();
            GetSceneTriggers();
            UpdateRealTimeShadow();
            return true;
        }
        else
        {
            CurrentBattleInfo = null;
            CurrentBattleField = null;
            CurrentCameraConfig = null;
            mActiveSpawnPoints = null;
            SceneTriggers = null;
            return false;
        }
    }

    /// <summary>
    /// In playback, spawns come from the recorder's FighterSpawn frames instead of spawn points.
    /// Otherwise the list is walked backward so that RemoveAt on a point that is no longer enabled
    /// does not skip the next one.
    /// </summary>
    public void UpdateSpawnPoints(float deltaTime)
    {
        if (mBattle.IsPlayRecord)
        {
            mBattle.Recorder.ProcessFrameRecord(LogicBattleRecorder.RecordType.FighterSpawn, null);
        }
        else
        {
            if (mActiveSpawnPoints == null) return;
            for (int i = mActiveSpawnPoints.Count - 1; i >= 0; i--)
            {
                mActiveSpawnPoints[i].Update(deltaTime);
                if (!mActiveSpawnPoints[i].Enabled)
                {
                    mActiveSpawnPoints.RemoveAt(i);
                }
            }
        }
    }
    public void SetSpawnedFighterPosition()
    {
        if (mActiveSpawnPoints == null) return;
        for (int i = mActiveSpawnPoints.Count - 1; i >= 0; i--)
        {
            mActiveSpawnPoints[i].SetSpawnedFighterPosition();
        }
    }

    /// <summary>
    /// Guarded by IsDisposed, so repeated calls do nothing. It unloads the main scene and the
    /// additional level when they are loaded, destroys the trigger instance, the PreLoad root named
    /// in LoadPreloadAssets and the battle guide, then drops the references.
    /// </summary>
    public void Dispose()
    {
        if (IsDisposed) return;
        if (mTrigger != null && mTrigger.gameObject)
        {
            GameObject.Destroy(mTrigger.gameObject);
        }
        if (mScene.isLoaded)
        {
            SceneManager.UnloadScene(mScene.name);
        }
        if (!string.IsNullOrEmpty(mMapItem.additionLevel))
        {
            Scene scene = SceneManager.GetSceneByName(mMapItem.additionLevel);
            if (scene.isLoaded)
                SceneManager.UnloadScene(mMapItem.additionLevel);
        }
        GameObject go = GameObject.Find(preload_name);
        if (go != null)
        {
            GameObject.Destroy(go);
        }

        mMapItem = null;
        mBattle = null;
        mBattleIdx = -1;

        CurrentBattleInfo = null;
        CurrentBattleField = null;
        mActiveSpawnPoints = null;

        if (BattleLead.Instance != null)
        {
            GameObject.Destroy(BattleLead.Instance.gameObject);
        }

        mSceneCameraConfig = null;
        CameraContainer = null;
        CurrentMapCameraConfig = null;
        CurrentInterludeMovePath = null;
        SceneTriggers = null;

        IsDisposed = true;
    }

    /// <summary>
    /// Rewinds to before the first battle so the next NextBattle selects index 0; accumulated time,
    /// MaxTotalTime and the loaded scenes are kept.
    /// </summary>
    public void ResetBattle()
    {
        mBattleIdx = -1;
        CurrentBattleInfo = null;
        CurrentBattleField = null;
        mActiveSpawnPoints = null;
    }

    /// <summary>
    /// Unloads both scenes and frees resources, then loads again with isReload set. That rebinds
    /// BattleCamera to the newly found CameraContainer and skips the transition effect and preload
    /// assets. The trigger layout is not reloaded.
    /// </summary>
    public void ReloadSceneOnly()
    {
        SceneManager.UnloadScene(mMapItem.levelname);
        if (!string.IsNullOrEmpty(mMapItem.additionLevel))
        {
            SceneManager.UnloadScene(mMapItem.additionLevel);
        }
        
        ResMgr.Instance.Clean();
        ResMgr.Instance.UnloadUnusedAssets();
        LoadScene(true);
    }

    /// <summary>
    /// Same unload and resource clean-up as ReloadSceneOnly, without loading again.
    /// </summary>
    public void UnloadScene()
    {
        SceneManager.UnloadScene(mMapItem.levelname);
        if (!string.IsNullOrEmpty(mMapItem.additionLevel))
        {
            SceneManager.UnloadScene(mMapItem.additionLevel);
        }
        ResMgr.Instance.Clean();
        ResMgr.Instance.UnloadUnusedAssets();
    }

    public bool CheckWillShowBossIntro()
    {
        // True only for a battle not yet passed whose dungeon lists at least one boss intro.
        return !mBattle.HasPassed && mBattle.Dungeon != null && mBattle.Dungeon.ShowEnemyBossIntro != null && mBattle.Dungeon.ShowEnemyBossIntro.Count > 0;
    }

    /// <summary>
    /// Trigger prefabs cached by TriggerName and shared by all instances; a null load result is
    /// stored too, so that name is not loaded again.
    /// </summary>
    private static Dictionary<string, GameObject> triggers_map = new Dictionary<string, GameObject>();

    private void LoadTrigger()
    {
        // Playback takes its fields from the recorder, so no layout is instantiated and mTrigger
        // stays null.
        if (mBattle.IsPlayRecord)
        {
            return;
        }
        else
        {
            GameObject asset = null;
            if (triggers_map.ContainsKey(TriggerName))
                asset = triggers_map[TriggerName];
            else
            {
                asset = ResMgr.Instance.LoadGoAssetSync(trigger_package_name, TriggerName);
                triggers_map.Add(TriggerName, asset);
            }

            if (asset == null)
            {
                return;
            }
            GameObject triggerGo = GameObject.Instantiate(asset);
            mTrigger = triggerGo.transform;
            mTrigger.SetParent(mBattle.transform);
        }
    }

    private void LoadScene(bool isReload = false)
    {
        mLoadingTaskCount++;
        LightmapSettings.lightmapsMode = LightmapsMode.NonDirectional;
        // The callback lowers the counter raised above at its end, whether or not the scene turned
        // out loaded.
        ResMgr.Instance.LoadLevelAdditiveAsync(BuildScenePackageName(mMapItem.bundlename), SceneName, () =>
        {
            mScene = SceneManager.GetSceneByName(SceneName);
            if (mScene.isLoaded)
            {
                GameObject[] roots = mScene.GetRootGameObjects();
                // Only root objects are searched, by exact name.
                CameraContainer = PocHelper.FindFirst(roots, a => a.name.CompareTo(go_name_camera_container) == 0);
                GameObject sceneCameraSettingGo = PocHelper.FindFirst(roots, a => a.name.CompareTo(go_name_camera_setting) == 0);
                if (sceneCameraSettingGo != null)
                {
                    mSceneCameraConfig = sceneCameraSettingGo.GetComponent<SceneCameraConfig>();
                }

                if (isReload)
                {
                    BattleCamera.ResetInstance(CameraContainer);
                }

                // Render-texture mode moves the real camera to a fixed local offset, disables it
                // and hides the assets_arena object. In that mode the transition effect, preload
                // assets and additional level are not loaded.
                if (mBattle.IsShowToRenderTexture)
                {
                    Camera realCamera = CameraContainer.GetComponentByPath<Camera>(camera_real_camera_node_name, false);
                    if (realCamera != null)
                    {
                        realCamera.transform.localPosition = new Vector3(0, -1f, 13f);
                        realCamera.enabled = false;
                        GameObject arenaGo = GameObject.Find("assets_arena");
                        if (arenaGo != null)
                        {
                            arenaGo.SetActive(false);
                        }
                    }
                }
                else
                {
                    if (!isReload)
                    {
                        LoadCameraTransitionEfx();
                        LoadPreloadAssets();
                    }
                    LoadAdditionLevel();
                }

                GameObject realtimeLightGo = PocHelper.FindFirst(roots, a => a.name.CompareTo(go_name_realtime_light) == 0);
                if (realtimeLightGo != null)
                {
                    realtimeLightGo.SetActive(false);
                    EnableRealTimeShadow = realtimeLightGo.activeInHierarchy;
                }
                GameObject realtimeShadowGo = PocHelper.FindFirst(roots, a => a.name.StartsWith("realtime_shadow"));
                if(realtimeShadowGo!=null)
                {
                    realtimeShadowGo.SetActive(false);
                    EnableRealTimeShadow = realtimeShadowGo.activeInHierarchy;
                }

            }
            mLoadingTaskCount--;
        });
    }

    /// <summary>
    /// Skipped once the battle has passed. The extra scene's own CameraContainer is deactivated,
    /// and CameraContainer keeps pointing at the main scene's.
    /// </summary>
    private void LoadAdditionLevel()
    {
        if (mBattle.HasPassed) return;

        if (!string.IsNullOrEmpty(mMapItem.additionLevel))
        {
            string packageName = BuildScenePackageName(mMapItem.additionLevelBundleName);
            mLoadingTaskCount++;
            ResMgr.Instance.LoadLevelAdditiveAsync(packageName, mMapItem.additionLevel, () =>
            {
                Scene scene = SceneManager.GetSceneByName(mMapItem.additionLevel);
                if (scene.isLoaded)
                {
                    GameObject[] roots = scene.GetRootGameObjects();
                    if (roots != null)
                    {
                        GameObject additionCmaeraContainer = PocHelper.FindFirst(roots, a => a.name == go_name_camera_container);
                        if (additionCmaeraContainer != null)
                        {
                            additionCmaeraContainer.SetActive(false);
                        }
                    }
                }

                mLoadingTaskCount--;
            });
        }
    }

    /// <summary>
    /// One task per non-empty prefab name, up to three per battle; example: two battles that each
    /// have a before-interlude and a post-battle prefab add four tasks.
    /// </summary>
    private void LoadAnimation()
    {
        if (mMapItem != null && mMapItem.battles != null)
        {
            foreach (BattleInfo info in mMapItem.battles)
            {
                if (!string.IsNullOrEmpty(info.prefab_before_interlude))
                {
                    mLoadingTaskCount++;
                    BattlePrecacheManager.Instance.PrecacheAnimPrefabGo(info.prefab_before_interlude, go =>
                    {
                        mLoadingTaskCount--;
                    });
                }
                if (!string.IsNullOrEmpty(info.prefab_post_battle))
                {
                    mLoadingTaskCount++;
                    BattlePrecacheManager.Instance.PrecacheAnimPrefabGo(info.prefab_post_battle, go =>
                    {
                        mLoadingTaskCount--;
                    });
                }
                if (!string.IsNullOrEmpty(info.prefab_post_interlude))
                {
                    mLoadingTaskCount++;
                    BattlePrecacheManager.Instance.PrecacheAnimPrefabGo(info.prefab_post_interlude, go =>
                    {
                        mLoadingTaskCount--;
                    });
                }
            }
        }
    }

    /// <summary>
    /// Needs CameraContainer, so it runs from LoadScene's callback after the lookup. The effect is
    /// added only when the Camera node has no child of that name yet, and it is attached inactive
    /// at zero local position and rotation.
    /// </summary>
    private void LoadCameraTransitionEfx()
    {
        if (CameraContainer == null) return;
        Transform realCameraNode = CameraContainer.transform.Find(camera_real_camera_node_name);
        if (realCameraNode != null && realCameraNode.Find(camera_transition_efx_name) == null)
        {
            mLoadingTaskCount++;
            ResMgr.Instance.LoadGameObjectAsset("fight-effect", camera_transition_efx_name, go =>
            {
                if (go != null)
                {
                    go.transform.SetParent(realCameraNode);
                    go.SetActive(false);
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localEulerAngles = Vector3.zero;
                }
                mLoadingTaskCount--;
            });
        }
    }

    /// <summary>
    /// preloadname is either one name used for both package and object, or "package:object";
    /// example: "pkgA:goB" loads goB from pkgA. A colon at position 0 fails the IndexOf check, and
    /// then the whole string is used for both.
    /// </summary>
    private void LoadPreloadAssets()
    {
        if (mBattle.HasPassed)
            return;

        if (string.IsNullOrEmpty(mMapItem.preloadname)) return;
        string packageName = mMapItem.preloadname;
        string preloadGoName = mMapItem.preloadname;
        if (mMapItem.preloadname.IndexOf(':') > 0)
        {
            string[] three = mMapItem.preloadname.Split(':');
            packageName = three[0];
            preloadGoName = three[1];
        }

        mLoadingTaskCount++;
        ResMgr.Instance.LoadGameObjectAsset(packageName, preloadGoName, go =>
        {
            if (go != null)
            {
                // Renamed so Dispose can find and destroy it with GameObject.Find.
                go.name = preload_name;
            }
            ProcessPreloadGo(go, null, 0, true);
            ResMgr.Instance.ReleasePackage(packageName);
            mLoadingTaskCount--;
        });
    }

    /// <summary>
    /// Places a loaded object under parent at zero position and unit scale, then looks for Model,
    /// Effect and Sound children that list more assets. Each model or effect load raises the
    /// counter and recurses with the 3D layer and inactive state, so IsLoaded waits for the whole
    /// tree. The root call passes a null parent, layer 0 to keep layers unchanged, and active true.
    /// </summary>
    private void ProcessPreloadGo(GameObject go, Transform parent, int layer, bool active)
    {
        if (go == null) return;
        Transform preloadTransform = go.transform;
        preloadTransform.SetParent(parent);
        preloadTransform.localPosition = Vector3.zero;
        preloadTransform.localScale = Vector3.one;
        if (layer != 0)
        {
            Common.SetGameObjectLayer(go, layer);
        }
        go.SetActive(active);

        if (SceneSetting.Instance != null)
        {
            SceneSetting.Instance.SetConfigShader(preloadTransform, true);
        }

        ModelPreload modelLoader = preloadTransform.GetComponentByPath<ModelPreload>("Model", false);
        string[] models = modelLoader == null ? null : modelLoader.PreloadModels;
        if (models != null && models.Length > 0)
        {
            foreach (string model in models)
            {
                mLoadingTaskCount++;
                ResMgr.Instance.LoadMonsterAsset(model, (modelGo) =>
                {
                    ProcessPreloadGo(modelGo, preloadTransform, LayerMask.NameToLayer("3D"), false);
                    mLoadingTaskCount--;
                });
            }
        }

        EffectPreload efxLoader = preloadTransform.GetComponentByPath<EffectPreload>("Effect", false);
        string[] efxs = efxLoader == null ? null : efxLoader.PreloadEffects;
        if (efxs != null && efxs.Length > 0)
        {
            foreach (string efxName in efxs)
            {
                string packName = "fight-effect";
                string efxGoName = efxName;
                // Same colon rule as preloadname; names without a colon load from the fight-effect
                // package.
                if (efxName.IndexOf(':') > 0)
                {
                    string[] two = efxName.Split(':');
                    packName = two[0];
                    efxGoName = two[1];
                }
                
                mLoadingTaskCount++;
                ResMgr.Instance.LoadGameObjectAsset(packName, efxGoName, (efxGo) =>
                {
                    ProcessPreloadGo(efxGo, preloadTransform, LayerMask.NameToLayer("3D"), false);
                    mLoadingTaskCount--;
                });
            }
        }
        
        // Sound names come from a ModelPreload component under Sound and are handed to MusicMgr
        // without raising the counter.
        ModelPreload soundLoader = preloadTransform.GetComponentByPath<ModelPreload>("Sound", false);
        string[] sounds = soundLoader == null ? null : soundLoader.PreloadModels;
        if (sounds != null && sounds.Length > 0)
        {
            MusicMgr.Instance.PreloadUISound(sounds);
        }
    }

    /// <summary>
    /// Picks the field source in priority order: a queued simulator field for logic-only battles,
    /// the forced field of the current camera config, the trigger BattleField whose id matches
    /// fieldId, and finally the default constructor. Vectors pass through RoundV3(100f), and
    /// forward is normalized after that.
    /// </summary>
    private LogicBattleField CreateBattleField(int fieldId)
    {
        if(mBattle.IsLogicOnly && LogicBattleSimulator.simulateHelpFields != null && LogicBattleSimulator.simulateHelpFields.Count > 0)
        {
            // Helper fields are consumed front first, one per NextBattle.
            LogicBattleRecorder.RecordParamFieldActive field = LogicBattleSimulator.simulateHelpFields[0];
            LogicBattleSimulator.simulateHelpFields.RemoveAt(0);
            return new LogicBattleField(mBattle, CurrentBattleInfo, field.mPosition.RoundV3(100f), field.mForward.RoundV3(100f).normalized, field.mSize.RoundV3(100f));
        }
        if (mTrigger != null)
        {
            // Every layout field, inactive ones included, is hidden before a source is chosen,
            // even when a forced field ends up being used.
            BattleField[] fields = mTrigger.GetComponentsInChildren<BattleField>(true);
            for (int j = 0; j < fields.Length; j++)
            {
                fields[j].gameObject.SetActive(false);
            }
        }
        if (CurrentMapCameraConfig != null && CurrentMapCameraConfig.forceField)
        {
            return new LogicBattleField(mBattle, CurrentBattleInfo, CurrentMapCameraConfig.fieldCenter.RoundV3(100f), CurrentMapCameraConfig.fieldForward.RoundV3(100f).normalized, CurrentMapCameraConfig.fieldSize.RoundV3(100f));
        }
        if (mTrigger != null)
        {
            BattleField[] fields = mTrigger.GetComponentsInChildren<BattleField>(true);
            for (int i = 0; i < fields.Length; i++)
            {
                if (fields[i].id == fieldId)
                {
                    Log.D("select field {0}, {1}, {2}", fieldId, fields[i].transform.position.ToString("F3"), fields[i].Size.ToString("F3"));
                    // Position and size pass through the LogicBattleField limits before rounding.
                    Vector3 pos = LogicBattleField.GetLimitedPostion(fields[i].transform.position, fields[i].Size);
                    Vector3 size = LogicBattleField.GetLimitedSize(fields[i].Size);
                    return new LogicBattleField(mBattle, CurrentBattleInfo, pos.RoundV3(100f), fields[i].transform.forward.RoundV3(100f).normalized, size.RoundV3(100f));
                }
            }
        }

        return new LogicBattleField(mBattle, CurrentBattleInfo);
    }

    /// <summary>
    /// Relies on CurrentBattleInfo having been set by NextBattle just before.
    /// </summary>
    private void CreateCurrentCameraConfig()
    {

        CurrentMapCameraConfig = null;
        if (mSceneCameraConfig != null)
        {
            List<MapCameraConfig> cameraConfigs = PocHelper.SelectFromArray(mSceneCameraConfig.cameraConfigs, a => a.id == CurrentBattleInfo.fieldid);
            // Among configs whose id equals fieldid, a negative cameraGroup picks one at random
            // (Range excludes its upper bound); otherwise the index is clamped to the last match.
            // Example: 3 matches with cameraGroup 5 use index 2. CameraConfig is still created,
            // from null, when nothing matches.
            CurrentMapCameraConfig = cameraConfigs.Count <= 0 ? null : mMapItem.cameraGroup < 0 ? cameraConfigs[UnityEngine.Random.Range(0, cameraConfigs.Count)] : cameraConfigs[Mathf.Min(mMapItem.cameraGroup, cameraConfigs.Count - 1)];
        }
        CurrentCameraConfig = new CameraConfig(CurrentMapCameraConfig);
    }

    /// <summary>
    /// Reuses the list and hides every SpawnPoint in the layout. It keeps only a left-team point
    /// whose id is left_spawnid and a right-team point whose id is right_spawnid; &amp;&amp; binds
    /// tighter than ||, so each id is checked against its own team.
    /// </summary>
    private void ResetSpawnPoints()
    {
        if (mActiveSpawnPoints == null)
        {
            mActiveSpawnPoints = new List<LogicSpawnPoint>();
        }
        mActiveSpawnPoints.Clear();
        if (mTrigger != null)
        {
            SpawnPoint[] spawns = mTrigger.GetComponentsInChildren<SpawnPoint>(true);
            for (int i = 0; i < spawns.Length; i++)
            {
                spawns[i].gameObject.SetActive(false);
                if (spawns[i].spawnTeam == SpawnTeam.SpawnTeam_Left && spawns[i].id == CurrentBattleInfo.left_spawnid || spawns[i].spawnTeam == SpawnTeam.SpawnTeam_Right && spawns[i].id == CurrentBattleInfo.right_spawnid)
                {
                    mActiveSpawnPoints.Add(new LogicSpawnPoint(mBattle, spawns[i]));
                }
            }
        }
        // Without a trigger layout the list is empty here, so both defaults below are added.
        bool leftSideHasSPawnPoint = false;
        bool rightSideHasSpawnPoint = false;
        for (int i = 0; i < mActiveSpawnPoints.Count; i++)
        {
            leftSideHasSPawnPoint |= mActiveSpawnPoints[i].TeamSide == 0;
            rightSideHasSpawnPoint |= mActiveSpawnPoints[i].TeamSide == 1;
        }

        if (!leftSideHasSPawnPoint)
        {//左边队伍缺少口海星 可能是任务编辑器上缺少 也可能是队伍没有英雄 补默认的
            mActiveSpawnPoints.Add(new LogicSpawnPoint(CurrentBattleField, 0));
        }
        if (!rightSideHasSpawnPoint)
        {//同左边
            mActiveSpawnPoints.Add(new LogicSpawnPoint(CurrentBattleField, 1));
        }
    }

    private void GetInterludePath()
    {
        CurrentInterludeMovePath = null;
        // Only a RunToNextField interlude has a path. Its id comes from the interlude's "path"
        // value, and the first MovePath with that id is used.
        if (mTrigger != null && CurrentBattleInfo.interlude != null && CurrentBattleInfo.interlude.type == AutoInterludeType.AutoInterlude_RunToNextField)
        {
            // Without a trigger layout no path is looked up and CurrentInterludeMovePath stays
            // null.
            MovePath[] paths = mTrigger.GetComponentsInChildren<MovePath>(true);
            for (int i = 0; i < paths.Length; i++)
            {
                if (paths[i].id == CurrentBattleInfo.interlude.GetN("path"))
                {
                    CurrentInterludeMovePath = paths[i];
                    break;
                }
            }
        }
    }

    private void GetSceneTriggers()
    {
        if (mTrigger == null)
        {
            SceneTriggers = null;
        }
        else
        {
            // Inactive triggers are included.
            SceneTriggers = mTrigger.GetComponentsInChildren<SceneTrigger>(true);
        }
    }

    private void LoadBattleGuide()
    {
        if (mBattle.HasPassed) return;
        BattleInfo[] battles = mMapItem.battles;
        // The guide prefab is loaded only when some battle has a guide script or auto mode; the
        // callback just completes the task.
        if (PocHelper.FindFirst(battles, a => !string.IsNullOrEmpty(a.guide_script) || a.guide_automode) != null)
        {
            mLoadingTaskCount++;
            ResMgr.Instance.LoadGameObjectAsset(package_name_battle_guide, asset_name_battle_guide, go =>
            {
                mLoadingTaskCount--;
            });
        }
    }

    /// <summary>
    /// Searches only top-level objects of the main scene; returns null before it has loaded or when
    /// no name matches.
    /// </summary>
    public GameObject FindRootGo(string name)
    {
        if(mScene.isLoaded && mScene.IsValid())
        {
            GameObject[] roots = mScene.GetRootGameObjects();
            foreach(GameObject go in roots)
            {
                if(go.name == name)
                {
                    return go;
                }
            }
        }
        return null;
    }

    private void UpdateRealTimeShadow()
    {
        if (mBattle.IsLogicOnly) return;
        // Needs CurrentBattleField, which is why NextBattle calls this last.
        if (mScene.isLoaded && mScene.IsValid() && EnableRealTimeShadow)
        {
            GameObject[] roots = mScene.GetRootGameObjects();
            foreach (GameObject go in roots)
            {
                if (go.name.StartsWith("realtime_shadow"))
                {
                    FastShadowReceiver.LightProjector projector = go.transform.GetComponentByPath<FastShadowReceiver.LightProjector>("projector", false);
                    FastShadowReceiver.MeshShadowReceiver receiver = go.transform.GetComponentByPath<FastShadowReceiver.MeshShadowReceiver>("receiver", false);
                    Light light = UIUtility.GetComponentByPath<Light>(go.transform, "light", false);
                    if (projector != null && receiver != null)
                    {
                        projector.m_target = BattleSystemNew.Instance.transform;
                        // The bounds are a 60-unit cube centred 20 units above the field's floor
                        // centre, and the projector's target is the BattleSystemNew transform.
                        projector.m_targetBounds = new Bounds(CurrentBattleField.FloorCenter + Vector3.up * 20f, Vector3.one * 60f);
                        receiver.manualUpdate = true;
                        receiver.UpdateReceiver();
                    }
                    if (light != null && !mBattle.HasPassed)
                    {
                        // Mask bit 1 is Unity's layer 0; it is added to the light's culling mask
                        // while the battle is not yet passed.
                        light.cullingMask |= 1;
                    }
                    FS_ShadowManager.Manager().DisableShadow = true;
                }
            }
        }
    }

}
