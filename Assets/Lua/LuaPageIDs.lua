-- The ids of the pages written in Lua, by name (UIUtility.LuaPageId). The main screen and the arena
-- pages have their ids in UIPageIDs (PAGE_ID_MAINSCREEN, PAGE_ID_ARENA_MAIN, PAGE_ID_ARENA_START); the
-- others are pages the project does not hold: 0, the id UIManager.OpenLuaPage takes for "no such page".
LuaPageIDs = {
    PID_MAIN_SCREEN = 102,
    PID_ARENA_MAIN_PAGE = 511,
    PID_ARENA_START_FIGHT_PAGE = 626,
    PID_ARENA_BATTLE_WIN_PAGE = 0,
    PID_EXP_WORLD_MAP_PAGE = 0,
    PID_GUILD_BATTLE_END = 0,
    PID_GUILD_FIGHT_BATTLE_END = 0,
    PID_GUILD_FIGHT_BATTLE_END_KNOCKOUT = 0,
    PID_GUILD_FIGHT_NEW = 0,
    PID_GUILD_MAP = 0,
    PID_GUILD_PVE_DUNGEON = 0,
    PID_GUILD_RES_END_PAGE = 0,
}
