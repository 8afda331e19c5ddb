/*
 * Builds random player teams for battle simulation from configured bounds and game data tables. A
 * lazily created singleton first turns several data tables into sorted or keyed lookups. Most
 * draws come from one Mersenne Twister; the ship's active ultra fellow and the team's active ultra
 * level use Unity's Random instead. RandomTeam picks five distinct roles and draws one star per
 * configured role, shared by main actors, relation fellows and adjutants. It draws ships once for
 * the team and builds each actor through RandomActor and RandomActorAdjutant, and the adjutant
 * pool shrinks as actors take from it, so no role is an adjutant twice. The helpers at the end
 * treat int arrays and lists as small sets.
 */
using System;
using NPack;
using System.Collections.Generic;

namespace simulate_test
{
    /// <summary>
    /// Singleton whose constructor reads DataTableMgr, so Instance must first be read only after
    /// those tables are loaded.
    /// </summary>
    class SimulateRandomProcess
    {
        /// <summary>
        /// Seeded from the current UTC file time cast to int, so each run gives a different
        /// sequence. Because the class is a singleton, this one generator serves every draw that
        /// uses _rand.
        /// </summary>
        MersenneTwister _rand = new MersenneTwister((int)(DateTime.UtcNow.ToFileTimeUtc()));
        static private SimulateRandomProcess mInstance;
        
        /// <summary>
        /// Rows of {table key, EquipEnchantLevel}, sorted ascending by key.
        /// GetMaxEquipRefineCountOfLevel reads the keys as level thresholds.
        /// </summary>
        int[][] equip_enchant_count_info;
        /// <summary>
        /// Maps a treasure id to its rows of {level key, int[2], int[2]}. Each id's rows are sorted
        /// ascending by level key.
        /// </summary>
        Dictionary<int, object[]> treasure_bless_limit_info;
        /// <summary>
        /// Maps a hero id to the keys of its hero_relation data, which are used as the ids of its
        /// relation fellows.
        /// </summary>
        Dictionary<int, int[]> hero_relation_fellow_info;
        /// <summary>
        /// Maps a ship id to the part ids listed in its ship table row.
        /// </summary>
        Dictionary<int, int[]> ship_parts_info;

        /// <summary>
        /// Scratch lists reused by SelectRelationFellows. They are cleared at each call, and the
        /// result is copied out with ToArray, so the next call does not change an array already
        /// returned.
        /// </summary>
        List<int> tmp_list_for_select_relation_fellow = new List<int>();
        List<int[]> tmp_list_for_select_relation_fellow_result = new List<int[]>();

        /// <summary>
        /// Runs each Init step once; the lookups are built only here, on first access to Instance.
        /// </summary>
        private SimulateRandomProcess()
        {
            InitEquipEnchantCountInfo();
            InitTreasureBlessLimit();
            InitFellowPotentialLimitInfo();
            InitHeroRelationFellowInfo();
            InitShipPartsInfo();
        }

