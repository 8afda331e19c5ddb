-- The tower scene's layout (TowerManager.InitScene): where its parts sit, and the names of the parts
-- under the tower's content. Every part sits where its prefab puts it; each part is named as its key.
LuaTowerPos_1 = {
    TowerSelf = { x = 0, y = 0, z = 0 },
    TowerTriggers = { x = 0, y = 0, z = 0 },
    Normal = { x = 0, y = 0, z = 0 },
    Broken = { x = 0, y = 0, z = 0 },
    Top = { x = 0, y = 0, z = 0 },
    BgTop = { x = 0, y = 0, z = 0 },
    Bg1 = { x = 0, y = 0, z = 0 },
    Bg2 = { x = 0, y = 0, z = 0 },
    Bg3 = { x = 0, y = 0, z = 0 },
}

LuaTowerName_1 = {
    Normal = "Normal",
    Broken = "Broken",
    Top = "Top",
    BgTop = "BgTop",
    Bg1 = "Bg1",
    Bg2 = "Bg2",
    Bg3 = "Bg3",
}
