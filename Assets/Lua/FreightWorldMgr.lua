-- The freight world, reached from outside the city (no "MainCity" object in the scene).
FreightWorldMgr = {}

function FreightWorldMgr:GetInstance()
    return FreightWorldMgr
end

-- Goes to the freight world; backState (a LuaConstants.STATE_*) is where the way back leads.
function FreightWorldMgr:GoFreightWorld(backState, flag)
    self.backState = backState
    self.flag = flag
    MainCity.Instance.isMainCity = false
end

-- Switches to a sub-system's scene in its state.
function FreightWorldMgr:SwitchScene(scene, state)
    self.scene = scene
    self.state = state
    MainCity.Instance.isMainCity = false
end