        /// <summary>
        /// Stable insertion sort in place: each element moves in front of the first earlier element
        /// that compares greater, so equal elements keep their order. Example with ints [3,1,2]: 1
        /// moves before 3, giving [1,3,2]; then 2 moves before 3, giving [1,2,3]. The cost grows
        /// with the square of the count.
        /// </summary>
        static public void SortList<T>(List<T> list, Comparison<T> comparer)
        {
            for (int i = 1; i < list.Count; ++i)
            {
                int j = 0;
                for (; j < i; ++j)
                {
                    if (comparer(list[j], list[i]) > 0)
                    {
                        // Insert first, then remove the old copy, which the insert pushed from
                        // position i to i+1.
                        list.Insert(j, list[i]);
                        list.RemoveAt(i + 1);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same insertion sort as SortList, run on a List copy. The input array is left untouched
        /// and a new sorted array is returned.
        /// </summary>
        static public T[] SortArray<T>(T[] array, Comparison<T> comparer)
        {
            List<T> list = new List<T>(array);
            for (int i = 1; i < list.Count; ++i)
            {
                int j = 0;
                for (; j < i; ++j)
                {
                    if (comparer(list[j], list[i]) > 0)
                    {
                        list.Insert(j, list[i]);
                        list.RemoveAt(i + 1);
                        break;
                    }
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Created on first read, and construction reads the data tables.
        /// </summary>
        static public SimulateRandomProcess Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new SimulateRandomProcess();
                }
                return mInstance;
            }
        }

        /// <summary>
        /// Flattens equip_enchant_open into {key, enchant level} pairs and sorts them by key, so
        /// the lookup can scan the thresholds in order.
        /// </summary>
        void InitEquipEnchantCountInfo()
        {
            var allEquipTables = DataTableMgr.Instance.GetTableByName("equip_enchant_open");
            equip_enchant_count_info = new int[allEquipTables.Count][];
            int index = 0;
            foreach (var kvPair in allEquipTables)
            {
                equip_enchant_count_info[index++] = new int[] { kvPair.Key, (kvPair.Value as EquipEnchantOpenTable).EquipEnchantLevel };
            }

            equip_enchant_count_info = SortArray(equip_enchant_count_info, (int[] a, int[] b) =>
            {
                return a[0] - b[0];
            });
        }

        /// <summary>
        /// Returns the enchant level of the last row whose key is at or below level, clamping to
        /// the first row below all keys and to the last row above them. With rows
        /// {1,10},{20,30},{40,50}: level 25 stops at i=1 because 25&lt;40 and returns 30. Level 5
        /// returns 10. Level 60 falls out of the loop and returns 50.
        /// </summary>
        int GetMaxEquipRefineCountOfLevel(int level)
        {
            for (int i = 0; i < equip_enchant_count_info.Length - 1; ++i)
            {
                if (level < equip_enchant_count_info[i + 1][0])
                {
                    return equip_enchant_count_info[i][1];
                }
            }

            return equip_enchant_count_info[equip_enchant_count_info.Length - 1][1];
        }

        /// <summary>
        /// For each treasure_attr_limit entry, builds one row per limit holding the limit's key and
        /// copies of its Attr[0] and Attr[1] pairs, then sorts that entry's rows by key.
        /// </summary>
        void InitTreasureBlessLimit()
        {
            treasure_bless_limit_info = new Dictionary<int, object[]>();
            var limitTables = DataTableMgr.Instance.GetTableByName("treasure_attr_limit");
            foreach (var kvPair in limitTables)
            {
                var allLimits = (kvPair.Value as TreasureAttrLimitTable).data;
                object[] limitRows = new object[allLimits.Count];
                int index = 0;
                foreach (var attrKvPair in allLimits)
                {
                    limitRows[index++] = new object[] { attrKvPair.Key, new int[] { attrKvPair.Value.Attr[0][0], attrKvPair.Value.Attr[0][1] }, new int[] { attrKvPair.Value.Attr[1][0], attrKvPair.Value.Attr[1][1] } };
                }
                // Rows are object arrays, so the comparer unboxes element 0 of each to compare
                // level keys.
                limitRows = SortArray(limitRows, (object a, object b) =>
                {
                    return (int)(((object[])a)[0]) - (int)(((object[])b)[0]);
                });
                treasure_bless_limit_info.Add(kvPair.Key, limitRows);
            }
        }

        /// <summary>
        /// Uses the first row whose level key is at or above level, so the keys act as upper caps:
        /// with keys 10 and 20, level 15 uses the row keyed 20. Returns two pairs, each {first
        /// value of the Attr pair, random value from 0 bounded by its second value}. An unknown id
        /// or a level above every key gives an empty array.
        /// </summary>
        int[][] RandomGemBlessAttr(int id, int level)
        {
            if (treasure_bless_limit_info.ContainsKey(id))
            {
                var limitRows = treasure_bless_limit_info[id];
                for (int i = 0; i < limitRows.Length; ++i)
                {
                    if(level <= (int)(((object[])limitRows[i])[0]))
                    {
                        var attr0 = (int[])((object[])limitRows[i])[1];
                        var attr1 = (int[])((object[])limitRows[i])[2];
                        return new int[][] { new int[] { attr0[0], _rand.Next(0, attr0[1]) }, new int[] { attr1[0], _rand.Next(0, attr1[1]) } };
                    }
                }
            }
            return new int[0][];
        }

        void InitFellowPotentialLimitInfo()
        {

        }

        /// <summary>
        /// Keeps only the keys of each hero_relation entry's data as that hero's fellow id list, in
        /// the dictionary's enumeration order.
        /// </summary>
        void InitHeroRelationFellowInfo()
        {
            hero_relation_fellow_info = new Dictionary<int, int[]>();
            var relations = DataTableMgr.Instance.GetTableByName("hero_relation");
            foreach (var kvPair in relations)
            {
                var allfellows = (kvPair.Value as HeroRelationTable).data;
                int[] fellowIds = new int[allfellows.Count];
                int index = 0;
                foreach (var key in allfellows.Keys)
                {
                    fellowIds[index++] = key;
                }
                hero_relation_fellow_info.Add(kvPair.Key, fellowIds);
            }
        }

        /// <summary>
        /// Returns the stored array itself, not a copy, or a new empty array for an unknown id.
        /// </summary>
        int[] GetHeroRelationFellows(int id)
        {
            if(hero_relation_fellow_info.ContainsKey(id))
            {
                return hero_relation_fellow_info[id];
            }
            return new int[0];
        }

        /// <summary>
        /// Keeps only relation fellows that are also configured RoleIds, then draws up to cnt of
        /// them without repeats. Each is paired with a random star from the configured star bounds.
        /// Returns {fellow id, star} pairs, or an empty array for an unknown id.
        /// </summary>
        int[][] SelectRelationFellows(int id, int cnt)
        {
            if (hero_relation_fellow_info.ContainsKey(id))
            {
                var relationIds = hero_relation_fellow_info[id];
                var roleIds = SimulateRandomCfg.Instance.RoleIds;
                tmp_list_for_select_relation_fellow.Clear();
                tmp_list_for_select_relation_fellow_result.Clear();
                for (int i = 0; i < relationIds.Length; ++i)
                {
                    if (IsArrayContain(roleIds, relationIds[i]))
                    {
                        tmp_list_for_select_relation_fellow.Add(relationIds[i]);
                    }
                }

                // A picked fellow leaves the candidates, so none repeats; stops early when none is left.
                for (int i = 0; i < cnt && tmp_list_for_select_relation_fellow.Count > 0; ++i)
                {
                    int index = _rand.Next(tmp_list_for_select_relation_fellow.Count - 1);
                    tmp_list_for_select_relation_fellow_result.Add(new int[] { tmp_list_for_select_relation_fellow[index], _rand.Next(SimulateRandomCfg.Instance.MinRoleStar, SimulateRandomCfg.Instance.MaxRoleStar) });
                    tmp_list_for_select_relation_fellow.RemoveAt(index);
                }
                return tmp_list_for_select_relation_fellow_result.ToArray();
            }
            return new int[0][];
        }

        /// <summary>
        /// Copies each ship row's ShipParts into an array keyed by ship id.
        /// </summary>
        void InitShipPartsInfo()
        {
            ship_parts_info = new Dictionary<int, int[]>();
            var shipTables = DataTableMgr.Instance.GetTableByName("ship");
            foreach (var kvPair in shipTables)
            {
                var allShipParts = (kvPair.Value as ShipTable).ShipParts;
                ship_parts_info.Add(kvPair.Key, allShipParts.ToArray());
             }
        }

        /// <summary>
        /// Draws a random number of distinct parts for the ship and pairs each with a random level
        /// from the configured part-level bounds. An unknown ship id gives an empty array.
        /// </summary>
        int[][] RandomShipParts(int id)
        {
            if(ship_parts_info.ContainsKey(id))
            {
                var partIds = ship_parts_info[id];
                var selected_parts = RandomSelectMultiFromIntArray(partIds, _rand.Next(partIds.Length));
                var result = new int[selected_parts.Length][];
                for(int i=0;i<result.Length;++i)
                {
                    result[i] = new int[] { selected_parts[i], _rand.Next(SimulateRandomCfg.Instance.MinShipPartLevel, SimulateRandomCfg.Instance.MaxShipPartLevel) };
                }
                return result;
            }
            return new int[0][];
        }

        /// <summary>
        /// Builds one random hero for id, or for a random configured role when id is 0. It fills in
        /// order the star, quality, skills, six equipment slots, gem, potential, relation fellows
        /// and badge. When preGenerateFellowStarPairs is given, both the hero's star and its
        /// relation fellows' stars come from it, so a team built by RandomTeam agrees on each
        /// role's star.
        /// </summary>
        public PlayerActor RandomActor(int id = 0, int[][] preGenerateFellowStarPairs = null)
        {
            if (id == 0)
            {
                id = RandomSelectFromIntArray(SimulateRandomCfg.Instance.RoleIds);
            }

            var actor = PlayerActor.CreatePlayerActor(id, _rand.Next(SimulateRandomCfg.Instance.MinRoleLevel, SimulateRandomCfg.Instance.MaxRoleLevel));
            (actor as HeroPlayerActor).FellowState = 2;

            bool setStar = false;
            // Takes the star from the first pair keyed by this id. A random star is used instead
            // when no pair matches or no pairs are given.
            if (preGenerateFellowStarPairs != null)
            {
                for (int i = 0; i < preGenerateFellowStarPairs.Length; ++i)
                {
                    if (preGenerateFellowStarPairs[i][0] == id)
                    {
                        actor.Star = preGenerateFellowStarPairs[i][1];
                        setStar = true;
                        break;
                    }
                }
            }

            if (!setStar)
            {
                actor.Star = _rand.Next(SimulateRandomCfg.Instance.MinRoleStar, SimulateRandomCfg.Instance.MaxRoleStar);
            }
            actor.Quality = _rand.Next(SimulateRandomCfg.Instance.MinRoleQuality, SimulateRandomCfg.Instance.MaxRoleQuality);
            // Each of the four skill slots is levelled only when present, each with its own
            // configured bounds.
            if (actor.SkillInSeq[0] != null)
            {
                actor.SkillInSeq[0].Level = _rand.Next(SimulateRandomCfg.Instance.MinSkill1Level, SimulateRandomCfg.Instance.MaxSkill1Level);
            }
            if (actor.SkillInSeq[1] != null)
            {
                actor.SkillInSeq[1].Level = _rand.Next(SimulateRandomCfg.Instance.MinSkill2Level, SimulateRandomCfg.Instance.MaxSkill2Level);
            }
            if (actor.SkillInSeq[2] != null)
            {
                actor.SkillInSeq[2].Level = _rand.Next(SimulateRandomCfg.Instance.MinSkill3Level, SimulateRandomCfg.Instance.MaxSkill3Level);
            }
            if (actor.SkillInSeq[3] != null)
            {
                actor.SkillInSeq[3].Level = _rand.Next(SimulateRandomCfg.Instance.MinSkill4Level, SimulateRandomCfg.Instance.MaxSkill4Level);
            }

            // Equipment group: the role's configured group when EquipSpecifyFirst is set and it
            // returns nonzero, otherwise a random configured group.
            int specify_equip_id = 0;
            if (SimulateRandomCfg.Instance.EquipSpecifyFirst)
            {
                specify_equip_id = SimulateRandomCfg.Instance.GetRoleSpecifyEquipId(actor.ID);
            }
            if(specify_equip_id == 0)
            {
                specify_equip_id = RandomSelectFromIntArray(SimulateRandomCfg.Instance.EquipGroups);
            }
            EquipGroupTable equipGroup = DataTableMgr.Instance.GetEquipGroupTable(specify_equip_id);
            // Six slots, filled from the group's first six EquipGroupContain entries, each with
            // its own random level.
            for (int i = 0; i < 6; ++i)
            {
                actor.EquipmentNew[i] = new EquipItemNew(equipGroup.EquipGroupContain[i], 0, _rand.Next(SimulateRandomCfg.Instance.MinEquipLevel, SimulateRandomCfg.Instance.MaxEquipLevel));
                int refine_count = _rand.Next(SimulateRandomCfg.Instance.MinRefineCount, SimulateRandomCfg.Instance.MaxRefineCount);
                // The refine count is capped by the enchant table for the item's level. For
                // example, a draw of 60 on an item whose level maps to 45 gives 45.
                actor.EquipmentNew[i].EquipRefineCount = UnityEngine.Mathf.Min(refine_count, GetMaxEquipRefineCountOfLevel(actor.EquipmentNew[i].EquipLevel));
                // Only items refined 42 or more times get a breakthrough level and buffs. Up to
                // four distinct buff entries are drawn, each with a level from _rand.Next(1, 30).
                if(actor.EquipmentNew[i].EquipRefineCount >= 42)
                {
                    actor.EquipmentNew[i].BreakthroughLevel = _rand.Next(SimulateRandomCfg.Instance.MinEquipBreakLevel, SimulateRandomCfg.Instance.MaxEquipBreakLevel);
                    if(SimulateRandomCfg.Instance.EquipBuffs != null)
                    {
                        int[] equip_buffs = RandomSelectMultiFromIntArray(SimulateRandomCfg.Instance.EquipBuffs, 4);
                        for (int j = 0; j < equip_buffs.Length; ++j)
                        {
                            actor.EquipmentNew[i].EnchantData.BuffLevelDic.Add(equip_buffs[j], _rand.Next(1, 30));
                        }
                    }
                }
            }

            // Gem choice works like equipment choice: the role's configured gem when
            // RelationGemFirst is set and it returns nonzero, otherwise a random configured gem.
            int specify_relation_gem = 0;
            if (SimulateRandomCfg.Instance.RelationGemFirst)
            {
                specify_relation_gem = SimulateRandomCfg.Instance.GetRoleRelationGemId(actor.ID);
            }

            if(specify_relation_gem == 0)
            {
                specify_relation_gem = RandomSelectFromIntArray(SimulateRandomCfg.Instance.GemIds);
            }
            var gem = new GemItem(specify_relation_gem, _rand.Next(SimulateRandomCfg.Instance.MinGemLevel, SimulateRandomCfg.Instance.MaxGemLevel));
            if(SimulateRandomCfg.Instance.EnableRandomGemBless)
            {
                // Only the random second element of each pair reaches InitGem; the first elements
                // are not passed on.
                var bless_attrs = RandomGemBlessAttr(gem.ID, gem.Level);
                // A gem with no limit row for its level gets no bless, as with the bless off.
                if (bless_attrs.Length > 0)
                    gem.InitGem(bless_attrs[0][1], bless_attrs[1][1]);
                else
                    gem.InitGem(0, 0);
            }
            else
            {
                gem.InitGem(0, 0);
            }
            actor.EquipGem(gem);

            if(SimulateRandomCfg.Instance.EnableRandomPotential)
            {
                // Each potential attribute gets a random value from 0, bounded by its maximum for
                // the actor's level. Roles or levels missing from the table get no potential
                // values set here.
                var maxTable = DataTableMgr.Instance.GetPotMaxBaseTable(actor.RoleMark);
                if(maxTable != null && maxTable.data.ContainsKey(actor.Level))
                {
                    var maxPotData = maxTable.data[actor.Level];
                    var allPotentials = maxPotData.PotentialMax;
                    for (int i = 0; i < allPotentials.Count; ++i)
                    {
                        actor.PotentialData.SetAttr(allPotentials[i][0], _rand.Next(0, allPotentials[i][1]));
                    }
                }                
            }

            int relation_count = _rand.Next(SimulateRandomCfg.Instance.MinRelationRoleCount, SimulateRandomCfg.Instance.MaxRelationRoleCount);
            // With shared pairs, the hero's relation fellows and their stars come from those
            // pairs. Pairs built by RandomTeam hold one entry per configured role, so the result
            // is limited to configured roles, as in SelectRelationFellows. Otherwise
            // SelectRelationFellows draws the fellows and stars itself.
            if(preGenerateFellowStarPairs != null)
            {
                actor.SetRemoteRelationFellows(RandomSelectPairArrayWithLimitKeys(preGenerateFellowStarPairs, GetHeroRelationFellows(id), relation_count));
            }
            else
            {
                actor.SetRemoteRelationFellows(SelectRelationFellows(actor.ID, relation_count));
            }

            // Badge id and level are drawn from the config. The enchant draw returns -1 with
            // probability 0.2, and the check below skips any value that is not above zero.
            actor.BadgeItem = new BadgeItem(RandomSelectFromIntArray(SimulateRandomCfg.Instance.BadgeIds), 0, _rand.Next(SimulateRandomCfg.Instance.MinBadgeLevel, SimulateRandomCfg.Instance.MaxBadgeLevel));
            int badgeEnchant = RandomSelectFromIntArray(SimulateRandomCfg.Instance.BadgeEnchantIds, 0.2f);
            if(badgeEnchant > 0)
            {
                actor.BadgeItem.Update(actor.BadgeItem.Level, 0, badgeEnchant);
            }

            return actor;
        }

        public List<ShipItem> RandomShips()
        {
            List<ShipItem> ships = new List<ShipItem>();
            int cnt = _rand.Next(SimulateRandomCfg.Instance.MaxShipCount);
            // The ship count comes from _rand.Next(MaxShipCount). The chosen ship ids are
            // distinct, and each ship gets its own level and parts.
            var ship_ids = RandomSelectMultiFromIntArray(SimulateRandomCfg.Instance.ShipIds, cnt);
            for (int i = 0; i < ship_ids.Length; ++i)
            {
                var new_ship = new ShipItem(ship_ids[i], ship_ids[i], _rand.Next(SimulateRandomCfg.Instance.MinShipLevel, SimulateRandomCfg.Instance.MaxShipLevel));
                new_ship.InitShipPart(RandomShipParts(new_ship.ShipID));
                ships.Add(new_ship);
            }
            if(ships.Count > 0)
            {
                // One ship becomes the action ship, and its captain config decides the active
                // ultra fellow.
                var el = ships[_rand.Next(ships.Count - 1)];
                el.IsAction = true;
                var captainCfg = DataTableMgr.Instance.GetShipCaptainsConfig(el.ID);
                // The count is the highest hero slot set: a set hero3 gives 3, otherwise a set
                // hero2 gives 2, otherwise a set hero1 gives 1, otherwise 0.
                int cntActiveFellows = 0;
                if (captainCfg.hero3 > 0)
                {
                    cntActiveFellows = 3;
                }
                else if (captainCfg.hero2 > 0)
                {
                    cntActiveFellows = 2;
                }
                else if (captainCfg.hero1 > 0)
                {
                    cntActiveFellows = 1;
                }
                // Unity's integer Random.Range excludes its max, so with a count of 2, which is 0
                // or 1 and picks hero1 or hero2. This draw does not come from _rand.
                var which = UnityEngine.Random.Range(0, cntActiveFellows);
                if(which == 0)
                {
                    el.ActiveUltraFellowID = captainCfg.hero1;
                }
                else if(which == 1)
                {
                    el.ActiveUltraFellowID = captainCfg.hero2;
                }
                else if(which == 2)
                {
                    el.ActiveUltraFellowID = captainCfg.hero3;
                }
            }

            return ships;
        }

        /// <summary>
        /// Picks five distinct roles and builds a SimulateTeamInfo from five RandomActor results. A
        /// star table covering every configured role is drawn once and shared by the actors, their
        /// relation fellows and the adjutants; a quality table drawn the same way is used for
        /// adjutants.
        /// </summary>
        public SimulateTeamInfo RandomTeam()
        {
            // The team's five main roles, drawn without repeats.
            var ids = RandomSelectMultiFromIntArray(SimulateRandomCfg.Instance.RoleIds, 5);
            List<int> adjutantIds = new List<int>();
            for (int i = 0; i < ids.Length; ++i)
            {
                MergeSet(adjutantIds, GetHeroRelationFellows(ids[i]));
            }
            IntersectSet(adjutantIds, SimulateRandomCfg.Instance.RoleIds);
            MergeSet(adjutantIds, ids);
            List<int> baseRoleIds = new List<int>(SimulateRandomCfg.Instance.RoleIds);
            // One {role id, star} pair for every configured role, so RandomActor and
            // RandomActorAdjutant read the same star for a given role.
            int[][] starPairs = new int[baseRoleIds.Count][];
            for (int i = 0; i < baseRoleIds.Count; ++i)
            {
                starPairs[i] = new int[]{ baseRoleIds[i], _rand.Next(SimulateRandomCfg.Instance.MinRoleStar, SimulateRandomCfg.Instance.MaxRoleStar) };
            }
            int[][] qualityPairs = new int[baseRoleIds.Count][];
            for (int i = 0; i < baseRoleIds.Count; ++i)
            {
                qualityPairs[i] = new int[] { baseRoleIds[i], _rand.Next(SimulateRandomCfg.Instance.MinRoleQuality, SimulateRandomCfg.Instance.MaxRoleQuality) };
            }
            // This is the same list as baseRoleIds, not a copy. After the five main roles are
            // removed it becomes the adjutant pool, which RandomActorAdjutant shrinks as it hands
            // out adjutants.
            var adjutantIdsExcludeMainFellow = baseRoleIds;
            SubSet(adjutantIdsExcludeMainFellow, ids);

            // Ships are drawn once and applied to every actor's ShipAdd.
            var shipItems = RandomShips();

            var actors = new PlayerActor[5];
            // One active ultra level from 1 to 14, shared by every actor that has an active ultra
            // fellow. It is drawn from Unity's Random, not from _rand.
            int activeUltraLevel = UnityEngine.Random.Range(1, 15);
            for (int i = 0; i < actors.Length; ++i)
            {
                actors[i] = RandomActor(ids[i], starPairs);
                RandomActorAdjutant(actors[i] as HeroPlayerActor, adjutantIdsExcludeMainFellow, starPairs, qualityPairs);
                actors[i].ShipAdd.SetAtt(shipItems);
                if(actors[i].ActiveUltraFellowID > 0)
                {
                    actors[i]._remoteActiveUltraLevel = activeUltraLevel;
                }
                if(shipItems.Count > 0)
                {
                    // Each actor gets its own expedition ship id, drawn from the team's ships.
                    actors[i].RemoteActorExpeditionShipId = shipItems[_rand.Next(shipItems.Count - 1)].ID;
                }
                if (actors[i].EquipmentNew != null)
                {
                    // Called once the equipment's levels, refines, breakthroughs and buffs are all
                    // set.
                    actors[i].EquipmentNew.RefreshAttr(false);
                }
            }

            int selFellowIdx = _rand.Next(4);
            int realSel = selFellowIdx;
            while (actors[realSel].RoleMark < 2)
            {
                realSel = (realSel + 1) % 5;
                if (realSel == selFellowIdx)
                {
                    break;
                }
            }

            // Only actors is set; rank, the counts and the failed-battle ring keep their
            // constructor values.
            SimulateTeamInfo team = new SimulateTeamInfo();
            team.actors = actors;
            return team;
        }

        /// <summary>
        /// Gives actor up to four adjutants, drawn without repeats from adjutantIds, and removes
        /// them from that list, which the caller shares across the team. Each adjutant gets a
        /// random level, its role's star and quality from the shared pairs (0 when the role has no
        /// pair), and random potential. It is placed in cabin slot i, with a random slot level,
        /// when that slot exists.
        /// </summary>
        void RandomActorAdjutant(HeroPlayerActor actor, List<int> adjutantIds, int[][] starPairs, int[][] qualityPairs)
        {
            // With both slot-level bounds at zero, no adjutants are drawn and the pool is left as
            // it is.
            if(SimulateRandomCfg.Instance.MinAdjutantSlotLevel == 0 && SimulateRandomCfg.Instance.MaxAdjutantSlotLevel == 0)
            {
                return;
            }

            var these_ids = RandomSelectMultiFromIntArray(adjutantIds.ToArray(), 4);
            SubSet(adjutantIds, these_ids);
            for(int i=0;i<these_ids.Length;++i)
            {
                int level = _rand.Next(SimulateRandomCfg.Instance.MinRoleLevel, SimulateRandomCfg.Instance.MaxRoleLevel);

                int star = 0;
                foreach (var p in starPairs)
                {
                    if (p[0] == these_ids[i])
                    {
                        star = p[1];
                        break;
                    }
                }

                int quality = 0;
                foreach (var p in qualityPairs)
                {
                    if (p[0] == these_ids[i])
                    {
                        quality = p[1];
                        break;
                    }
                }
                var fellowActor = PlayerActor.CreatePlayerActor(these_ids[i], level) as HeroPlayerActor;
                fellowActor.FellowState = 1;
                fellowActor.Quality = quality;
                fellowActor.Star = star;
                var maxTable = DataTableMgr.Instance.GetPotMaxBaseTable(fellowActor.RoleMark);
                if (maxTable != null && maxTable.data.ContainsKey(fellowActor.Level))
                {
                    var maxPotData = maxTable.data[fellowActor.Level];
                    var allPotentials = maxPotData.PotentialMax;
                    for (int j = 0; j < allPotentials.Count; ++j)
                    {
                        fellowActor.PotentialData.SetAttr(allPotentials[j][0], _rand.Next(0, allPotentials[j][1]));
                    }
                }
                // Ids beyond the cabin's slot count are still drawn and removed from the pool, but
                // they are not placed.
                if(actor.AdjutantData != null
                    && actor.AdjutantData.CurAdjutantCabinItems != null
                    && actor.AdjutantData.CurAdjutantCabinItems.Length > i)
                {
                    actor.AdjutantData.CurAdjutantCabinItems[i].Level = _rand.Next(SimulateRandomCfg.Instance.MinAdjutantSlotLevel, SimulateRandomCfg.Instance.MaxAdjutantSlotLevel);
                    actor.AdjutantData.CurAdjutantCabinItems[i].AdjutantFellow = fellowActor;
                }
                // Master levels are recomputed after each adjutant, and the Before values are then
                // set equal to the Current values.
                actor.AdjutantData.SetStarMasterLevel();
                actor.AdjutantData.SetTrainMasterLevel();
                actor.AdjutantData.BeforeStarMasterLevel = actor.AdjutantData.CurrentStarMasterLevel;
                actor.AdjutantData.BeforeTrainMasterLevel = actor.AdjutantData.CurrentTrainMasterLevel;
            }
        }

        /// <summary>
        /// Returns a random element, or noneValue with probability noneRate. Rates at or below
        /// 0.00001 skip the extra draw, so a zero rate takes no number from _rand.
        /// </summary>
        int RandomSelectFromIntArray(int[] array, float noneRate = 0.0f, int noneValue = -1)
        {
            if(noneRate > 0.00001f && _rand.NextSingle() < noneRate)
            {
                return noneValue;
            }
            return array[_rand.Next(array.Length - 1)];
        }

        /// <summary>
        /// Returns the values at cnt distinct positions of array. When cnt exceeds the length, a
        /// copy of the whole array in its own order is returned instead.
        /// </summary>
        int[] RandomSelectMultiFromIntArray(int[] array, int cnt)
        {
            if(cnt > array.Length)
            {
                var copy = new int[array.Length];
                array.CopyTo(copy, 0);
                return copy;
            }

            int[] ids = new int[cnt];
            for (int i = 0; i < cnt; ++i)
            {
                // A taken position moves forward one step at a time, wrapping around, until it is
                // free. With length 5, cnt 3 and draws 2, 2, 4: the second 2 is taken and becomes
                // 3, giving positions 2, 3, 4. For i = 0 the range 0 to -1 is empty, so the first
                // draw never moves.
                ids[i] = _rand.Next(array.Length - 1);
                while (IsArrayContain(ids, ids[i], 0, i - 1))
                {
                    ids[i] = (ids[i] + 1) % array.Length;
                }
            }
            // The positions are distinct, but the values can repeat if array holds duplicates.
            for (int i = 0; i < cnt; ++i)
            {
                ids[i] = array[ids[i]];
            }
            return ids;
        }

        /// <summary>
        /// Keeps pairs whose key is in limitKeys, in their original order, then removes random
        /// pairs until at most cnt remain. The inner arrays are the same objects as in pairArray,
        /// not copies.
        /// </summary>
        int[][] RandomSelectPairArrayWithLimitKeys(int[][] pairArray, int[] limitKeys, int cnt)
        {
            List<int[]> lst = new List<int[]>();
            for(int i=0;i<pairArray.Length;++i)
            {
                if(IsArrayContain(limitKeys, pairArray[i][0]))
                {
                    lst.Add(pairArray[i]);
                }
            }

            while(lst.Count > cnt)
            {
                lst.RemoveAt(_rand.Next(lst.Count - 1));
            }

            return lst.ToArray();
        }

        /// <summary>
        /// Linear scan that returns false on an empty array.
        /// </summary>
        bool IsArrayContain(int[] array, int val)
        {
            for (int i = 0; i < array.Length; ++i)
            {
                if (array[i] == val)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Scans from start through end, both inclusive. When end is below start the range is empty
        /// and the result is false.
        /// </summary>
        bool IsArrayContain(int[] array, int val, int start, int end)
        {
            for (int i = start; i <= end; ++i)
            {
                if (array[i] == val)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Appends each value of array not yet in list and keeps list's order. Values already
        /// present, including repeats within array, are skipped.
        /// </summary>
        void MergeSet(List<int> list, int[] array)
        {
            for(int i=0;i<array.Length;++i)
            {
                if(!list.Contains(array[i]))
                {
                    list.Add(array[i]);
                }
            }
        }
        /// <summary>
        /// Removes list entries not found in array. It walks from the end so that RemoveAt does not
        /// shift entries still to be checked.
        /// </summary>
        void IntersectSet(List<int> list, int[] array)
        {
            for (int i = list.Count - 1; i >= 0; --i)
            {
                if (!IsArrayContain(array, list[i]))
                {
                    list.RemoveAt(i);
                }
            }
        }
        /// <summary>
        /// Removes every list entry that appears in array, walking backward as IntersectSet does.
        /// </summary>
        void SubSet(List<int> list, int[] array)
        {
            for (int i = list.Count - 1; i >= 0; --i)
            {
                if (IsArrayContain(array, list[i]))
                {
                    list.RemoveAt(i);
                }
            }
        }
    }
}
