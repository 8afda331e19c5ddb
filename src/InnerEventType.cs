/// <summary>
/// Values read under this name (UIRelicBattleKillAndHonorRankPage.cs, UIRelicBattleReportPage.cs), numbered in declaration order.
/// </summary>
public class InnerEventType
{
    public const int RelicBattlePanelClose = 0;
    public const int RelicBattleReportPanelClose = 1;
}
