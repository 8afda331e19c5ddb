-- The battle's start and end (the C# BattleStartEndMgr hands them to this table, called with ':').
BattleStartEndMgr = { bStarting = false }

-- Whether the current scene is a raid of the cross-service freight (scene type 19,
-- SceneState.SCENE_TYPE_CROSS_SERVICE_RESOURCE), which starts and ends with its own server calls.
local function IsFreightRaid()
    local scene = GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem
    return scene ~= nil and scene.Type == 19
end

-- The resource scenes, by the current scene's type, each started and settled by its own data's calls (on
-- LocalPlayerInfo.SceneMgr): data, the SceneData member; start, its request whose reply raises
-- EID_BATTLE_START_DUNGEON (111) with its result; settle, its end request (won 1 or 0), whose reply raises
-- EID_BATTLE_END_DUNGEON (112); result, the sceneType (BattleDungeonType) its result page (239) reads.
local ResourceScenes = {
    -- the gold dungeon (SceneType.GOLD_SCENE, as UIResourceDungeonPage.OnBtnStartBattle sets it): gold_scene_fight and
    -- gold_scene_fight_over; 239 reads BattleDungeonType.GoldResource
    [3] = { data = "GoldResourceScene", start = "RequestGoldResourceEnterBattle", settle = "RequestGoldResourceEndDungeon", result = 3 },
    -- the exp dungeon (SceneType.EXPERIENCE_SCENE): experience_scene_fight and experience_scene_fight_over; 239 reads
    -- BattleDungeonType.ExpResource
    [11] = { data = "ExpResourceScene", start = "RequestExpResourceEnterBattle", settle = "RequestExpResourceEndDungeon", result = 11 },
    -- the gold clash (SceneData.SCENE_TYPE_GOLDCLASH, scene 30004) and the magic clash (SCENE_TYPE_MAGICCLASH, 30003)
    [21] = { data = "GoldClashScene", start = "RequestGoldClashEnterBattle", settle = "RequestGoldClashEndDungeon", result = 21 },
    [20] = { data = "MagicClashScene", start = "RequestMagicClashEnterBattle", settle = "RequestMagicClashEndDungeon", result = 20 },
}

-- The current scene's entry in ResourceScenes and its data, or nil.
local function ResourceScene()
    local scene = GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem
    local res = scene ~= nil and ResourceScenes[scene.Type] or nil
    if res == nil then
        return nil
    end
    return res, GameMgr.Instance.LocalPlayerInfo.SceneMgr[res.data]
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
    local res, data = ResourceScene()
    if res ~= nil then
        self.startListener = EventMgr.Instance:AddListener(111, self, BattleStartEndMgr.OnResourceStarted)
        data[res.start](data)
        self.bStarting = true
        return
    end
    self.bStarting = BattleProxy.StartChooseDungeon()
end

-- A resource scene's start reply (111): its battle is entered on a success (0).
function BattleStartEndMgr:OnResourceStarted(evt)
    EventMgr.Instance:RemoveListener(111, self.startListener)
    self.startListener = nil
    self.bStarting = false
    if evt.Data == 0 then
        self:EnterBattleField()
    end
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
-- (EVENT_END_BATTLE_RESPONSE) on any result; a resource scene by its own end request, whose reply raises 112 on any
-- result; another is left now.
function BattleStartEndMgr.LeaveBattleField(self, isVictory, battleStar, scale)
    self.bStarting = false
    self.isVictory = isVictory
    local res, data = ResourceScene()
    self.resourceResult = res ~= nil and res.result or nil
    if BattleShareData.IsInBattle and res ~= nil then
        self.settledEvent = 112
        self.settledListener = EventMgr.Instance:AddListener(self.settledEvent, self, BattleStartEndMgr.OnBattleSettled)
        data[res.settle](data, isVictory and 1 or 0)
    elseif BattleShareData.IsInBattle and IsFreightRaid() then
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
-- A resource scene's win opens UIResourceDungeonVictoryPage (239) with the sceneType it reads.
function BattleStartEndMgr:OnBattleSettled(evt)
    EventMgr.Instance:RemoveListener(self.settledEvent, self.settledListener)
    self.settledListener = nil
    local page = self.isVictory and 201 or 202
    local json = nil
    if self.isVictory and self.resourceResult ~= nil then
        page = 239
        json = JSONObject.New()
        json:AddField("sceneType", self.resourceResult)
    end
    Log.w("BattleStartEndMgr: the battle is settled, result page " .. page)
    UIManager.Instance:OpenPage(page, json)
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
