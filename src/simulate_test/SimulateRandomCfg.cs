/*
 * Holds the settings for randomized simulation battles as one shared instance, filled once from a
 * JSON text asset. Load reads pools of role, equip, gem, badge and ship ids along with min/max
 * pairs for levels, stars, quality and counts. It then splits the role pool by character type into
 * defensive, ranged and exclusion lists. Most loaded values sit in properties with private
 * setters, so Load is the only writer in this class; SceneId and DungeonId stay publicly settable
 * and can be replaced by the static test ids. Two lookups, exclusive equip group per role and
 * relation gem per role, build their dictionaries from the data tables on first use and answer 0
 * when a role has no entry.
 */
using System.Collections.Generic;
using UnityEngine;



namespace simulate_test
{

    class SimulateRandomCfg
    {
        /// <summary>
        /// Set only when equip_refine_level_range is present in the config; otherwise both keep 0.
        /// </summary>
        public int MinRefineCount = 0;      // 随机锻造的强化level
        public int MaxRefineCount = 0;
        public int MainShipId = 0;          // 主战机体Id

        /// <summary>
        /// Rebuilt by Load from RoleIds by character type (1 for defensive, 2 for ranged); these
        /// stay null until Load reaches that step.
        /// </summary>
        public int[] DefRoleIds = null;     // 防守英雄选择池id集合
        public int[] RecRoleIds = null;     // 远程英雄选择池id集合
        /// <summary>
        /// Each except list keeps the order and any duplicates of RoleIds. A role whose table row
        /// is missing, or whose type is neither 1 nor 2, appears in all three.
        /// </summary>
        public int[] RoldIdsExceptDef = null;   // 排除防守英雄
        public int[] RoldIdsExceptRec = null;   // 排除远程英雄
        public int[] RoldIdsExceptDefRec = null;   // 排除防守和远程英雄

        public bool EquipSpecifyFirst = false;    // 是否英雄专属装备优先
        public bool RelationGemFirst = false;     // 是否相总宝石优先
        /// <summary>
        /// 5 is the value kept when def_actor_count_range or rec_actor_count_range is absent; the
        /// matching minimums then stay 0.
        /// </summary>
        public int MaxDefActorCount = 5;          // 最多防守英雄个数
        public int MaxRecActorCount = 5;          // 最多远程英雄个数
        public int MinDefActorCount;
        public int MinRecActorCount;

        /// <summary>
        /// Load resets both to 0 when adjutant_slot_level_range is absent.
        /// </summary>
        public int MinAdjutantSlotLevel;    // 副官栏最低激活等级
        public int MaxAdjutantSlotLevel;    // 副官栏最高激活等级

        /// <summary>
        /// A nonzero value replaces the battle_scene entry at the end of Load, so it must be
        /// assigned before Load runs. The value 0 means no override.
        /// </summary>
        public static int running_test_scene_id = 0;
        public static int running_test_dungeon_id = 0;

