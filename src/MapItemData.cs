/*
 * Turns map configuration JSON into serializable data for loading scenes and running battles.
 * MapItemData reads one map entry and derives missing asset names from levelname. It builds a
 * BattleInfo for each element of its battle array, and loads per-map camera configs from a
 * separate text asset, computing each camera's offset in field axes. BattleInfo reads a battle's
 * spawn ids, scripts, dialogs, win and lose conditions and field geometry, and wraps its interlude
 * setting in AutoInterludeInfo, whose getters return zero or empty values when a parameter is
 * absent or of another type. Both constructors log exceptions instead of throwing them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class AutoInterludeInfo
{
	/// <summary>
	/// A bare number gives the type with no parameters. An array keeps the whole array as
	/// parameters, so index 0 is the type itself: [3, 10, 20] gives type 3 and GetN(1) = 10. An
	/// object takes its type field and keeps the object. Any other JSON kind leaves type at its
	/// default and parameters null.
	/// </summary>
	public AutoInterludeInfo(JSONObject json)
	{
		if (json.IsNumber)
		{
			this.type = (AutoInterludeType)((int)json.n);
		}
		else if (json.IsArray)
		{
			this.type = (AutoInterludeType)((int)json[0].n);
			this.parameters = json;
		}
		else if (json.isContainer)
		{
			this.type = (AutoInterludeType)((int)json["type"].n);
			this.parameters = json;
		}
	}

	public AutoInterludeInfo(AutoInterludeType interludeType)
	{
		this.type = interludeType;
	}

	/// <summary>
	/// Works for both the array and the object form; on an object, idx is a position in its value
	/// list. Returns 0 when there are no parameters, the index is out of range or the element is
	/// not a number.
	/// </summary>
	public int GetN(int idx = 0)
	{
		if (this.parameters == null)
		{
			return 0;
		}
		// An index is only accepted when it lies within the element count (Count > idx),
		// so the last element can be returned by index.
		if (this.parameters.IsArray && this.parameters.Count > idx && this.parameters[idx].IsNumber)
		{
			return (int)this.parameters[idx].n;
		}
		if (this.parameters.isContainer && this.parameters.list.Count > idx && this.parameters.list[idx].IsNumber)
		{
			return (int)this.parameters.list[idx].n;
		}
		return 0;
	}

	/// <summary>
	/// Named lookups apply only to the object form; the array form always yields 0.
	/// </summary>
	public int GetN(string paramName)
	{
		if (this.parameters == null || !this.parameters.isContainer || !this.parameters.HasField(paramName) || !this.parameters[paramName].IsNumber)
		{
			return 0;
		}
		return (int)this.parameters[paramName].n;
	}

	/// <summary>
	/// Same positional rules as GetN, returning an empty string when the element is missing or is
	/// not a string.
	/// </summary>
	public string GetStr(int idx = 0)
	{
		if (this.parameters == null)
		{
			return string.Empty;
		}
		if (this.parameters.IsArray && this.parameters.Count > idx && this.parameters[idx].IsString)
		{
			return this.parameters[idx].str;
		}
		if (this.parameters.isContainer && this.parameters.list.Count > idx && this.parameters.list[idx].IsString)
		{
			return this.parameters.list[idx].str;
		}
		return string.Empty;
	}

	public string GetStr(string paramName)
	{
		if (this.parameters == null || !this.parameters.isContainer || !this.parameters.HasField(paramName) || !this.parameters[paramName].IsString)
		{
			return string.Empty;
		}
		return this.parameters[paramName].str;
	}

	/// <summary>
	/// Only a field stored as a JSON string is parsed with ParseF; a field stored as a JSON number
	/// returns 0.
	/// </summary>
	public float GetFloat(string paramName)
	{
		if (this.parameters == null || !this.parameters.isContainer || !this.parameters.HasField(paramName) || !this.parameters[paramName].IsString)
		{
			return 0f;
		}
		return this.parameters[paramName].ParseF();
	}

	/// <summary>
	/// The selected element must itself be an array, which ParseVector3FromJson converts; otherwise
	/// the result is Vector3.zero.
	/// </summary>
	public Vector3 GetVector3(int idx = 0)
	{
		if (this.parameters == null)
		{
			return Vector3.zero;
		}
		if (this.parameters.IsArray && this.parameters.Count > idx && this.parameters[idx].IsArray)
		{
			return JSONObject.ParseVector3FromJson(this.parameters[idx]);
		}
		if (this.parameters.isContainer && this.parameters.list.Count > idx && this.parameters.list[idx].IsArray)
		{
			return JSONObject.ParseVector3FromJson(this.parameters.list[idx]);
		}
		return Vector3.zero;
	}

	public Vector3 GetVector3(string paramName)
	{
		if (this.parameters == null || !this.parameters.isContainer || !this.parameters.HasField(paramName) || !this.parameters[paramName].IsArray)
		{
			return Vector3.zero;
		}
		return JSONObject.ParseVector3FromJson(this.parameters[paramName]);
	}

	/// <summary>
	/// Same rules as GetVector3, producing two components.
	/// </summary>
	public Vector2 GetVector2(int idx = 0)
	{
		if (this.parameters == null)
		{
			return Vector2.zero;
		}
		if (this.parameters.IsArray && this.parameters.Count > idx && this.parameters[idx].IsArray)
		{
			return JSONObject.ParseVector2FromJson(this.parameters[idx]);
		}
		if (this.parameters.isContainer && this.parameters.list.Count > idx && this.parameters.list[idx].IsArray)
		{
			return JSONObject.ParseVector2FromJson(this.parameters.list[idx]);
		}
		return Vector2.zero;
	}

	public AutoInterludeType type;

	/// <summary>
	/// Raw interlude JSON. It is null for the numeric form and for the type-only constructor, in
	/// which case every getter returns its zero or empty value.
	/// </summary>
	private JSONObject parameters;
}

[Serializable]
public class BattleInfo
{
	/// <summary>
	/// Every optional key has a default. A thrown exception stops parsing at that point and is
	/// logged, and every later field keeps its default value.
	/// </summary>
	public BattleInfo(int mapid, JSONObject json)
	{
		try
		{
			this.mapid = mapid;
			this.fieldid = (int)json["field"].n;
			if (json.HasField("leftspawnid"))
			{
				this.left_spawnid = (int)json["leftspawnid"].n;
			}
			else
			{
				// -1 marks a side with no spawn id configured.
				this.left_spawnid = -1;
			}
			if (json.HasField("rightspawnid"))
			{
				this.right_spawnid = (int)json["rightspawnid"].n;
			}
			else
			{
				this.right_spawnid = -1;
			}
			if (json.HasField("script_before_interlude"))
			{
				this.script_before_interlude = json["script_before_interlude"].str;
			}
			if (json.HasField("script_post_interlude"))
			{
				this.script_post_interlude = json["script_post_interlude"].str;
			}
			if (json.HasField("script_post_battle"))
			{
				this.script_post_battle = json["script_post_battle"].str;
			}
			if (json.HasField("prefab_before_interlude"))
			{
				this.prefab_before_interlude = json["prefab_before_interlude"].str;
			}
			if (json.HasField("prefab_post_interlude"))
			{
				this.prefab_post_interlude = json["prefab_post_interlude"].str;
			}
			if (json.HasField("prefab_post_battle"))
			{
				this.prefab_post_battle = json["prefab_post_battle"].str;
			}
			if (json.HasField("dialog_before_interlude"))
			{
				// Each dialog key accepts one number or an array of numbers, normalized to an int
				// array, so 7 becomes [7]. A missing key or any other JSON type leaves null.
				if (json["dialog_before_interlude"].type == JSONObject.Type.NUMBER)
				{
					this.dialog_before_interlude = new int[1];
					this.dialog_before_interlude[0] = (int)json["dialog_before_interlude"].n;
				}
				else if (json["dialog_before_interlude"].type == JSONObject.Type.ARRAY)
				{
					this.dialog_before_interlude = new int[json["dialog_before_interlude"].Count];
					for (int i = 0; i < this.dialog_before_interlude.Length; i++)
					{
						this.dialog_before_interlude[i] = (int)json["dialog_before_interlude"][i].n;
					}
				}
				else
				{
					this.dialog_before_interlude = null;
				}
			}
			else
			{
				this.dialog_before_interlude = null;
			}
			if (json.HasField("dialog_post_interlude"))
			{
				if (json["dialog_post_interlude"].type == JSONObject.Type.NUMBER)
				{
					this.dialog_post_interlude = new int[1];
					this.dialog_post_interlude[0] = (int)json["dialog_post_interlude"].n;
				}
				else if (json["dialog_post_interlude"].type == JSONObject.Type.ARRAY)
				{
					this.dialog_post_interlude = new int[json["dialog_post_interlude"].Count];
					for (int j = 0; j < this.dialog_post_interlude.Length; j++)
					{
						this.dialog_post_interlude[j] = (int)json["dialog_post_interlude"][j].n;
					}
				}
				else
				{
					this.dialog_post_interlude = null;
				}
			}
			else
			{
				this.dialog_post_interlude = null;
			}
			if (json.HasField("dialog_post_battle"))
			{
				if (json["dialog_post_battle"].type == JSONObject.Type.NUMBER)
				{
					this.dialog_post_battle = new int[1];
					this.dialog_post_battle[0] = (int)json["dialog_post_battle"].n;
				}
				else if (json["dialog_post_battle"].type == JSONObject.Type.ARRAY)
				{
					this.dialog_post_battle = new int[json["dialog_post_battle"].Count];
					for (int k = 0; k < this.dialog_post_battle.Length; k++)
					{
						this.dialog_post_battle[k] = (int)json["dialog_post_battle"][k].n;
					}
				}
				else
				{
					this.dialog_post_battle = null;
				}
			}
			else
			{
				this.dialog_post_battle = null;
			}
			if (json.HasField("interlude"))
			{
				this.interlude = new AutoInterludeInfo(json["interlude"]);
			}
			else
			{
				// Without an interlude key the battle uses the set-to-next-field interlude.
				this.interlude = new AutoInterludeInfo(AutoInterludeType.AutoInterlude_SetToNextField);
			}
			if (json.HasField("wincondition"))
			{
				this.winCondition = (BattleWinCondition)((int)json["wincondition"].n);
				// Parameters are read only when a win condition is given. A non-empty array is
				// copied, a single number becomes a one-element array, and anything else leaves
				// winConditionParams null.
				if (json.HasField("winparams"))
				{
					if (json["winparams"].IsArray && json["winparams"].Count > 0)
					{
						this.winConditionParams = new int[json["winparams"].Count];
						for (int l = 0; l < this.winConditionParams.Length; l++)
						{
							this.winConditionParams[l] = (int)json["winparams"][l].n;
						}
					}
					else if (json["winparams"].IsNumber)
					{
						this.winConditionParams = new int[1];
						this.winConditionParams[0] = (int)json["winparams"].n;
					}
				}
			}
			else
			{
				this.winCondition = BattleWinCondition.BattleWinCondition_All_Die;
			}
			if (json.HasField("losecondition"))
			{
				this.loseCondition = (BattleLoseCondition)((int)json["losecondition"].n);
				// Same shapes and rules as the win parameters above.
				if (json.HasField("loseparams"))
				{
					if (json["loseparams"].IsArray && json["loseparams"].Count > 0)
					{
						this.loseConditionParams = new int[json["loseparams"].Count];
						for (int m = 0; m < this.loseConditionParams.Length; m++)
						{
							this.loseConditionParams[m] = (int)json["loseparams"][m].n;
						}
					}
					else if (json["loseparams"].IsNumber)
					{
						this.loseConditionParams = new int[1];
						this.loseConditionParams[0] = (int)json["loseparams"].n;
					}
				}
			}
			else
			{
				this.loseCondition = BattleLoseCondition.BattleLoseCondition_All_Die;
			}
			if (json.HasField("time"))
			{
				this.maxTime = json["time"].n;
			}
			else
			{
				// Default time limit when no time key is present.
				this.maxTime = 90f;
			}
			if (json.HasField("guide_script"))
			{
				this.guide_script = json["guide_script"].str;
			}
			if (json.HasField("sync_script"))
			{
				this.sync_script = json["sync_script"].str;
			}
			if (json.HasField("guide_automode"))
			{
				this.guide_automode = (json["guide_automode"].n != 0L);
			}
			else
			{
				this.guide_automode = false;
			}
			if (json.HasField("field_position"))
			{
				// Field vectors are read with a 0.001 scale; each vector, defaults included, is
				// then passed through PocHelper.RoundV3 with 100.
				this.fieldPosition = LogicBattleRecorder.Vector3FromJson(json["field_position"], 0.001f);
			}
			else
			{
				this.fieldPosition = Vector3.zero;
			}
			this.fieldPosition = PocHelper.RoundV3(this.fieldPosition, 100f);
			if (json.HasField("field_size"))
			{
				this.fieldSize = LogicBattleRecorder.Vector3FromJson(json["field_size"], 0.001f);
			}
			else
			{
				// Default field extent used when no field_size key is given.
				this.fieldSize = new Vector3(10f, 4.5f, 20f);
			}
			this.fieldSize = PocHelper.RoundV3(this.fieldSize, 100f);
			if (json.HasField("field_forward"))
			{
				this.fieldForward = LogicBattleRecorder.Vector3FromJson(json["field_forward"], 0.001f);
			}
			else
			{
				this.fieldForward = Vector3.forward;
			}
			// Normalized after rounding so the stored forward has unit length even if rounding
			// changed its length.
			this.fieldForward = PocHelper.RoundV3(this.fieldForward, 100f).normalized;
		}
		catch (Exception e)
		{
			Log.E("read battle info error: {0}, {1}", new object[] { e.StackTrace, e.Message });
		}
	}

	public int mapid;

	public int fieldid;

	public int left_spawnid;

	public int right_spawnid;

	public string script_before_interlude;

	public string script_post_interlude;

	public string script_post_battle;

	public int[] dialog_before_interlude;

	public int[] dialog_post_interlude;

	public int[] dialog_post_battle;

	public string prefab_before_interlude;

	public string prefab_post_interlude;

	public string prefab_post_battle;

	public AutoInterludeInfo interlude;

	public BattleWinCondition winCondition;

	public int[] winConditionParams;

	public BattleLoseCondition loseCondition;

	public int[] loseConditionParams;

	public float maxTime;

	public string guide_script;

	public string sync_script;

	public bool guide_automode;

	public MapCameraConfig cameraConfig;

	public Vector3 fieldPosition;

	public Vector3 fieldSize;

	public Vector3 fieldForward;
}

[Serializable]
public class MapItemData
{
	public MapItemData(JSONObject mapJO, int inputId = 0)
	{
		try
		{
			// A positive inputId, passed by CreateMapItems, replaces the id field; zero or less
			// reads the id from the JSON.
			if (inputId > 0)
			{
				this.id = inputId;
			}
			else
			{
				this.id = (int)mapJO["id"].n;
			}
			this.levelname = mapJO["levelname"].str;
			if (mapJO.HasField("name"))
			{
				this.name = mapJO["name"].str;
			}
			else
			{
				this.name = string.Empty;
			}
			this.additionLevel = ((!mapJO.HasField("addlevel")) ? string.Empty : mapJO["addlevel"].str);
			if (!string.IsNullOrEmpty(this.additionLevel))
			{
				// The extra level's bundle defaults to its name plus .u3d and is set only when
				// addlevel is non-empty; otherwise additionLevelBundleName stays null.
				this.additionLevelBundleName = ((!mapJO.HasField("addlevelbundle")) ? (this.additionLevel + ".u3d") : mapJO["addlevelbundle"].str);
			}
			if (mapJO.HasField("rootname"))
			{
				this.rootname = mapJO["rootname"].str;
			}
			else
			{
				// Missing names derive from levelname. For levelname forest, rootname and lightmap
				// become forest, bundlename forest.u3d, triggername triggers_forest and the camera
				// config file camera_forest.bytes.
				this.rootname = this.levelname;
			}
			if (mapJO.HasField("bundlename"))
			{
				this.bundlename = mapJO["bundlename"].str;
			}
			else
			{
				this.bundlename = this.levelname + ".u3d";
			}
			if (mapJO.HasField("lightmap"))
			{
				this.lightmap = mapJO["lightmap"].str;
			}
			else
			{
				this.lightmap = this.levelname;
			}
			if (mapJO.HasField("lightmapcount"))
			{
				this.lightmapcount = (int)mapJO["lightmapcount"].n;
			}
			else
			{
				this.lightmapcount = 2;
			}
			if (mapJO.HasField("triggername"))
			{
				this.triggername = mapJO["triggername"].str;
			}
			else
			{
				this.triggername = "triggers_" + this.levelname;
			}
			string cfgName = string.Empty;
			if (mapJO.HasField("cameraconfig"))
			{
				cfgName = mapJO["cameraconfig"].str;
			}
			else
			{
				cfgName = "camera_" + this.levelname;
			}
			// Failures inside LoadCameraConfig are caught there and only leave cameraConfigs null,
			// so the rest of the map is still parsed.
			this.LoadCameraConfig(cfgName);
			if (mapJO.HasField("bgmusic"))
			{
				this.bgmusic = mapJO["bgmusic"].str;
			}
			else
			{
				this.bgmusic = string.Empty;
			}
			if (mapJO.HasField("preload"))
			{
				this.preloadname = mapJO["preload"].str;
			}
			else
			{
				this.preloadname = string.Empty;
			}
			if (mapJO.HasField("description"))
			{
				this.description = mapJO["description"].str;
			}
			else
			{
				this.description = string.Empty;
			}
			if (mapJO.HasField("scripts"))
			{
				int count = mapJO["scripts"].Count;
				this.scripts = new string[count];
				for (int i = 0; i < count; i++)
				{
					this.scripts[i] = mapJO["scripts"][i].str;
				}
			}
			if (mapJO.HasField("battle"))
			{
				int count = mapJO["battle"].Count;
				this.battles = new BattleInfo[count];
				for (int j = 0; j < count; j++)
				{
					// Each battle receives this map's final id, so maps expanded by CreateMapItems
					// each pass their own id to their battles.
					this.battles[j] = new BattleInfo(this.id, mapJO["battle"][j]);
				}
			}
			if (mapJO.HasField("maxhero"))
			{
				this.maxHeroCount = (int)mapJO["maxhero"].n;
			}
			else
			{
				this.maxHeroCount = 5;
			}
			if (mapJO.HasField("minhero"))
			{
				this.minHeroCount = (int)mapJO["minhero"].n;
			}
			else
			{
				this.minHeroCount = 1;
			}
			if (mapJO.HasField("assist"))
			{
				this.assistList = new int[mapJO["assist"].Count];
				for (int k = 0; k < this.assistList.Length; k++)
				{
					// Assist ids are stored as strings and parsed; a non-numeric entry throws,
					// which ends parsing through the catch below.
					this.assistList[k] = int.Parse(mapJO["assist"][k].str);
				}
			}
			// Assist units take team slots out of five: two assists cap maxHeroCount at 3 even if
			// maxhero is 5.
			if (this.assistList != null && this.maxHeroCount > 5 - this.assistList.Length)
			{
				this.maxHeroCount = 5 - this.assistList.Length;
			}
			// The minimum of one hero is enforced only when there are no assists; with assists, a
			// minimum of zero or less is kept.
			if (this.assistList == null || this.assistList.Length == 0)
			{
				if (this.minHeroCount <= 0)
				{
					this.minHeroCount = 1;
				}
			}
			if (mapJO.HasField("captain"))
			{
				this.assistCaptain = int.Parse(mapJO["captain"].str);
			}
			else
			{
				this.assistCaptain = 0;
			}
			// A captain that is not in the assist list is reset to 0; with no assist list, the
			// configured captain is kept.
			if (this.assistCaptain != 0 && this.assistList != null)
			{
				bool found = false;
				foreach (int assistId in this.assistList)
				{
					if (assistId == this.assistCaptain)
					{
						found = true;
						break;
					}
				}
				if (!found)
				{
					this.assistCaptain = 0;
				}
			}
			if (mapJO.HasField("startcamera"))
			{
				List<JSONObject> list = mapJO["startcamera"].list;
				// startcamera is a list of seven numbers. The position and the Euler angles are
				// stored multiplied by 100, so 150 becomes 1.5; the seventh number is the field of
				// view, unscaled.
				this.startCameraPosition = new Vector3(list[0].n / 100f, list[1].n / 100f, list[2].n / 100f);
				this.startCameraAngles = new Vector3(list[3].n / 100f, list[4].n / 100f, list[5].n / 100f);
				this.startCameraFov = list[6].n;
				this.hasStartCamera = true;
			}
			if (mapJO.HasField("script_win"))
			{
				this.script_win = mapJO["script_win"].str;
			}
			if (mapJO.HasField("script_failed"))
			{
				this.script_failed = mapJO["script_failed"].str;
			}
			if (mapJO.HasField("loadingtype"))
			{
				this.loadingType = (int)mapJO["loadingtype"].n;
			}
			else
			{
				this.loadingType = 0;
			}
			// Type 1 reads text and image and type 2 reads a prefab. The other type's fields, and
			// all three for any other value, stay null.
			if (this.loadingType == 1)
			{
				if (mapJO.HasField("loading_text"))
				{
					this.loadingText = mapJO["loading_text"].str;
				}
				else
				{
					this.loadingText = null;
				}
				if (mapJO.HasField("loading_img"))
				{
					this.loadingImage = mapJO["loading_img"].str;
				}
				else
				{
					this.loadingImage = null;
				}
			}
			else if (this.loadingType == 2)
			{
				if (mapJO.HasField("loading_prefab"))
				{
					this.loadingPrefab = mapJO["loading_prefab"].str;
				}
				else
				{
					this.loadingPrefab = null;
				}
			}
			if (mapJO.HasField("camera_group"))
			{
				this.cameraGroup = (int)mapJO["camera_group"].n;
			}
			else
			{
				this.cameraGroup = -1;
			}
			if (mapJO.HasField("gamemode"))
			{
				this.gameMode = (GameMode)((int)mapJO["gamemode"].n);
			}
			else
			{
				this.gameMode = GameMode.GameMode_Normal;
			}
			if (mapJO.HasField("win_act"))
			{
				this.win_act = (int)mapJO["win_act"].n;
			}
			else
			{
				this.win_act = 0;
			}
			if (mapJO.HasField("disable_abort"))
			{
				this.disableAbort = (mapJO["disable_abort"].n != 0L);
			}
			else
			{
				this.disableAbort = false;
			}
			if (mapJO.HasField("maxtime"))
			{
				// Cast to int first, so a fractional maxtime loses its fraction.
				this.maxTime = (int)mapJO["maxtime"].n;
			}
			else
			{
				this.maxTime = 0f;
			}
		}
		catch (Exception e)
		{
			// The whole JSON is logged with the error; the object keeps whatever fields were set
			// before the failure.
			Log.E("load map item failed: {0}, {1}", new object[]
			{
				e.StackTrace,
				e.Message
			});
			Log.E("json detail : {0}", new object[]
			{
				mapJO.ToString()
			});
		}
	}

	/// <summary>
	/// Returns null when there is no id field. An id array produces one map per id, each parsed
	/// from the same JSON with that id, so ids [101, 102] give two maps with identical settings and
	/// different ids.
	/// </summary>
	public static MapItemData[] CreateMapItems(JSONObject json)
	{
		if (!json.HasField("id"))
		{
			return null;
		}
		if (json["id"].type == JSONObject.Type.ARRAY)
		{
			int count = json["id"].Count;
			MapItemData[] maps = new MapItemData[count];
			for (int i = 0; i < count; i++)
			{
				maps[i] = new MapItemData(json, (int)json["id"][i].i);
			}
			return maps;
		}
		return new MapItemData[]
		{
			new MapItemData(json, 0)
		};
	}

	/// <summary>
	/// Reads the text asset cfgName.bytes from config as a JSON list with one entry per camera. A
	/// missing asset, or any exception, leaves cameraConfigs null.
	/// </summary>
	private void LoadCameraConfig(string cfgName)
	{
		try
		{
			string filename = cfgName + ".bytes";
			TextAsset textAsset = ResMgr.Instance.LoadTextAsset("config", filename);
			if (textAsset == null)
			{
				this.cameraConfigs = null;
			}
			else
			{
				JSONObject configs = new JSONObject(textAsset.text, -2, false, false);
				this.cameraConfigs = new MapCameraConfig[configs.list.Count];
				// The inactive temporary camera only turns the configured Euler angles into a
				// forward direction; it is destroyed after the loop.
				GameObject gameObject = new GameObject();
				gameObject.SetActive(false);
				Camera camera = gameObject.AddComponent<Camera>();
				for (int i = 0; i < configs.list.Count; i++)
				{
					JSONObject configJson = configs.list[i];
					MapCameraConfig mapCameraConfig = new MapCameraConfig();
					mapCameraConfig.id = (int)configJson["id"].n;
					mapCameraConfig.fov = float.Parse(configJson["fov"].str);
					if (configJson.HasField("max_focus_height"))
					{
						mapCameraConfig.maxFocusHeight = float.Parse(configJson["max_focus_height"].str);
					}
					if (configJson.HasField("max_focus_width"))
					{
						mapCameraConfig.maxFocusWidth = float.Parse(configJson["max_focus_width"].str);
					}
					if (configJson.HasField("lock_mode"))
					{
						if (configJson["lock_mode"].IsString)
						{
							mapCameraConfig.lockMode = int.Parse(configJson["lock_mode"].str);
						}
						else if (configJson["lock_mode"].IsNumber)
						{
							mapCameraConfig.lockMode = (int)configJson["lock_mode"].n;
						}
					}
					Vector3 position = this.ReadCameraVector3(configJson["position"]);
					Vector3 angles = this.ReadCameraVector3(configJson["angles"]);
					Vector3 fieldCenter = this.ReadCameraVector3(configJson["field_center"]);
					Vector3 fieldSize = this.ReadCameraVector3(configJson["field_size"]);
					Vector3 fieldForward = this.ReadCameraVector3(configJson["field_forward"]);
					Vector3 forwardAxis = fieldForward.normalized;
					Vector3 fieldUp = this.ReadCameraVector3(configJson["field_up"]);
					Vector3 upAxis = fieldUp.normalized;
					camera.transform.position = position;
					camera.transform.eulerAngles = angles;
					camera.fieldOfView = mapCameraConfig.fov;
					// The focus point lies on the field's up axis at 1 - size.y/2 from the centre,
					// so a field height of 4 puts it one unit below the centre.
					Vector3 focusPoint = fieldCenter + upAxis * (1f - fieldSize.y / 2f);
					Vector3 focusToCamera = position - focusPoint;
					Vector3 sideAxis = Vector3.Cross(forwardAxis, upAxis);
					Vector3 forward = camera.transform.forward;
					// Intersects the camera's forward ray with the plane through the focus point
					// whose normal is the side axis; rayDistance is the distance along the ray to
					// that plane.
					float rayDistance = (Vector3.Dot(sideAxis, focusPoint) - Vector3.Dot(sideAxis, position)) / Vector3.Dot(sideAxis, forward);
					Vector3 lookedAtPoint = position + rayDistance * forward;
					Vector3 lookedAtToCamera = position - lookedAtPoint;
					// The camera position relative to the looked-at point, expressed in field
					// axes: the negated side component, then the up component, then the forward
					// component.
					mapCameraConfig.offset = new Vector3(-Vector3.Dot(lookedAtToCamera, sideAxis), Vector3.Dot(lookedAtToCamera, upAxis), Vector3.Dot(lookedAtToCamera, forwardAxis));
					if (configJson.HasField("min_fov"))
					{
						mapCameraConfig.minFov = float.Parse(configJson["min_fov"].str);
					}
					if (configJson.HasField("max_fov"))
					{
						mapCameraConfig.maxFov = float.Parse(configJson["max_fov"].str);
					}
					if (configJson.HasField("margin_left"))
					{
						mapCameraConfig.leftMargin = float.Parse(configJson["margin_left"].str);
					}
					if (configJson.HasField("margin_right"))
					{
						mapCameraConfig.rightMargin = float.Parse(configJson["margin_right"].str);
					}
					if (configJson.HasField("margin_up"))
					{
						mapCameraConfig.upMargin = float.Parse(configJson["margin_up"].str);
					}
					if (configJson.HasField("margin_down"))
					{
						mapCameraConfig.downMargin = float.Parse(configJson["margin_down"].str);
					}
					if (configJson.HasField("shake"))
					{
						// Shake and the skill camera are enabled only when the value is exactly 1.
						mapCameraConfig.enableShake = (configJson["shake"].n == 1L);
					}
					if (configJson.HasField("skill_camera"))
					{
						mapCameraConfig.enableSkillCamera = (configJson["skill_camera"].n == 1L);
					}
					mapCameraConfig.defautPosition = position;
					mapCameraConfig.hasDefaultPosition = true;
					this.cameraConfigs[i] = mapCameraConfig;
				}
				UnityEngineExtends.DestroyImmediate(gameObject);
			}
		}
		catch (Exception)
		{
			this.cameraConfigs = null;
		}
	}

	private Vector3 ReadCameraVector3(JSONObject json)
	{
		// Expects at least three string elements, each parsed with float.Parse; any other form
		// throws into the catch in LoadCameraConfig.
		return new Vector3(float.Parse(json[0].str), float.Parse(json[1].str), float.Parse(json[2].str));
	}

	public int id;

	public string name;

	public string bundlename;

	public string levelname;

	public string additionLevel;

	public string additionLevelBundleName;

	public string rootname;

	public string lightmap;

	public int lightmapcount;

	public string triggername;

	public string preloadname;

	public string description;

	public string bgmusic;

	public string[] scripts;

	public BattleInfo[] battles;

	public int maxHeroCount;

	public int minHeroCount;

	public int[] assistList;

	public int assistCaptain;

	public bool hasStartCamera;

	public Vector3 startCameraPosition = Vector3.zero;

	public Vector3 startCameraAngles = Vector3.zero;

	public float startCameraFov;

	public string script_win;

	public string script_failed;

	public int loadingType;

	public string loadingText;

	public string loadingImage;

	public string loadingPrefab;

	public MapCameraConfig[] cameraConfigs;

	public int maxGroupId;

	/// <summary>
	/// -1 means no camera group was configured.
	/// </summary>
	public int cameraGroup = -1;

	public GameMode gameMode;

	public int win_act;

	public bool disableAbort;

	public float maxTime;
}
