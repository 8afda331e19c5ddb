-- The expedition world, reached from outside the city (no "MainCity" object in the scene).
ExpWorldMgr = {}

function ExpWorldMgr:GetInstance()
    return ExpWorldMgr
end

-- Goes to the expedition map of the given type at the chosen battlefield.
function ExpWorldMgr:SwitchExpMap(mapType, index)
    self.mapType = mapType
    self.index = index
    MainCity.Instance.isMainCity = false
end
