public partial class DataTableMgr
{    
    /// <summary>
    /// Pairs each table name with the Parser and Converter delegates of one table class. The string
    /// on every RegisterParser line is repeated on the RegisterConverter line after it, and a new
    /// table needs the same two calls with one identical key. The key is passed exactly as written,
    /// so spelling and letter case must match the table name used elsewhere.
    /// </summary>
    void Register()
    {        
        // Each delegate is built from a static member of the table class. The member names must
        // match the TableBase.TableParser and TableBase.TableConverter signatures, or the file
        // does not compile.
        RegisterParser("vip_xiaowo_reward", new TableBase.TableParser( VipXiaowoRewardTable.Parser ));
        // A Converter line repeats its key and class and changes only three things: RegisterParser
        // to RegisterConverter, TableParser to TableConverter, and Parser to Converter. An edit
        // that changes the class on one line but not the other still compiles, because every class
        // here has both members, and it then files another table's converter under this key.
        RegisterConverter("vip_xiaowo_reward", new TableBase.TableConverter( VipXiaowoRewardTable.Converter ));
        
        // From action_event to alliance_shop_item_condition, each key maps to its class by
        // capitalising each underscore-separated word, joining them and adding Table. For example,
        // action_event gives ActionEventTable and activity_sign_reward gives
        // ActivitySignRewardTable.
        RegisterParser("action_event", new TableBase.TableParser( ActionEventTable.Parser ));
        RegisterConverter("action_event", new TableBase.TableConverter( ActionEventTable.Converter ));
        
        RegisterParser("active_scene", new TableBase.TableParser( ActiveSceneTable.Parser ));
        RegisterConverter("active_scene", new TableBase.TableConverter( ActiveSceneTable.Converter ));
        
        // activities_summary and activity_sign differ in their first word, and the classes keep
        // that difference: ActivitiesSummaryTable beside ActivitySignTable.
        RegisterParser("activities_summary", new TableBase.TableParser( ActivitiesSummaryTable.Parser ));
        RegisterConverter("activities_summary", new TableBase.TableConverter( ActivitiesSummaryTable.Converter ));
        
        RegisterParser("activity_sign", new TableBase.TableParser( ActivitySignTable.Parser ));
        RegisterConverter("activity_sign", new TableBase.TableConverter( ActivitySignTable.Converter ));
        
        RegisterParser("activity_sign_reward", new TableBase.TableParser( ActivitySignRewardTable.Parser ));
        RegisterConverter("activity_sign_reward", new TableBase.TableConverter( ActivitySignRewardTable.Converter ));
        
        // adjutant_cabin and adjutant_cabin_master are two separate tables. The shorter key is the
        // start of the longer one, so a plain text search for adjutant_cabin matches both pairs.
        RegisterParser("adjutant_cabin", new TableBase.TableParser( AdjutantCabinTable.Parser ));
        RegisterConverter("adjutant_cabin", new TableBase.TableConverter( AdjutantCabinTable.Converter ));
        
        RegisterParser("adjutant_cabin_master", new TableBase.TableParser( AdjutantCabinMasterTable.Parser ));
        RegisterConverter("adjutant_cabin_master", new TableBase.TableConverter( AdjutantCabinMasterTable.Converter ));
        
        // alli_scene_rank_drop keeps the short alli prefix in both the key and the class,
        // AlliSceneRankDropTable, so a search for alliance_ or Alliance misses this pair.
        RegisterParser("alli_scene_rank_drop", new TableBase.TableParser( AlliSceneRankDropTable.Parser ));
        RegisterConverter("alli_scene_rank_drop", new TableBase.TableConverter( AlliSceneRankDropTable.Converter ));
        
        // The alliance_ keys nest. alliance_achievement and alliance_achievement_aim are two
        // tables, and alliance_honor has several longer keys below it. Each longer key gets a
        // class built from all of its words; for example, alliance_honor_public_task_score_box
        // gives AllianceHonorPublicTaskScoreBoxTable.
        RegisterParser("alliance_achievement", new TableBase.TableParser( AllianceAchievementTable.Parser ));
        RegisterConverter("alliance_achievement", new TableBase.TableConverter( AllianceAchievementTable.Converter ));
        
        RegisterParser("alliance_achievement_aim", new TableBase.TableParser( AllianceAchievementAimTable.Parser ));
        RegisterConverter("alliance_achievement_aim", new TableBase.TableConverter( AllianceAchievementAimTable.Converter ));
        
        RegisterParser("alliance_alms", new TableBase.TableParser( AllianceAlmsTable.Parser ));
        RegisterConverter("alliance_alms", new TableBase.TableConverter( AllianceAlmsTable.Converter ));
        
        RegisterParser("alliance_authority_setting", new TableBase.TableParser( AllianceAuthoritySettingTable.Parser ));
        RegisterConverter("alliance_authority_setting", new TableBase.TableConverter( AllianceAuthoritySettingTable.Converter ));
        
        RegisterParser("alliance_build_level", new TableBase.TableParser( AllianceBuildLevelTable.Parser ));
        RegisterConverter("alliance_build_level", new TableBase.TableConverter( AllianceBuildLevelTable.Converter ));
        
        RegisterParser("alliance_hall", new TableBase.TableParser( AllianceHallTable.Parser ));
        RegisterConverter("alliance_hall", new TableBase.TableConverter( AllianceHallTable.Converter ));
        
        RegisterParser("alliance_honor", new TableBase.TableParser( AllianceHonorTable.Parser ));
        RegisterConverter("alliance_honor", new TableBase.TableConverter( AllianceHonorTable.Converter ));
        
        // alliance_honor_scene_setting and alliance_honor_scene_consume are registered here, while
        // alliance_honor_scene_task is registered much later in the method, so the honor tables do
        // not form one run.
        RegisterParser("alliance_honor_scene_setting", new TableBase.TableParser( AllianceHonorSceneSettingTable.Parser ));
        RegisterConverter("alliance_honor_scene_setting", new TableBase.TableConverter( AllianceHonorSceneSettingTable.Converter ));
        
        RegisterParser("alliance_honor_scene_consume", new TableBase.TableParser( AllianceHonorSceneConsumeTable.Parser ));
        RegisterConverter("alliance_honor_scene_consume", new TableBase.TableConverter( AllianceHonorSceneConsumeTable.Converter ));
        
        RegisterParser("alliance_honor_daily_task", new TableBase.TableParser( AllianceHonorDailyTaskTable.Parser ));
        RegisterConverter("alliance_honor_daily_task", new TableBase.TableConverter( AllianceHonorDailyTaskTable.Converter ));
        
        RegisterParser("alliance_honor_public_task", new TableBase.TableParser( AllianceHonorPublicTaskTable.Parser ));
        RegisterConverter("alliance_honor_public_task", new TableBase.TableConverter( AllianceHonorPublicTaskTable.Converter ));
        
        RegisterParser("alliance_honor_public_task_score_box", new TableBase.TableParser( AllianceHonorPublicTaskScoreBoxTable.Parser ));
        RegisterConverter("alliance_honor_public_task_score_box", new TableBase.TableConverter( AllianceHonorPublicTaskScoreBoxTable.Converter ));
        
        // alliance_icon_and_color keeps its joining word in the class, AllianceIconAndColorTable.
        RegisterParser("alliance_icon_and_color", new TableBase.TableParser( AllianceIconAndColorTable.Parser ));
        RegisterConverter("alliance_icon_and_color", new TableBase.TableConverter( AllianceIconAndColorTable.Converter ));
        
        RegisterParser("alliance_level", new TableBase.TableParser( AllianceLevelTable.Parser ));
        RegisterConverter("alliance_level", new TableBase.TableConverter( AllianceLevelTable.Converter ));
        
        RegisterParser("alliance_reward", new TableBase.TableParser( AllianceRewardTable.Parser ));
        RegisterConverter("alliance_reward", new TableBase.TableConverter( AllianceRewardTable.Converter ));
        
        // This key differs from alliance_honor_scene_setting above only by the word honor, and the
        // classes differ the same way: AllianceSceneSettingTable versus
        // AllianceHonorSceneSettingTable.
        RegisterParser("alliance_scene_setting", new TableBase.TableParser( AllianceSceneSettingTable.Parser ));
        RegisterConverter("alliance_scene_setting", new TableBase.TableConverter( AllianceSceneSettingTable.Converter ));
        
        RegisterParser("alliance_shop_item_condition", new TableBase.TableParser( AllianceShopItemConditionTable.Parser ));
        RegisterConverter("alliance_shop_item_condition", new TableBase.TableConverter( AllianceShopItemConditionTable.Converter ));
        
        // Some keys are a single word, so a key cannot be assumed to follow a prefix pattern
        // shared with its neighbours.
        RegisterParser("avatar", new TableBase.TableParser( AvatarTable.Parser ));
        RegisterConverter("avatar", new TableBase.TableConverter( AvatarTable.Converter ));
        
        // The pairs are not in alphabetical order; broadcast comes before battle_config here, and
        // later groups are split up. Look for a table by its quoted key, not by its expected
        // position.
        RegisterParser("broadcast", new TableBase.TableParser( BroadcastTable.Parser ));
        RegisterConverter("broadcast", new TableBase.TableConverter( BroadcastTable.Converter ));
        
        RegisterParser("battle_config", new TableBase.TableParser( BattleConfigTable.Parser ));
        RegisterConverter("battle_config", new TableBase.TableConverter( BattleConfigTable.Converter ));
        
        // bullet and bullet_action are two keys, each bound to its own class, BulletTable and
        // BulletActionTable.
        RegisterParser("bullet", new TableBase.TableParser( BulletTable.Parser ));
        RegisterConverter("bullet", new TableBase.TableConverter( BulletTable.Converter ));
        
        RegisterParser("bullet_action", new TableBase.TableParser( BulletActionTable.Parser ));
        RegisterConverter("bullet_action", new TableBase.TableConverter( BulletActionTable.Converter ));
        
        RegisterParser("buy_gold", new TableBase.TableParser( BuyGoldTable.Parser ));
        RegisterConverter("buy_gold", new TableBase.TableConverter( BuyGoldTable.Converter ));
        
        RegisterParser("challenge_game_info", new TableBase.TableParser( ChallengeGameInfoTable.Parser ));
        RegisterConverter("challenge_game_info", new TableBase.TableConverter( ChallengeGameInfoTable.Converter ));
        
        // consume_vip puts vip last, so ConsumeVipTable is not among the vip_ keys at either end
        // of this method.
        RegisterParser("consume_vip", new TableBase.TableParser( ConsumeVipTable.Parser ));
        RegisterConverter("consume_vip", new TableBase.TableConverter( ConsumeVipTable.Converter ));
        
        // dialog is a one-word key. corps_dialog, registered near the end, is a separate table
        // with its own class, CorpsDialogTable.
        RegisterParser("dialog", new TableBase.TableParser( DialogTable.Parser ));
        RegisterConverter("dialog", new TableBase.TableConverter( DialogTable.Converter ));
        
        RegisterParser("effect", new TableBase.TableParser( EffectTable.Parser ));
        RegisterConverter("effect", new TableBase.TableConverter( EffectTable.Converter ));
        
        RegisterParser("email_setting", new TableBase.TableParser( EmailSettingTable.Parser ));
        RegisterConverter("email_setting", new TableBase.TableConverter( EmailSettingTable.Converter ));
        
        // From equip to equip_sell, the equip_ keys follow the capitalise-and-join rule. For
        // example, equip_enchant_consumption gives EquipEnchantConsumptionTable, and
        // equip_combine_new keeps its last word as EquipCombineNewTable.
        RegisterParser("equip", new TableBase.TableParser( EquipTable.Parser ));
        RegisterConverter("equip", new TableBase.TableConverter( EquipTable.Converter ));
        
        RegisterParser("equip_combine_new", new TableBase.TableParser( EquipCombineNewTable.Parser ));
        RegisterConverter("equip_combine_new", new TableBase.TableConverter( EquipCombineNewTable.Converter ));
        
        RegisterParser("equip_enchant_consumption", new TableBase.TableParser( EquipEnchantConsumptionTable.Parser ));
        RegisterConverter("equip_enchant_consumption", new TableBase.TableConverter( EquipEnchantConsumptionTable.Converter ));
        
        RegisterParser("equip_enchant_open", new TableBase.TableParser( EquipEnchantOpenTable.Parser ));
        RegisterConverter("equip_enchant_open", new TableBase.TableConverter( EquipEnchantOpenTable.Converter ));
        
        RegisterParser("equip_group", new TableBase.TableParser( EquipGroupTable.Parser ));
        RegisterConverter("equip_group", new TableBase.TableConverter( EquipGroupTable.Converter ));
        
        RegisterParser("equip_group_result", new TableBase.TableParser( EquipGroupResultTable.Parser ));
        RegisterConverter("equip_group_result", new TableBase.TableConverter( EquipGroupResultTable.Converter ));
        
        RegisterParser("equip_levelup_consumption", new TableBase.TableParser( EquipLevelupConsumptionTable.Parser ));
        RegisterConverter("equip_levelup_consumption", new TableBase.TableConverter( EquipLevelupConsumptionTable.Converter ));
        
        // equip_upgrade sits between two equip_levelup_ keys, so that group is split by one pair.
        RegisterParser("equip_upgrade", new TableBase.TableParser( EquipUpgradeTable.Parser ));
        RegisterConverter("equip_upgrade", new TableBase.TableConverter( EquipUpgradeTable.Converter ));
        
        RegisterParser("equip_levelup_master", new TableBase.TableParser( EquipLevelupMasterTable.Parser ));
        RegisterConverter("equip_levelup_master", new TableBase.TableConverter( EquipLevelupMasterTable.Converter ));
        
        RegisterParser("equip_melting", new TableBase.TableParser( EquipMeltingTable.Parser ));
        RegisterConverter("equip_melting", new TableBase.TableConverter( EquipMeltingTable.Converter ));
        
        RegisterParser("equip_reset", new TableBase.TableParser( EquipResetTable.Parser ));
        RegisterConverter("equip_reset", new TableBase.TableConverter( EquipResetTable.Converter ));
        
        RegisterParser("equip_sell", new TableBase.TableParser( EquipSellTable.Parser ));
        RegisterConverter("equip_sell", new TableBase.TableConverter( EquipSellTable.Converter ));
        
        // error is a one-word key bound to ErrorTable.
        RegisterParser("error", new TableBase.TableParser( ErrorTable.Parser ));
        RegisterConverter("error", new TableBase.TableConverter( ErrorTable.Converter ));
        
        // fellow_training and the three longer fellow_training_ keys are four separate tables. For
        // example, fellow_training_npc_pool maps to FellowTrainingNpcPoolTable.
        RegisterParser("fellow_overcome_fellow", new TableBase.TableParser( FellowOvercomeFellowTable.Parser ));
        RegisterConverter("fellow_overcome_fellow", new TableBase.TableConverter( FellowOvercomeFellowTable.Converter ));
        
        RegisterParser("fellow_quality_level", new TableBase.TableParser( FellowQualityLevelTable.Parser ));
        RegisterConverter("fellow_quality_level", new TableBase.TableConverter( FellowQualityLevelTable.Converter ));
        
        RegisterParser("fellow_training", new TableBase.TableParser( FellowTrainingTable.Parser ));
        RegisterConverter("fellow_training", new TableBase.TableConverter( FellowTrainingTable.Converter ));
        
        RegisterParser("fellow_training_field_limits", new TableBase.TableParser( FellowTrainingFieldLimitsTable.Parser ));
        RegisterConverter("fellow_training_field_limits", new TableBase.TableConverter( FellowTrainingFieldLimitsTable.Converter ));
        
        RegisterParser("fellow_training_field_scheduling", new TableBase.TableParser( FellowTrainingFieldSchedulingTable.Parser ));
        RegisterConverter("fellow_training_field_scheduling", new TableBase.TableConverter( FellowTrainingFieldSchedulingTable.Converter ));
        
        RegisterParser("fellow_training_npc_pool", new TableBase.TableParser( FellowTrainingNpcPoolTable.Parser ));
        RegisterConverter("fellow_training_npc_pool", new TableBase.TableConverter( FellowTrainingNpcPoolTable.Converter ));
        
        RegisterParser("fight_power_formula", new TableBase.TableParser( FightPowerFormulaTable.Parser ));
        RegisterConverter("fight_power_formula", new TableBase.TableConverter( FightPowerFormulaTable.Converter ));
        
        RegisterParser("first_drop", new TableBase.TableParser( FirstDropTable.Parser ));
        RegisterConverter("first_drop", new TableBase.TableConverter( FirstDropTable.Converter ));
        
        // function_jump and function_open are separate tables whose keys differ only in their last
        // word.
        RegisterParser("function_jump", new TableBase.TableParser( FunctionJumpTable.Parser ));
        RegisterConverter("function_jump", new TableBase.TableConverter( FunctionJumpTable.Converter ));
        
        RegisterParser("function_open", new TableBase.TableParser( FunctionOpenTable.Parser ));
        RegisterConverter("function_open", new TableBase.TableConverter( FunctionOpenTable.Converter ));
        
        // global_rank_common and global_rank_box_group are registered here, while the other three
        // global_rank_ keys come right after the rank_ group further down.
        RegisterParser("global_rank_common", new TableBase.TableParser( GlobalRankCommonTable.Parser ));
        RegisterConverter("global_rank_common", new TableBase.TableConverter( GlobalRankCommonTable.Converter ));
        
        RegisterParser("global_rank_box_group", new TableBase.TableParser( GlobalRankBoxGroupTable.Parser ));
        RegisterConverter("global_rank_box_group", new TableBase.TableConverter( GlobalRankBoxGroupTable.Converter ));
        
        // head_protrait_open and HeadProtraitOpenTable share the same spelling of their second
        // word, so a search written either way finds both.
        RegisterParser("head_protrait_open", new TableBase.TableParser( HeadProtraitOpenTable.Parser ));
        RegisterConverter("head_protrait_open", new TableBase.TableConverter( HeadProtraitOpenTable.Converter ));
        
        RegisterParser("help_info", new TableBase.TableParser( HelpInfoTable.Parser ));
        RegisterConverter("help_info", new TableBase.TableConverter( HelpInfoTable.Converter ));
        
        // The four hero_ keys follow the capitalise-and-join rule; for example,
        // hero_relation_extra_attr gives HeroRelationExtraAttrTable.
        RegisterParser("hero_equipment_recommendation", new TableBase.TableParser( HeroEquipmentRecommendationTable.Parser ));
        RegisterConverter("hero_equipment_recommendation", new TableBase.TableConverter( HeroEquipmentRecommendationTable.Converter ));
        
        RegisterParser("hero_relation", new TableBase.TableParser( HeroRelationTable.Parser ));
        RegisterConverter("hero_relation", new TableBase.TableConverter( HeroRelationTable.Converter ));
        
        RegisterParser("hero_relation_extra_attr", new TableBase.TableParser( HeroRelationExtraAttrTable.Parser ));
        RegisterConverter("hero_relation_extra_attr", new TableBase.TableConverter( HeroRelationExtraAttrTable.Converter ));
        
        RegisterParser("hero_stone", new TableBase.TableParser( HeroStoneTable.Parser ));
        RegisterConverter("hero_stone", new TableBase.TableConverter( HeroStoneTable.Converter ));
        
        // npc and role are one-word keys placed side by side, apart from the rank_npc_ and role_
        // groups. role maps to RoleTable, which is none of the RoleXxxTable classes registered
        // below.
        RegisterParser("npc", new TableBase.TableParser( NpcTable.Parser ));
        RegisterConverter("npc", new TableBase.TableConverter( NpcTable.Converter ));
        
        RegisterParser("role", new TableBase.TableParser( RoleTable.Parser ));
        RegisterConverter("role", new TableBase.TableConverter( RoleTable.Converter ));
        
        // item and item_path are two tables. item also ends keys such as shop_item and
        // crystal_item, so search for the whole quoted string "item" to find this pair.
        RegisterParser("item", new TableBase.TableParser( ItemTable.Parser ));
        RegisterConverter("item", new TableBase.TableConverter( ItemTable.Converter ));
        
        RegisterParser("item_path", new TableBase.TableParser( ItemPathTable.Parser ));
        RegisterConverter("item_path", new TableBase.TableConverter( ItemPathTable.Converter ));
        
        RegisterParser("load", new TableBase.TableParser( LoadTable.Parser ));
        RegisterConverter("load", new TableBase.TableConverter( LoadTable.Converter ));
        
        // Four lottery_ keys are here, and lottery_double_config comes much later. lottery_item
        // and lottery_item_group are separate tables even though one key begins with the other.
        RegisterParser("lottery_group", new TableBase.TableParser( LotteryGroupTable.Parser ));
        RegisterConverter("lottery_group", new TableBase.TableConverter( LotteryGroupTable.Converter ));
        
        RegisterParser("lottery_item", new TableBase.TableParser( LotteryItemTable.Parser ));
        RegisterConverter("lottery_item", new TableBase.TableConverter( LotteryItemTable.Converter ));
        
        RegisterParser("lottery_item_group", new TableBase.TableParser( LotteryItemGroupTable.Parser ));
        RegisterConverter("lottery_item_group", new TableBase.TableConverter( LotteryItemGroupTable.Converter ));
        
        RegisterParser("lottery_favourable", new TableBase.TableParser( LotteryFavourableTable.Parser ));
        RegisterConverter("lottery_favourable", new TableBase.TableConverter( LotteryFavourableTable.Converter ));
        
        // The key and class name differ here: "quest_7days" maps to QuestSevenDaysTable. A search
        // for the table name will not find the class by name.
        RegisterParser("quest_7days", new TableBase.TableParser( QuestSevenDaysTable.Parser ));
        // quest_open_info, registered far below, maps to QuestOpenInfoTable by the
        // capitalise-and-join rule, which this key does not follow.
        RegisterConverter("quest_7days", new TableBase.TableConverter( QuestSevenDaysTable.Converter ));
        
        // The class name keeps its mixed casing of InSpire, while the next pair uses
        // PotentialInspireTypeTable. Both are written exactly as they stand.
        RegisterParser("potential_inspire_config", new TableBase.TableParser( PotentialInSpireConfigTable.Parser ));
        RegisterConverter("potential_inspire_config", new TableBase.TableConverter( PotentialInSpireConfigTable.Converter ));
        
        RegisterParser("potential_inspire_type", new TableBase.TableParser( PotentialInspireTypeTable.Parser ));
        RegisterConverter("potential_inspire_type", new TableBase.TableConverter( PotentialInspireTypeTable.Converter ));
        
        // potential_max_addition_ratio and potential_max_base are separate tables that share the
        // potential_max_ prefix.
        RegisterParser("potential_max_addition_ratio", new TableBase.TableParser( PotentialMaxAdditionRatioTable.Parser ));
        RegisterConverter("potential_max_addition_ratio", new TableBase.TableConverter( PotentialMaxAdditionRatioTable.Converter ));
        
        RegisterParser("potential_max_base", new TableBase.TableParser( PotentialMaxBaseTable.Parser ));
        RegisterConverter("potential_max_base", new TableBase.TableConverter( PotentialMaxBaseTable.Converter ));
        
        // rand_alliance_name and rand_name are two tables. rank_rand_name below is a third, with
        // its own class, RankRandNameTable.
        RegisterParser("rand_alliance_name", new TableBase.TableParser( RandAllianceNameTable.Parser ));
        RegisterConverter("rand_alliance_name", new TableBase.TableConverter( RandAllianceNameTable.Converter ));
        
        RegisterParser("rand_name", new TableBase.TableParser( RandNameTable.Parser ));
        RegisterConverter("rand_name", new TableBase.TableConverter( RandNameTable.Converter ));
        
        // The rank_ group has six keys. Three of them, challenge_reward, honour and reward,
        // reappear with a global_ prefix right after the group, each with its own Global class;
        // for example, rank_honour gives RankHonourTable and global_rank_honour gives
        // GlobalRankHonourTable.
        RegisterParser("rank_challenge_reward", new TableBase.TableParser( RankChallengeRewardTable.Parser ));
        RegisterConverter("rank_challenge_reward", new TableBase.TableConverter( RankChallengeRewardTable.Converter ));
        
        RegisterParser("rank_honour", new TableBase.TableParser( RankHonourTable.Parser ));
        RegisterConverter("rank_honour", new TableBase.TableConverter( RankHonourTable.Converter ));
        
        // rank_npc_attr and rank_npc_hero are separate tables, distinct from the one-word npc key.
        RegisterParser("rank_npc_attr", new TableBase.TableParser( RankNpcAttrTable.Parser ));
        RegisterConverter("rank_npc_attr", new TableBase.TableConverter( RankNpcAttrTable.Converter ));
        
        RegisterParser("rank_npc_hero", new TableBase.TableParser( RankNpcHeroTable.Parser ));
        RegisterConverter("rank_npc_hero", new TableBase.TableConverter( RankNpcHeroTable.Converter ));
        
        RegisterParser("rank_rand_name", new TableBase.TableParser( RankRandNameTable.Parser ));
        RegisterConverter("rank_rand_name", new TableBase.TableConverter( RankRandNameTable.Converter ));
        
        RegisterParser("rank_reward", new TableBase.TableParser( RankRewardTable.Parser ));
        RegisterConverter("rank_reward", new TableBase.TableConverter( RankRewardTable.Converter ));
        
        RegisterParser("global_rank_challenge_reward", new TableBase.TableParser( GlobalRankChallengeRewardTable.Parser ));
        RegisterConverter("global_rank_challenge_reward", new TableBase.TableConverter( GlobalRankChallengeRewardTable.Converter ));
        
        RegisterParser("global_rank_honour", new TableBase.TableParser( GlobalRankHonourTable.Parser ));
        RegisterConverter("global_rank_honour", new TableBase.TableConverter( GlobalRankHonourTable.Converter ));
        
        RegisterParser("global_rank_reward", new TableBase.TableParser( GlobalRankRewardTable.Parser ));
        RegisterConverter("global_rank_reward", new TableBase.TableConverter( GlobalRankRewardTable.Converter ));
        
        RegisterParser("red_point", new TableBase.TableParser( RedPointTable.Parser ));
        RegisterConverter("red_point", new TableBase.TableConverter( RedPointTable.Converter ));
        
        // The role_ keys here run from role_ball to role_treasure. role_skill_action is registered
        // further down, not next to role_skill.
        RegisterParser("role_ball", new TableBase.TableParser( RoleBallTable.Parser ));
        RegisterConverter("role_ball", new TableBase.TableConverter( RoleBallTable.Converter ));
        
        RegisterParser("role_battle_attribute", new TableBase.TableParser( RoleBattleAttributeTable.Parser ));
        RegisterConverter("role_battle_attribute", new TableBase.TableConverter( RoleBattleAttributeTable.Converter ));

        // The BuffData constructor reads RoleBuffTable through
        // DataTableMgr.Instance.GetRoleBuffTable. It uses Name, BuffType, Rate, Limitation and the
        // other columns, and logs an error when a buff id has no row.
        RegisterParser("role_buff", new TableBase.TableParser( RoleBuffTable.Parser ));
        RegisterConverter("role_buff", new TableBase.TableConverter( RoleBuffTable.Converter ));
        
        // BuffData reads RoleBuffFunctionTable through GetRoleBuffFunTable and copies each entry
        // of its data list (BuffFuctionType, Value, AddPercent) into a BuffData.BuffFunction. A
        // missing table or a null data list leaves buffFunctions null.
        RegisterParser("role_buff_function", new TableBase.TableParser( RoleBuffFunctionTable.Parser ));
        RegisterConverter("role_buff_function", new TableBase.TableConverter( RoleBuffFunctionTable.Converter ));
        
        RegisterParser("role_level", new TableBase.TableParser( RoleLevelTable.Parser ));
        RegisterConverter("role_level", new TableBase.TableConverter( RoleLevelTable.Converter ));
        
        RegisterParser("role_skill", new TableBase.TableParser( RoleSkillTable.Parser ));
        RegisterConverter("role_skill", new TableBase.TableConverter( RoleSkillTable.Converter ));

        // role_vip_level starts with role_, so it belongs to the role_ group and not to the vip_
        // keys.
        RegisterParser("role_vip_level", new TableBase.TableParser( RoleVipLevelTable.Parser ));
        RegisterConverter("role_vip_level", new TableBase.TableConverter( RoleVipLevelTable.Converter ));

        RegisterParser("role_star_up_attr", new TableBase.TableParser( RoleStarUpAttrTable.Parser ));
        RegisterConverter("role_star_up_attr", new TableBase.TableConverter( RoleStarUpAttrTable.Converter ));
        
        RegisterParser("role_treasure", new TableBase.TableParser( RoleTreasureTable.Parser ));
        RegisterConverter("role_treasure", new TableBase.TableConverter( RoleTreasureTable.Converter ));
        
        // From ship to ship_skill_levelup, the ship_ keys are registered here.
        // ship_parts_camera_args uses parts while ship_part_levelup uses part, and each class
        // keeps its key's form: ShipPartsCameraArgsTable and ShipPartLevelupTable.
        RegisterParser("ship", new TableBase.TableParser( ShipTable.Parser ));
        RegisterConverter("ship", new TableBase.TableConverter( ShipTable.Converter ));
        
        RegisterParser("ship_parts_camera_args", new TableBase.TableParser( ShipPartsCameraArgsTable.Parser ));
        RegisterConverter("ship_parts_camera_args", new TableBase.TableConverter( ShipPartsCameraArgsTable.Converter ));
        
        RegisterParser("ship_levelup_attr", new TableBase.TableParser( ShipLevelupAttrTable.Parser ));
        RegisterConverter("ship_levelup_attr", new TableBase.TableConverter( ShipLevelupAttrTable.Converter ));
        
        RegisterParser("ship_levelup_consumption", new TableBase.TableParser( ShipLevelupConsumptionTable.Parser ));
        RegisterConverter("ship_levelup_consumption", new TableBase.TableConverter( ShipLevelupConsumptionTable.Converter ));
        
        RegisterParser("ship_part_levelup", new TableBase.TableParser( ShipPartLevelupTable.Parser ));
        RegisterConverter("ship_part_levelup", new TableBase.TableConverter( ShipPartLevelupTable.Converter ));
        
        // ship_skill and ship_skill_levelup are separate tables, as are ship_levelup_attr and
        // ship_levelup_consumption above.
        RegisterParser("ship_skill", new TableBase.TableParser( ShipSkillTable.Parser ));
        RegisterConverter("ship_skill", new TableBase.TableConverter( ShipSkillTable.Converter ));
        
        RegisterParser("ship_skill_levelup", new TableBase.TableParser( ShipSkillLevelupTable.Parser ));
        RegisterConverter("ship_skill_levelup", new TableBase.TableConverter( ShipSkillLevelupTable.Converter ));
        
        // The four shipping_trade_ keys map to ShippingTrade classes. A search for ship_ does not
        // match these keys, but a search for Ship matches both sets of classes.
        RegisterParser("shipping_trade_fresh_cost", new TableBase.TableParser( ShippingTradeFreshCostTable.Parser ));
        RegisterConverter("shipping_trade_fresh_cost", new TableBase.TableConverter( ShippingTradeFreshCostTable.Converter ));
        
        RegisterParser("shipping_trade_islands", new TableBase.TableParser( ShippingTradeIslandsTable.Parser ));
        RegisterConverter("shipping_trade_islands", new TableBase.TableConverter( ShippingTradeIslandsTable.Converter ));
        
        RegisterParser("shipping_trade_items", new TableBase.TableParser( ShippingTradeItemsTable.Parser ));
        RegisterConverter("shipping_trade_items", new TableBase.TableConverter( ShippingTradeItemsTable.Converter ));
        
        RegisterParser("shipping_trade_ladyluck", new TableBase.TableParser( ShippingTradeLadyluckTable.Parser ));
        RegisterConverter("shipping_trade_ladyluck", new TableBase.TableConverter( ShippingTradeLadyluckTable.Converter ));
        
        // shop, shop_item and shop_refresh are three separate tables under the shop_ prefix.
        RegisterParser("shop", new TableBase.TableParser( ShopTable.Parser ));
        RegisterConverter("shop", new TableBase.TableConverter( ShopTable.Converter ));
        
        RegisterParser("shop_item", new TableBase.TableParser( ShopItemTable.Parser ));
        RegisterConverter("shop_item", new TableBase.TableConverter( ShopItemTable.Converter ));
        
        RegisterParser("shop_refresh", new TableBase.TableParser( ShopRefreshTable.Parser ));
        RegisterConverter("shop_refresh", new TableBase.TableConverter( ShopRefreshTable.Converter ));
        
        RegisterParser("task_info", new TableBase.TableParser( TaskInfoTable.Parser ));
        RegisterConverter("task_info", new TableBase.TableConverter( TaskInfoTable.Converter ));

        RegisterParser("task_score", new TableBase.TableParser( TaskScoreTable.Parser ));
        RegisterConverter("task_score", new TableBase.TableConverter( TaskScoreTable.Converter ));
        
        // From treasure_attr_fellow to treasure_split, the treasure_ keys are registered here,
        // while treasure_hole_activity and treasure_hole_level come later in the method.
        RegisterParser("treasure_attr_fellow", new TableBase.TableParser( TreasureAttrFellowTable.Parser ));
        RegisterConverter("treasure_attr_fellow", new TableBase.TableConverter( TreasureAttrFellowTable.Converter ));
        
        RegisterParser("treasure_attr_limit", new TableBase.TableParser( TreasureAttrLimitTable.Parser ));
        RegisterConverter("treasure_attr_limit", new TableBase.TableConverter( TreasureAttrLimitTable.Converter ));

        RegisterParser("treasure_base_attr", new TableBase.TableParser( TreasureBaseAttrTable.Parser ));
        RegisterConverter("treasure_base_attr", new TableBase.TableConverter( TreasureBaseAttrTable.Converter ));
        
        RegisterParser("treasure_belessing", new TableBase.TableParser( TreasureBelessingTable.Parser ));
        RegisterConverter("treasure_belessing", new TableBase.TableConverter( TreasureBelessingTable.Converter ));
        
        // treasure_fragment and treasure_fragment_array are separate tables, and the longer key
        // only extends the shorter one.
        RegisterParser("treasure_fragment", new TableBase.TableParser( TreasureFragmentTable.Parser ));
        RegisterConverter("treasure_fragment", new TableBase.TableConverter( TreasureFragmentTable.Converter ));
        
        RegisterParser("treasure_fragment_array", new TableBase.TableParser( TreasureFragmentArrayTable.Parser ));
        RegisterConverter("treasure_fragment_array", new TableBase.TableConverter( TreasureFragmentArrayTable.Converter ));
        
        RegisterParser("treasure_group", new TableBase.TableParser( TreasureGroupTable.Parser ));
        RegisterConverter("treasure_group", new TableBase.TableConverter( TreasureGroupTable.Converter ));
        
        RegisterParser("treasure_item", new TableBase.TableParser( TreasureItemTable.Parser ));
        RegisterConverter("treasure_item", new TableBase.TableConverter( TreasureItemTable.Converter ));
        
        RegisterParser("treasure_reborn_consume", new TableBase.TableParser( TreasureRebornConsumeTable.Parser ));
        RegisterConverter("treasure_reborn_consume", new TableBase.TableConverter( TreasureRebornConsumeTable.Converter ));
        
        RegisterParser("treasure_split", new TableBase.TableParser( TreasureSplitTable.Parser ));
        RegisterConverter("treasure_split", new TableBase.TableConverter( TreasureSplitTable.Converter ));
        
        // unlock_required is registered here, while unlock_jump comes a little further down.
        RegisterParser("unlock_required", new TableBase.TableParser( UnlockRequiredTable.Parser ));
        RegisterConverter("unlock_required", new TableBase.TableConverter( UnlockRequiredTable.Converter ));
        
        // vip_activity and vip_charge start the vip_ keys here. vip_activity is also the start of
        // the vip_activity_might_, vip_activity_roulette and vip_activity_addupcharge keys below,
        // and each of those is a table of its own.
        RegisterParser("vip_activity", new TableBase.TableParser( VipActivityTable.Parser ));
        RegisterConverter("vip_activity", new TableBase.TableConverter( VipActivityTable.Converter ));
        
        RegisterParser("vip_charge", new TableBase.TableParser( VipChargeTable.Parser ));
        RegisterConverter("vip_charge", new TableBase.TableConverter( VipChargeTable.Converter ));
        
        // explore_fight_group and explore_fight_info are registered here, while explore_points and
        // explore_event come much later.
        RegisterParser("explore_fight_group", new TableBase.TableParser( ExploreFightGroupTable.Parser ));
        RegisterConverter("explore_fight_group", new TableBase.TableConverter( ExploreFightGroupTable.Converter ));
        
        RegisterParser("explore_fight_info", new TableBase.TableParser( ExploreFightInfoTable.Parser ));
        RegisterConverter("explore_fight_info", new TableBase.TableConverter( ExploreFightInfoTable.Converter ));
        
        RegisterParser("unlock_jump", new TableBase.TableParser( UnlockJumpTable.Parser ));
        RegisterConverter("unlock_jump", new TableBase.TableConverter( UnlockJumpTable.Converter ));
        
        // story_script_config and story_config, registered further down, are separate tables.
        RegisterParser("story_script_config", new TableBase.TableParser( StoryScriptConfigTable.Parser ));
        RegisterConverter("story_script_config", new TableBase.TableConverter( StoryScriptConfigTable.Converter ));
        
        // The scene_ keys follow the capitalise-and-join rule; for example, scene_monster_drop
        // gives SceneMonsterDropTable. The one-word key scene maps to SceneTable, registered after
        // role_skill_action.
        RegisterParser("scene_alliance", new TableBase.TableParser( SceneAllianceTable.Parser ));
        RegisterConverter("scene_alliance", new TableBase.TableConverter( SceneAllianceTable.Converter ));
        
        RegisterParser("scene_monster", new TableBase.TableParser( SceneMonsterTable.Parser ));
        RegisterConverter("scene_monster", new TableBase.TableConverter( SceneMonsterTable.Converter ));
        
        RegisterParser("scene_monster_drop", new TableBase.TableParser( SceneMonsterDropTable.Parser ));
        RegisterConverter("scene_monster_drop", new TableBase.TableConverter( SceneMonsterDropTable.Converter ));
        
        RegisterParser("scene_setting", new TableBase.TableParser( SceneSettingTable.Parser ));
        RegisterConverter("scene_setting", new TableBase.TableConverter( SceneSettingTable.Converter ));
        
        RegisterParser("scene_star_judgement", new TableBase.TableParser( SceneStarJudgementTable.Parser ));
        RegisterConverter("scene_star_judgement", new TableBase.TableConverter( SceneStarJudgementTable.Converter ));
        
        RegisterParser("skill_base", new TableBase.TableParser( SkillBaseTable.Parser ));
        RegisterConverter("skill_base", new TableBase.TableConverter( SkillBaseTable.Converter ));
        
        RegisterParser("skill_up", new TableBase.TableParser( SkillUpTable.Parser ));
        RegisterConverter("skill_up", new TableBase.TableConverter( SkillUpTable.Converter ));
        
        // snatch_group and snatch_treasure_rate are registered here, and snatch_item comes later.
        RegisterParser("snatch_group", new TableBase.TableParser( SnatchGroupTable.Parser ));
        RegisterConverter("snatch_group", new TableBase.TableConverter( SnatchGroupTable.Converter ));
        
        RegisterParser("snatch_treasure_rate", new TableBase.TableParser( SnatchTreasureRateTable.Parser ));
        RegisterConverter("snatch_treasure_rate", new TableBase.TableConverter( SnatchTreasureRateTable.Converter ));
        
        RegisterParser("story_config", new TableBase.TableParser( StoryConfigTable.Parser ));
        RegisterConverter("story_config", new TableBase.TableConverter( StoryConfigTable.Converter ));
        
        // role_skill_action is registered apart from role_skill, but its class,
        // RoleSkillActionTable, still follows the capitalise-and-join rule.
        RegisterParser("role_skill_action", new TableBase.TableParser( RoleSkillActionTable.Parser ));
        RegisterConverter("role_skill_action", new TableBase.TableConverter( RoleSkillActionTable.Converter ));
        
        RegisterParser("scene", new TableBase.TableParser( SceneTable.Parser ));
        RegisterConverter("scene", new TableBase.TableConverter( SceneTable.Converter ));
        
        // treasure_hole_activity and treasure_hole_level form a pair apart from the other
        // treasure_ keys.
        RegisterParser("treasure_hole_activity", new TableBase.TableParser( TreasureHoleActivityTable.Parser ));
        RegisterConverter("treasure_hole_activity", new TableBase.TableConverter( TreasureHoleActivityTable.Converter ));

        RegisterParser("treasure_hole_level", new TableBase.TableParser( TreasureHoleLevelTable.Parser ));
        RegisterConverter("treasure_hole_level", new TableBase.TableConverter( TreasureHoleLevelTable.Converter ));
        
        // The vip_activity_might_ keys map to VipActivityMight classes. In
        // vip_activity_might_feedback_reward, the class writes FeedBack with a capital B:
        // VipActivityMightFeedBackRewardTable.
        RegisterParser("vip_activity_might_rank", new TableBase.TableParser( VipActivityMightRankTable.Parser ));
        RegisterConverter("vip_activity_might_rank", new TableBase.TableConverter( VipActivityMightRankTable.Converter ));
        
        RegisterParser("vip_activity_might_rank_reward", new TableBase.TableParser( VipActivityMightRankRewardTable.Parser ));
        RegisterConverter("vip_activity_might_rank_reward", new TableBase.TableConverter( VipActivityMightRankRewardTable.Converter ));
        
        RegisterParser("vip_activity_might_feedback_reward", new TableBase.TableParser( VipActivityMightFeedBackRewardTable.Parser ));
        RegisterConverter("vip_activity_might_feedback_reward", new TableBase.TableConverter( VipActivityMightFeedBackRewardTable.Converter ));
        
        // vip_activity_roulette and its reward key map to VipActivityRoulette classes. These are
        // different classes from the LuckyRoulette ones bound to the turn_table keys below.
        RegisterParser("vip_activity_roulette", new TableBase.TableParser( VipActivityRouletteTable.Parser ));
        RegisterConverter("vip_activity_roulette", new TableBase.TableConverter( VipActivityRouletteTable.Converter ));
        
        RegisterParser("vip_activity_roulette_reward", new TableBase.TableParser( VipActivityRouletteRewardTable.Parser ));
        RegisterConverter("vip_activity_roulette_reward", new TableBase.TableConverter( VipActivityRouletteRewardTable.Converter ));
        
        RegisterParser("snatch_item", new TableBase.TableParser( SnatchItemTable.Parser ));
        RegisterConverter("snatch_item", new TableBase.TableConverter( SnatchItemTable.Converter ));

        // fund_activity and fund_activity_gift map to FundActivityTable and FundActivityGiftTable.
        RegisterParser("fund_activity", new TableBase.TableParser( FundActivityTable.Parser ));
        RegisterConverter("fund_activity", new TableBase.TableConverter( FundActivityTable.Converter ));
        
        RegisterParser("fund_activity_gift", new TableBase.TableParser( FundActivityGiftTable.Parser ));
        RegisterConverter("fund_activity_gift", new TableBase.TableConverter( FundActivityGiftTable.Converter ));
        
        // badge, badge_attr and badge_merge follow the capitalise-and-join rule to BadgeTable,
        // BadgeAttrTable and BadgeMergeTable.
        RegisterParser("badge", new TableBase.TableParser( BadgeTable.Parser ));
        RegisterConverter("badge", new TableBase.TableConverter( BadgeTable.Converter ));
        
        RegisterParser("badge_attr", new TableBase.TableParser( BadgeAttrTable.Parser ));
        RegisterConverter("badge_attr", new TableBase.TableConverter( BadgeAttrTable.Converter ));

        RegisterParser("badge_merge", new TableBase.TableParser( BadgeMergeTable.Parser ));
        RegisterConverter("badge_merge", new TableBase.TableConverter( BadgeMergeTable.Converter ));
        
        // This key maps to TreasureGameIslandTable, not a Badge class. A class name cannot be
        // derived from its key, so look up the pairing here.
        RegisterParser("badge_game_island", new TableBase.TableParser( TreasureGameIslandTable.Parser ));
        RegisterConverter("badge_game_island", new TableBase.TableConverter( TreasureGameIslandTable.Converter ));
        
        // As above, "badge_game_scene" is read by TreasureGameSceneTable.
        RegisterParser("badge_game_scene", new TableBase.TableParser( TreasureGameSceneTable.Parser ));
        RegisterConverter("badge_game_scene", new TableBase.TableConverter( TreasureGameSceneTable.Converter ));

        // experience_scene and gold_scene keep the capitalise-and-join rule, giving
        // ExperienceSceneTable and GoldSceneTable.
        RegisterParser("experience_scene", new TableBase.TableParser( ExperienceSceneTable.Parser ));
        RegisterConverter("experience_scene", new TableBase.TableConverter( ExperienceSceneTable.Converter ));
        
        // "global_res_scene" is handled by MagicClashSceneTable. The key and the class share no
        // wording.
        RegisterParser("global_res_scene", new TableBase.TableParser( MagicClashSceneTable.Parser ));
        RegisterConverter("global_res_scene", new TableBase.TableConverter( MagicClashSceneTable.Converter ));

        RegisterParser("gold_scene", new TableBase.TableParser( GoldSceneTable.Parser ));
        RegisterConverter("gold_scene", new TableBase.TableConverter( GoldSceneTable.Converter ));
        
        // The two achievement-reward keys map to GoldClashRewardsTable and, below,
        // MagicClashRewardsTable.
        RegisterParser("global_gold_achievement_reward", new TableBase.TableParser( GoldClashRewardsTable.Parser ));
        RegisterConverter("global_gold_achievement_reward", new TableBase.TableConverter( GoldClashRewardsTable.Converter ));

        RegisterParser("global_res_achievement_reward", new TableBase.TableParser( MagicClashRewardsTable.Parser ));
        RegisterConverter("global_res_achievement_reward", new TableBase.TableConverter( MagicClashRewardsTable.Converter ));
        
        // "turn_table" uses LuckyRouletteTable, while "turn_table_play_cost" below uses
        // LuckyRouletteTables, plural. The two names differ by one letter and are not
        // interchangeable.
        RegisterParser("turn_table", new TableBase.TableParser( LuckyRouletteTable.Parser ));
        RegisterConverter("turn_table", new TableBase.TableConverter( LuckyRouletteTable.Converter ));

        RegisterParser("turn_table_play_cost", new TableBase.TableParser( LuckyRouletteTables.Parser ));
        RegisterConverter("turn_table_play_cost", new TableBase.TableConverter( LuckyRouletteTables.Converter ));
        
        // "recharge_activity" is read by NewShouChongTable. That name is kept as it stands.
        RegisterParser("recharge_activity", new TableBase.TableParser( NewShouChongTable.Parser ));
        RegisterConverter("recharge_activity", new TableBase.TableConverter( NewShouChongTable.Converter ));
        
        // The five boss_ keys follow the capitalise-and-join rule; for example, boss_rebirth_time
        // gives BossRebirthTimeTable.
        RegisterParser("boss_rank_reward", new TableBase.TableParser( BossRankRewardTable.Parser ));
        RegisterConverter("boss_rank_reward", new TableBase.TableConverter( BossRankRewardTable.Converter ));

        RegisterParser("boss_stage_reward", new TableBase.TableParser( BossStageRewardTable.Parser ));
        RegisterConverter("boss_stage_reward", new TableBase.TableConverter( BossStageRewardTable.Converter ));

        RegisterParser("boss_base_config", new TableBase.TableParser( BossBaseConfigTable.Parser ));
        RegisterConverter("boss_base_config", new TableBase.TableConverter( BossBaseConfigTable.Converter ));
        
        RegisterParser("boss_scene", new TableBase.TableParser( BossSceneTable.Parser ));
        RegisterConverter("boss_scene", new TableBase.TableConverter( BossSceneTable.Converter ));
        
        RegisterParser("boss_rebirth_time", new TableBase.TableParser( BossRebirthTimeTable.Parser ));
        RegisterConverter("boss_rebirth_time", new TableBase.TableConverter( BossRebirthTimeTable.Converter ));
        
        // explore_points has a plural key, but its class, ExplorePointTable, uses Point.
        // explore_event gives ExploreEventTable.
        RegisterParser("explore_points", new TableBase.TableParser( ExplorePointTable.Parser ));
        RegisterConverter("explore_points", new TableBase.TableConverter( ExplorePointTable.Converter ));
        
        RegisterParser("explore_event", new TableBase.TableParser( ExploreEventTable.Parser ));
        RegisterConverter("explore_event", new TableBase.TableConverter( ExploreEventTable.Converter ));
        
        // enchants also pairs a plural key with a singular class, EnchantTable.
        RegisterParser("enchants", new TableBase.TableParser( EnchantTable.Parser ));
        RegisterConverter("enchants", new TableBase.TableConverter( EnchantTable.Converter ));
        
        RegisterParser("corps_dialog", new TableBase.TableParser( CorpsDialogTable.Parser ));
        RegisterConverter("corps_dialog", new TableBase.TableConverter( CorpsDialogTable.Converter ));
        
        // ship_activity, ship_activity_consume, ship_corps_war and ship_special_bomb are ship_
        // keys registered apart from the first ship_ group, and ship_captains comes later still.
        RegisterParser("ship_activity", new TableBase.TableParser( ShipActivityTable.Parser ));
        RegisterConverter("ship_activity", new TableBase.TableConverter( ShipActivityTable.Converter ));
        
        RegisterParser("ship_activity_consume", new TableBase.TableParser( ShipActivityConsumeTable.Parser ));
        RegisterConverter("ship_activity_consume", new TableBase.TableConverter( ShipActivityConsumeTable.Converter ));
        
        RegisterParser("ship_corps_war", new TableBase.TableParser( ShipCorpsWarTable.Parser ));
        RegisterConverter("ship_corps_war", new TableBase.TableConverter( ShipCorpsWarTable.Converter ));
        
        RegisterParser("ship_special_bomb", new TableBase.TableParser( ShipSpecialBombTable.Parser ));
        RegisterConverter("ship_special_bomb", new TableBase.TableConverter( ShipSpecialBombTable.Converter ));
        
        // adventure_scene_special and adventure_scene_sweep are registered here, while
        // adventure_rank_reward comes near the end.
        RegisterParser("adventure_scene_special", new TableBase.TableParser( AdventureSceneSpecialTable.Parser ));
        RegisterConverter("adventure_scene_special", new TableBase.TableConverter( AdventureSceneSpecialTable.Converter ));

        RegisterParser("adventure_scene_sweep", new TableBase.TableParser( AdventureSceneSweepTable.Parser ));
        RegisterConverter("adventure_scene_sweep", new TableBase.TableConverter( AdventureSceneSweepTable.Converter ));

        // The dice keys map to TreasureShipGame classes, except "dice_debug_args", which uses
        // DiceDebugArgsTable.
        RegisterParser("dice_common_info", new TableBase.TableParser( TreasureShipGameCommonInfoTable.Parser ));
        RegisterConverter("dice_common_info", new TableBase.TableConverter( TreasureShipGameCommonInfoTable.Converter ));
        
        RegisterParser("dice_game_rate", new TableBase.TableParser( TreasureShipGameOppoConfigTable.Parser ));
        RegisterConverter("dice_game_rate", new TableBase.TableConverter( TreasureShipGameOppoConfigTable.Converter ));

        RegisterParser("dice_debug_args", new TableBase.TableParser( DiceDebugArgsTable.Parser ));
        RegisterConverter("dice_debug_args", new TableBase.TableConverter( DiceDebugArgsTable.Converter ));

        // The key names an item limit, but the class is AdventureShopTable.
        RegisterParser("adventure_shop_item_limit", new TableBase.TableParser( AdventureShopTable.Parser ));
        RegisterConverter("adventure_shop_item_limit", new TableBase.TableConverter( AdventureShopTable.Converter ));
        
        // vip_level_activity and vip_level_activity_gift map to VipLevelActivityTable and
        // VipLevelActivityGiftTable.
        RegisterParser("vip_level_activity", new TableBase.TableParser( VipLevelActivityTable.Parser ));
        RegisterConverter("vip_level_activity", new TableBase.TableConverter( VipLevelActivityTable.Converter ));
        
        RegisterParser("vip_level_activity_gift", new TableBase.TableParser( VipLevelActivityGiftTable.Parser ));
        RegisterConverter("vip_level_activity_gift", new TableBase.TableConverter( VipLevelActivityGiftTable.Converter ));

        RegisterParser("quest_open_info", new TableBase.TableParser( QuestOpenInfoTable.Parser ));
        RegisterConverter("quest_open_info", new TableBase.TableConverter( QuestOpenInfoTable.Converter ));

        // alliance_war_setting follows the capitalise-and-join rule. The next key shares its
        // alliance_war_ prefix but not its class pattern.
        RegisterParser("alliance_war_setting", new TableBase.TableParser( AllianceWarSettingTable.Parser ));
        RegisterConverter("alliance_war_setting", new TableBase.TableConverter( AllianceWarSettingTable.Converter ));

        // This class and the festival classes below have no Table suffix. The key still ties each
        // one to its table.
        RegisterParser("alliance_war_guess", new TableBase.TableParser( AlliWarGuess.Parser ));
        RegisterConverter("alliance_war_guess", new TableBase.TableConverter( AlliWarGuess.Converter ));
        
        // Each festival_activity_* key is bound to a short class name: FestivalDailyCharge,
        // FestivalLimitedBox, FestivalLoginReward, FestivalRewardTask and FestivalTurnPlate.
        RegisterParser("festival_activity_daily_charge", new TableBase.TableParser( FestivalDailyCharge.Parser ));
        RegisterConverter("festival_activity_daily_charge", new TableBase.TableConverter( FestivalDailyCharge.Converter ));

        RegisterParser("festival_activity_limited_box", new TableBase.TableParser( FestivalLimitedBox.Parser ));
        RegisterConverter("festival_activity_limited_box", new TableBase.TableConverter( FestivalLimitedBox.Converter ));
        
        RegisterParser("festival_activity_login_rewards", new TableBase.TableParser( FestivalLoginReward.Parser ));
        RegisterConverter("festival_activity_login_rewards", new TableBase.TableConverter( FestivalLoginReward.Converter ));
        
        RegisterParser("festival_activity_reward_task", new TableBase.TableParser( FestivalRewardTask.Parser ));
        RegisterConverter("festival_activity_reward_task", new TableBase.TableConverter( FestivalRewardTask.Converter ));
        
        RegisterParser("festival_activity_turnplate", new TableBase.TableParser( FestivalTurnPlate.Parser ));
        RegisterConverter("festival_activity_turnplate", new TableBase.TableConverter( FestivalTurnPlate.Converter ));
        
        RegisterParser("face_decoration", new TableBase.TableParser( FaceDecorationTable.Parser ));
        RegisterConverter("face_decoration", new TableBase.TableConverter( FaceDecorationTable.Converter ));
        
        // ui_switch maps to UISwitchTable, with UI written in capitals.
        RegisterParser("ui_switch", new TableBase.TableParser( UISwitchTable.Parser ));
        RegisterConverter("ui_switch", new TableBase.TableConverter( UISwitchTable.Converter ));
        
        // sensitive_words has a plural key and a singular class, SensitiveWordTable.
        RegisterParser("sensitive_words", new TableBase.TableParser( SensitiveWordTable.Parser ));
        RegisterConverter("sensitive_words", new TableBase.TableConverter( SensitiveWordTable.Converter ));
        
        RegisterParser("ghost_role", new TableBase.TableParser( GhostRoleTable.Parser ));
        RegisterConverter("ghost_role", new TableBase.TableConverter( GhostRoleTable.Converter ));
        
        // The Yuanzheng keys mix casing and separators, for example "YuanzhengSceneInfo",
        // "yuanzheng_sceneRewardBox" and "yuanzhengCalendarInfo". Each must be kept exactly as
        // written.
        RegisterParser("YuanzhengSceneInfo", new TableBase.TableParser( YuanZhengSceneInfoTable.Parser ));
        RegisterConverter("YuanzhengSceneInfo", new TableBase.TableConverter( YuanZhengSceneInfoTable.Converter ));

        RegisterParser("yuanzheng_sceneRewardBox", new TableBase.TableParser( YuanZhengSceneRewardBoxTable.Parser ));
        RegisterConverter("yuanzheng_sceneRewardBox", new TableBase.TableConverter( YuanZhengSceneRewardBoxTable.Converter ));
        
        RegisterParser("yuanzhengCalendarInfo", new TableBase.TableParser( YuanZhengCalendarInfoTable.Parser ));
        RegisterConverter("yuanzhengCalendarInfo", new TableBase.TableConverter( YuanZhengCalendarInfoTable.Converter ));
        
        RegisterParser("yuanzheng_ShipInfo", new TableBase.TableParser( YuanZhengShipInfoTable.Parser ));
        RegisterConverter("yuanzheng_ShipInfo", new TableBase.TableConverter( YuanZhengShipInfoTable.Converter ));

        RegisterParser("ghost_role", new TableBase.TableParser( GhostRoleTable.Parser ));
        RegisterConverter("ghost_role", new TableBase.TableConverter( GhostRoleTable.Converter ));
        
        // The key writes Yuanzheng with a lower-case z, while YuanZhengResetInfoTable uses a
        // capital Z, so only this pair ties the two spellings together.
        RegisterParser("YuanzhengResetInfo", new TableBase.TableParser( YuanZhengResetInfoTable.Parser ));
        RegisterConverter("YuanzhengResetInfo", new TableBase.TableConverter( YuanZhengResetInfoTable.Converter ));
        
        // The class here is spelled YuanzhengRankInfoTable with a lower-case z, unlike the
        // YuanZheng classes above.
        RegisterParser("YuanzhengRankInfo", new TableBase.TableParser( YuanzhengRankInfoTable.Parser ));
        RegisterConverter("YuanzhengRankInfo", new TableBase.TableConverter( YuanzhengRankInfoTable.Converter ));

        // time_limited_activity and its _detail key use Limited, while their classes use Limit:
        // TimeLimitActivityTable and TimeLimitActivityDetailTable.
        RegisterParser("time_limited_activity", new TableBase.TableParser( TimeLimitActivityTable.Parser ));
        RegisterConverter("time_limited_activity", new TableBase.TableConverter( TimeLimitActivityTable.Converter ));
        
        RegisterParser("time_limited_activity_detail", new TableBase.TableParser( TimeLimitActivityDetailTable.Parser ));
        RegisterConverter("time_limited_activity_detail", new TableBase.TableConverter( TimeLimitActivityDetailTable.Converter ));
        
        // "server_list" is read by ServerNameDesTable.
        RegisterParser("server_list", new TableBase.TableParser( ServerNameDesTable.Parser ));
        RegisterConverter("server_list", new TableBase.TableConverter( ServerNameDesTable.Converter ));
        
        RegisterParser("freight_common_info", new TableBase.TableParser( FreightCommonInfoTable.Parser ));
        RegisterConverter("freight_common_info", new TableBase.TableConverter( FreightCommonInfoTable.Converter ));
        
        // The freight keys after "freight_common_info" are camel-cased, not separated by
        // underscores.
        RegisterParser("freightPortInfo", new TableBase.TableParser( FreightPortInfoTable.Parser ));
        RegisterConverter("freightPortInfo", new TableBase.TableConverter( FreightPortInfoTable.Converter ));
        
        RegisterParser("freightShipInfo", new TableBase.TableParser( FreightShipInfoTable.Parser ));
        RegisterConverter("freightShipInfo", new TableBase.TableConverter( FreightShipInfoTable.Converter ));
        
        RegisterParser("freightCalendarInfo", new TableBase.TableParser( FreightCalendarInfoTable.Parser ));
        RegisterConverter("freightCalendarInfo", new TableBase.TableConverter( FreightCalendarInfoTable.Converter ));
        
        RegisterParser("freightRankInfo", new TableBase.TableParser( FreightRankInfoTable.Parser ));
        RegisterConverter("freightRankInfo", new TableBase.TableConverter( FreightRankInfoTable.Converter ));

        // role_buff_extra is registered apart from role_buff and role_buff_function. BuffData,
        // which reads those two, does not use RoleBuffExtraTable.
        RegisterParser("role_buff_extra", new TableBase.TableParser( RoleBuffExtraTable.Parser ));
        RegisterConverter("role_buff_extra", new TableBase.TableConverter( RoleBuffExtraTable.Converter ));

        // "black_market" maps to ActivityBlackMarketOpenTable, and "black_market_items" maps to
        // ActivityBlackMarketTable. The shorter key goes with the longer class name.
        RegisterParser("black_market", new TableBase.TableParser( ActivityBlackMarketOpenTable.Parser ));
        RegisterConverter("black_market", new TableBase.TableConverter( ActivityBlackMarketOpenTable.Converter ));
        
        RegisterParser("black_market_items", new TableBase.TableParser( ActivityBlackMarketTable.Parser ));
        RegisterConverter("black_market_items", new TableBase.TableConverter( ActivityBlackMarketTable.Converter ));
        
        // The three mall keys map to VipMallTable, VipMallTypeItemTable and VipMallItemTable, in
        // that order. "shopping_mall" and "shopping_mall_detail" are not named after their
        // classes.
        RegisterParser("mall", new TableBase.TableParser( VipMallTable.Parser ));
        RegisterConverter("mall", new TableBase.TableConverter( VipMallTable.Converter ));
        
        RegisterParser("shopping_mall", new TableBase.TableParser( VipMallTypeItemTable.Parser ));
        RegisterConverter("shopping_mall", new TableBase.TableConverter( VipMallTypeItemTable.Converter ));
        
        RegisterParser("shopping_mall_detail", new TableBase.TableParser( VipMallItemTable.Parser ));
        RegisterConverter("shopping_mall_detail", new TableBase.TableConverter( VipMallItemTable.Converter ));

        // festival_entry, the festival_achievement_ keys, festival_shedule and
        // festival_action_reward keep a Table suffix, unlike the festival_activity_ classes above.
        // festival_shedule maps to FestivalSheduleTable with the same spelling.
        RegisterParser("festival_entry", new TableBase.TableParser( FestivalEntryTable.Parser ));
        RegisterConverter("festival_entry", new TableBase.TableConverter( FestivalEntryTable.Converter ));
        
        RegisterParser("festival_achievement_reward", new TableBase.TableParser( FestivalAchievementRewardTable.Parser ));
        RegisterConverter("festival_achievement_reward", new TableBase.TableConverter( FestivalAchievementRewardTable.Converter ));
        
        RegisterParser("festival_achievement_score", new TableBase.TableParser( FestivalAchievementScoreTable.Parser ));
        RegisterConverter("festival_achievement_score", new TableBase.TableConverter( FestivalAchievementScoreTable.Converter ));
        
        RegisterParser("festival_shedule", new TableBase.TableParser( FestivalSheduleTable.Parser ));
        RegisterConverter("festival_shedule", new TableBase.TableConverter( FestivalSheduleTable.Converter ));

        // crystal_item and compound_crystal place the shared word crystal at opposite ends, giving
        // CrystalItemTable and CompoundCrystalTable.
        RegisterParser("crystal_item", new TableBase.TableParser( CrystalItemTable.Parser ));
        RegisterConverter("crystal_item", new TableBase.TableConverter( CrystalItemTable.Converter ));
        
        RegisterParser("compound_crystal", new TableBase.TableParser( CompoundCrystalTable.Parser ));
        RegisterConverter("compound_crystal", new TableBase.TableConverter( CompoundCrystalTable.Converter ));
        
        // The spellings "throuht" in the key and the class, and "srystal" on the next pair, are
        // used as they stand. Changing them on one side only would separate a key from its table.
        RegisterParser("equip_break_throuht", new TableBase.TableParser( EquipBreakThrouhtTable.Parser ));
        RegisterConverter("equip_break_throuht", new TableBase.TableConverter( EquipBreakThrouhtTable.Converter ));
        
        RegisterParser("imbue_srystal", new TableBase.TableParser( ImbueSrystalTable.Parser ));
        RegisterConverter("imbue_srystal", new TableBase.TableConverter( ImbueSrystalTable.Converter ));

        // The key reads "dalmcard" while the class reads DalmaCard.
        RegisterParser("dalmcard_open_time", new TableBase.TableParser( DalmaCardOpenTimeTable.Parser ));
        RegisterConverter("dalmcard_open_time", new TableBase.TableConverter( DalmaCardOpenTimeTable.Converter ));
        
        RegisterParser("multiple_profit_drop_info", new TableBase.TableParser( MultipleProfitDropInfoTable.Parser ));
        RegisterConverter("multiple_profit_drop_info", new TableBase.TableConverter( MultipleProfitDropInfoTable.Converter ));

        // activity_lottery here and equip_lottery below each have four keys, with no suffix and
        // with _item, _score and _rank, and matching ActivityLottery or EquipLottery classes.
        // activity_lottery_item is a different key from lottery_item registered earlier.
        RegisterParser("activity_lottery", new TableBase.TableParser( ActivityLotteryTable.Parser ));
        RegisterConverter("activity_lottery", new TableBase.TableConverter( ActivityLotteryTable.Converter ));
        
        RegisterParser("activity_lottery_item", new TableBase.TableParser( ActivityLotteryItemTable.Parser ));
        RegisterConverter("activity_lottery_item", new TableBase.TableConverter( ActivityLotteryItemTable.Converter ));
        
        RegisterParser("activity_lottery_score", new TableBase.TableParser( ActivityLotteryScoreTable.Parser ));
        RegisterConverter("activity_lottery_score", new TableBase.TableConverter( ActivityLotteryScoreTable.Converter ));
        
        RegisterParser("activity_lottery_rank", new TableBase.TableParser( ActivityLotteryRankTable.Parser ));
        RegisterConverter("activity_lottery_rank", new TableBase.TableConverter( ActivityLotteryRankTable.Converter ));

        RegisterParser("equip_lottery", new TableBase.TableParser( EquipLotteryTable.Parser ));
        RegisterConverter("equip_lottery", new TableBase.TableConverter( EquipLotteryTable.Converter ));
        
        RegisterParser("equip_lottery_item", new TableBase.TableParser( EquipLotteryItemTable.Parser ));
        RegisterConverter("equip_lottery_item", new TableBase.TableConverter( EquipLotteryItemTable.Converter ));

        RegisterParser("equip_lottery_score", new TableBase.TableParser( EquipLotteryScoreTable.Parser ));
        RegisterConverter("equip_lottery_score", new TableBase.TableConverter( EquipLotteryScoreTable.Converter ));

        RegisterParser("equip_lottery_rank", new TableBase.TableParser( EquipLotteryRankTable.Parser ));
        RegisterConverter("equip_lottery_rank", new TableBase.TableConverter( EquipLotteryRankTable.Converter ));

        // Both festival drop keys map to ExDrop classes.
        RegisterParser("festival_drop", new TableBase.TableParser( ExDropTable.Parser ));
        RegisterConverter("festival_drop", new TableBase.TableConverter( ExDropTable.Converter ));

        RegisterParser("festival_drop_info", new TableBase.TableParser( ExDropInfoTable.Parser ));
        RegisterConverter("festival_drop_info", new TableBase.TableConverter( ExDropInfoTable.Converter ));
        
        // festival_action_reward is a festival_ key bound to a Table class,
        // FestivalActionRewardTable, and not to an ExDrop class.
        RegisterParser("festival_action_reward", new TableBase.TableParser( FestivalActionRewardTable.Parser ));
        RegisterConverter("festival_action_reward", new TableBase.TableConverter( FestivalActionRewardTable.Converter ));
		
        // "vip_activity_addupcharge" and its reward table use Activities* classes despite the vip_
        // prefix.
        RegisterParser("vip_activity_addupcharge", new TableBase.TableParser( ActivitiesAddupChargeTable.Parser ));
        RegisterConverter("vip_activity_addupcharge", new TableBase.TableConverter( ActivitiesAddupChargeTable.Converter ));

        RegisterParser("vip_activity_addupcharge_reward", new TableBase.TableParser( ActivitiesAddupChargeRewardTable.Parser ));
        RegisterConverter("vip_activity_addupcharge_reward", new TableBase.TableConverter( ActivitiesAddupChargeRewardTable.Converter ));
        
        RegisterParser("adventure_rank_reward", new TableBase.TableParser( AdventureRankRewardTable.Parser ));
        RegisterConverter("adventure_rank_reward", new TableBase.TableConverter( AdventureRankRewardTable.Converter ));

        // This is the third alliance_honor_scene_ key; the other two are near the start of the
        // method.
        RegisterParser("alliance_honor_scene_task", new TableBase.TableParser( AllianceHonorSceneTaskTable.Parser ));
        RegisterConverter("alliance_honor_scene_task", new TableBase.TableConverter( AllianceHonorSceneTaskTable.Converter ));
        
        RegisterParser("danmu_cost", new TableBase.TableParser( DanmuCostTable.Parser ));
        RegisterConverter("danmu_cost", new TableBase.TableConverter( DanmuCostTable.Converter ));
        
        // "svip_config" is read by SVIPConfigTable, with the class name in capitals.
        RegisterParser("svip_config", new TableBase.TableParser( SVIPConfigTable.Parser ));
        RegisterConverter("svip_config", new TableBase.TableConverter( SVIPConfigTable.Converter ));

        // The recharge_ keys here follow the capitalise-and-join rule, giving
        // RechargeRankConfigTable, RechargePointRewardTable and RechargeRankRewardTable.
        // recharge_activity, registered earlier, does not follow it.
        RegisterParser("recharge_rank_config", new TableBase.TableParser( RechargeRankConfigTable.Parser ));
        RegisterConverter("recharge_rank_config", new TableBase.TableConverter( RechargeRankConfigTable.Converter ));
        
        RegisterParser("recharge_point_reward", new TableBase.TableParser( RechargePointRewardTable.Parser ));
        RegisterConverter("recharge_point_reward", new TableBase.TableConverter( RechargePointRewardTable.Converter ));
        
        RegisterParser("recharge_rank_reward", new TableBase.TableParser( RechargeRankRewardTable.Parser ));
        RegisterConverter("recharge_rank_reward", new TableBase.TableConverter( RechargeRankRewardTable.Converter ));
        
        // The four new_turn_table_ keys map to NewTurnTable classes by the capitalise-and-join
        // rule, unlike turn_table and turn_table_play_cost. NewTurnTable classes and LuckyRoulette
        // classes therefore both serve keys containing turn_table.
        RegisterParser("new_turn_table_rank_reward", new TableBase.TableParser( NewTurnTableRankRewardTable.Parser ));
        RegisterConverter("new_turn_table_rank_reward", new TableBase.TableConverter( NewTurnTableRankRewardTable.Converter ));

        RegisterParser("new_turn_table_base_config", new TableBase.TableParser( NewTurnTableBaseConfigTable.Parser ));
        RegisterConverter("new_turn_table_base_config", new TableBase.TableConverter( NewTurnTableBaseConfigTable.Converter ));

        RegisterParser("new_turn_table_point_reward", new TableBase.TableParser( NewTurnTablePointRewardTable.Parser ));
        RegisterConverter("new_turn_table_point_reward", new TableBase.TableConverter( NewTurnTablePointRewardTable.Converter ));
        
        RegisterParser("new_turn_table_special_reward_config", new TableBase.TableParser( NewTurnTableSpecialRewardConfigTable.Parser ));
        RegisterConverter("new_turn_table_special_reward_config", new TableBase.TableConverter( NewTurnTableSpecialRewardConfigTable.Converter ));
                                        
        // "heroic_illustrations" is bound to HeroicIllustrationsTable. The equipment illustration
        // tables at the end follow the same key-and-class pattern.
        RegisterParser("heroic_illustrations", new TableBase.TableParser( HeroicIllustrationsTable.Parser ));
        RegisterConverter("heroic_illustrations", new TableBase.TableConverter( HeroicIllustrationsTable.Converter ));
        
        RegisterParser("seckill_item", new TableBase.TableParser( SeckillItemTable.Parser ));
        RegisterConverter("seckill_item", new TableBase.TableConverter( SeckillItemTable.Converter ));
        
        RegisterParser("seckill_time", new TableBase.TableParser( SeckillTimeTable.Parser ));
        RegisterConverter("seckill_time", new TableBase.TableConverter( SeckillTimeTable.Converter ));
        
        // war_map, war_base, war_setting and war_build keep the Table suffix.
        // war_build_hold_win_point maps to WarBuildHoldWinPoint, without it, so its class name
        // cannot be formed by adding Table to the key's words.
        RegisterParser("war_map", new TableBase.TableParser( WarMapTable.Parser ));
        RegisterConverter("war_map", new TableBase.TableConverter( WarMapTable.Converter ));

        RegisterParser("war_base", new TableBase.TableParser( WarBaseTable.Parser ));
        RegisterConverter("war_base", new TableBase.TableConverter( WarBaseTable.Converter ));
        
        RegisterParser("war_setting", new TableBase.TableParser( WarSettingTable.Parser ));
        RegisterConverter("war_setting", new TableBase.TableConverter( WarSettingTable.Converter ));
        
        RegisterParser("war_build", new TableBase.TableParser( WarBuildTable.Parser ));
        RegisterConverter("war_build", new TableBase.TableConverter( WarBuildTable.Converter ));
        
        RegisterParser("war_build_hold_win_point", new TableBase.TableParser( WarBuildHoldWinPoint.Parser ));
        RegisterConverter("war_build_hold_win_point", new TableBase.TableConverter( WarBuildHoldWinPoint.Converter ));
        
        // These two classes expose members named Parse and ConVerTer rather than Parser and
        // Converter. The delegate constructors bind them by name, so they must keep those exact
        // spellings.
        RegisterParser("war_reward", new TableBase.TableParser( WarReward.Parse ));
        RegisterConverter("war_reward", new TableBase.TableConverter( WarReward.ConVerTer ));
        
        // NewDalmcardRewardTable uses Parse and ConVerTer too, while NewDalmcardConditionTable on
        // the next pair uses Parser and Converter.
        RegisterParser("new_dalmcard_reward", new TableBase.TableParser( NewDalmcardRewardTable.Parse ));
        RegisterConverter("new_dalmcard_reward", new TableBase.TableConverter( NewDalmcardRewardTable.ConVerTer ));
        
        // NewDalmcardConditionTable and NewDalmcardRewardTable spell Dalmcard the way their keys
        // do, unlike DalmaCardOpenTimeTable for dalmcard_open_time.
        RegisterParser("new_dalmcard_condition", new TableBase.TableParser( NewDalmcardConditionTable.Parser ));
        RegisterConverter("new_dalmcard_condition", new TableBase.TableConverter( NewDalmcardConditionTable.Converter ));
        
        // ship_captains keeps its plural in the class, ShipCaptainsTable, where explore_points
        // does not.
        RegisterParser("ship_captains", new TableBase.TableParser( ShipCaptainsTable.Parser ));
        RegisterConverter("ship_captains", new TableBase.TableConverter( ShipCaptainsTable.Converter ));
        
        // lottery_double_config belongs with the lottery_ keys registered near the top, and maps
        // to LotteryDoubleConfigTable.
        RegisterParser("lottery_double_config", new TableBase.TableParser( LotteryDoubleConfigTable.Parser ));
        RegisterConverter("lottery_double_config", new TableBase.TableConverter( LotteryDoubleConfigTable.Converter ));
        
        RegisterParser("wish_activity_gift", new TableBase.TableParser( WishActivityGiftTable.Parser ));
        RegisterConverter("wish_activity_gift", new TableBase.TableConverter( WishActivityGiftTable.Converter ));
        
        RegisterParser("equip_illustrations", new TableBase.TableParser( EquipIllustrationsTable.Parser ));
        RegisterConverter("equip_illustrations", new TableBase.TableConverter( EquipIllustrationsTable.Converter ));
        
        // equip_illustrations and equip_illustrations_reward keep the plural illustrations in both
        // key and class, like heroic_illustrations.
        RegisterParser("equip_illustrations_reward", new TableBase.TableParser( EquipIllustrationsRewardTable.Parser ));
        RegisterConverter("equip_illustrations_reward", new TableBase.TableConverter( EquipIllustrationsRewardTable.Converter ));
    }
}
