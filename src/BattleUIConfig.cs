/*
 * Holds skill display data edited in the inspector, and the first time a sprite is asked for,
 * loads a shared map from skill function type to sprite out of a base64 binary config.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;

[Serializable]
public class BattleSkillUIData {
	public int id;
	public Sprite nameSprite;
	public Color nameColor;
	public float playNameTime = 3.0f;
}

public class BattleUIConfig : MonoBehaviour {
	private static Dictionary<SkillFunctionType, Sprite> skillFunctionTypeSpriteMap;

	public List<BattleSkillUIData> skillUIData = new List<BattleSkillUIData>();
	public List<BuffUIFlagCfg> buffFlags = new List<BuffUIFlagCfg>();

	/// <summary>
	/// The map is static and built once from a count followed by pairs of integer type and asset
	/// name; an empty name maps to null. If the asset is missing nothing is cached, so the next
	/// call tries again, and a repeated type makes Dictionary.Add throw.
	/// </summary>
	public static Sprite GetSpriteOfFunctionType(SkillFunctionType functionType) {
		if (skillFunctionTypeSpriteMap == null) {
			var asset = ResMgr.Instance.LoadTextAsset("config", "skill_function_type_sprite.bin.bytes");
			if (asset == null) {
				return null;
			}

			var ms = new MemoryStream(Convert.FromBase64String(asset.text));
			int spriteCount = TableBase.ReadVariant(ms);
			skillFunctionTypeSpriteMap = new Dictionary<SkillFunctionType, Sprite>(spriteCount);
			for (int i = 0; i < spriteCount; i++) {
				var skillType = (SkillFunctionType)TableBase.ReadInteger(ms);
				var assetName = TableBase.ReadString(ms);
				if (string.IsNullOrEmpty(assetName)) {
					skillFunctionTypeSpriteMap.Add(skillType, null);
				} else {
					skillFunctionTypeSpriteMap.Add(skillType, ResMgr.Instance.LoadSprite("res/atlas_battle", assetName));
				}
			}
		}
		if (skillFunctionTypeSpriteMap.ContainsKey(functionType)) {
			return skillFunctionTypeSpriteMap[functionType];
		} else {
			return null;
		}
	}

	// Use this for initialization
	void Start () {
	}

	/// <summary>
	/// Linear search that returns the first entry with this id, or null.
	/// </summary>
	public BattleSkillUIData GetBattleSkillUIData(int id) {
		foreach(var info in skillUIData) {
			if (info.id == id) {
				return info;
			}
		}
		return null;
	}
}
