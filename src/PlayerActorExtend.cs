/*
 * Resolves asset names for a hero's display model and loads that model through CacheResPoolMgr.
 * The names come either from a PlayerActor's AvatarData or from a fellow ID looked up through the
 * role and avatar tables. The package name and the show prefab name are passed to LoadModel as a
 * pair, so both must come from the same avatar. Every load path ends in OnHeroShowLoaded. That
 * method may rewire renderer materials, then applies the per-page scale, starts the initial
 * effects and finally hands the object to the caller's callback. ReplayHeroVoice separately
 * restarts voice, idle animation and auto-hide components on an object that is already loaded.
 */
using UnityEngine;
using System;

public static class PlayerActorExtend
{
    /// <summary>
    /// The package path is the avatar prefab under the monster folder; for example, prefab h01
    /// gives monster/h01.
    /// </summary>
    public static string GetModelPackageName(this PlayerActor actor)
    {
        return "monster/" + actor.AvatarData.prefab;
    }

    /// <summary>
    /// Both case variants are replaced because string.Replace is case-sensitive: HeroSkin01 becomes
    /// Heroheroshow01 and hero_skin becomes hero_heroshow, while SKIN in capitals would stay
    /// unchanged.
    /// </summary>
    public static string GetHeroShowPrefabName(this PlayerActor actor)
    {
        return actor.AvatarData.prefab
            .Replace("Skin", "heroshow")
            .Replace("skin", "heroshow");  
    }
    
    /// <summary>
    /// 获取武将模型package
    /// </summary>
    public static string GetModelPackageName(int fellowId)
    {
        RoleTable roleData = DataTableMgr.Instance.GetRoleTable(fellowId);
        // A missing role row or an AvatarID of 0 yields an empty string rather than null, so
        // LoadHeroShowByID passes an empty name to LoadModel instead of null.
        if (roleData == null || roleData.AvatarID == 0)
        {
            return string.Empty;
        }
        AvatarTable avatarData = DataTableMgr.Instance.GetAvatarTable(roleData.AvatarID);
        if (avatarData == null || string.IsNullOrEmpty(avatarData.AvatarPrefab))
        {
            return string.Empty;
        }
        return "monster/" + avatarData.AvatarPrefab;
    }

    /// <summary>
    /// 获取武将展示prefab
    /// </summary>
    public static string GetHeroShowPrefabName(int fellowId)
    {
        RoleTable roleData = DataTableMgr.Instance.GetRoleTable(fellowId);
        if (roleData == null || roleData.AvatarID == 0)
        {
            return string.Empty;
        }
        AvatarTable avatarData = DataTableMgr.Instance.GetAvatarTable(roleData.AvatarID);
        if (avatarData == null || string.IsNullOrEmpty(avatarData.AvatarPrefab))
        {
            return string.Empty;
        }
        return avatarData.AvatarPrefab
            .Replace("Skin", "heroshow")
            .Replace("skin", "heroshow");
    }

    /// <summary>
    /// 获取武将初始特效
    /// </summary>
    public static int[] GetInitEffects(int fellowId)
    {
        // Unlike the name lookups, this returns null when the role, avatar or Effects string is
        // missing, and OnHeroShowLoaded treats null as no effects to play.
        RoleTable roleData = DataTableMgr.Instance.GetRoleTable(fellowId);
        if (roleData == null || roleData.AvatarID == 0)
        {
            return null;
        }
        AvatarTable avatarData = DataTableMgr.Instance.GetAvatarTable(roleData.AvatarID);
        if (avatarData == null || string.IsNullOrEmpty(avatarData.Effects))
        {
            return null;
        }
        // Effects is split on commas by StringUtil.split2Int to produce the effect ID array played
        // after loading.
        return StringUtil.split2Int(avatarData.Effects, ',');
    }
	
	public static void LoadHeroShowAssets(this PlayerActor actor, int pageId, ResMgr.GameObjectLoaderCallback callback = null)
	{
        // initEffects is read inside the callback, so it reflects AvatarData when the load
        // finishes, not when it was requested.
        CacheResPoolMgr.Instance.LoadModel(actor.GetModelPackageName(), actor.GetHeroShowPrefabName(), delegate(GameObject go) 
        {
            OnHeroShowLoaded(go, pageId, callback, actor.AvatarData.initEffects);            
        });
	}
	
	/// <summary>
	/// 重放人物语音
	/// </summary>
	/// <param name="go">人物GameObject.</param>
	public static void ReplayHeroVoice(GameObject go)
    {
        if (go == null)
        {
            return;   
        }
		HeroVoice hv = go.GetComponent<HeroVoice>();
		if (hv != null)
		{
			hv.PlaySound();
		}
        Animator anim = go.GetComponent<Animator>();
        if (anim != null)
        {
            anim.Play("Showidle");
        }
        AutoHideObjects[] ahs = go.GetComponentsInChildren<AutoHideObjects>();
        for (int i = 0; i < ahs.Length; i++)
        {
            // Turning an enabled component off and on again runs its OnDisable and OnEnable a
            // second time; components that are already disabled are left off.
            if (ahs[i].enabled)
            {
                ahs[i].enabled = false;
                ahs[i].enabled = true;
            }
        }        
	}

