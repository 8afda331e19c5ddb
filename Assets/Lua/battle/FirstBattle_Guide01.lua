-- The first battle's guide level script (BattleSystemNew): skipping the first battle ends it at once.
FirstBattle_Guide01 = {}

function FirstBattle_Guide01.DoBattleEnd()
    BattleShareData.SimpleQuitBattle()
end

-- The level script's run when the battle loads it: the guide has no steps of its own to run.
function DoLevelScript(name)
    BattleShareData.NotifyScriptDoing(false)
end

-- The guide's own start, when the battle syncs it (BattleSystemNew.DoSyncScript, as the field starts fighting or
-- BattleLead takes it as its guide script): the guide has no steps, so it sets none and the fight goes on.
function FirstBattle_Guide01.Initialize()
end
