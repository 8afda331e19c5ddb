/*
 * Keeps one lazily created instance that caches table data for skill effects, bullets and buffs in
 * three dictionaries keyed by ID. It uses one ResLoaderHelper to load and hold the prefabs those
 * records name, while sounds go to MusicMgr. Precache methods first fill a data dictionary and
 * then pass the asset names found in its records to the loader. Bullet records also pull in their
 * destroy effect, and buff records pull in their effect and stop effect, so precaching a bullet or
 * buff also fills the effect cache. Pop methods return a cached record or build one on demand, and
 * Clear drops both the data and the loader's assets.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 战斗预加载管理器，用于预先缓存技能、飞行物(子弹)、Buff的数据和Prefab
/// 
/// 策略：
/// * 描述技能/飞行物/Buff的数据表缓存，一次载入到内存，以ID为Key保存在字典当中
/// </summary>
public class BattlePrecacheManager {
	/// <summary>
	/// Package name given to the loader for every effect and bullet prefab, so both kinds of asset
	/// are loaded from this one package.
	/// </summary>
	private const string bullet_asset_package_name = "fight-effect";				// 技能飞行物/受击/浮空文字 所在的资源名一
	/// <summary>
	/// Prepended to a monster prefab name to form its package name: for prefab "X" the package is
	/// "monster/X" and the asset name is "X".
	/// </summary>
	private const string monster_asset_package_prefix = "monster/";			 	// 战场怪物所在的资源名前缀规则

	private static BattlePrecacheManager mInstance;

	/// <summary>
	/// Effect records keyed by effect ID. PrecacheEffects, PrecacheEffect and PopEffectData fill
	/// it, and IsEffectReady reads it.
	/// </summary>
	private Dictionary<int, EffectData> mEffectDataCache = new Dictionary<int, EffectData>();
	private Dictionary<int, SecondActorData> mBulletDataCache = new Dictionary<int, SecondActorData>();			// 飞行物数据缓存
	private readonly Dictionary<int, BuffData> mBuffDataCache = new Dictionary<int, BuffData>();					// Buff数据缓存

	/// <summary>
	/// The one loader behind every asset method here. HasCachedAsset, GetCachedAsset and the
	/// reclaim path all read its cache.
	/// </summary>
	private ResLoaderHelper mResLoaderHelper = new ResLoaderHelper(true);

	public delegate void EffectReadyCallback(int id);

	/// <summary>
	/// 获取单例
	/// </summary>
	public static BattlePrecacheManager Instance {
		// Builds the instance on first access and returns the same one afterwards.
		get {
			if (mInstance == null) {
				mInstance = new BattlePrecacheManager();
			}
			return mInstance;
		}
	}

	public int CachedEffectDataCount {
		get { return mEffectDataCache.Count; }
	}

	/// <summary>
	/// 获取缓存的飞行物数据量
	/// </summary>
	public int CachedBulletDataCount {
		get { return mBulletDataCache.Count; }
	}

	/// <summary>
	/// 获取缓存的Buff数据量
	/// </summary>
	public int CachedBuffDataCount {
		get { return mBuffDataCache.Count; }
	}

	public ResLoaderHelper LoaderHelper
	{
		get { return mResLoaderHelper; }
	}

    /// <summary>
    /// 资源缓存管理器是否在加载资源
    /// </summary>
    public bool IsLoading {
        get { return mResLoaderHelper.IsLoading; }
    }
    /// <summary>
    /// 预缓存指定的技能主体特效
    /// </summary>
    /// <param name="ids"></param>
    public void PrecacheEffects(int[] ids)
    {
        // IDs that are already cached, or repeated in the array, are skipped, so each ID gets at
        // most one EffectData until Clear.
        foreach (int id in ids)
        {
            if (mEffectDataCache.ContainsKey(id))
            {
                continue;
            }
            EffectData data = new EffectData(id);
            mEffectDataCache.Add(id, data);
        }
        // The whole array is passed on, including IDs that were already cached.
        // PrecacheEffectAssets reads every ID back from the dictionary, and the loop above has
        // made sure each one is there.
        PrecacheEffectAssets(ids);
    }

	/// <summary>
	/// 预缓存指定的技能主体特效
	/// </summary>
	/// <param name="id"></param>
	public void PrecacheEffect(int id, EffectReadyCallback cb)
	{
		if(!mEffectDataCache.ContainsKey(id))
		{
			EffectData data = new EffectData(id);
			mEffectDataCache.Add(id, data);
        }
        // Read through the dictionary, so a new record and an already cached one are handled the
        // same way.
        string effectAsset = mEffectDataCache[id].effect;
        // An effect with no asset name, or whose asset the loader already holds, counts as ready.
        // The callback then fires at once and no load starts.
        if (string.IsNullOrEmpty(effectAsset) || mResLoaderHelper.HasCachedAsset(effectAsset))
        {
            if(cb != null)
            {
                cb(id);
            }
            return;
        }
        // Loads from the shared effect package and destroys the returned instance at once, because
        // only the loader's cached copy is wanted. The callback runs after the load whether or not
        // a GameObject came back.
        mResLoaderHelper.LoadGameObject(bullet_asset_package_name, effectAsset, (GameObject go) => {
            if (go != null)
            {
                UnityEngineExtends.Destroy(go);
            }
            if(cb != null)
            {
                cb(id);
            }
        }, true);
    }

    /// <summary>
    /// 预加载指定的飞行物描述信息，
    /// cacheAssets为真时会同时预加载飞行物相关资源
    /// </summary>
    /// <param name="ids"></param>
    public void PrecacheBullets(int[] ids, bool cacheAssets = true)
    {		
        // Same skip-if-cached rule as PrecacheEffects.
        foreach (int id in ids) {
            if(mBulletDataCache.ContainsKey(id)) {
                continue;
            }
            SecondActorData data = new SecondActorData(id);
            mBulletDataCache.Add(id, data);
        }

        // With cacheAssets false only the table data is cached. PopBulletData passes false when
        // BattleSystemNew.Instance is null.
        if(cacheAssets) {
            PrecacheBulletAssets(ids);
        }
    }

    /// <summary>
    /// 预加载指定Buff的相关信息与缓存
    /// cacheAssets为真时会开始缓存Buff相关的资源
    /// </summary>
    /// <param name="ids"></param>
    public void PrecacheBuff(int[] ids, bool cacheAssets = true)
    {
        // Buff IDs named by the trigger functions of newly cached buffs. They are precached by the
        // recursive call below.
        List<int> nextTriggerBuffids = new List<int>();

        foreach (int id in ids) {
            // A buff that is already cached is skipped before its functions are read, so cycles
            // end. Example: buff 1 triggers 2 and 2 triggers 1. The second call caches 2 and
            // queues 1, and the third call finds 1 cached and queues nothing.
            if(mBuffDataCache.ContainsKey(id)) {
                continue;
            }
            BuffData data = new BuffData(id);
            mBuffDataCache.Add(id, data);

            // 将触发的Buff加缓存
            if (data.buffFunctions != null)
            {
                for (int i = 0; i < data.buffFunctions.Count; i++)
                {
                    // Only these three function types are read as casting another buff, whose ID
                    // sits in value. Other function types are ignored.
                    if (data.buffFunctions[i].functionType == Buff_Function_Type.CastBuff_After_Dead ||
                        data.buffFunctions[i].functionType == Buff_Function_Type.Attack_Random_Trigger ||
						data.buffFunctions[i].functionType == Buff_Function_Type.BeHit_Random_Trigger )
                    {
                        nextTriggerBuffids.Add(data.buffFunctions[i].value);
                    }
                }
            }
        }

        if (cacheAssets) {
            PrecacheBuffAssets(ids);
        }

        if(nextTriggerBuffids.Count > 0)
        {
            // Triggered buffs use the same cacheAssets flag as the buffs that named them.
            PrecacheBuff(nextTriggerBuffids.ToArray(), cacheAssets);
        }
    }

	/// <summary>
	/// Missing records with autoPrecache are cached and their assets start loading. Without
	/// autoPrecache a new record is built and not stored, so each such call builds a new instance.
	/// </summary>
	public EffectData PopEffectData(int id, bool autoPrecache = true)
	{
		if(!mEffectDataCache.ContainsKey(id))
		{
			if(autoPrecache)
			{
				PrecacheEffects(new int[] { id });
				return mEffectDataCache[id];
			}
			else
			{
				return new EffectData(id);
			}
		}

		return mEffectDataCache[id];
	}

    /// <summary>
    /// 获取飞行物数据
    /// 如果数据还没有缓存，则直接从表中读取并创建实例之后返回，同时缓存
    /// 如果数据已经缓存，则返回数据
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public SecondActorData PopBulletData(int id, bool autoPrecache = true)
	{
		// Same as PopEffectData, except assets load only while a BattleSystemNew instance exists.
		if(!mBulletDataCache.ContainsKey(id))
		{
            if (autoPrecache)
            {
                PrecacheBullets(new int[] { id }, BattleSystemNew.Instance != null);
                return mBulletDataCache[id];
            }
            else
			    return new SecondActorData(id);
		}

		return mBulletDataCache[id];
	}

    /// <summary>
    /// 获取Buff数据
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public BuffData PopBuffData(int id, bool autoPrecache = true)
	{
		if(!mBuffDataCache.ContainsKey(id))
        {
			if (autoPrecache)
			{
                // Through PrecacheBuff, this also caches every buff that this buff triggers.
                PrecacheBuff(new int[] { id }, BattleSystemNew.Instance != null);
                return mBuffDataCache[id];
			}
			else
				return new BuffData(id);
        }

        return mBuffDataCache[id];
    }

    /// <summary>
    /// 根据名称指定的资产列表，将资产放到资产缓存中，以便以后能够快速读取
    /// </summary>
    /// <param name="packageName"></param>
    /// <param name="assetNames"></param>
    public void PrecacheAssets(string packageName, string[] assetNames)
    {
        // Every name goes to the loader's CacheAsset under the same package. An empty array does
        // nothing.
        foreach (string assetName in assetNames)
        {
            mResLoaderHelper.CacheAsset(packageName, assetName);
        }
    }

    /// <summary>
    /// 缓存指定的怪物相关资产
    /// 因为可能战场上还会用到这些怪物，所以手动实例化游戏物体并缓存 
    /// </summary>
    /// <param name="prefabNames"></param>
    public void PrecacheMonsterPrefabGo(string[] prefabNames)
    {
        // Each monster is loaded as a single instance with no callback. GetMonsterPrefabGo reads
        // it back with the same package and name pair.
        foreach (string prefabName in prefabNames)
        {
            mResLoaderHelper.LoadOneInstanceGameObject(monster_asset_package_prefix + prefabName, prefabName, null, false);
        }
    }

    /// <summary>
    /// 加载资源
    /// </summary>
    /// <param name="prefabName"></param>
    /// <param name="cb"></param>
    public void LoadMonsterPrefabGo(string prefabName, ResMgr.GameObjectLoaderCallback cb)
    {
        // Unlike PrecacheMonsterPrefabGo, this goes through LoadGameObject and reports the result
        // through cb.
        mResLoaderHelper.LoadGameObject(monster_asset_package_prefix + prefabName, prefabName, cb, true);
    }

    /// <summary>
    /// 预加载动画prefab
    /// </summary>
    /// <param name="prefabName"></param>
    public void PrecacheAnimPrefabGo(string prefabName, ResMgr.GameObjectLoaderCallback callback)
    {
        // Animation prefabs use one string as both package and asset name. GetAnimPrefabGo and
        // DestoryAnimPrefabGo use the same pair.
        mResLoaderHelper.LoadOneInstanceGameObject(prefabName, prefabName, callback, false);
    }

    /// <summary>
    /// 删除预加载资源
    /// </summary>
    /// <param name="prefabName"></param>
    public void DestoryAnimPrefabGo(string prefabName) {
        // A null or empty name returns without touching the loader.
        if (string.IsNullOrEmpty(prefabName))
            return;
        mResLoaderHelper.DestoryOneInstanceGameObject(prefabName, prefabName);
    }

    /// <summary>
    /// 从资源弹出一份可实例化的资产
    /// </summary>
    /// <param name="assetName"></param>
    /// <returns></returns>
    public GameObject PopAssetGo(string assetName)
    {
        // Clones the loader's cached asset, so the asset must have been cached first, for example
        // by PrecacheEffects or PrecacheBullets.
        return ResLoaderHelper.InstantiateFromGameObjectRef(mResLoaderHelper.GetCachedAsset(assetName));
    }

    /// <summary>
    /// 将一份实例回收，只限于从<see cref="PopAssetGo"/>方法取得的gameObject
    /// </summary>
    /// <param name="assetName"></param>
    /// <param name="go"></param>
    public void ReclaimAssetGo(string assetName, GameObject go, AutoReclaim ar)
    {
        // 所对应的对象池中有预实例化的对象
        GameObject assetGo = mResLoaderHelper.GetCachedAsset(assetName);

        // When the loader holds no asset under this name, the instance is not handed to the pool.
        if(assetGo != null)
        {
            BattleGameObjectPool.Instance.ReclaimGameObject(ar, assetGo, go, true, false);
        }
    }

    public void ReclaimAssetGo(GameObject go, AutoReclaim ar)
    {
        // The instance's own name is used as the asset name for the lookup.
        ReclaimAssetGo(go.name, go, ar);
    }

    /// <summary>
    /// 从资源弹出一份可实例化的资产
    /// </summary>
    /// <param name="assetName"></param>
    /// <returns></returns>
    public GameObject GetAsset(string assetName)
    {
        return mResLoaderHelper.GetCachedAsset(assetName);
    }

    /// <summary>
    /// 取得缓存的怪物Prefab对应的Go
    /// </summary>
    /// <param name="prefabName"></param>
    /// <returns></returns>
    public GameObject GetMonsterPrefabGo(string prefabName)
    {
        return mResLoaderHelper.GetOneInstanceGo(monster_asset_package_prefix + prefabName, prefabName);
    }

    /// <summary>
    /// 取得动画Go
    /// </summary>
    /// <param name="prefabName"></param>
    /// <returns></returns>
    public GameObject GetAnimPrefabGo(string prefabName)
    {
        return mResLoaderHelper.GetOneInstanceGo(prefabName, prefabName);
    }

    /// <summary>
    /// 指定的技能主体特效资源是否准备完毕
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public bool IsEffectReady(int id)
    {
        // An ID with no cached data is not ready, even if its asset is already loaded.
        if (!mEffectDataCache.ContainsKey(id)) {
            return false;
        }
        EffectData effectData = mEffectDataCache[id];
        // Same readiness rule as PrecacheEffect: no asset name, or an asset the loader already
        // holds.
        return string.IsNullOrEmpty(effectData.effect) || mResLoaderHelper.HasCachedAsset(effectData.effect);
    }

    /// <summary>
    /// 清理战斗中的缓存数据，在战斗退出时调用
    /// </summary>
    public void Clear()
    {
        // Once these dictionaries are empty, IsEffectReady returns false for every ID until
        // effects are precached again.
        mEffectDataCache.Clear();
        mBulletDataCache.Clear();
        mBuffDataCache.Clear();

        mResLoaderHelper.Clear();
    }

    private void PrecacheEffectAssets(int[] ids)
    {
        // Names are gathered in ID order, and duplicates are not removed here.
        List<string> effectAssets = new List<string>();
        List<string> soundAssets = new List<string>();
        for (int i = 0; i < ids.Length; i++)
        {
            // The indexer needs every ID to be cached already. PrecacheEffects caches them before
            // calling this.
            EffectData data = mEffectDataCache[ids[i]];
            if (!string.IsNullOrEmpty(data.effect))
            {
                effectAssets.Add(data.effect);
            }
            if (!string.IsNullOrEmpty(data.sound))
            {
                soundAssets.Add(data.sound);
            }
        }
        if (soundAssets.Count > 0)
        {
            // Sounds go to MusicMgr rather than the loader, so IsEffectReady does not wait for
            // them.
            MusicMgr.Instance.PreloadFightSound(soundAssets.ToArray());
        }
        if (effectAssets.Count > 0)
        {
            PrecacheAssets(bullet_asset_package_name, effectAssets.ToArray());
        }
    }

    /// <summary>
    /// 预加载技能飞行物资产，包括飞行物对应的Prefab与声音
    /// </summary>
    /// <param name="ids">飞行物ID集</param>
    private void PrecacheBulletAssets(int[] ids) {
        List<string> bulletAssets = new List<string>();
        List<string> soundAssets = new List<string>();
        // Destroy-effect IDs found on the bullets. They are precached as effects so the effect
        // that Bullet.Dispose plays has its data and asset ready.
        List<int> festroyEffectIds = new List<int>();

        for (int i=0; i<ids.Length; i++) {
            SecondActorData data = mBulletDataCache[ids[i]];
            if (!string.IsNullOrEmpty(data.effect)) {
                bulletAssets.Add(data.effect);
            }
            if (!string.IsNullOrEmpty(data.sound)) {
                soundAssets.Add(data.sound);
            }
            // A value of zero or less means the bullet has no destroy effect.
            if(data.festroyEffectId > 0) {
                festroyEffectIds.Add(data.festroyEffectId);
            }
        }

        if (soundAssets.Count > 0) {
            MusicMgr.Instance.PreloadFightSound(soundAssets.ToArray());
        }

        if (bulletAssets.Count > 0) {
            PrecacheAssets(bullet_asset_package_name, bulletAssets.ToArray());
        }

        if(festroyEffectIds.Count > 0) {
            PrecacheEffects(festroyEffectIds.ToArray());
        }
    }

	/// <summary>
	/// 执行预先加载Buff资产的操作
	/// </summary>
	/// <param name="ids"></param>
	private void PrecacheBuffAssets(int[] ids)
	{
		List<int> buffEffectIds = new List<int>();

		for (int i = 0; i < ids.Length; i++)
		{
			BuffData data = mBuffDataCache[ids[i]];
			// Both the start and stop effect of each buff are precached as effects. IDs of zero or
			// less are skipped.
			if(data.effectID > 0)
			{
				buffEffectIds.Add(data.effectID);
			}
            if(data.stopBuffEffectID > 0)
            {
                buffEffectIds.Add(data.stopBuffEffectID);
            }
		}

		if(buffEffectIds.Count > 0)
		{
			PrecacheEffects(buffEffectIds.ToArray());
		}
	}

}
