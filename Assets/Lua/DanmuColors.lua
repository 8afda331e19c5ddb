-- The head colours of a dungeon's danmu comments (DanmuDataManager.Pop): MyColor for the local player's own comments,
-- GetVipColor(vipLevel) for another player's, white without VIP and gold from VIP 1 on. A colour is a table of r, g,
-- b, a, which the C# reads as a Color.
DanmuColors = {
    MyColor = { r = 0, g = 1, b = 0, a = 1 },
    NormalColor = { r = 1, g = 1, b = 1, a = 1 },
    VipColor = { r = 1, g = 0.84, b = 0, a = 1 },
}

function DanmuColors.GetVipColor(vipLevel)
    if vipLevel > 0 then
        return DanmuColors.VipColor
    end
    return DanmuColors.NormalColor
end
