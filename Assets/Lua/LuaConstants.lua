-- Constants the C# reads from Lua. The STATE_* values are the ones the C# LuaConstants passes into
-- MainScreen/FreightWorldMgr calls, so both sides compare the same numbers.
LuaConstants = {
    STATE_ALLIANCEWORLDMAP = 0,
    STATE_MAINCITY = 1,
    STATE_WORLDMAP = 2,
    -- The store page the rating prompt opens (UIDungeonChoosePage); empty: no page to open.
    favourable_url_google = "",
}
