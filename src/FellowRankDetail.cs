/*
 * Builds and shows the detail page for one ranked fellow. FellowRankDetailData turns a
 * ProtoFellowSummary reply into display values, looking up names and icons in the data tables, and
 * builds a PlayerActor from level, star, quality, potentials and equipment so final attributes can
 * be read through GetAttr. FellowRankDetail draws that data when DetailData is assigned, wiring
 * equipment and skill buttons through basepage. Its 3D hero view appears only after both the hero
 * show object and the hero prefab have arrived, in either order, and OnDestroy undoes the camera
 * and flag changes made for it.
 */
using UnityEngine;
using UnityEngine.UI;

public class FellowRankDetailData
{
	public int fellowId;
	public string name;
	public int quality;

	public string kindIcon;

	public string treasureIcon;
	public string treasureFrameIcon;

	/// <summary>
	/// Six equipment slots indexed by table position minus one, and four skill slots in a fixed
	/// display order.
	/// </summary>
	public RankWeaponInfo[] weapons = new RankWeaponInfo[6];
	public RankSkillInfo[] skills = new RankSkillInfo[4];

	public FellowRankDetailData(ProtoFellowSummary response)
	{
		fellowId = response.base_info.fellow_id;
		quality = response.base_info.quality;

		RoleTable roleTableItem = DataTableMgr.Instance.GetRoleTable(fellowId);
		if (roleTableItem != null)
		{
			name = roleTableItem.Name;

			// GetMark maps FellowABS 1 to 5 to a mark, e.g. 3 gives kindIcon Fellow_S+; any other
			// value leaves the kind icon empty.
			string fellowMark = GetMark(roleTableItem.FellowABS);
			if (string.IsNullOrEmpty(fellowMark))
			{
				kindIcon = string.Empty;
			}
			else
			{
				kindIcon = "Fellow_" + fellowMark;
			}

			// Slots 0 to 3 read SskillID, SkillID, AutoSkill03 and AutoSkill04; a zero id leaves
			// the slot's name empty, which hides that slot on the page.
			for (int i = 0; i < skills.Length; ++i)
			{
				skills[i].skillIdx = i;

				int skillId = 0;
				if (i == 0)
				{
					skillId = roleTableItem.SskillID;
				}
				else if (i == 1)
				{
					skillId = roleTableItem.SkillID;
				}
				else if (i == 2)
				{
					skillId = roleTableItem.AutoSkill03;
				}
				else if (i == 3)
				{
					skillId = roleTableItem.AutoSkill04;
				}

				if (skillId == 0)
				{
					skills[i].name = string.Empty;
					skills[i].icon = string.Empty;
					continue;
				}

				// Reply levels use another order, mapped through SkillLevelIndices: slot 0 reads
				// levels[3], slot 3 reads levels[0].
				skills[i].level = response.skill_info.levels[SkillLevelIndices[i]];

				RoleSkillTable skillData = DataTableMgr.Instance.GetRoleSkillTable(skillId);
				if (skillData != null)
				{
					skills[i].name = skillData.SkillName;
					skills[i].icon = skillData.SkillIcon;
					skills[i].isMultyTarget = skillData.TargetNum > 1;
					skills[i].desc = skillData.SkillDesc;
				}

				SkillBaseTable skillBaseItem = DataTableMgr.Instance.GetSkillBaseTable(skillId);
				if (skillBaseItem != null && skillBaseItem.Items.Count > 0)
				{
					// The damage type is taken from the first skill base entry only.
					skills[i].damageType = skillBaseItem.Items[0].AttackType;
				}
			}
		}

		// Only the first treasure is shown. With star 0 its icon comes from the item table,
		// otherwise from the role treasure entry for that star; a missing entry leaves
		// treasureIcon unset, which the page shows as no treasure.
		if (response.treasure_li.Length > 0)
		{
			int treasureId = response.treasure_li[0].treasure_id;
			int star = response.treasure_li[0].star;
			// This local quality is the treasure's; the fellow's quality field is the one passed
			// to SetAttribute below.
			int quality = response.treasure_li[0].quality;

			if (star == 0)
			{
				ItemTable treasure = DataTableMgr.Instance.GetItemTable(treasureId);
				if (treasure != null)
				{
					treasureIcon = treasure.Icon;
				}
			}
			else
			{
				RoleTreasureTable roleTreasure = DataTableMgr.Instance.GetRoleTreasureTable(treasureId);
				if (roleTreasure != null)
				{
					RoleTreasureTable.stRoleTreasureParam data;
					if (roleTreasure.data.TryGetValue(star, out data))
					{
						treasureIcon = data.Icon;
					}
				}
			}
			// Treasure quality 5 or higher selects FrameCircle02, anything lower FrameCircle01.
			treasureFrameIcon = "FrameCircle0" + (quality >= 5 ? 2 : 1);
		}
		else
		{
			treasureIcon = string.Empty;
			treasureFrameIcon = string.Empty;
		}
			
		// All slots are cleared first so positions without equipment show as empty.
		for (int i = 0; i < weapons.Length; ++i)
		{
			weapons[i].icon = string.Empty;
			weapons[i].quality = 0;
            weapons[i].level = 0;
		}
			
		int[] equipIds = new int[response.equip_li.Length];
		int[] equipLevels = new int[response.equip_li.Length];

		// Each equip fills slot Pos - 1 when Pos is 1 to 6, e.g. Pos 3 goes to weapons[2]; every
		// equip, placed or not, is also collected for the attribute calculation.
		for (int i = 0; i < response.equip_li.Length; ++i)
		{
			int equipId = response.equip_li[i].equip_id;
            int pos = DataTableMgr.Instance.GetEquipTable(equipId).Pos;

			if (pos >= 1 && pos <= weapons.Length)
			{
				ItemTable item = DataTableMgr.Instance.GetItemTable(equipId);
				if (item != null)
				{
					weapons[pos - 1].icon = item.Icon;
					weapons[pos - 1].quality = item.Quality;
				}
                // Id and level are set even without an item table entry; the icon then stays empty
                // and the slot shows as unequipped.
                weapons[pos - 1].weaponId = equipId;
                weapons[pos - 1].level = response.equip_li[i].equip_level;
			}

			equipIds[i] = equipId;
			equipLevels[i] = response.equip_li[i].equip_level;
		}

		// Attributes are rebuilt here: potentials are applied first, then SetAttribute combines
		// level, star, the fellow's quality, potentials and equipment, with an empty int array.
		playerActor = PlayerActor.CreatePlayerActor(fellowId, response.base_info.level);

		RolePotentialData potentialAttrs = new RolePotentialData(playerActor);
		for (int i = 0; i < response.potential_li.Length; ++i)
		{
			potentialAttrs.SetAttr(response.potential_li[i].potential_attr, response.potential_li[i].potential_value);
		}

		playerActor.SetAttribute(response.base_info.level, response.base_info.star, quality, new int[0], potentialAttrs, equipIds, equipLevels);
	}

