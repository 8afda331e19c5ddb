-- The month cards that stand for the card id (VipData's GetMonthCard looks for a held one among them):
-- the card its vip_charge row names in InsteadItem.
function GetGroupMonthCards(id)
    local group = {}
    local row = DataTableMgr.Instance:GetVipChargeTable(id)
    if row ~= nil and row.InsteadItem ~= 0 then
        table.insert(group, row.InsteadItem)
    end
    return group
end
