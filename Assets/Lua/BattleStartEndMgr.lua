-- The battle's start and end (the C# BattleStartEndMgr hands them to this table, called with ':').
BattleStartEndMgr = { bStarting = false }

-- Whether the current scene is a raid of the cross-service freight (scene type 19,
-- SceneState.SCENE_TYPE_CROSS_SERVICE_RESOURCE), which starts and ends with its own server calls.
local function IsFreightRaid()
    local scene = GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem
    return scene ~= nil and scene.Type == 19
end

-- A reconnect drops a start request under way.
function BattleStartEndMgr:ResetBattleStartState()
    self.bStarting = false
end

-- Starts the current dungeon of the current scene: true while its start request is under way. A freight raid asks
-- freight_start_fight (CrossServiceResourceData.RequestEnterBattle), whose reply the raiding page hears and fights.
function BattleStartEndMgr:StartBattle()
    if IsFreightRaid() then
        GameMgr.Instance.LocalPlayerInfo.CrossServiceResourceMgr:RequestEnterBattle()
        self.bStarting = true
        return
    end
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

-- The battle's end (win or lose): an online battle is settled with the server first (BattleProxy.OnBattleEnd
-- sends balance_scene or end_challenge_scene, whose reply reads the battle), and its result page opens when the
-- settlement is in (EventId.ChallengeDungeonGot, 7310263, raised on any result); a freight raid is settled by
-- freight_end_fight (CrossServiceResourceData.RequestEndBattle), whose reply raises 7310116
-- (EVENT_END_BATTLE_RESPONSE) on any result; another is left now.
function BattleStartEndMgr.LeaveBattleField(self, isVictory, battleStar, scale)
    self.bStarting = false
    self.isVictory = isVictory
    if BattleShareData.IsInBattle and IsFreightRaid() then
        self.settledEvent = 7310116
        self.settledListener = EventMgr.Instance:AddListener(self.settledEvent, self, BattleStartEndMgr.OnBattleSettled)
        GameMgr.Instance.LocalPlayerInfo.CrossServiceResourceMgr:RequestEndBattle(isVictory and 1 or 0, nil)
    elseif BattleShareData.IsInBattle and BattleProxy.OnBattleEnd() then
        self.settledEvent = 7310263
        self.settledListener = EventMgr.Instance:AddListener(self.settledEvent, self, BattleStartEndMgr.OnBattleSettled)
    else
        BattleShareData.QuitBattle(0)
    end
end

-- The result page: UIBattleVictoryPage (201) on a win, UIBattleLosePage (202) on a loss; each reads the settlement
-- (LocalPlayerInfo.BattleResult) and its own buttons leave the battle (BattleShareData.QuitBattleByLua -> Quit).
function BattleStartEndMgr:OnBattleSettled(evt)
    EventMgr.Instance:RemoveListener(self.settledEvent, self.settledListener)
    self.settledListener = nil
    local page = self.isVictory and 201 or 202
    Log.w("BattleStartEndMgr: the battle is settled, result page " .. page)
    UIManager.Instance:OpenPage(page, nil)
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
