-- The main screen over the city: it switches the city to the scenes the pages ask for. Leaving for
-- another scene or map means the city itself no longer shows (MainCity.Instance.isMainCity).
MainScreen = {}
MainScreen.__index = MainScreen

function MainScreen.New()
    return setmetatable({ curScene = LuaConstants.STATE_MAINCITY, curState = 0 }, MainScreen)
end

-- Goes from the city to scene (a LuaConstants.STATE_* or a sub-system) in its state.
function MainScreen:SwitchScene(scene, state)
    self.curScene = scene
    self.curState = state
    MainCity.Instance.isMainCity = false
    MainCity.Instance.worldStatus = scene
end

-- Goes to the freight map; backState is where the way back leads.
function MainScreen:SwitchFreightMap(backState, flag)
    self.curState = flag
    MainCity.Instance.isMainCity = false
    MainCity.Instance.worldStatus = backState
end

-- Goes to the expedition map of the given type at the chosen battlefield.
function MainScreen:SwitchExpMap(mapType, index)
    self.curScene = mapType
    self.curState = index
    MainCity.Instance.isMainCity = false
end

-- UIBookInfoPage, after the shown hero changed outside the city: back to the city.
function MainScreen:OnBtnSwitchSceneForBookInfo()
    MainScreen.Instance.curScene = LuaConstants.STATE_MAINCITY
    MainCity.Instance.isMainCity = true
    MainCity.Instance.worldStatus = LuaConstants.STATE_MAINCITY
end

-- UIRelicWarPage's last champion button: shows the alliance that won the last relic war (the name the button shows).
function MainScreen:OnBtnLastChampion()
    UIManager.Instance:MessagePopUp(GameMgr.Instance.LocalPlayerInfo.ChampionGuildName)
end

MainScreen.Instance = MainScreen.New()
