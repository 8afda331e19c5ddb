/*
 * Lazily created singleton helper for UI and particle effects. The constructor runs a Lua script
 * and keeps its EffectSound table, which maps an effect object's name to a sound played when the
 * effect is shown. Timed helpers run coroutines on GameMgr, for the single interruptible effect,
 * or on the caller's page. Named-effect helpers find an effect child by name or ask UIEffectCfg to
 * create it, then set its sorting order and visibility. The item helpers first hide every named
 * effect through ShowEffectNewSync, then show the one chosen by item quality, type or role mark.
 */
using System.Collections;
using LuaInterface;
using UnityEngine;

public class EffectUtility
{
    [NoToLua]
    public EffectUtility()
    {
        // The script must define a global table named EffectSound; a missing table is only logged.
        LuaScriptMgr.Instance.DoFile("common/EffectSound");
        EffectSound = LuaScriptMgr.Instance.GetLuaTable("EffectSound");
        if (EffectSound == null)
        {
            Log.e("null effectsound config");
        }
    }

    private LuaTable EffectSound = null;

    /// <summary>
    /// mEffect and mEffectGo track the one interruptible effect started by ShowUIEffect, and
    /// mTimeNeed is its display time, read as soon as the coroutine starts.
    /// </summary>
    private Coroutine mEffect = null;
    private GameObject mEffectGo = null;
    private static EffectUtility mInstance;
    /// <summary>
    /// Display time for ShowUIEffectWithOutLimite, read by each coroutine when it starts, which
    /// happens inside the StartCoroutine call.
    /// </summary>
    private float mNoLimiteShowTime;
    private float mTimeNeed = 1.0f;

