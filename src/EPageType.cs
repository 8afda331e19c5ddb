public enum EPageType
{
    PT_LOTTERYPOOLDETAILTIP = 7320028,
    PT_LOTTERYFELLOWDETAILTIP = 7320029,
    PT_DRAWCARDEXTENSIONDLG = 7320030,
    PT_DRAWCARDDROPSHEROTIP = 7320031,
    PT_FELLOWGETINFOTIP = 7320032,
    EPT_BoxItem = 7320033,
    WorldMap = 7320034,
    MainScene = 7320035,
    Function1 = 7320036,
    GemInlayPage = 7320037,
    Clothing_Store = 7320038,
    FriendPage = 7320039,
    AreaGemPage = 7320040,
    BootyPage = 7320041,
    FrontLine = 7320042,
    TacticsPage = 7320043,
    SeaArena = 7320044,
    ChallengeGold = 7320045
}
