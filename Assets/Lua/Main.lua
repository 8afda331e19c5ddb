-- The game's boot script: LuaScriptMgr.Start runs this file and calls Main().

-- Logs in to the game server ServerData keeps (the last one chosen), as the game's login step does;
-- with none kept it logs that and the game stays at the start.
local function LoginKeptServer()
    local server = ServerData.GetLocalCurServerData()
    if server == nil then
        Log.w("Lua Main: no game server kept, staying at the start")
        return
    end
    GameMgr.Instance:ConnectGateway(server.ServerDomain, server.ServerIP, tonumber(server.ServerPort))
    GameMgr.Instance:Login()
end

function Main()
    -- The modules the C# reads as globals.
    require "LuaConstants"
    require "LuaPageIDs"
    require "LuaActivityBg"
    require "MainCity"
    require "MainScreen"
    require "WorldMap"
    require "FreightWorldMgr"
    require "ExpWorldMgr"
    require "wmap/WorldMapUnLockMgr"
    require "ActivityData"
    require "ArenaData"
    require "GlobalArenaData"
    require "StoryHistory"
    require "StoryPara"
    require "BattleStartEndMgr"
    require "ConvertChargePrice"
    require "GetGroupMonthCards"
    require "OpenFirstBattle"
    require "DanmuColors"
    require "GetUIPageBodyOffset"
    require "AllianceTableMgr"

    -- The runtime opened with no game (no GameMgr, as the runtime's own tests open it): nothing to boot.
    local game = GameMgr.Instance
    if game == nil then
        return
    end
    -- Binds the rest of the classes and loads the local config and tables (in the guest build it also
    -- runs the offline start).
    game:BindLua()
    if not game.IsOffline then
        LoginKeptServer()
    end
end

-- GameMgr.ReLogin: logs in again to the kept server.
function LuaOnReLogin()
    LoginKeptServer()
end
