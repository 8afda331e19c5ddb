public enum EPageType
{
    PT_LOTTERYPOOLDETAILTIP = 7320036,
    PT_LOTTERYFELLOWDETAILTIP = 7320037,
    PT_DRAWCARDEXTENSIONDLG = 7320038,
    PT_DRAWCARDDROPSHEROTIP = 7320039,
    PT_FELLOWGETINFOTIP = 7320040,
    EPT_BoxItem = 7320041,
    WorldMap = 7320042,
    MainScene = 7320043,
    Function1 = 7320044,
    GemInlayPage = 7320045,
    Clothing_Store = 7320046,
    FriendPage = 7320047,
    AreaGemPage = 7320048,
    BootyPage = 7320049,
    TradePage = 7320050,
    FrontLine = 7320051,
    TacticsPage = 7320052,
    SeaArena = 7320053,
    ChallengeGold = 7320054
}
