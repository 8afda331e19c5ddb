/// <summary>
/// Central list of table name strings, one const per table, so callers name a table through a
/// compile-checked identifier instead of a literal. Each value is the exact key text. Most
/// constants are spelled like their value, but several are not, so use the constant rather than
/// guessing the string from its name. As const fields, the strings are copied into calling code at
/// compile time, so a changed value reaches another assembly only after that assembly is rebuilt.
/// </summary>
public static class TableName
{
    /// <summary>
    /// The list is only loosely alphabetical; later entries are appended in topic groups, so search
    /// by name rather than by position.
    /// </summary>
    public const string action_event = "action_event";
    public const string active_scene = "active_scene";
    public const string activity_sign = "activity_sign";
    public const string activity_sign_reward = "activity_sign_reward";
    public const string adjutant_cabin = "adjutant_cabin";
    public const string adjutant_cabin_master = "adjutant_cabin_master";
    public const string alli_scene_rank_drop = "alli_scene_rank_drop";
    public const string alliance_achievement = "alliance_achievement";
    public const string alliance_achievement_aim = "alliance_achievement_aim";
    public const string alliance_alms = "alliance_alms";
    public const string alliance_authority_setting = "alliance_authority_setting";
    public const string alliance_build_level = "alliance_build_level";
    public const string alliance_hall = "alliance_hall";
    public const string alliance_honor = "alliance_honor";
    public const string alliance_honor_scene_setting = "alliance_honor_scene_setting";
    /// <summary>
    /// alliance_honor_ tables begin here, and alliance_honor_scene_task is listed much further down
    /// under the same prefix.
    /// </summary>
    public const string alliance_honor_scene_consume = "alliance_honor_scene_consume";
    public const string alliance_honor_daily_task = "alliance_honor_daily_task";
    public const string alliance_honor_public_task = "alliance_honor_public_task";
    public const string alliance_honor_public_task_score_box = "alliance_honor_public_task_score_box";
    public const string alliance_icon_and_color = "alliance_icon_and_color";
    public const string alliance_level = "alliance_level";
    public const string alliance_reward = "alliance_reward";
    public const string alliance_scene_setting = "alliance_scene_setting";
    public const string alliance_shop_item_condition = "alliance_shop_item_condition";
    public const string avatar = "avatar";
    public const string broadcast = "broadcast";
    public const string battle_config = "battle_config";
    public const string bullet = "bullet";
    public const string bullet_action = "bullet_action";
    public const string buy_gold = "buy_gold";
    public const string challenge_game_info = "challenge_game_info";
    public const string consume_vip = "consume_vip";
    public const string dialog = "dialog";
    public const string effect = "effect";
    public const string email_setting = "email_setting";
    public const string equip = "equip";
    public const string equip_combine_new = "equip_combine_new";
    public const string equip_enchant_consumption = "equip_enchant_consumption";
    public const string equip_enchant_open = "equip_enchant_open";
    public const string equip_group = "equip_group";
    public const string equip_group_result = "equip_group_result";
    public const string equip_levelup_consumption = "equip_levelup_consumption";
    public const string equip_upgrade = "equip_upgrade";
    public const string equip_levelup_master = "equip_levelup_master";
    public const string equip_melting = "equip_melting";
    public const string equip_reset = "equip_reset";
    public const string equip_sell = "equip_sell";
    public const string error = "error";
    /// <summary>
    /// The fellow_training_ group: the base table followed by field limits, field scheduling and an
    /// npc pool.
    /// </summary>
    public const string fellow_overcome_fellow = "fellow_overcome_fellow";
    public const string fellow_quality_level = "fellow_quality_level";
    public const string fellow_training = "fellow_training";
    public const string fellow_training_field_limits = "fellow_training_field_limits";
    public const string fellow_training_field_scheduling = "fellow_training_field_scheduling";
    public const string fellow_training_npc_pool = "fellow_training_npc_pool";
    public const string fight_power_formula = "fight_power_formula";
    public const string first_drop = "first_drop";
    public const string function_jump = "function_jump";
    public const string function_open = "function_open";
    public const string global_rank_common = "global_rank_common";
    public const string global_rank_box_group = "global_rank_box_group";
    public const string head_protrait_open = "head_protrait_open";
    public const string help_info = "help_info";
    public const string hero_equipment_recommendation = "hero_equipment_recommendation";
    public const string hero_relation = "hero_relation";
    public const string hero_relation_extra_attr = "hero_relation_extra_attr";
    public const string hero_stone = "hero_stone";
    public const string npc = "npc";
    public const string role = "role";
    public const string item = "item";
    public const string item_path = "item_path";
    public const string load = "load";
    public const string lottery_group = "lottery_group";
    public const string lottery_item = "lottery_item";
    public const string lottery_item_group = "lottery_item_group";
    public const string lottery_favourable = "lottery_favourable";
    public const string quest_7days = "quest_7days";
    /// <summary>
    /// The four potential_ tables sit together: inspire config, inspire type, max addition ratio
    /// and max base.
    /// </summary>
    public const string potential_inspire_config = "potential_inspire_config";
    public const string potential_inspire_type = "potential_inspire_type";
    public const string potential_max_addition_ratio = "potential_max_addition_ratio";
    public const string potential_max_base = "potential_max_base";
    public const string rand_alliance_name = "rand_alliance_name";
    public const string rand_name = "rand_name";
    public const string rank_challenge_reward = "rank_challenge_reward";
    public const string rank_honour = "rank_honour";
    public const string rank_npc_attr = "rank_npc_attr";
    public const string rank_npc_hero = "rank_npc_hero";
    public const string rank_rand_name = "rank_rand_name";
    public const string rank_reward = "rank_reward";
    /// <summary>
    /// These three global_rank_ names repeat the rank_challenge_reward, rank_honour and rank_reward
    /// names above with a global_ prefix.
    /// </summary>
    public const string global_rank_challenge_reward = "global_rank_challenge_reward";
    public const string global_rank_honour = "global_rank_honour";
    public const string global_rank_reward = "global_rank_reward";
    public const string red_point = "red_point";
    public const string role_ball = "role_ball";
    public const string role_battle_attribute = "role_battle_attribute";
    public const string role_buff = "role_buff";
    public const string role_buff_function = "role_buff_function";
    public const string role_level = "role_level";
    public const string role_skill = "role_skill";
    public const string role_vip_level = "role_vip_level";
    public const string role_star_up_attr = "role_star_up_attr";
    public const string role_treasure = "role_treasure";
    public const string ship = "ship";
    /// <summary>
    /// The ship_ tables cover camera arguments, level-up attributes and consumption, part level-up,
    /// skills and skill level-up. ship_special_bomb, ship_activity and ship_captains appear later.
    /// </summary>
    public const string ship_parts_camera_args = "ship_parts_camera_args";
    public const string ship_levelup_attr = "ship_levelup_attr";
    public const string ship_levelup_consumption = "ship_levelup_consumption";
    public const string ship_part_levelup = "ship_part_levelup";
    public const string ship_skill = "ship_skill";
    public const string ship_skill_levelup = "ship_skill_levelup";
    /// <summary>
    /// The four shipping_trade_ tables (fresh cost, islands, items, ladyluck) are grouped here.
    /// </summary>
    public const string shipping_trade_fresh_cost = "shipping_trade_fresh_cost";
    public const string shipping_trade_islands = "shipping_trade_islands";
    public const string shipping_trade_items = "shipping_trade_items";
    public const string shipping_trade_ladyluck = "shipping_trade_ladyluck";
    public const string shop = "shop";
    public const string shop_item = "shop_item";
    public const string shop_refresh = "shop_refresh";
    public const string task_info = "task_info";
    public const string task_score = "task_score";
    /// <summary>
    /// treasure_ tables run through treasure_split. role_treasure above and the treasure_hole_
    /// entries below are separate from this group.
    /// </summary>
    public const string treasure_attr_fellow = "treasure_attr_fellow";
    public const string treasure_attr_limit = "treasure_attr_limit";
    public const string treasure_base_attr = "treasure_base_attr";
    public const string treasure_belessing = "treasure_belessing";
    public const string treasure_fragment = "treasure_fragment";
    public const string treasure_fragment_array = "treasure_fragment_array";
    public const string treasure_group = "treasure_group";
    public const string treasure_item = "treasure_item";
    public const string treasure_reborn_consume = "treasure_reborn_consume";
    public const string treasure_split = "treasure_split";
    public const string unlock_required = "unlock_required";
    public const string vip_charge = "vip_charge";
    public const string explore_fight_group = "explore_fight_group";
    public const string explore_fight_info = "explore_fight_info";
    public const string unlock_jump = "unlock_jump";
    public const string story_script_config = "story_script_config";
    public const string scene_monster = "scene_monster";
    public const string scene_monster_drop = "scene_monster_drop";
    public const string scene_setting = "scene_setting";
    public const string scene_star_judgement = "scene_star_judgement";
    public const string skill_base = "skill_base";
    public const string skill_up = "skill_up";
    public const string snatch_group = "snatch_group";
    public const string snatch_item = "snatch_item";
    public const string snatch_treasure_rate = "snatch_treasure_rate";
    public const string story_config = "story_config";
    public const string role_skill_action = "role_skill_action";
    public const string scene = "scene";
    /// <summary>
    /// The badge group: base table, attributes, merge, and the two game tables for island and
    /// scene.
    /// </summary>
    public const string badge = "badge";
    public const string badge_attr = "badge_attr";
    public const string badge_merge = "badge_merge";
    public const string badge_game_island = "badge_game_island";
    public const string badge_game_scene = "badge_game_scene";
    public const string experience_scene = "experience_scene";
    public const string gold_scene = "gold_scene";
    public const string global_res_scene = "global_res_scene";
    public const string explore_event = "explore_event";
    public const string explore_points = "explore_points";
    public const string enchants = "enchants";
    public const string corps_dialog = "corps_dialog";
    public const string ship_activity = "ship_activity";
    public const string ship_activity_consume = "ship_activity_consume";
    public const string ship_corps_war = "ship_corps_war";
    public const string ship_special_bomb = "ship_special_bomb";
    public const string global_gold_achievement_reward = "global_gold_achievement_reward";
    public const string global_res_achievement_reward = "global_res_achievement_reward";
    /// <summary>
    /// turn_table and its play cost are separate from the five new_turn_table_ tables added later.
    /// </summary>
    public const string turn_table = "turn_table";
    public const string turn_table_play_cost = "turn_table_play_cost";
    /// <summary>
    /// The tb_ prefix exists only on the identifier, so this constant holds
    /// adventure_scene_special, and the next one holds adventure_scene_sweep.
    /// </summary>
    public const string tb_adventure_scene_special = "adventure_scene_special";
    public const string tb_adventure_scene_sweep = "adventure_scene_sweep";
    /// <summary>
    /// Identifier and value differ entirely: this one holds dice_common_info, and the next maps
    /// tb_treasure_ship_game_oppo_config to dice_game_rate. Searching data for the identifier's
    /// wording finds nothing.
    /// </summary>
    public const string tb_treasure_ship_game_common_info = "dice_common_info";
    public const string tb_treasure_ship_game_oppo_config = "dice_game_rate";
    /// <summary>
    /// This entry has no tb_ prefix even though it sits between tb_ entries; its name and value
    /// match.
    /// </summary>
    public const string dice_debug_args = "dice_debug_args";
    /// <summary>
    /// The value, adventure_shop_item_limit, is longer than the identifier and drops tb_.
    /// </summary>
    public const string tb_adventure_shop = "adventure_shop_item_limit";
    /// <summary>
    /// The stored text is quest_open_info, without the tb_ prefix.
    /// </summary>
    public const string tb_quest_open_info = "quest_open_info";
    public const string activities_summary = "activities_summary";
    public const string treasure_hole_activity = "treasure_hole_activity";
    public const string treasure_hole_level = "treasure_hole_level";
    /// <summary>
    /// vip_activity_ groups follow in pairs or triples: roulette with its reward, and might rank
    /// with rank reward and feedback reward.
    /// </summary>
    public const string vip_activity_roulette = "vip_activity_roulette";
    public const string vip_activity_roulette_reward = "vip_activity_roulette_reward";
    public const string vip_activity_might_rank = "vip_activity_might_rank";
    public const string vip_activity_might_rank_reward = "vip_activity_might_rank_reward";
    public const string vip_activity_might_feedback_reward = "vip_activity_might_feedback_reward";
    public const string nday_continuous_charge_activity = "nday_continuous_charge_activity";
    public const string fund_activity = "fund_activity";
    public const string fund_activity_gift = "fund_activity_gift";
    public const string vip_activity = "vip_activity";
    public const string vip_level_activity = "vip_level_activity";
    public const string vip_level_activity_gift = "vip_level_activity_gift";
    public const string daily_consume_activity_reward = "daily_consume_activity_reward";
    public const string alliance_war_setting = "alliance_war_setting";
    public const string vip_activity_addupcharge = "vip_activity_addupcharge";
    public const string vip_activity_addupcharge_reward = "vip_activity_addupcharge_reward";
    public const string alliance_war_guess = "alliance_war_guess";
    public const string festival_activity_daily_charge = "festival_activity_daily_charge";
    public const string festival_activity_limited_box = "festival_activity_limited_box";
    public const string festival_activity_login_rewards = "festival_activity_login_rewards";
    public const string festival_activity_reward_task = "festival_activity_reward_task";
    public const string festival_activity_turnplate = "festival_activity_turnplate";
    /// <summary>
    /// The identifier has no underscore, but the value is face_decoration.
    /// </summary>
    public const string facedecoration = "face_decoration";
    public const string ui_switch = "ui_switch";
    public const string sensitive_words = "sensitive_words";
    public const string scene_alliance = "scene_alliance";
    public const string scene_alliance_treasure = "scene_alliance_treasure";
    public const string YuanzhengSceneInfo = "YuanzhengSceneInfo";
    public const string yuanzheng_sceneRewardBox = "yuanzheng_sceneRewardBox";
    public const string ghost_role = "ghost_role";
    public const string yuanzhengCalendarInfo = "yuanzhengCalendarInfo";
    public const string yuanzheng_ShipInfo = "yuanzheng_ShipInfo";
    public const string YuanzhengResetInfo = "YuanzhengResetInfo";
    public const string yuanzheng_revive_info = "yuanzheng_revive_info";
    /// <summary>
    /// The identifier starts with a lowercase y, but the value YuanzhengRankInfo starts with a
    /// capital, and only the value matters for matching.
    /// </summary>
    public const string yuanzhengRankInfo = "YuanzhengRankInfo";
    /// <summary>
    /// The value server_list shares no wording with the identifier ServerNameDesInfo.
    /// </summary>
    public const string ServerNameDesInfo = "server_list";
    /// <summary>
    /// The value expands the identifier with underscores to time_limited_activity, and the next
    /// line gives time_limited_activity_detail.
    /// </summary>
    public const string timelimitactivity = "time_limited_activity";
    public const string timelimitactivitydetail = "time_limited_activity_detail";
    public const string role_buff_extra = "role_buff_extra";
    /// <summary>
    /// The freight group mixes camelCase values such as freightPortInfo with one snake_case value,
    /// freight_common_info.
    /// </summary>
    public const string freightPortInfo = "freightPortInfo";
    public const string freightShipInfo = "freightShipInfo";
    public const string freight_common_info = "freight_common_info";
    public const string freightCalendarInfo = "freightCalendarInfo";
    public const string freightRankInfo = "freightRankInfo";
    public const string black_market = "black_market";
    public const string black_market_items = "black_market_items";
    /// <summary>
    /// The vip_mall names do not appear in the values: vip_mall holds mall, vip_mall_item holds
    /// shopping_mall and vip_mall_item_detail holds shopping_mall_detail.
    /// </summary>
    public const string vip_mall = "mall";
    public const string vip_mall_item = "shopping_mall";
    public const string vip_mall_item_detail = "shopping_mall_detail";
    public const string festival_entry = "festival_entry";
    public const string festival_shedule = "festival_shedule";
    public const string festival_achievement_reward = "festival_achievement_reward";
    public const string festival_achievement_score = "festival_achievement_score";
    public const string crystal_item = "crystal_item";
    public const string compound_crystal = "compound_crystal";
    public const string equip_break_throuht = "equip_break_throuht";
    public const string imbue_srystal = "imbue_srystal";
    /// <summary>
    /// The value dalmcard_open_time is spelled differently from the identifier dalmacard_opentime.
    /// It matches the dalmcard spelling of new_dalmcard_reward and new_dalmcard_condition below.
    /// </summary>
    public const string dalmacard_opentime = "dalmcard_open_time";
    public const string multiple_profit_drop_info = "multiple_profit_drop_info";
    /// <summary>
    /// activity_lottery and equip_lottery each come as four tables with the same suffixes: base,
    /// item, score and rank.
    /// </summary>
    public const string activity_lottery = "activity_lottery";
    public const string activity_lottery_item = "activity_lottery_item";
    public const string activity_lottery_score = "activity_lottery_score";
    public const string activity_lottery_rank = "activity_lottery_rank";
    public const string equip_lottery = "equip_lottery";
    public const string equip_lottery_item = "equip_lottery_item";
    public const string equip_lottery_score = "equip_lottery_score";
    public const string equip_lottery_rank = "equip_lottery_rank";
    /// <summary>
    /// The ex_ prefix maps to festival_ in the value, so this holds festival_drop_info and ex_drop
    /// holds festival_drop.
    /// </summary>
    public const string ex_drop_info = "festival_drop_info";
    public const string ex_drop = "festival_drop";
    public const string festival_action_reward = "festival_action_reward";
    public const string adventure_rank_reward = "adventure_rank_reward";
    public const string alliance_honor_scene_task = "alliance_honor_scene_task";
    public const string vip_xiaowo_reward = "vip_xiaowo_reward";
    public const string danmu_cost = "danmu_cost";
    public const string recharge_activity = "recharge_activity";
    public const string svip_config = "svip_config";
    /// <summary>
    /// boss_ and recharge_ entries are interleaved rather than grouped; boss_scene and
    /// boss_stage_reward follow after the recharge ones.
    /// </summary>
    public const string boss_rank_reward = "boss_rank_reward";
    public const string boss_base_config = "boss_base_config";
    public const string boss_rebirth_time = "boss_rebirth_time";
    public const string recharge_point_reward = "recharge_point_reward";
    public const string recharge_rank_config = "recharge_rank_config";
    public const string recharge_rank_reward = "recharge_rank_reward";
    public const string boss_scene = "boss_scene";
    public const string boss_stage_reward = "boss_stage_reward";
    /// <summary>
    /// The five new_turn_table_ tables: base config, point reward, rank reward, reward config and
    /// special reward config.
    /// </summary>
    public const string new_turn_table_base_config = "new_turn_table_base_config";
    public const string new_turn_table_point_reward = "new_turn_table_point_reward";
    public const string new_turn_table_rank_reward = "new_turn_table_rank_reward";
    public const string new_turn_table_reward_config = "new_turn_table_reward_config";
    public const string new_turn_table_special_reward_config = "new_turn_table_special_reward_config";
    public const string heroic_illustrations = "heroic_illustrations";
    public const string seckill_item = "seckill_item";
    public const string seckill_time = "seckill_time";
    /// <summary>
    /// The war_ group lists map, base, setting, build, build hold win point and reward.
    /// </summary>
    public const string war_map = "war_map";
    public const string war_base = "war_base";
    public const string war_setting = "war_setting";
    public const string war_build = "war_build";
    public const string war_build_hold_win_point = "war_build_hold_win_point";
    public const string war_reward = "war_reward";
    public const string new_dalmcard_reward = "new_dalmcard_reward";
    public const string new_dalmcard_condition = "new_dalmcard_condition";
    public const string ship_captains = "ship_captains";
    public const string lottery_double_config = "lottery_double_config";
    public const string wish_activity_gift = "wish_activity_gift";
    /// <summary>
    /// equip_illustrations and its reward table pair with heroic_illustrations listed earlier.
    /// </summary>
    public const string equip_illustrations = "equip_illustrations";
    public const string equip_illustrations_reward = "equip_illustrations_reward";
}
