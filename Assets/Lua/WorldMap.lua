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
    self.isOpen = true
    self.param = param
end

WorldMap.Instance = WorldMap.New()
