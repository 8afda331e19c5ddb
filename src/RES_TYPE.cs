/// <summary>
/// Values read under this name (ExpResourceSceneData.cs, UIActivityLotterySFellowPage.cs). RES_EXPRIENCE is the exp
/// dungeon's challenge_game_info row, the 3 UIItemPathFindPage reads for it (2 gold, 5 challenge, 8 gold clash, 10 magic clash).
/// RES_TYPE_CHARACTER_SOUL is compared with a score reward's item type, so it is a soul's EItemType.
/// </summary>
public enum RES_TYPE
{
    RES_EXPRIENCE = 3,
    RES_TYPE_CHARACTER_SOUL = (int)EItemType.SOUL,
}