	public int GetAttr(int attr)
	{
		if (playerActor != null)
		{
			// Values are rounded to the nearest integer for display; without an actor the result
			// is 0.
			return Mathf.RoundToInt(playerActor.GetAttr(attr));
		}
		return 0;
	}

	private string GetMark(int type)
	{
		string retMark = string.Empty;
		switch (type)
		{
		case 1:
			retMark = "A";
			break;
		case 2:
			retMark = "S";
			break;
		case 3:
			retMark = "S+";
			break;
		case 4:
			retMark = "SS";
			break;
		case 5:
			retMark = "SS+";
			break;		
		}

		return retMark;
	}

	private PlayerActor playerActor;
	private static string[] SkillShowOrder = { "SskillID", "SkillID", "AutoSkill03", "AutoSkill04" };
	/// <summary>
	/// Reply skill-level position for each display slot.
	/// </summary>
	private static int[] SkillLevelIndices = { 3, 1, 2, 0 };
}

public class FellowRankDetail : MonoBehaviour
{
	private FellowRankDetailData data;

	void Start()
	{
	}

	/// <summary>
	/// Assigning redraws the whole page at once, so basepage must already be set for the button
	/// bindings.
	/// </summary>
	public FellowRankDetailData DetailData
	{
		get
		{
			return data;
		}
		set
		{
			data = value;
			ValidateData();
		}
	}
	private void ValidateData()
	{
		UIUtility.FillImage(transform, "GrpLeft/GrpInfo/GrpKind0/Image", ResMgr.Instance.LoadSprite("res/atlas_common", data.kindIcon));
		UIUtility.FillText(transform, "GrpLeft/GrpInfo/GrpName/Text", UIUtility.GetQualityName(data.name, data.quality));
		if (string.IsNullOrEmpty(data.treasureIcon))
		{
			UIUtility.SetVisible(transform, "GrpLeft/Treasure/GrpNoHave", true);
			UIUtility.SetVisible(transform, "GrpLeft/Treasure/GrpHave", false);
		}
		else
		{
			UIUtility.SetVisible(transform, "GrpLeft/Treasure/GrpNoHave", false);
			UIUtility.SetVisible(transform, "GrpLeft/Treasure/GrpHave", true);
			UIUtility.FillImage(transform, "GrpLeft/Treasure/GrpHave/ImgMask/ImgSkill", ResMgr.Instance.LoadSprite("ui/comm/itemlib", data.treasureIcon));
            if (!string.IsNullOrEmpty(data.treasureFrameIcon))
            {
                UIUtility.FillImage(transform, "GrpLeft/Treasure/GrpHave/ImgFrame", ResMgr.Instance.LoadSprite("ui/comm/framelib", data.treasureFrameIcon));
            }
        }

		// ShowAttrs gives the attribute ids for rows Item0 to Item4, in that order.
		for (int i = 0; i < ShowAttrs.Length; ++i)
		{
			UIUtility.FillText(transform, "GrpRight/GrpAttribute/Item" + i + "/LblName", PlayerActorUtil.GetAttrName(ShowAttrs[i]));
			UIUtility.FillText(transform, "GrpRight/GrpAttribute/Item" + i + "/LblValue", data.GetAttr(ShowAttrs[i]).ToString());
		}
			
        for (int i = 0; i < data.weapons.Length; ++i)
		{
			// An empty icon marks an empty slot: ImgNo is shown instead of the equipment image.
			if (string.IsNullOrEmpty(data.weapons[i].icon))
			{
				UIUtility.SetVisible(transform, "GrpRight/GrpEquipment/Equip" + i + "/ImgNo", true);
				UIUtility.SetVisible(transform, "GrpRight/GrpEquipment/Equip" + i + "/ImgEquipment", false);
			}
			else
			{
				UIUtility.SetVisible(transform, "GrpRight/GrpEquipment/Equip" + i + "/ImgNo", false);
				Transform tmpEquip = UIUtility.SetVisible(transform, "GrpRight/GrpEquipment/Equip" + i + "/ImgEquipment", true);
				if (tmpEquip != null)
				{
					Image img = tmpEquip.GetComponent<Image>();
					if (img != null)
					{
						// The image must receive raycasts and a Button is added when missing, so
						// the equipment can be clicked for item details.
						img.raycastTarget = true;
                    }

					Button b = tmpEquip.GetComponent<Button>();
					if (b == null)
					{
						b = tmpEquip.gameObject.AddComponent<Button>();
					}

                    // Copied into a local so each closure keeps its own slot's id rather than the
                    // shared loop variable.
                    int itemID = data.weapons[i].weaponId;
					basepage.AddButtonEventListener(b, (Button btn) => OnCilckShowItemInfo(btn, itemID));

                    UIUtility.FillImage(tmpEquip, null, ResMgr.Instance.LoadSprite("ui/comm/equiplib", data.weapons[i].icon));
					UIUtility.FillImage(tmpEquip, "ImgFrame", ResMgr.Instance.LoadSprite("ui/comm/framelib", "border_item_" + data.weapons[i].quality));
                    UIUtility.FillText(tmpEquip, "LblNumberLevel", data.weapons[i].level.ToString());
				}
			}
		}

		for (int i = 0; i < data.skills.Length; ++i)
		{
			if (string.IsNullOrEmpty(data.skills[i].name))
			{
				UIUtility.SetVisible(transform, "GrpRight/GrpSkill/Skill" + i, false);
			}
			else
			{
				Transform tmpSkill = UIUtility.SetVisible(transform, "GrpRight/GrpSkill/Skill" + i, true);
				if (tmpSkill != null)
				{
					// Level 0 shows the MSG_NO_ACTIVE text instead of a label such as LV5.
					UIUtility.FillText(tmpSkill, "LblLevel", (data.skills[i].level != 0) ? "LV" + data.skills[i].level : KeywordsMgr.T("MSG_NO_ACTIVE"));
					UIUtility.FillImage(tmpSkill, "ImgMask/ImgSkill", ResMgr.Instance.LoadSprite("ui/comm/skilllib", data.skills[i].icon));
					// Per-iteration copy so each skill button opens its own slot.
					int idx = i;
					basepage.SetButtonEventListener(tmpSkill.GetComponent<Button>(), () => OnClickSkill(idx));
				}
			}
		}

		// The hero view stays hidden here; ShowHero builds it once this load and OnHeroShowReady
		// have both delivered.
		UIUtility.SetVisible(transform, "GrpLeft/HeroShow", false);
		PlayerActorExtend.LoadHeroShowByID(data.fellowId, OnHeroPrefabReady);
	}