    /// <summary>
    /// The first access creates the instance and runs the Lua script; after Dispose, the next
    /// access creates a new instance and runs the script again.
    /// </summary>
    public static EffectUtility Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new EffectUtility();
            }
            return mInstance;
        }
    }

    public static void Dispose()
    {
        if (mInstance != null)
        {
            if (mInstance.EffectSound != null)
            {
                mInstance.EffectSound.Dispose();
                mInstance.EffectSound = null;
            }
            mInstance = null;
        }
    }

    /// <summary>
    /// 显示UIEffect
    /// 可以打断
    /// </summary>
    [NoToLua]
    public void ShowUIEffect(GameObject go, float time = 1.0f)
    {
        if (go == null)
            return;
        mTimeNeed = time;
        // Only one interruptible effect runs at a time: a new call hides the previous object and
        // stops the running coroutine before starting again.
        if (mEffect != null)
        {
            if (mEffectGo != null)
                mEffectGo.SetActive(false);
            GameMgr.Instance.StopCoroutine(mEffect);
            mEffect = null;
        }
        mEffectGo = go;
        mEffect = GameMgr.Instance.StartCoroutine(ShowUIEffectAnim(go));
    }

    IEnumerator ShowUIEffectAnim(GameObject go)
    {
        if (go == null)
            yield break;
        string goName = go.name;
        // The object's name is the key into the EffectSound table; with no entry, the effect shows
        // without a sound.
        if (EffectSound[goName] != null)
            MusicMgr.Instance.PlayUISound(EffectSound[goName].ToString(), false);
        go.SetActive(true);
        yield return new WaitForSeconds(mTimeNeed);
        go.SetActive(false);
        // This is cleared only when the run finishes normally, so ShowUIEffect can tell whether an
        // effect is still running.
        mEffect = null;
    }

    /// <summary>
    /// 显示UIEffect
    /// 不能打断 
    /// </summary>
    [NoToLua]
    public void ShowUIEffectWithOutLimite(UIBasePage page, GameObject go, float time = 1.0f)
    {
        if (go == null)
            return;
        mNoLimiteShowTime = time;
        // This coroutine runs on the page rather than on GameMgr and is never stopped here, so
        // overlapping calls each play to the end.
        page.StartCoroutine(ShowUIEffectAnimWithOutLimite(go));
    }

    IEnumerator ShowUIEffectAnimWithOutLimite(GameObject go)
    {
        if (go == null)
            yield break;
        string goName = go.name;
        if (EffectSound[goName] != null)
            MusicMgr.Instance.PlayUISound(EffectSound[goName].ToString(), false);
        // go is checked again before each use because the object may be destroyed while the
        // coroutine waits; Unity's overloaded null check is true for destroyed objects.
        if (go == null)
            yield break;
        go.SetActive(true);
        yield return new WaitForSeconds(mNoLimiteShowTime);
        if(go == null)
            yield break;
        go.SetActive(false);
    }

    /// <summary>
    /// 通过Instantiate方式创建特效，需要销毁
    /// </summary>
    [NoToLua]
    public GameObject ShowEffectByCreate(GameObject orige, UIBasePage page, float time = 1f)
    {
        if (orige == null || page == null)
            return null;
        // The clone gets the original's parent, local position and scale, so it appears in the
        // same place. The caller receives the clone at once, and the coroutine destroys it later.
        GameObject effect = GameObject.Instantiate(orige);
        effect.transform.SetParent(orige.transform.parent);
        effect.transform.localPosition = orige.transform.localPosition;
        effect.transform.localScale = orige.transform.localScale;
        page.StartCoroutine(ShowEffectByCreate(effect, time));
        return effect;
    }
    IEnumerator ShowEffectByCreate(GameObject effect, float time)
    {
        effect.SetActive(true);
        yield return new WaitForSeconds(time);
        // The null check covers a clone that something else already destroyed during the wait.
        if (effect != null)
            effect.Destroy();
    }

    /// <summary>
    /// 按时间从某点移动到某点
    /// </summary>
    [NoToLua]
    public void TweenTo(UIBasePage page, GameObject go, Vector3 oldPos, Vector3 newPos, float time)
    {
        page.StartCoroutine(StartTween(go, oldPos, newPos, time));
    }
    IEnumerator StartTween(GameObject go, Vector3 oldPos, Vector3 newPos, float time)
    {
        // Movement advances every 0.05 seconds. A time of 1 gives 20 steps, each adding a
        // twentieth of the x and y difference, and z is left unchanged.
        float deltaTime = 0.05f;
        // A time below 0.05 gives 0 steps, so the loop exits before moving.
        int times = (int)(time / deltaTime);
        float delta_x = (newPos.x - oldPos.x) / times;
        float delta_y = (newPos.y - oldPos.y) / times;
        int index = 0;
        while (true)
        {
            index++;
            if (index > times)
                break;
            Vector3 pos = new Vector3(delta_x, delta_y, 0);
            // Steps are added to the current world position, so oldPos only sets the distance, and
            // the object ends at its start plus newPos minus oldPos.
            go.transform.position += pos;
            yield return new WaitForSeconds(deltaTime);
        }
    }

    /// <summary>
    /// 设置特效的排序层次
    /// </summary>
    public void SetEffectSortingOrder(Transform effect, int order,int delta = 1)
    {
        if (effect)
        {
            // Inactive children are included, and every particle object found is also switched on.
            // With order 10 and delta 1, all of these renderers get 11.
            ParticleSystem[] particles = effect.GetComponentsInChildren<ParticleSystem>(true);
            for (int i = 0; i < particles.Length; i++)
            {
                particles[i].GetComponent<Renderer>().sortingOrder = order + delta;
                particles[i].gameObject.SetActive(true);
            }
            var trails = effect.GetComponentsInChildren<TrailRenderer>(true);
            foreach (var item in trails)
            {
                item.sortingOrder = order + delta;
            }
            // This pass covers every Renderer, including the particle and trail renderers already
            // set above.
            var renderers = effect.GetComponentsInChildren<Renderer>(true);
            foreach (var item in renderers)
            {
                item.sortingOrder = order + delta;
            }
        }
    }

    /// <summary>
    /// 设置特效的排序层次
    /// </summary>
    public void SetEffectSortingOrder(GameObject effect, int order,int delta = 1)
    {
        if (effect)
        {
            SetEffectSortingOrder(effect.transform, order, delta);
        }
    }

    /// <summary>
    /// 创建特效
    /// 一个物体上可以有多种类型特效，通过name区分
    /// 特效可以显示或隐藏
    /// 特效需要设置排序层次
    /// </summary>
    [NoToLua]
    public void ShowEffectNewAsync(GameObject parentGO, UIEffectCfg effectCfg, string effectName, int sortingOrder = 0, bool isShow = true)
    {
        if (parentGO == null || string.IsNullOrEmpty(effectName))
        {
            return;
        }

        // Find treats effectName as a path below parentGO, so only an existing child at that path
        // is reused.
        GameObject go = parentGO.transform.Find(effectName) == null ? null : parentGO.transform.Find(effectName).gameObject;
        if (go == null)
        {
            if (effectCfg != null)
            {
                // The effect is requested asynchronously under parentGO with the given order;
                // isShow is applied only when the child already exists.
                effectCfg.ShowEffectAsync(effectName, parentGO.transform, sortingOrder);
            }
        }
        else
        {
            // An existing child is sorted again on each call, so a changed sortingOrder takes
            // effect without recreating the child.
            SetEffectSortingOrder(go, sortingOrder);
            go.SetActive(isShow);
        }
    }

    /// <summary>
    /// 创建特效，同ShowEffectNewAsync
    /// 特效采用同步方式创建
    /// </summary>
    public GameObject ShowEffectNewSync(GameObject parentGO, UIEffectCfg effectCfg, string effectName, int sortingOrder = 0, bool isShow = true)
    {
        if (parentGO == null || string.IsNullOrEmpty(effectName))
        {
            return null;
        }

        GameObject go = parentGO.transform.Find(effectName) == null ? null : parentGO.transform.Find(effectName).gameObject;
        if (go == null)
        {
            if (effectCfg != null)
            {
                // Synchronous creation returns the new object, so its visibility can be set at
                // once; a null result is returned as null.
                go = effectCfg.ShowEffect(effectName, parentGO.transform, sortingOrder);
                if (go != null)
                {
                    go.SetActive(isShow);
                }
            }
        }
        else
        {
            SetEffectSortingOrder(go, sortingOrder);
            go.SetActive(isShow);
        }

        return go;
    }

    /// <summary>
    /// 显示光效，排序层次会依次区分开
    /// </summary>
    public void ShowEffectForDiffLayer(GameObject parent, string path, int sortingOrder, bool isShow)
    {
        if (parent == null)
        {
            return;
        }
        // An empty path uses the parent itself. Only the first child and that child's first child
        // are sorted: with sortingOrder 5 they get 6 and 8, which draws the inner one above the
        // outer one.
        Transform effect = !string.IsNullOrEmpty(path) ? parent.transform.Find(path) : parent.transform;
        if (effect != null)
        {
            effect.gameObject.SetActive(isShow);
            if (effect.childCount > 0)
            {
                Transform child = effect.GetChild(0);
                if (child != null)
                {
                    SetParticleRendererOrderInLayer(child, sortingOrder + 1);
                    if(child.childCount > 0)
                    {
                        SetParticleRendererOrderInLayer(child.GetChild(0), sortingOrder + 3);
                    }
                }
            }
        }
    }

    private void SetParticleRendererOrderInLayer(Transform trans, int order)
    {
        if (trans == null)
            return;
        // Only a ParticleSystem's renderer is changed; a transform without a ParticleSystem is
        // left alone.
        ParticleSystem particle = trans.GetComponent<ParticleSystem>();
        if (particle != null)
        {
            Renderer renderer = particle.GetComponent<Renderer>();
            if (renderer != null)
            {
                renderer.sortingOrder = order;
            }
        }
    }

    /// <summary>
    /// 改为用ShowEffectByVirtualItem
    /// 显示紫橙光效
    /// </summary>
    [NoToLua]
    public void ShowPurpleOrOrangeEffect(GameObject parentGO, VirtualItem item, UIEffectCfg effectCfg, string[] effectNames, int sortingOrder, bool addCanvas = true)
    {
        if (parentGO == null || effectCfg == null || effectNames == null || effectNames.Length != 2)
        {
            return;
        }

        // Both effects are first created if missing and hidden, so a null item or a lower-quality
        // item leaves none showing.
        foreach (var v in effectNames)
        {
            ShowEffectNewSync(parentGO, effectCfg, v, sortingOrder, false);
        }

        if (item == null)
        {
            return;
        }

        if (addCanvas)
        {
            // The canvas order is one above sortingOrder. Reused effects get sortingOrder plus
            // SetEffectSortingOrder's default delta of one.
            UIUtility.SetGameObjectCanvasOrder(parentGO, sortingOrder + 1);
        }

        // Orange is tested first, so an item that meets the orange threshold shows only
        // effectNames[1] and never the purple one as well.
        if (item.Quality >= (int)ItemQuality.IQ_Orange)
        {
            ShowEffectNewSync(parentGO, effectCfg, effectNames[1], sortingOrder, true);
        }
        else if (item.Quality >= (int)ItemQuality.IQ_Purple)
        {
            ShowEffectNewSync(parentGO, effectCfg, effectNames[0],sortingOrder, true);
        }
    }

    [NoToLua]
    /// <summary>
    /// 显示橙光效果
    /// </summary>
    /// <param name="parentGO"></param>
    /// <param name="item"></param>
    /// <param name="effectCfg"></param>
    /// <param name="effectName"></param>
    /// <param name="sortingOrder"></param>
    /// <param name="isShow"></param>
    public void ShowOrangeEffect(GameObject parentGO, VirtualItem item, UIEffectCfg effectCfg, string effectName, int sortingOrder, bool isShow)
    {
        // Items below orange return without touching the effect, so an effect that is already
        // shown stays as it was.
        if (item == null || item.Quality < (int)ItemQuality.IQ_Orange)
        {
            return;
        }
        ShowEffectNewSync(parentGO, effectCfg, effectName, sortingOrder, isShow);
    }

    [NoToLua]
    /// <summary>
    /// 显示virtualitem底部特效
    /// effectNames[0]对应特效为: ui_suipian_PH_guangxiao1
    /// effectNames[1]对应特效为: ui_suipian_ch_guangxiao1
    /// effectNames[2]对应特效为: flicker1 --高级老兵卡
    /// effectNames[3]对应特效为: flicker2 --传说老兵卡
    /// </summary>
    /// <param name="parentGo"></param>
    /// <param name="item"></param>
    /// <param name="effectCfg"></param>
    /// <param name="effectNames"></param>
    /// <param name="sortingOrder"></param>
    /// <param name="addCanvas"></param>
    public void ShowEffectByVirtualItem(GameObject parentGo, VirtualItem item, UIEffectCfg effectCfg, string[] effectNames, int sortingOrder, bool addCanvas = true)
    {
        // Exactly four names are required; any other count does nothing, not even the hiding.
        if (parentGo == null || effectCfg == null || effectNames == null || effectNames.Length != 4)
        {
            return;
        }
        foreach (var v in effectNames)
        {
            ShowEffectNewSync(parentGo, effectCfg, v, sortingOrder, false);
        }

        if (item == null)
        {
            return;
        }

        if (addCanvas)
        {
            UIUtility.SetGameObjectCanvasOrder(parentGo, sortingOrder + 1);
        }

        if (item.Quality >= (int)ItemQuality.IQ_Orange)
        {
            // Quality effects apply only to the listed item types; any other type skips them, even
            // at orange quality.
            switch (item.Type)
            {
                case (int)EItemType.CONSUMABLE:
                case (int)EItemType.EQUIP:
                case (int)EItemType.EQUIP_UP_MATERAIL:
                case (int)EItemType.EQUIP_CONBINE_SCROLL:
                case (int)EItemType.GEM_QUALITY_UP_MATERIAL:
                case (int)EItemType.GEM_FRAGMENT:
                case (int)EItemType.SHIP_UP_FRAGMENT:
                case (int)EItemType.BADGE_ITEM:
                case (int)EItemType.BADGE_ENCHANT_ITEM:
                    {
                        ShowEffectNewSync(parentGo, effectCfg, effectNames[1], sortingOrder, true);
                        break;
                    }
            }
        }
        else if (item.Quality >= (int)ItemQuality.IQ_Purple)
        {
            switch (item.Type)
            {
                case (int)EItemType.CONSUMABLE:
                case (int)EItemType.EQUIP:
                case (int)EItemType.EQUIP_UP_MATERAIL:
                case (int)EItemType.EQUIP_CONBINE_SCROLL:
                case (int)EItemType.GEM_QUALITY_UP_MATERIAL:
                case (int)EItemType.GEM_FRAGMENT:
                case (int)EItemType.SHIP_UP_FRAGMENT:
                case (int)EItemType.BADGE_ITEM:
                case (int)EItemType.BADGE_ENCHANT_ITEM:
                    {
                        ShowEffectNewSync(parentGo, effectCfg, effectNames[0], sortingOrder, true);
                        break;
                    }
            }
        }

        // The role-mark check runs separately from the quality branch. Marks 2 and 3 show
        // effectNames[2], mark 4 shows effectNames[3], and any other mark shows nothing.
        if (item.Type == (int)EItemType.FELLOW || item.Type == (int)EItemType.SOUL)
        {
            switch (PlayerActorUtil.GetRoleMarkById(item.ID))
            {
                case 2:
                case 3:
                    {
                        ShowEffectNewSync(parentGo, effectCfg, effectNames[2], sortingOrder, true);
                        break;
                    }
                case 4:
                    {
                        ShowEffectNewSync(parentGo, effectCfg, effectNames[3], sortingOrder, true);
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// 隐藏指定对象的所有光效
    /// </summary>
    /// <param name="parent"></param>
    public void HideEffectByGameObject(GameObject parent)
    {
        if (parent == null)
        {
            return;
        }
        // Without includeInactive, only active particle objects are found, and the parent itself
        // counts if it has a ParticleSystem.
        ParticleSystem[] particleSystem = parent.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < particleSystem.Length; i++)
        {
            particleSystem[i].gameObject.SetActive(false);
        }
    }
}
