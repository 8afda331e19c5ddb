-- The battle's start and end (the C# BattleStartEndMgr hands them to this table, called with ':').
BattleStartEndMgr = { bStarting = false }

-- A reconnect drops a start request under way.
function BattleStartEndMgr:ResetBattleStartState()
    self.bStarting = false
end

-- Starts the current dungeon of the current scene: true while its start request is under way.
function BattleStartEndMgr:StartBattle()
    self.bStarting = BattleProxy.StartChooseDungeon()
end

function BattleStartEndMgr:Initialize()
    self.bStarting = false
end

-- The arena test (DungeonStartPagePVP): asked for before the battle is entered.
function BattleStartEndMgr:RequestStartArenaTest()
    self.bArenaTest = true
end

-- Enters the battle on the current scene's dungeon with the default settings.
function BattleStartEndMgr:EnterBattleField()
    self.bArenaTest = false
    BattleShareData.LoadAndStart()
end

-- The battle's end (win or lose) and the quit from its pages: leave the battle for the city or map.
function BattleStartEndMgr.LeaveBattleField(self, isVictory, battleStar, scale)
    self.bStarting = false
    BattleShareData.QuitBattle(0)
end

function BattleStartEndMgr:Quit()
    self.bStarting = false
    BattleShareData.QuitBattle(0)
end

-- After the battle was shut down (paused and left, or ended): back to the city or map, as
-- BattleShareData.QuitBattle goes, to toType when given.
function BattleStartEndMgr:QuitToMainScene(toType)
    self.bStarting = false
    local json = JSONObject.New()
    if toType == nil or toType == 0 then
        toType = MainCity.Instance.isMainCity and 1 or 2
    end
    json:AddField("to", toType)
    json:AddField("music", "Music_Maincity")
    UIManager.Instance:OpenScreen(603, json)
end

function BattleStartEndMgr:AbortBattle()
    self:QuitToMainScene()
end
