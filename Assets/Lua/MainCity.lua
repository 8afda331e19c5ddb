-- The main city: MainCity.Instance is the city the player is in. isMainCity tells whether the city
-- itself is showing (rather than a world map); the pages read it to pick their way back. A login lands
-- in the city, so the city made at the start is showing.
MainCity = {}
MainCity.__index = MainCity

function MainCity.New()
    local city = setmetatable({}, MainCity)
    city.isMainCity = true
    city.worldStatus = LuaConstants.STATE_MAINCITY
    city.bGetRedPointState = false
    city.bWishChanged = false
    return city
end

-- UIBookInfoPage, after the player chose the hero the city shows: the city's player view takes it.
function MainCity:InitPlayerView()
    self.playerViewId = GameMgr.Instance.LocalPlayerInfo.MainCityMinePlayerID
end

-- LocalPlayerInfoData calls this when the player's tasks changed: the wishes they feed are to be seen.
function MainCity.RefreshWishInfo(self)
    self.bWishChanged = true
end

-- WishRedPoint: lit while changed wish info is unseen.
function MainCity.CheckWishRedPoint(self)
    return self.bWishChanged == true
end

MainCity.Instance = MainCity.New()
