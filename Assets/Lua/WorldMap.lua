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

function WorldMap:Open(param)
    -- The sea battle's start (SeaBattleManager.StartSeaBattle) comes through the loading screen too: its scene
    -- holds SeaBattleCtrl, which clears the flag when it starts and opens the sea battle's screen over this one.
    if SeaBattleManager.Instance.IsLoadingToBattle then
        ResMgr.Instance:LoadLevel("SeaBattle")
        return
    end
    self.isOpen = true
    self.param = param
end

WorldMap.Instance = WorldMap.New()
