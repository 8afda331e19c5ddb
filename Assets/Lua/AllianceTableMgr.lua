-- The alliance dungeon tables as the C# reads them through Lua.
AllianceTableMgr = {}

-- The target buffs of an alliance dungeon (DataTableMgr.GetSceneAllianceBuffList, which FighterManager reads as the
-- left and the right side's buff lists): the TargetBuffList of its scene_alliance row; nil when no row holds the
-- scene and dungeon.
function AllianceTableMgr.GetSceneAllianceBuffList(sceneID, dungeonID)
    local row = DataTableMgr.Instance:GetSceneAllianceTable(sceneID, dungeonID)
    if row == nil then
        return nil
    end
    return row.TargetBuffList
end
