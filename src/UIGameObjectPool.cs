/*
 * Holds process-wide UI object pools and the shared 3D hero showcase. Cloned UI objects are pooled
 * per source object and hidden by culling their canvas renderers rather than by deactivating them.
 * Player-name labels are pooled separately in a stack under a persistent holder. The showcase is
 * loaded once by PreloadHeroPlatform, which also requests five platform materials; later calls
 * pick a platform material, atlas offsets and a colored effect from a grade letter and a quality
 * rank, and low graphics levels use one shared atlas material. Clear and Dispose destroy the
 * pooled objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class UIGameObjectPool
{
    /// <summary>
    /// hero展示前景物体，用于显示3D模型
    /// </summary>
    private static GameObject s_HeroShow = null;

    /// <summary>
    /// hero展示背景平台
    /// </summary>
    public static Transform s_HeroShowPlatform = null;

    /// <summary>
    /// hero展示背景平台紫色特效
    /// </summary>
    private static GameObject s_PurpleEffect = null;

    /// <summary>
    /// hero展示背景平台黄色特效
    /// </summary>
    private static GameObject s_YellowEffect = null;

    /// <summary>
    /// hero展示背景平台绿色特效
    /// </summary>
    private static GameObject s_GreenEffect = null;

    /// <summary>
    /// hero展示背景平台蓝色特效
    /// </summary>
    private static GameObject s_BlueEffect = null;

    /// <summary>
    /// 角色阴影
    /// </summary>
    private static GameObject s_CharacterShadeow = null;

    /// <summary>
    /// hero展示背景平台特效大小
    /// </summary>
    public static float s_HeroShowPlatSize = 1.1f;

    /// <summary>
    /// 玩家名字对象池
    /// </summary>
    private static Stack<GameObject> s_PlayerNames = new Stack<GameObject>();

    /// <summary>
    /// 获取昵称(Instance)
    /// </summary>
    /// <returns></returns>
    public static GameObject FetchPlayerName()
    {
        // The holder is created on the first fetch and survives scene loads; GarbagePlayerName
        // accepts labels only once it exists.
        if (playerNameParentGo == null)
        {
            playerNameParentGo = new GameObject("PlayerNameParent");
            UnityEngine.Object.DontDestroyOnLoad(playerNameParentGo);
        }

        GameObject go = null;
        if (s_PlayerNames.Count > 0)
        {
            go = s_PlayerNames.Pop();
        }
        else
        {
            // When the stack is empty, a new label is cloned from the "RoleName" child of the
            // scene object "PathFind", so that object must be present. The clone is also kept
            // across scene loads.
            GameObject baseParent = GameObject.Find("PathFind");
            GameObject goBase = baseParent.transform.Find("RoleName").gameObject;
            go = GameObject.Instantiate(goBase) as GameObject;
            UnityEngine.Object.DontDestroyOnLoad(go);
        }
        return go;
    }

    /// <summary>
    /// 回收名字(Instance)
    /// </summary>
    /// <param name="go"></param>
    public static void GarbagePlayerName(GameObject go)
    {
        // A label recycled before any fetch has created the holder is neither moved nor pooled.
        if (go && playerNameParentGo)
        {
            go.transform.SetParent(playerNameParentGo.transform);
            // Pooled labels stay active; instead of being hidden, they are moved under the holder
            // to a fixed position.
            go.transform.position = new Vector3(0, -3422, 0);
            s_PlayerNames.Push(go);
        }
    }

    /// <summary>
    /// 获取对象(Instance)
    /// </summary>
    /// <param name="original">克隆源</param>
    /// <param name="parent">父结点</param>
    /// <returns>克隆体</returns>
    public static GameObject FetchGameObject(GameObject original, Transform parent)
    {
        if (original == null)
            return null;

        GameObject go = null;
        Queue<GameObject> queue;
        // Pools are keyed by the source object, so only clones recycled with the same original are
        // reused. A reused clone is un-culled, while a fresh one is instantiated and activated.
        if (mGameObjectDict.TryGetValue(original, out queue) && queue.Count > 0)
        {
            go = queue.Dequeue();
            SetGoVisible(go, true);
        }
        if (go == null)
        {
            go = GameObject.Instantiate(original) as GameObject;
            go.SetActive(true);
        }

        // SetParent keeps the world transform by default, so local scale is reset to one
        // afterwards on both paths.
        go.transform.SetParent(parent);
        go.transform.localScale = Vector3.one;

        return go;
    }

    /// <summary>
    /// 高频对象获取
    /// </summary>
    /// <param name="original">原型</param>
    /// <returns>游戏对象</returns>
    public static GameObject FetchGameObject(GameObject original)
    {
        // Uses the original's own parent, so the clone lands beside its template.
        return FetchGameObject(original, original.transform.parent);
    }
    /// <summary>
    /// 回收对象池(Instance)
    /// </summary>
    /// <param name="original">克隆源</param>
    /// <param name="go">克隆体</param>
    public static void GarbageGameObject(GameObject original, GameObject go)
    {
        if (go)
        {
            // Recycled clones move under UIManager's recycle root and stay active; only their
            // graphics are culled. A queue is created the first time a given original is recycled.
            go.transform.SetParent(UIManager.Instance.RecycleRoot);
            Queue<GameObject> queue;
            if (!mGameObjectDict.TryGetValue(original, out queue))
            {
                queue = new Queue<GameObject>();
                mGameObjectDict.Add(original, queue);
            }
            queue.Enqueue(go);
            SetGoVisible(go, false);
        }
    }

    /// <summary>
    /// 对象对象是否在UI页面可见
    /// </summary>
    /// <param name="go">对象源</param>
    /// <param name="vis">是否可见</param>
    private static void SetGoVisible(GameObject go, bool vis)
    {
        if (go == null)
        {
            return;
        }

        // Inactive children are skipped, and each renderer's cull flag is written only when it
        // differs. With vis false, every active graphic gets cull set to true.
        MaskableGraphic[] graphics = go.GetComponentsInChildren<MaskableGraphic>(false);
        for (int i = 0; i < graphics.Length; i++)
        {
            bool cull = !vis;
            if (graphics[i].canvasRenderer.cull != cull)
            {
                graphics[i].canvasRenderer.cull = !vis;
            }
        }
    }

    /// <summary>
    /// 清除
    /// </summary>
    public static void Clear()
    {
        GameObject go = null;
        // Only the per-original queues are emptied; player-name labels are kept until Dispose.
        foreach (KeyValuePair<GameObject, Queue<GameObject>> kvp in mGameObjectDict)
        {
            Queue<GameObject> queue = kvp.Value;
            while (queue.Count > 0)
            {
                go = queue.Dequeue();
                if (go)
                    GameObject.Destroy(go);
            }
        }
        mGameObjectDict.Clear();
    }

    /// <summary>
    /// 设置HeroShow维度
    /// </summary>
    public static GameObject HeroShow
    {
        get
        {
            return s_HeroShow;
        }
        set
        {
            // Once a showcase is held, further assignments are ignored; the held object is marked
            // to survive scene loads.
            if (s_HeroShow == null)
            {
                s_HeroShow = value;
                UnityEngine.Object.DontDestroyOnLoad(s_HeroShow);
            }
        }
    }

    /// <summary>
    /// 设置阴影的开关
    /// </summary>
    public static bool EnableHeroShowShadow
    {
        set 
        {
            // Needs the showcase to be loaded. The directional light is looked up by path on each
            // set; true gives hard shadows and false gives none.
            Transform lightTrans = s_HeroShow.transform.Find("Show/Light/Directional light for hero");
            if (lightTrans)
            {
                Light light = lightTrans.GetComponent<Light>();
                if (light)
                {
                    light.shadows = value ? LightShadows.Hard : LightShadows.None;
                }
            }
        }
    }

    /// <summary>
    /// 角色阴影物体
    /// </summary>
    public static GameObject HeroShadow
    {
        get
        {
            return s_CharacterShadeow;
        }
    }

    /// <summary>
    /// 此方法请交由对象池管理(Instance)
    /// </summary>
    public static void Dispose()
    {
        Clear();
        while (s_PlayerNames.Count > 0)
        {
            GameObject go = s_PlayerNames.Pop();
            if (go)
            {
                GameObject.Destroy(go);
                go = null;
            }
        }
    }

    /// <summary>
    /// hero展示相机维度
    /// </summary>
    public static Camera HeroShowCam
    {
        get
        {
            if (s_HeroShow == null)
            {
                return null;
            }
            // The camera is found once under "Show/Camera" and cached; while no showcase exists,
            // the result is null.
            if (s_HeroShowCam == null)
            {
                Transform camTrans = s_HeroShow.transform.Find("Show/Camera");
                if (camTrans != null)
                    s_HeroShowCam = camTrans.GetComponent<Camera>();
            }
            return s_HeroShowCam;
        }
    }

    /// <summary>
    /// 获取相机景深
    /// </summary>
    public static float CamDepth
    {
        get
        {
            // Reads 0 when no showcase camera exists, and a set is ignored in that case.
            return HeroShowCam != null ? HeroShowCam.depth : 0;
        }
        set
        {
            if (HeroShowCam != null)
            {
                HeroShowCam.depth = value;
                // The background plane is shown only for depths up to 2: depth 2 shows it and
                // depth 3 hides it. The plane is found during the showcase load.
                s_HeroShowBG.SetActive(HeroShowCam.depth <= 2);
            }
        }
    }

    /// <summary>
    /// hero展示相机场景设置是否开启状态
    /// </summary>
    public static bool HeroShowSceneSettingState
    {
        set
        {
            // Applies only while the showcase is active, and toggles the PrefabSceneSetting on its
            // "Show" child only when its state differs from the value.
            if (s_HeroShow != null && s_HeroShow.activeSelf)
            {
                Transform trans = s_HeroShow.transform.Find("Show");
                if (trans != null)
                {
                    PrefabSceneSetting pss = trans.GetComponent<PrefabSceneSetting>();
                    if (pss.enabled != value)
                        pss.enabled = value;
                }
            }
        }
    }

    /// <summary>
    /// hero展示可见状态
    /// </summary>
    public static bool VisibleHeroShow
    {
        get
        {
            return s_HeroShow != null && s_HeroShow.activeSelf;
        }
        set
        {
            Log.D("set VisibleHeroShow :" + value);
            // Acts only on a real change of visibility. mGraphicLevel starts at -1, so the first
            // change reapplies the platform material; after that it is reapplied only when the
            // graphics level setting has changed since the last time.
            if (s_HeroShow != null && s_HeroShow.activeSelf != value)
            {
                s_HeroShow.SetActive(value);
                if (mGraphicLevel != GameSettings.Instance.GraphicLevel)
                {
                    mGraphicLevel = GameSettings.Instance.GraphicLevel;
                    // An empty grade matches no case. On low quality the atlas offset stays at
                    // zero; on high quality the default branch uses the S material.
                    SetPlatFormMaterial(string.Empty);
                }

                if (!value)
                {
                    // Rank 0 is the no-op case of SetHeroShowEffectVisible, so hiding the showcase
                    // leaves the four effects as they were.
                    SetHeroShowEffectVisible(0);
                }
            }
        }
    }

    /// <summary>
    /// hero展示图集贴图
    /// </summary>
    public static void SetPlatFormMaterial(string roleMark)
    {
        if (s_HeroShow == null)
            return;

        if (s_HeroShowPlatform == null)
            return;

        // The platform renderer and the shadow object are looked up once and cached. Both lookups
        // need the platform transform, which is set when the showcase loads.
        if (meshrender == null)
        {
            Transform platTrans = s_HeroShowPlatform.Find("Hero_platform");
            meshrender = platTrans.GetComponent<MeshRenderer>();
        }

        if (meshrender == null)
            return;

        if (s_CharacterShadeow == null)
        {
            s_CharacterShadeow = s_HeroShowPlatform.Find("character_shadow").gameObject;
        }

        // Levels below 2 use one atlas material. If it has not arrived yet, a load is requested
        // and nothing is applied on this call; the next call applies it.
        if (mGraphicLevel < 2) // 低画质
        {
            if (mLowQualityPlatformMat == null)
            {
                ResMgr.Instance.LoadMaterialAsset("ui/heroshow", "Hero_platform_low", OnPlatformMatLoad);
            }
            else
            {
                if (s_HeroShow != null)
                {
                    Vector2 offset = Vector2.zero;
                    meshrender.material = mLowQualityPlatformMat;
                    // The grade picks a quarter of the atlas: S is (0,0), A is (0,0.5), B is
                    // (0.5,0) and C is (0.5,0.5). Any other grade keeps zero, which is the S
                    // quarter.
                    switch (roleMark)
                    {
                        case "S":
                            offset = new Vector2(0, 0);
                            break;
                        case "A":
                            offset = new Vector2(0, 0.5f);
                            break;
                        case "B":
                            offset = new Vector2(0.5f, 0);
                            break;
                        case "C":
                            offset = new Vector2(0.5f, 0.5f);
                            break;
                    }
                    meshrender.material.SetTextureOffset("_MainTex", offset);
                }
            }
        }
        else
        {
            // Higher levels swap in a per-grade material. If that material has not loaded yet, the
            // current one stays in place, and unknown grades use S.
            switch (roleMark)
            {
                case "S":
                    if (mHighSPlatformMat != null)
                    {
                        meshrender.material = mHighSPlatformMat;
                    }
                    break;
                case "A":
                    if (mHighAPlatformMat != null)
                    {
                        meshrender.material = mHighAPlatformMat;
                    }
                    break;
                case "B":
                    if (mHighBPlatformMat != null)
                    {
                        meshrender.material = mHighBPlatformMat;
                    }
                    break;
                case "C":
                    if (mHighCPlatformMat != null)
                    {
                        meshrender.material = mHighCPlatformMat;
                    }
                    break;

                default:
                    if (mHighSPlatformMat != null)
                    {
                        meshrender.material = mHighSPlatformMat;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Routes each loaded material to its slot by name; null results and unmatched names are
    /// dropped.
    /// </summary>
    private static void OnPlatformMatLoad(Material m)
    {
        if (m != null)
        {
            string name = m.name;
            if (name == "Hero_platform_low")
            {
                mLowQualityPlatformMat = m;
            }
            else if (name == "Hero_platform_a")
            {
                mHighAPlatformMat = m;
            }
            else if (name == "Hero_platform_b")
            {
                mHighBPlatformMat = m;
            }
            else if (name == "Hero_platform_c")
            {
                mHighCPlatformMat = m;
            }
            else if (name == "Hero_platform_s")
            {
                mHighSPlatformMat = m;
            }
        }
    }

    /// <summary>
    /// 设置hero展示平台等级
    /// </summary>
    public static void SetHeroShowType(string roleMark, int qualityRank)
    {
        // Applies the grade material first, then the offsets. All offset work needs the platform,
        // so before the showcase loads only the material step can run.
        SetPlatFormMaterial(roleMark);

        if (s_HeroShowPlatform != null)
        {
            if (fxMeshRender == null)
            {
                Transform platTrans = s_HeroShowPlatform.Find("Hero_platform_fx");
                fxMeshRender = platTrans.GetComponent<MeshRenderer>();
            }

            // The effect atlas uses a different quarter order from the low-quality platform: here
            // A is (0.5,0) and B is (0,0.5).
            Vector2 offset = Vector2.zero;
            switch (roleMark)
            {
                case "S":
                    offset = new Vector2(0, 0);
                    break;
                case "A":
                    offset = new Vector2(0.5f, 0);
                    break;
                case "B":
                    offset = new Vector2(0, 0.5f);
                    break;
                case "C":
                    offset = new Vector2(0.5f, 0.5f);
                    break;

                default:
                    offset = new Vector2(0, 0);
                    break;
            }

            fxMeshRender.material.SetTextureOffset("_MainTex", offset);

            // The rank offset goes to the platform's second child; the cached renderer above is kept
            // for "Hero_platform_fx".
            MeshRenderer rankMeshRender = s_HeroShowPlatform.GetChild(1).GetComponent<MeshRenderer>();
            // Rank 1 hides the rank renderer and all four effects. The offset is still written to
            // the rank renderer's material afterwards, and it then carries the grade offset
            // computed above.
            if (qualityRank == 1)
            {
                rankMeshRender.gameObject.SetActive(false);
                SetHeroShowEffectVisible(qualityRank);
            }
            else
            {
                rankMeshRender.gameObject.SetActive(true);

                // Ranks 2 to 5 choose a quarter: 2 is (0.5,0.5), 3 is (0.5,0), 4 is (0,0.5) and 5
                // is (0,0). Other ranks keep the grade offset and hide every effect; for example,
                // grade C with rank 7 gives (0.5,0.5).
                switch (qualityRank)
                {
                    case 2:
                        offset = new Vector2(0.5f, 0.5f);
                        break;
                    case 3:
                        offset = new Vector2(0.5f, 0);
                        break;
                    case 4:
                        offset = new Vector2(0, 0.5f);
                        break;
                    case 5:
                        offset = new Vector2(0f, 0f);
                        break;
                }
                SetHeroShowEffectVisible(qualityRank);

            }
            rankMeshRender.material.SetTextureOffset("_MainTex", offset);
        }
    }

    [NoToLua]
    /// <summary>
    /// 预加载资源
    /// </summary>
    public static void PreloadHeroPlatform()
    {
        // Loads only once: returns before the resource manager exists or while a showcase is
        // already held.
        if (ResMgr.Instance == null)
            return;

        if (s_HeroShow != null)
            return;

        ResMgr.Instance.LoadGameObjectAsset("ui/heroshow", "HeroShow", OnLoadHeroPlatform);
    }

    private static void OnLoadHeroPlatform(GameObject go)
    {
        if (go != null)
        {
            // The five material loads start before the showcase is set up; each one arrives
            // through OnPlatformMatLoad and is stored by name.
            ResMgr.Instance.LoadMaterialAsset("ui/heroshow", "Hero_platform_low", OnPlatformMatLoad);
            ResMgr.Instance.LoadMaterialAsset("ui/heroshow", "Hero_platform_a", OnPlatformMatLoad);
            ResMgr.Instance.LoadMaterialAsset("ui/heroshow", "Hero_platform_b", OnPlatformMatLoad);
            ResMgr.Instance.LoadMaterialAsset("ui/heroshow", "Hero_platform_c", OnPlatformMatLoad);
            ResMgr.Instance.LoadMaterialAsset("ui/heroshow", "Hero_platform_s", OnPlatformMatLoad);

            // The showcase is placed at a fixed position. The platform, effect objects and
            // background plane are then found by path, so the prefab must contain them.
            HeroShow = go;
            HeroShow.transform.position = new Vector3(0, -1000, 0);
            s_HeroShowPlatform = s_HeroShow.transform.Find("Show/Hero_platform");

            GameObject goFx = s_HeroShowPlatform.Find("FX_heroshow_fx_prefab").gameObject;
            if ( goFx != null )
            {
                goFx.SetActive(true);
                s_PurpleEffect = goFx.transform.Find("purple").gameObject;
                s_YellowEffect = goFx.transform.Find("yellow").gameObject;
                s_GreenEffect = goFx.transform.Find("green").gameObject;
                s_BlueEffect = goFx.transform.Find("blue").gameObject;
            }

            // Hiding here is the first visibility change, which applies the platform material for
            // the current graphics level.
            VisibleHeroShow = false;
            s_HeroShowBG = s_HeroShow.transform.Find("Show/BGCamera/Plane").gameObject;

            // The platform's x scale replaces the 1.1 default.
            s_HeroShowPlatSize = s_HeroShowPlatform.localScale.x;
        }
    }

    /// <summary>
    /// 设置背景特效可见
    /// </summary>
    /// <param name="qualityRank"></param>
    private static void SetHeroShowEffectVisible(int qualityRank)
    {
        // Ranks 2 to 5 each show exactly one of green, blue, purple and yellow. Rank 0 changes
        // nothing, and any other rank hides all four.
        switch (qualityRank)
        {
            case 2:
                s_GreenEffect.SetActive(true);
                s_BlueEffect.SetActive(false);
                s_PurpleEffect.SetActive(false);
                s_YellowEffect.SetActive(false);
                break;
            case 3:
                s_GreenEffect.SetActive(false);
                s_BlueEffect.SetActive(true);
                s_PurpleEffect.SetActive(false);
                s_YellowEffect.SetActive(false);
                break;
            case 4:
                s_GreenEffect.SetActive(false);
                s_BlueEffect.SetActive(false);
                s_PurpleEffect.SetActive(true);
                s_YellowEffect.SetActive(false);
                break;
            case 5:
                s_GreenEffect.SetActive(false);
                s_BlueEffect.SetActive(false);
                s_PurpleEffect.SetActive(false);
                s_YellowEffect.SetActive(true);
                break;
            case 0:
                break;
            default:
                s_PurpleEffect.SetActive(false);
                s_YellowEffect.SetActive(false);
                s_GreenEffect.SetActive(false);
                s_BlueEffect.SetActive(false);
                break;
        }
    }

    private static Camera s_HeroShowCam = null;
    private static GameObject s_HeroShowBG = null;
    private static GameObject playerNameParentGo = null;
    private static Dictionary<GameObject, Queue<GameObject>> mGameObjectDict = new Dictionary<GameObject, Queue<GameObject>>();
    /// <summary>
    /// The graphics level that the platform material was last applied for.
    /// </summary>
    private static int mGraphicLevel = -1;

    private static Material mLowQualityPlatformMat = null;
    private static Material mHighSPlatformMat = null;
    private static Material mHighAPlatformMat = null;
    private static Material mHighBPlatformMat = null;
    private static Material mHighCPlatformMat = null;
    private static MeshRenderer meshrender = null;
    private static MeshRenderer fxMeshRender = null;
}
