/// <summary>
/// Page ids read under this name (UITeamChoosePage.cs). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class UIPageType
{
    public const int BadgeEquipPage = 120464;
    public const int BadgeEquipDetailPage = 120465;
    public const int UpGradePage = 120466;
    public const int RelationShow = 120467;
    public const int BattleTeamListPage = 120468;
    public const int BattleCaptainListPage = 120469;
    public const int ChangeShipPreview = 120470;
    public const int BattleShipSelectPage = 120471;
    public const int FellowMasterDetailPage = 120472;
    public const int InformationPage = 120473;
    public const int ChangeGemPage = 120474;
    public const int GemLevelupPage = 120475;
    public const int DetailsFellowEquipPage = 120476;
    public const int ReplaceAdjutantPage = 120477;
    public const int EquipQPage = 120478;
    public const int MasterInfoPage = 120479;
}