    void OnCilckShowItemInfo(Button btn,int id)
    {   
        UIMessage.Instance.ShowDetailInfoByID(id, btn.gameObject.GetComponent<RectTransform>());
    }

	private void OnClickSkill(int idx)
	{
		if (popupSkillInfo != null && idx >= 0 && idx < data.skills.Length)
		{
			Transform tmpSkill = base.transform.Find("GrpRight/GrpSkill/Skill" + idx);
			if (tmpSkill != null)
			{
				// Places the popup 150 units above the clicked skill, converted into the popup
				// parent's local space.
				popupSkillInfo.transform.localPosition = popupSkillInfo.transform.parent.InverseTransformPoint(tmpSkill.position)
					+ new Vector3(0, 150, 0);
			}

			popupSkillInfo.ValidateData(data.skills[idx]);
			popupSkillInfo.gameObject.SetActive(true);
		}
	}

	public PopupSkillInfo popupSkillInfo;
	public UIBasePage basepage;

	private Transform heroShow;
	private Transform heroPrefab;

	public void OnHeroShowReady(Transform heroShow)
	{
		this.heroShow = heroShow;
		ShowHero();
	}

	/// <summary>
	/// Needs both heroShow and heroPrefab, so both arrival callbacks call it and only the second
	/// does the work. The original show camera is deactivated and a clone at the same local pose
	/// renders instead, so the settings below apply only to the clone.
	/// </summary>
	private void ShowHero()
	{
		if (heroShow != null && heroPrefab != null)
		{
			heroShowCamera = UIUtility.GetComponentByPath<Camera>(heroShow.gameObject, "Show/Camera");
			grpLeft = UIUtility.GetComponentByPath<RectTransform>(gameObject, "GrpLeft");
			uiCamera = UIUtility.GetComponentByPath<Camera>(UIManager.Instance.gameObject, "UICamera");
			if (heroShowCamera == null || grpLeft == null || uiCamera == null)
			{
				return;
			}

			UIGameObjectPool.EnableHeroShowShadow = false;

			heroShowCamera.gameObject.SetActive(false);
			GameObject cameraObj = GameObject.Instantiate(heroShowCamera.gameObject);
			cameraObj.transform.SetParent(heroShowCamera.transform.parent);
			cameraObj.transform.localPosition = heroShowCamera.transform.localPosition;
			cameraObj.transform.localEulerAngles = heroShowCamera.transform.localEulerAngles;
			heroShowCamera = cameraObj.GetComponent<Camera>();
			heroShowCamera.gameObject.SetActive(true);

			// The clone draws only into GrpLeft's screen rectangle, at depth 100 and clearing
			// depth only, so the hero appears over what lower-depth cameras drew there.
			heroShowCamera.rect = UIUtility.ConvertRectTransformRectToViewRect(uiCamera, grpLeft);
			heroShowCamera.depth = 100;
			heroShowCamera.fieldOfView = 35;
			heroShowCamera.clearFlags = CameraClearFlags.Depth;

			UIUtility.SetVisible(heroShow, "Show/BGCamera", false);
			UIUtility.SetVisible(heroShow, "Show/Hero_platform", false);
			UIUtility.SetVisible(heroShow, "Show", true);
			UIUtility.SetVisible(heroShow, "Show/Light", true);

			// The prefab moves under Show to its origin and is then rotated by AvatarSizeData
			// according to its name.
			heroPrefab.SetParent(heroShow.Find("Show"));
			heroPrefab.gameObject.SetActive(true);
			heroPrefab.localPosition = Vector3.zero;

			AvatarSizeData.Instance.SetAvatarRotation(heroPrefab.name, heroPrefab.gameObject);
			UIGameObjectPool.VisibleHeroShow = true;
		}
	}

