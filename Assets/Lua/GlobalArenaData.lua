-- The cross-server arena: the same state and functions as the local arena (ArenaData), in a table of its own.
require "ArenaData"

GlobalArenaData = {}
for name, value in pairs(ArenaData) do
    if type(value) == "function" then
        GlobalArenaData[name] = value
    end
end

function GlobalArenaData.GetInstance()
    return GlobalArenaData
end

GlobalArenaData.CleanAreanData(GlobalArenaData)
