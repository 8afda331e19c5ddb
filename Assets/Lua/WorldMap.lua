-- The world map scene: UILoadingScreen/UIStoryLoadingScreen clean it before a scene change and open it
-- again when the change leads back to the map.
WorldMap = {}
WorldMap.__index = WorldMap

function WorldMap.New()
    return setmetatable({ isOpen = false }, WorldMap)
end

function WorldMap:Clean()
    self.isOpen = false
    self.param = nil
end

-- The way back, once the loading screen has left the old scene: its open parameters (param when given) say where
-- ("to" 1 the city, 2 the map, as LuaConstants.STATE_MAINCITY/STATE_WORLDMAP) and what plays ("music"). The city
-- or map is what MainCity and MainScreen hold, and the main screen opens in place of the loading screen (once it shows,
-- the page the battle left to open after the switch opens over it: MainScreen:FillContent).
function WorldMap:Open(param)
    -- The sea battle's start (SeaBattleManager.StartSeaBattle) comes through the loading screen too: its scene
    -- holds SeaBattleCtrl, which clears the flag when it starts and opens the sea battle's screen over this one.
    if SeaBattleManager.Instance.IsLoadingToBattle then
        ResMgr.Instance:LoadLevel("SeaBattle")
        return
    end
    local screen = UIManager.Instance.CurrentScreen
    self.isOpen = true
    self.param = param or screen.OpenPara
    local to = self.param:GetField("to").n
    MainCity.Instance.isMainCity = to == LuaConstants.STATE_MAINCITY
    MainCity.Instance.worldStatus = to
    MainScreen.Instance.curScene = to
    if self.param:HasField("music") then
        MusicMgr.Instance:PlayBGMusic(self.param:GetField("music").str)
    end
    MainScreen.Instance:Open()
    UIManager.Instance:SetMainScreenState(true)
    Log.w("WorldMap: back " .. (MainCity.Instance.isMainCity and "in the city" or "on the map"))
end

WorldMap.Instance = WorldMap.New()
