-- The first battle's guide level script (BattleSystemNew): skipping the first battle ends it at once.
FirstBattle_Guide01 = {}

function FirstBattle_Guide01.DoBattleEnd()
    BattleShareData.SimpleQuitBattle()
end

-- The level script's run when the battle loads it: the guide has no steps of its own to run.
function DoLevelScript(name)
    BattleShareData.NotifyScriptDoing(false)
end