        const string cfg_file = "simulate_cfg";
        /// <summary>
        /// Created on the first access of Instance; Load must still be called on it before the
        /// properties hold config values.
        /// </summary>
        private static SimulateRandomCfg mInstance;
        public static SimulateRandomCfg Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new SimulateRandomCfg();
                }
                return mInstance;
            }
        }

        /// <summary>
        /// Set only after every step of Load completes. A failed Load leaves it false, so a later
        /// call tries again, but values assigned before the failure stay in place.
        /// </summary>
        private bool mLoaded = false;
        /// <summary>
        /// Returns true only for the call that loads successfully. A repeat call after success
        /// returns false without reading anything, the same result as a failure, so the return
        /// value alone does not tell those two cases apart.
        /// </summary>
        public bool Load()
        {
            if (mLoaded)
            {
                return false;
            }

            try
            {
                // The asset name is cfg_file plus ".bytes", read from the "config" group as text
                // and parsed as JSON.
                TextAsset ta = ResMgr.Instance.LoadTextAsset("config", cfg_file + ".bytes");
                JSONObject jo = new JSONObject(ta.text);

                // Keys from here through team_count are read without a HasField check, unlike the
                // optional keys further down.
                RoleIds = new int[jo["role_id_pool"].Count];
                for (int i = 0; i < RoleIds.Length; i++)
                {
                    RoleIds[i] = jo["role_id_pool"][i].i;
                }
                // Range arrays are read as [min, max]; for example, level_range [1, 60] gives
                // MinRoleLevel 1 and MaxRoleLevel 60.
                MaxRoleLevel = jo["level_range"][1].i;
                MinRoleLevel = jo["level_range"][0].i;
                MaxRoleStar = jo["star_range"][1].i;
                MinRoleStar = jo["star_range"][0].i;
                MaxRoleQuality = jo["quality_range"][1].i;
                MinRoleQuality = jo["quality_range"][0].i;

                EquipGroups = new int[jo["equip_group_pool"].Count];
                for (int i = 0; i < EquipGroups.Length; i++)
                {
                    EquipGroups[i] = jo["equip_group_pool"][i].i;
                }
                MaxEquipLevel = jo["equip_level_range"][1].i;
                MinEquipLevel = jo["equip_level_range"][0].i;

                GemIds = new int[jo["gem_pool"].Count];
                for (int i = 0; i < GemIds.Length; i++)
                {
                    GemIds[i] = jo["gem_pool"][i].i;
                }
                MaxGemLevel = jo["gem_level_range"][1].i;
                MinGemLevel = jo["gem_level_range"][0].i;

                MaxRelationRoleCount = jo["relation_role_count_range"][1].i;
                MinRelationRoleCount = jo["relation_role_count_range"][0].i;

                BadgeIds = new int[jo["badge_id_pool"].Count];
                for (int i = 0; i < BadgeIds.Length; i++)
                {
                    BadgeIds[i] = jo["badge_id_pool"][i].i;
                }
                MaxBadgeLevel = jo["badge_level_range"][1].i;
                MinBadgeLevel = jo["badge_level_range"][0].i;
                BadgeEnchantIds = new int[jo["badge_enchant_pool"].Count];
                for (int i = 0; i < BadgeEnchantIds.Length; i++)
                {
                    BadgeEnchantIds[i] = jo["badge_enchant_pool"][i].i;
                }

                MaxShipCount = jo["ship_count_range"][1].i;
                MinShipCount = jo["ship_count_range"][0].i;
                ShipIds = new int[jo["ship_id_pool"].Count];
                for (int i = 0; i < ShipIds.Length; i++)
                {
                    ShipIds[i] = jo["ship_id_pool"][i].i;
                }
                MaxShipLevel = jo["ship_level_range"][1].i;
                MinShipLevel = jo["ship_level_range"][0].i;
                MaxShipPartLevel = jo["ship_part_level_range"][1].i;
                MinShipPartLevel = jo["ship_part_level_range"][0].i;

                // battle_scene holds the scene id and then the dungeon id in one array; it is not
                // a min/max pair.
                SceneId = jo["battle_scene"][0].i;
                DungeonId = jo["battle_scene"][1].i;

                // Each flag is a one-element array. Only the value 1 turns a flag on, so 2 or -1
                // read as false.
                EnableRandomEquipRefine = jo["enable_random_equip_refine"][0].i == 1;
                EnableRandomGemBless = jo["enable_random_gem_bless"][0].i == 1;
                EnableRandomPotential = jo["enable_random_potential"][0].i == 1;

                MinSkill1Level = jo["skill1_level_range"][0].i;
                MaxSkill1Level = jo["skill1_level_range"][1].i;
                MinSkill2Level = jo["skill2_level_range"][0].i;
                MaxSkill2Level = jo["skill2_level_range"][1].i;
                MinSkill3Level = jo["skill3_level_range"][0].i;
                MaxSkill3Level = jo["skill3_level_range"][1].i;
                MinSkill4Level = jo["skill4_level_range"][0].i;
                MaxSkill4Level = jo["skill4_level_range"][1].i;

                SimulateOutFile = jo["out_file"][0].str;
                SimulateOutInterval = jo["out_interval"][0].i;
                // The interval has a floor of 5: a configured 3 becomes 5, while 10 stays 10.
                if (SimulateOutInterval < 5)
                {
                    SimulateOutInterval = 5;
                }

                RandTeamCount = jo["team_count"][0].i;

                // Without captain_set, CaptainSet keeps whatever it held before, which is null on
                // a first Load.
                if (jo.HasField("captain_set"))
                {
                    CaptainSet = new int[jo["captain_set"].Count];
                    for (int i = 0; i < CaptainSet.Length; i++)
                    {
                        CaptainSet[i] = jo["captain_set"][i].i;
                    }
                }

                // When their key is absent, these three optional flags are forced to false. The
                // flags further down instead keep their field defaults.
                if (jo.HasField("all_compose"))
                {
                    AllTeamCompose = jo["all_compose"][0].i == 1;
                }
                else
                {
                    AllTeamCompose = false;
                }

                if (jo.HasField("not_same_captain_first"))
                {
                    NotSameCaptainFirst = jo["not_same_captain_first"][0].i == 1;
                }
                else
                {
                    NotSameCaptainFirst = false;
                }

                if (jo.HasField("captain_match"))
                {
                    CaptainMatch = jo["captain_match"][0].i == 1;
                }
                else
                {
                    CaptainMatch = false;
                }

                // When equip_break_level is absent, both break levels stay 0.
                if (jo.HasField("equip_break_level"))
                {
                    MinEquipBreakLevel = jo["equip_break_level"][0].i;
                    MaxEquipBreakLevel = jo["equip_break_level"][1].i;
                }
                // 装备强化额外属性
                if (jo.HasField("equip_buffs"))
                {
                    // EquipBuffs stays null when equip_buffs is absent.
                    EquipBuffs = new int[jo["equip_buffs"].Count];
                    for (int i = 0; i < EquipBuffs.Length; i++)
                    {
                        EquipBuffs[i] = jo["equip_buffs"][i].i;
                    }
                }
                if (jo.HasField("equip_refine_level_range"))
                {
                    MinRefineCount = jo["equip_refine_level_range"][0].i;
                    MaxRefineCount = jo["equip_refine_level_range"][1].i;
                }
                if (jo.HasField("equip_secify_first"))
                {
                    EquipSpecifyFirst = jo["equip_secify_first"][0].i == 1;
                }
                if (jo.HasField("relation_gem_first"))
                {
                    RelationGemFirst = jo["relation_gem_first"][0].i == 1;
                }
                if (jo.HasField("main_ship_id"))
                {
                    MainShipId = jo["main_ship_id"][0].i;
                }
                if (jo.HasField("def_actor_count_range"))
                {
                    MinDefActorCount = jo["def_actor_count_range"][0].i;
                    MaxDefActorCount = jo["def_actor_count_range"][1].i;
                }
                if (jo.HasField("rec_actor_count_range"))
                {
                    MinRecActorCount = jo["rec_actor_count_range"][0].i;
                    MaxRecActorCount = jo["rec_actor_count_range"][1].i;
                }
                if (jo.HasField("adjutant_slot_level_range"))
                {
                    MinAdjutantSlotLevel = jo["adjutant_slot_level_range"][0].i;
                    MaxAdjutantSlotLevel = jo["adjutant_slot_level_range"][1].i;
                }
                else
                {
                    MinAdjutantSlotLevel = 0;
                    MaxAdjutantSlotLevel = 0;
                }

                // Classification reads each role's row through DataTableMgr. Type 1 goes to the
                // defensive pool, type 2 to the ranged pool, and a role with no row or any other
                // type goes to neither.
                List<int> defroles = new List<int>();
                List<int> recroles = new List<int>();
                for (int i = 0; i < RoleIds.Length; i++)
                {
                    RoleTable role = DataTableMgr.Instance.GetRoleTable(RoleIds[i]);
                    if (role != null && role.CharacterType == 1)
                    {
                        defroles.Add(RoleIds[i]);
                    }
                    else if (role != null && role.CharacterType == 2)
                    {
                        recroles.Add(RoleIds[i]);
                    }
                }
                DefRoleIds = defroles.ToArray();
                RecRoleIds = recroles.ToArray();

                List<int> listExceptDef = new List<int>();
                List<int> listExceptRec = new List<int>();
                List<int> listExceptDefRec = new List<int>();
                // Example: a pool [10, 20, 30] with types 1, 2 and 3 gives DefRoleIds [10],
                // RecRoleIds [20], RoldIdsExceptDef [20, 30], RoldIdsExceptRec [10, 30] and
                // RoldIdsExceptDefRec [30].
                for (int i = 0; i < RoleIds.Length; i++)
                {
                    int roleId = RoleIds[i];
                    if (!defroles.Contains(roleId))
                    {
                        listExceptDef.Add(roleId);
                        if (!recroles.Contains(roleId))
                        {
                            listExceptRec.Add(roleId);
                            listExceptDefRec.Add(roleId);
                        }
                    }
                    else
                    {
                        // The type check above puts each role into at most one pool, so a
                        // defensive role is never ranged, and this branch adds it to the
                        // except-ranged list.
                        if (!recroles.Contains(roleId))
                        {
                            listExceptRec.Add(roleId);
                        }
                    }
                }
                RoldIdsExceptDef = listExceptDef.ToArray();
                RoldIdsExceptRec = listExceptRec.ToArray();
                RoldIdsExceptDefRec = listExceptDefRec.ToArray();

                // These overrides come after battle_scene is read, so a nonzero test id wins over
                // the file value.
                if (running_test_scene_id != 0)
                {
                    SceneId = running_test_scene_id;
                }
                if (running_test_dungeon_id != 0)
                {
                    DungeonId = running_test_dungeon_id;
                }

                mLoaded = true;
                return true;
            }
            catch (System.Exception ex)
            {
                // The exception is logged with its message and stack trace and then swallowed, so
                // callers see only the false result.
                Log.SE("exception:{0}, {1}", ex.Message, ex.StackTrace);
                return false;
            }
        }

        public int[] RoleIds { get; private set; }

        public int MaxRoleLevel { get; private set; }

        public int MinRoleLevel { get; private set; }

        public int MaxRoleStar { get; private set; }

        public int MinRoleStar { get; private set; }

        public int MaxRoleQuality { get; private set; }

        public int MinRoleQuality { get; private set; }

        public int[] EquipGroups { get; private set; }

        public int MaxEquipLevel { get; private set; }

        public int MinEquipLevel { get; private set; }
        public int[] GemIds { get; private set; }

        public int MaxGemLevel { get; private set; }

        public int MinGemLevel { get; private set; }

        public int MaxRelationRoleCount { get; private set; }
        public int MinRelationRoleCount { get; private set; }

        public int[] BadgeIds { get; private set; }

        public int MaxBadgeLevel { get; private set; }

        public int MinBadgeLevel { get; private set; }
        public int[] BadgeEnchantIds { get; private set; }

        public int MaxShipCount { get; private set; }

        public int MinShipCount { get; private set; }

        public int[] ShipIds { get; private set; }

        public int MaxShipLevel { get; private set; }

        public int MinShipLevel { get; private set; }

        public int MaxShipPartLevel { get; private set; }

        public int MinShipPartLevel { get; private set; }

        /// <summary>
        /// Unlike the other loaded values, SceneId and DungeonId have public setters, so code
        /// outside this class may change them after Load.
        /// </summary>
        public int SceneId { get; set; }

        public int DungeonId { get; set; }

        public bool EnableRandomEquipRefine { get; private set; }

        public bool EnableRandomPotential { get; private set; }

        public bool EnableRandomGemBless { get; private set; }

        public string SimulateOutFile { get; private set; }

        /// <summary>
        /// After a successful Load this is never below 5, because of the clamp in Load.
        /// </summary>
        public int SimulateOutInterval { get; private set; }

        public int MinSkill1Level { get; private set; }

        public int MinSkill2Level { get; private set; }

        public int MinSkill3Level { get; private set; }

        public int MinSkill4Level { get; private set; }

        public int MaxSkill1Level { get; private set; }

        public int MaxSkill2Level { get; private set; }

        public int MaxSkill3Level { get; private set; }

        public int MaxSkill4Level { get; private set; }

        public int RandTeamCount { get; private set; }

        public int[] CaptainSet { get; private set; }   // 固定的三队队长
        public bool AllTeamCompose { get; private set; }   // 固定的三队英雄构成
        public bool NotSameCaptainFirst { get; private set; }   // 优先选择未选的队长
        public bool CaptainMatch { get; private set; }   // 匹配队长英雄的国家势力和部队和拥有的主动技能

        public SimulateTeamInfo[] UserTeams { get; private set; }

        public int[][] UserRandomTeams { get; private set; }

        public int[] EquipBuffs { get; private set; }

        public int MinEquipBreakLevel { get; private set; }
        public int MaxEquipBreakLevel { get; private set; }

        #region read explicit equip and relation gem
        /// <summary>
        /// Built once, on the first GetRoleSpecifyEquipId call, from the equip table. It maps a
        /// role id to an equip group id.
        /// </summary>
        private Dictionary<int, int> roleid_specify_equipgroup_map = null;
        /// <summary>
        /// Returns the equip group of the role's exclusive equipment, or 0 when no qualifying equip
        /// row names this role.
        /// </summary>
        public int GetRoleSpecifyEquipId(int roleId)
        {
            if (roleid_specify_equipgroup_map == null)
            {
                FetchRoleSpecifyEquipInfo();
            }

            if (roleid_specify_equipgroup_map.ContainsKey(roleId))
            {
                return roleid_specify_equipgroup_map[roleId];
            }
            return 0;
        }

        /// <summary>
        /// Built once, on the first GetRoleRelationGemId call, from the hero_relation table.
        /// </summary>
        private Dictionary<int, int> roleid_relation_gem_map = null;
        /// <summary>
        /// Returns 0 when the id is not a hero_relation key, or when its row has no data key
        /// strictly between 100 and 150.
        /// </summary>
        public int GetRoleRelationGemId(int roleId)
        {
            if (roleid_relation_gem_map == null)
            {
                FetchRoleRelationGemInfo();
            }
            if (roleid_relation_gem_map.ContainsKey(roleId))
            {
                return roleid_relation_gem_map[roleId];
            }
            return 0;
        }

        private void FetchRoleSpecifyEquipInfo()
        {
            // The map is assigned before the table is read, so an empty table still leaves a
            // non-null map and the lookup is not rebuilt later. Both the rows' ExclusiveId and
            // EquipGroupId must be positive for a row to be used.
            roleid_specify_equipgroup_map = new Dictionary<int, int>();
            var equips = DataTableMgr.Instance.GetTableByName("equip");
            foreach (var item in equips)
            {
                var iter = (EquipTable)item.Value;
                // When several rows share an ExclusiveId, the first one met in table enumeration
                // keeps the entry and later ones are ignored.
                if (iter.ExclusiveId > 0 && !roleid_specify_equipgroup_map.ContainsKey(iter.ExclusiveId) && iter.EquipGroupId > 0)
                {
                    roleid_specify_equipgroup_map.Add(iter.ExclusiveId, iter.EquipGroupId);
                }
            }
        }

        /// <summary>
        /// Maps each hero_relation row key to the first data key found in that row. Only keys strictly
        /// between 100 and 150 are taken.
        /// </summary>
        private void FetchRoleRelationGemInfo()
        {
            // As with the equip map, assigning the dictionary first means a table with no
            // qualifying keys still stops any rebuild on later calls.
            roleid_relation_gem_map = new Dictionary<int, int>();
            var gems = DataTableMgr.Instance.GetTableByName("hero_relation");
            foreach (var item in gems)
            {
                var iter = ((item.Value) as HeroRelationTable).data;
                foreach (int subItem in iter.Keys)
                {
                    // The ContainsKey test keeps the first qualifying key: data keys 99, 120 and
                    // 130, enumerated in that order, map the row to 120, because 99 is outside the
                    // range.
                    if (subItem > 100 && subItem < 150 && !roleid_relation_gem_map.ContainsKey(item.Key))
                    {
                        roleid_relation_gem_map.Add(item.Key, subItem);
                    }
                }
            }
        }
        #endregion
    }
}
