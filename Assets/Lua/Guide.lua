-- The guide (the story steps that lead a new player through the pages): a page asks it whether a step starts by
-- raising GameEventIDs.EID_STORY_QUERY with the page's key (funcKey, paramStr), and waits for its answer,
-- EID_STORY_DOING: 0 when a guide step starts, any other number when none does (UIDungeonChoosePage.OnStoryDoing
-- keeps its fight closed until then). No guide steps ship: each query is answered at once, no guide now.
Guide = {}

function Guide:OnQuery(evt)
    EventMgr.Instance:DispatchEvent(CoreEvent.New(GameEventIDs.EID_STORY_DOING, 1))
end

-- Main() starts it with the game; it hears the queries until EventMgr goes (the game's quit).
function Guide:Start()
    self.queryListener = EventMgr.Instance:AddListener(GameEventIDs.EID_STORY_QUERY, self, Guide.OnQuery)
end
