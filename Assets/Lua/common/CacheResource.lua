-- What CacheResPoolMgr.InitCfg and MusicMgr.InitCfg read about caching and bundles.

-- The UI effects kept in the cache once loaded: none named.
UICacheEffects = {}

-- The pages kept alive when closed, as strings of their ids: the pages whose creators ask
-- (UIPopupGetPage 5, UIFellowRelationActivePage 140, UIDalmCardPopupGetPage 1001).
UIResidentIDs = { "5", "140", "1001" }

-- The bundle the UI effects load from (CacheResPoolMgr's own default).
UICachePackages = { uieffectAB = "effect-ui" }

-- How many models and UI effects the cache holds, as strings, by device (CacheResPoolMgr.Init's counts).
CacheTreshold = {
    Good_MaxModelNum = "15",
    Good_MaxUIEffectNum = "15",
    Normal_MaxModelNum = "15",
    Normal_MaxUIEffectNum = "15",
}

-- The prefabs of ui/commprefab loaded ahead (CacheResPoolMgr.FindPreloadPrefab asks for TopMenu).
UIPreload = { "TopMenu" }

-- The bundle of each background music by name: none named (MusicMgr then loads with no bundle).
MusicABName = {}
