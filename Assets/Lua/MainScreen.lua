-- The main screen over the city: it switches the city to the scenes the pages ask for. Leaving for
-- another scene or map means the city itself no longer shows (MainCity.Instance.isMainCity).
MainScreen = {}
MainScreen.__index = MainScreen

function MainScreen.New()
    return setmetatable({ curScene = LuaConstants.STATE_MAINCITY, curState = 0 }, MainScreen)
end

-- The screen's page (LuaPageIDs.PID_MAIN_SCREEN, UIPageIDs.PAGE_ID_MAINSCREEN): a plain screen on the UI root, made as
-- the C# screens' Creators make theirs (UIManagerWrap.RegisterPage calls it with no arguments and takes its first
-- result; UIBaseScreen.Open gives it a screen's page type), with this table as its Lua page. Its art is not shipped: blank.
function MainScreen.CreatePage()
    local page = UIManager.Instance.UIRoot:AddComponent(UIBaseScreen.GetClassType())
    page.PageID = LuaPageIDs.PID_MAIN_SCREEN
    page.IsLoadFromResource = false
    page.StrAssetBundle = { "ui/mainscreen:UIMainScreen" }
    page.LuaPage = MainScreen.Instance
    page.LuaFillContent = MainScreen.FillContent
    MainScreen.Instance.page = page
    return page
end

-- UIBasePage.FillContent, once the body is in: the screen shows (its buttons are the Lua side's and are not written).
-- Its show ends the open (UIManager.ShowScreen closes the pages before it and takes pages again), so the page a battle
-- left to open after the way back (LocalPlayerInfo.EndBattlePopPage, with its param) opens once over it now.
function MainScreen:FillContent()
    Log.w("MainScreen: the main screen shows (" .. self.page.PageID .. ")")
    self.page:Show()
    local player = GameMgr.Instance.LocalPlayerInfo
    if player.EndBattlePopPage ~= 0 then
        local page = player.EndBattlePopPage
        player.EndBattlePopPage = 0
        UIManager.Instance:OpenPage(page, player.EndBattlePopPageParam)
    end
end

function MainScreen.RegisterPage()
    UIManager.Instance:RegisterPage(LuaPageIDs.PID_MAIN_SCREEN, MainScreen.CreatePage)
end

-- Opens the screen over the city or the map; its open replaces the current screen (the loading screen on the way back).
function MainScreen:Open()
    UIManager.Instance:OpenScreen(LuaPageIDs.PID_MAIN_SCREEN, nil)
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
