-- The game's boot script: LuaScriptMgr.Start runs this file and calls Main().

-- Logs in to the game server ServerData keeps (the last one chosen), as the game's login step does.
local function LoginKeptServer()
    local server = ServerData.GetLocalCurServerData()
    if server == nil then
        Log.w("Lua Main: no game server kept")
        return
    end
    GameMgr.Instance:ConnectGateway(server.ServerDomain, server.ServerIP, tonumber(server.ServerPort))
    GameMgr.Instance:Login()
end

-- The login step: the server types are the channel's (ServerData keeps it with the server, LocalPlayerInfo.CurServer
-- takes a kept server of this type only). With no server kept it goes on frame by frame (GameMgr.Update calls Update;
-- the start resets the gateway's connection once Main() has returned): it asks the gateway for the server lists (a
-- gateway that can't be reached ends in the client's network prompt), opens the server list page once they have
-- come, and when it closes logs in to the server chosen there (UIServerList keeps it through LocalPlayerInfo.SetCurServer).
local function LoginStep()
    ServerData.NetType = Constants.SERVER_TYPE
    if ServerData.GetLocalCurServerData() ~= nil then
        LoginKeptServer()
        return
    end
    Log.w("Lua Main: no game server kept, the server list opens")
    local asked = false
    local list = nil
    local shown = false
    function Update()
        local player = GameMgr.Instance.LocalPlayerInfo
        if not asked then
            asked = true
            player:NewGetServerUserInfo()
        elseif list == nil then
            if player.ServerCount > 0 then
                list = UIManager.Instance:OpenPageWithRet(UIPageIDs.PAGE_ID_SERVER_LIST, nil)
            end
        elseif not shown then
            shown = list.IsOpened
        elseif not list.IsOpened then
            -- the page has closed: on the player's choice, or with none
            Update = nil
            if ServerData.GetLocalCurServerData() ~= nil then
                LoginKeptServer()
            end
        end
    end
end

-- A login lands in the city: once the player's data is ready (LocalPlayerInfo.DataReady, the syncs a login brings) and
-- no screen stands yet (none has since the start; a relogin closes the one before), the city's main screen opens.
-- A relogin waits for its login's reply (GameMgr.IsRelogining): until then DataReady is the login's before, and ResMgr
-- loads no page. GameMgr.LateUpdate calls this each frame; UIManager refuses the open while a page or screen opens, so it is tried again.
local function OpenCityAfterLogin()
    local game = GameMgr.Instance
    if UIManager.Instance.CurrentScreen == nil and not game.IsRelogining and game.LocalPlayerInfo.DataReady then
        MainScreen.Instance:Open()
    end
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
    require "Guide"

    -- The runtime opened with no game (no GameMgr, as the runtime's own tests open it): nothing to boot.
    local game = GameMgr.Instance
    if game == nil then
        return
    end
    -- Binds the rest of the classes and loads the local config and tables (in the guest build it also
    -- runs the offline start).
    game:BindLua()
    MainScreen.RegisterPage()
    Guide:Start()
    if not game.IsOffline then
        LateUpdate = OpenCityAfterLogin
        LoginStep()
    end
end

-- GameMgr.ReLogin: logs in again to the kept server.
function LuaOnReLogin()
    LoginKeptServer()
end
