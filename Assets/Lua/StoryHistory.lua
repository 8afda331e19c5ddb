-- The story lines the player has seen, cleared with the rest of the Lua state (LocalPlayerInfoData).
StoryHistory = {}

function StoryHistory.GetInstance()
    return StoryHistory
end

function StoryHistory.CleanData(self)
    self.history = {}
end

StoryHistory.CleanData(StoryHistory)
