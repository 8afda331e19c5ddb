-- The offline start's last step (the guest build): DataMgr.LoadLocalConfig calls OpenFirstBattle once the basic
-- data is prepared and the offline pushes are sent.

-- The first common scene and its first dungeon, as the offline start's scene list names them
-- (offlinemethod.bytes, get_scene_info) and the scene rows hold them.
local FIRST_SCENE = 10001
local FIRST_DUNGEON = 1000101

-- Opens the first battle: enters that dungeon's battle with the player's team, as the battle's own start does
-- once its start is granted (BattleProxy.StartChooseDungeon -> BattleShareData.LoadAndStart).
function OpenFirstBattle()
    Log.w("OpenFirstBattle: dungeon " .. FIRST_DUNGEON .. " of scene " .. FIRST_SCENE)
    BattleShareData.LoadAndStart(FIRST_SCENE, FIRST_DUNGEON)
end