	private void OnHeroPrefabReady(GameObject go)
	{
		if (go != null)
		{
			heroPrefab = go.transform;
			ShowHero();
		}
	}

	void OnDestroy()
	{
		// Reverses ShowHero: the hero and cloned camera are destroyed, the original Show/Camera is
		// reactivated and the pool flags are restored, then unused assets are released.
		if (heroPrefab != null)
		{
			UnityEngineExtends.Destroy(heroPrefab.gameObject);
		}

		if (heroShow != null)
		{
			UIGameObjectPool.VisibleHeroShow = false;

			if (heroShowCamera != null)
			{
				UnityEngineExtends.Destroy(heroShowCamera.gameObject);
			}
			heroShowCamera = UIUtility.GetComponentByPath<Camera>(heroShow.gameObject, "Show/Camera");
			heroShowCamera.gameObject.SetActive(true);

			heroShowCamera = null;
			heroShow = null;

			UIGameObjectPool.EnableHeroShowShadow = true;
		}
		ResMgr.Instance.UnloadUnusedAssets();
	}

	void Update()
	{
		if (grpLeft != null && uiCamera != null && heroShowCamera != null)
		{
			// While a UIMessage is showing the hero camera is off; otherwise its viewport is
			// recomputed every frame so it tracks GrpLeft's layout.
			if(UIMessage.Instance.BShowing)
			{
				heroShowCamera.enabled = false;
			}
			else
			{
				heroShowCamera.enabled = true;
				heroShowCamera.rect = UIUtility.ConvertRectTransformRectToViewRect(uiCamera, grpLeft);
			}
		}
	}

	private static int[] ShowAttrs = { 4, 5, 7, 6, 8 };
	private RectTransform grpLeft;
	private Camera uiCamera;
	private Camera heroShowCamera;
}

/// <summary>
/// Plain data for one fight ranking row: rank, character id, fighting value, level, VIP level,
/// portrait icon id and name.
/// </summary>
public class FightRankItem
{
	public int rankValue;
	public int characterid;
	public int fightingValue;
	public int level;
	public int vipLevel;
	public int iconId;
	public string name;
}
