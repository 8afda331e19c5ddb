-- The arena's state as its network handlers keep it: the fights fought today (fightCnt), the fights each
-- reward box asks for (boxKeys, in box order), the server's base info (MyBaseInfo.curBox: the next box,
-- from 1), the number of boxes (BoxCount), and whether a new record or an honour reward waits.
-- ArenaBoxRedPoint, ArenaRecordRedPoint and ArenaHonourRedPoint read it.
ArenaData = {}

function ArenaData.GetInstance()
    return ArenaData
end

function ArenaData.CleanAreanData(self)
    self.fightCnt = 0
    self.boxKeys = {}
    self.MyBaseInfo = nil
    self.BoxCount = 0
    self.newRecord = false
    self.honourReward = false
end

function ArenaData.GetFightCnt(self)
    return self.fightCnt
end

-- The fights the next box asks for; 0 with no base info yet or no box left.
function ArenaData.GetCurBoxKey(self)
    if self.MyBaseInfo == nil then
        return 0
    end
    return self.boxKeys[self.MyBaseInfo.curBox] or 0
end

function ArenaData.HaveNewRecord(self)
    return self.newRecord == true
end

function ArenaData.HaveHonourReward(self)
    return self.honourReward == true
end

ArenaData.CleanAreanData(ArenaData)
