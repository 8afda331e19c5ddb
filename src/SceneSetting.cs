/*
 * Stores a snapshot of Unity's global render settings, lightmaps and shader parameters on a
 * component, and applies the snapshot of the most recently enabled live component. Each component
 * adds itself to a static list on enable, becomes Instance, and writes its stored values into
 * RenderSettings and LightmapSettings. When one is disabled, the newest entry that is still
 * enabled and active takes over and reapplies its own values. ChangeSceneSetting passes the
 * current instance to UnityEngineExtends.DestroyImmediate, then requests a GameObject under the
 * "weather" tag and activates it. Separately, shader configs are captured from a material and
 * later stamped onto renderers, picking the low or high config by quality level.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;
using System;

/// <summary>
/// Serializable mirror of the UnityEngine.RenderSettings properties, so they can be saved with a
/// scene component and copied back field by field.
/// </summary>
[Serializable]
public class SceneRenderSettings
{
	public Color	ambientEquatorColor;
	public Color	ambientGroundColor;
	public float	ambientIntensity;
	public Color	ambientLight;
	public AmbientMode	ambientMode;
	public SphericalHarmonicsL2	ambientProbe;
	public Color	ambientSkyColor;
	public Cubemap	customReflection;
	public DefaultReflectionMode	defaultReflectionMode;
	public int	defaultReflectionResolution;
	public float	flareFadeSpeed;
	public float	flareStrength;
	public bool	fog;
	public Color	fogColor;
	public float	fogDensity;
	public float	fogEndDistance;
	public FogMode	fogMode;
	public float	fogStartDistance;
	public float	haloStrength;
	public int	reflectionBounces;
	public float	reflectionIntensity;
	public Material	skybox;
}

[ExecuteInEditMode()]
public class SceneSetting : MonoBehaviour
{
	/// <summary>
	/// Ordered by enable time, with the newest at the end; OnDisable searches it from the end for a
	/// fallback.
	/// </summary>
	private static List<SceneSetting> SceneSettingList = new List<SceneSetting>();
	/// <summary>
	/// Set in OnEnable and OnDisable; it is not cleared when the last component disables, so it can
	/// still point at a disabled component.
	/// </summary>
	private static SceneSetting instance;
	public static SceneSetting Instance
	{
		get
		{
			return instance;
		}
	}

	public SceneRenderSettings	renderSettings;

	public ShaderConfig shaderConfig;
	public ShaderConfig highShaderConfig;

	public List<GlobalEffect> globalEffects;

	/// <summary>
	/// Combined by index in SetCurrentRenderSettings: lightMaps entries become lightmapColor and
	/// nearLightMaps entries become lightmapDir.
	/// </summary>
	public Texture[] lightMaps;
    public Texture[] nearLightMaps;

	/// <summary>
	/// Cached in a static so that every ChangeSceneSetting call reuses one callback.
	/// </summary>
	static AssetLoaderProxy.LoadAssetCb<GameObject> loaderWeatherScene;

	public static void ChangeSceneSetting(string settingName)
	{
		if(instance!=null)
		{
			UnityEngineExtends.DestroyImmediate(instance);
		}
		string tag = "weather";
		string scenPath = settingName;
		if(loaderWeatherScene==null)
		{
			// Activates the loaded object only if it is inactive in the hierarchy; activation runs
			// OnEnable on its enabled components, so a SceneSetting on it becomes the new
			// instance.
			loaderWeatherScene = delegate(GameObject go)
				{
					if (go.activeInHierarchy)
					{
						return;
					}

					go.SetActive(true);
				};
		}
		AssetLoaderProxy.LoadGameObject(
			tag,
			scenPath,
			loaderWeatherScene);
	}


	void OnEnable()
	{
		// Removing before adding moves a re-enabled component to the end without duplicating it;
		// e.g. [A,B] with A re-enabled becomes [B,A].
		if(SceneSettingList.Contains(this))
		{
			SceneSettingList.Remove(this);
		}

		SceneSettingList.Add(this);

		instance = this;
		// With no stored settings, captures the current globals instead of applying anything.
		if (renderSettings == null)
			RetrieveCurrentRenderSettings ();	
		else
			SetCurrentRenderSettings ();

	}

	void OnDisable()
	{
		if(SceneSettingList.Contains(this))
		{
			SceneSettingList.Remove(this);
		}

		// Scanning backwards picks the newest candidate first; e.g. with [A,B,C] and C disabled, C
		// is removed and B is tried before A. The null test skips destroyed components.
		for(int i=SceneSettingList.Count-1;i>=0;i--)
		{
			if (SceneSettingList [i] != null && SceneSettingList [i].enabled && SceneSettingList[i].gameObject.activeInHierarchy)
			{
				instance = SceneSettingList [i];
				instance.SetCurrentRenderSettings ();
				break;
			}
		}
	}

	/// <summary>
	/// Assigns a new object rather than changing the old one, so any other reference to the
	/// previous snapshot keeps its values.
	/// </summary>
	public void RetrieveCurrentRenderSettings()
	{
		renderSettings = new SceneRenderSettings ();

		renderSettings.ambientEquatorColor = RenderSettings.ambientEquatorColor;
		renderSettings.ambientGroundColor = RenderSettings.ambientGroundColor;
		renderSettings.ambientIntensity = RenderSettings.ambientIntensity;
		renderSettings.ambientLight = RenderSettings.ambientLight;
		renderSettings.ambientMode = RenderSettings.ambientMode;
		renderSettings.ambientProbe = RenderSettings.ambientProbe;
		renderSettings.ambientSkyColor = RenderSettings.ambientSkyColor;
		renderSettings.customReflection = RenderSettings.customReflection;
		renderSettings.defaultReflectionMode = RenderSettings.defaultReflectionMode;
		renderSettings.defaultReflectionResolution = RenderSettings.defaultReflectionResolution;
		renderSettings.flareFadeSpeed = RenderSettings.flareFadeSpeed;
		renderSettings.flareStrength = RenderSettings.flareStrength;
		renderSettings.fog = RenderSettings.fog; 
		renderSettings.fogColor = RenderSettings.fogColor;
		renderSettings.fogDensity = RenderSettings.fogDensity;
		renderSettings.fogEndDistance = RenderSettings.fogEndDistance;
		renderSettings.fogMode = RenderSettings.fogMode;
		renderSettings.fogStartDistance = RenderSettings.fogStartDistance;
		renderSettings.haloStrength = RenderSettings.haloStrength;
		renderSettings.reflectionBounces = RenderSettings.reflectionBounces;
		renderSettings.reflectionIntensity = RenderSettings.reflectionIntensity;
		renderSettings.skybox = RenderSettings.skybox;
	}

	/// <summary>
	/// Requires renderSettings to be non-null; OnDisable calls this on another component.
	/// </summary>
	public void SetCurrentRenderSettings()
	{
        RenderSettings.ambientEquatorColor = renderSettings.ambientEquatorColor;
        RenderSettings.ambientGroundColor = renderSettings.ambientGroundColor ;
        RenderSettings.ambientIntensity = renderSettings.ambientIntensity;
        RenderSettings.ambientLight = renderSettings.ambientLight;
        RenderSettings.ambientMode = renderSettings.ambientMode;
        RenderSettings.ambientProbe = renderSettings.ambientProbe;
        RenderSettings.ambientSkyColor = renderSettings.ambientSkyColor;
        RenderSettings.customReflection = renderSettings.customReflection;
        RenderSettings.defaultReflectionMode = renderSettings.defaultReflectionMode;
        RenderSettings.defaultReflectionResolution = renderSettings.defaultReflectionResolution;
        RenderSettings.flareFadeSpeed = renderSettings.flareFadeSpeed;
        RenderSettings.flareStrength = renderSettings.flareStrength;
        RenderSettings.fog = renderSettings.fog; 
        RenderSettings.fogColor = renderSettings.fogColor;
        RenderSettings.fogDensity = renderSettings.fogDensity;
        RenderSettings.fogEndDistance = renderSettings.fogEndDistance;
        RenderSettings.fogMode = renderSettings.fogMode;
        RenderSettings.fogStartDistance = renderSettings.fogStartDistance;
        RenderSettings.haloStrength = renderSettings.haloStrength;
        RenderSettings.reflectionBounces = renderSettings.reflectionBounces;
        RenderSettings.reflectionIntensity = renderSettings.reflectionIntensity;
        RenderSettings.skybox = renderSettings.skybox;

        // Lightmaps are replaced only when at least one array is non-empty; otherwise the current
        // lightmaps stay. The length is the longer of the two arrays; e.g. 3 lightMaps and 1
        // nearLightMaps give 3 entries, and only entry 0 gets lightmapDir. A texture that is not a
        // Texture2D becomes null through the as cast.
        if ((lightMaps != null && lightMaps.Length > 0) || (nearLightMaps != null && nearLightMaps.Length>0))
        {
            LightmapData[] ld = new LightmapData[Mathf.Max(lightMaps == null ? 0 : lightMaps.Length, nearLightMaps == null ? 0 : nearLightMaps.Length)];
            for(int i=0;i<ld.Length;i++)
            {
                LightmapData data = new LightmapData();
                if (lightMaps != null && i < lightMaps.Length)
                {
                    data.lightmapColor = lightMaps[i] as Texture2D;
                }
                
                if ( nearLightMaps!=null && i < nearLightMaps.Length)
                {
                    data.lightmapDir = nearLightMaps[i] as Texture2D;
                }
                
                ld[i] = data;
            }
            LightmapSettings.lightmaps = ld;
        }
    }
	void FixedUpdate()
	{
		// Calls Play on every global effect at each fixed-timestep update.
		if(globalEffects!=null)
		{
			for(int i=0;i<globalEffects.Count;i++)
			{		
				globalEffects[i].Play();
			}
		}
	}

	/// <summary>
	/// events works as a first-in, first-out queue: PushEvent appends, and PopEvent returns the
	/// oldest entry or null when the queue is empty.
	/// </summary>
	public  void PushEvent(SceneSettingEventEx e)
	{
		events.Add(e);
	}

	public SceneSettingEventEx PopEvent()
	{
		if (events.Count == 0)
			return null;

		SceneSettingEventEx e = events[0];
		// Remove takes out the first equal entry, which is index 0 because e was read from there.
		events.Remove(e);

		return e;
	}

	List<SceneSettingEventEx> events = new List<SceneSettingEventEx>();

	/// <summary>
	/// names and types are parallel arrays, and types must be at least as long as names. Entries
	/// whose type is not float or Color are skipped. The existing shaderConfig is replaced rather
	/// than merged.
	/// </summary>
	public void RetrieveMaterialShaderSettting(Material m,string[] names,Type[] types)
	{
		shaderConfig = new ShaderConfig ();

		shaderConfig.name = m.shader.name;

		for (int i = 0; i < names.Length; i++) 
		{
			if (types [i] == typeof(float)) {
				ShaderFloatArg arg = new ShaderFloatArg ();
				arg.name = names [i];
				arg.v = m.GetFloat (arg.name);
				shaderConfig.floatArgs.Add(arg);
			} else if (types [i] == typeof(Color)) {
				ShaderColorArg arg = new ShaderColorArg ();
				arg.name = names [i];
				arg.v = m.GetColor (arg.name);
				shaderConfig.colorArgs.Add(arg);
			}
		}
	}

	/// <summary>
	/// Same capture as RetrieveMaterialShaderSettting, but into the config that SetConfigShader
	/// uses at quality level 4 and above.
	/// </summary>
	public void RetriveHighMaterialShaderSetting(Material m, string[] names, Type[] types)
	{
		highShaderConfig = new ShaderConfig();

		highShaderConfig.name = m.shader.name;

		for (int i = 0; i < names.Length; i++)
		{
			if (types[i] == typeof(float))
			{
				ShaderFloatArg arg = new ShaderFloatArg();
				arg.name = names[i];
				arg.v = m.GetFloat(arg.name);
				highShaderConfig.floatArgs.Add(arg);
			}
			else if (types[i] == typeof(Color))
			{
				ShaderColorArg arg = new ShaderColorArg();
				arg.name = names[i];
				arg.v = m.GetColor(arg.name);
				highShaderConfig.colorArgs.Add(arg);
			}
		}
	}

	/// <summary>
	/// Returns false when renderSettings or shaderConfig is null, or when the chosen shader name is
	/// not found. Otherwise it returns true even if no renderer matched.
	/// </summary>
	public bool SetConfigShader(Transform t, bool skinOnly = false)
	{
		if (renderSettings == null || shaderConfig == null)
			return false;

		ShaderConfig cfg = null;
		Shader shader = null;

		// Quality levels 0 to 3 use shaderConfig; level 4 and above use highShaderConfig. For
		// example, level 3 resolves shaderConfig.name.
		if (QualitySettings.GetQualityLevel() < 4) { 
			cfg = shaderConfig;
			shader = Shader.Find(cfg.name);
		}
		else
		{	// Higher quality levels use the high-end shader
			cfg = highShaderConfig;
			shader = Shader.Find(highShaderConfig.name);
		}
		
		if (shader == null)
			return false;

		if (!skinOnly)
		{
			// Without the includeInactive flag, mesh renderers on inactive children are skipped.
			// Reading material gives each renderer its own instance.
			foreach (MeshRenderer r in t.GetComponentsInChildren<MeshRenderer>())
			{
				Material m = r.material;
				if (m == null)
					continue;

				m.shader = shader;
				int count = cfg.floatArgs.Count;
				for (int i = 0; i < count; i++)
				{
					m.SetFloat(cfg.floatArgs[i].name, cfg.floatArgs[i].v);
				}

				count = cfg.colorArgs.Count;
				for (int i = 0; i < count; i++)
				{
					m.SetColor(cfg.colorArgs[i].name, cfg.colorArgs[i].v);
				}
			}
		}
		
		// Skinned renderers are searched including inactive children, and they are handled even
		// when skinOnly is true.
		foreach (SkinnedMeshRenderer r in t.GetComponentsInChildren<SkinnedMeshRenderer>(true))
		{
			Material m = r.material;
			if (m == null)
				continue;

			m.shader = shader;
			int count = cfg.floatArgs.Count;
			for (int i = 0; i < count; i++)
			{
				m.SetFloat(cfg.floatArgs [i].name, cfg.floatArgs [i].v);
			}

			count = cfg.colorArgs.Count;
			for (int i = 0; i < count; i++)
			{
				m.SetColor(cfg.colorArgs [i].name, cfg.colorArgs [i].v);
			}
		}

		return true;
	}

}
