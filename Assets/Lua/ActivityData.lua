-- The activities' state as their network handlers keep it: tabRedPoints[activityType][subType] is true
-- while that activity tab has something to take. ActivityRedPoint and ActivityTabRedPoint read it.
ActivityData = {}

function ActivityData.GetInstance()
    return ActivityData
end

function ActivityData.CleanData(self)
    self.tabRedPoints = {}
end

function ActivityData.GetTabRedPointState(self, activityType, subType)
    local tabs = self.tabRedPoints[activityType]
    return tabs ~= nil and tabs[subType] == true
end

-- Lit while any activity tab is.
function ActivityData.GetRedPointState(self)
    for _, tabs in pairs(self.tabRedPoints) do
        for _, red in pairs(tabs) do
            if red then
                return true
            end
        end
    end
    return false
end

ActivityData.CleanData(ActivityData)