    /// <summary>
    /// This behaves like the three-argument overload with pageId 0, which SetAvatarScale then
    /// receives.
    /// </summary>
    public static void LoadHeroShowByID(int fellowid, ResMgr.GameObjectLoaderCallback cb)
    {
        CacheResPoolMgr.Instance.LoadModel(GetModelPackageName(fellowid), GetHeroShowPrefabName(fellowid), delegate(GameObject go) 
        {
            // GetInitEffects is evaluated only once the model has loaded, so the table data at
            // that moment decides which effects play.
            OnHeroShowLoaded(go, 0, cb, GetInitEffects(fellowid));            
        });
    }

    public static void LoadHeroShowByID(int fellowid, int pageId, ResMgr.GameObjectLoaderCallback cb)
    {
        CacheResPoolMgr.Instance.LoadModel(GetModelPackageName(fellowid), GetHeroShowPrefabName(fellowid), delegate(GameObject go) 
        {
            OnHeroShowLoaded(go, pageId, cb, GetInitEffects(fellowid));            
        });
    }
	
	private static void OnHeroShowLoaded(GameObject go, int pageId, ResMgr.GameObjectLoaderCallback callback, int[] effects)
	{
		// A null object returns early without calling callback, so callers get no signal that
		// nothing arrived.
		if (go == null)
		{
			return;
		}
        CombineSkinnedMeshes csm = go.GetComponent<CombineSkinnedMeshes>();
        // Material rewiring is skipped when the object carries a CombineSkinnedMeshes with
        // EnableCombined set, so it only touches renderers that are not combined.
        if (csm == null || !csm.EnableCombined)
        {
            // 设置shader
            SkinnedMeshRenderer[] rens = go.GetComponentsInChildren<SkinnedMeshRenderer>();
            foreach (SkinnedMeshRenderer ren in rens)
            {
                // At HIGH graphics level both loops leave every material as loaded; below it, each
                // renderer is switched to the double-rim look.
                if (GameSettings.Instance.GraphicLevel != eGraphicLevel.HIGH)
                {
                    if (ren.material == null)
                    {
                        // A renderer without a material gets a new one from the double-rim shader,
                        // marked DontSave so it is not written into scenes or assets.
                        ren.material = new Material(Common.shaderDoubleRim);
                        ren.material.hideFlags = HideFlags.DontSave;
                    }
                    // The texture stored under _diffuse is copied into _MainTex on the same
                    // material; the grey base colour and the rim colour that follow are fixed
                    // values, not taken from the avatar data.
                    ren.material.SetTexture("_MainTex", ren.material.GetTexture("_diffuse"));
                    ren.material.SetColor("_Color", new Color(0.5f, 0.5f, 0.5f));
                    ren.material.SetColor("_RimColor1", new Color(0.23f, 0.16f, 0.07f));
                }
            }
            MeshRenderer[] rend = go.GetComponentsInChildren<MeshRenderer>();
            foreach (MeshRenderer ren in rend)
            {
                if (GameSettings.Instance.GraphicLevel != eGraphicLevel.HIGH)
                {
                    if (ren.material == null)
                    {
                        // Mesh renderers get their fallback shader by name through Shader.Find,
                        // while skinned ones use Common.shaderDoubleRim, and this loop sets
                        // _RimColor rather than _RimColor1.
                        ren.material = new Material(Shader.Find("Custom/DoubleRimLight"));
                        ren.material.hideFlags = HideFlags.DontSave;
                    }
                    ren.material.SetTexture("_MainTex", ren.material.GetTexture("_diffuse"));
                    ren.material.SetColor("_Color", new Color(0.5f, 0.5f, 0.5f));
                    ren.material.SetColor("_RimColor", new Color(0.23f, 0.16f, 0.07f));
                }
            }
        }
		
        // Scale is applied on every non-null load, whichever material path ran, keyed by page ID
        // and the object's name.
        AvatarSizeData.Instance.SetAvatarScale(pageId, go.name, go);
		if (effects != null)
		{
			for (int i = 0; i < effects.Length; i++)
			{
				// Each effect is attached under the loaded object's transform with the HeroShow
				// tag before the callback runs, so the caller receives the model with its effects
				// already started.
				EffectManager.Instance.PlayUnloadEffect(effects[i], go.transform, null, null, false, false, 0, false, "HeroShow");
			}
		}
        // callback may be null, which is the default in LoadHeroShowAssets.
        if (callback != null)
        {
            callback(go);
        }
	}
}
