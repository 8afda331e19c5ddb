/// <summary>
/// Ids read under this name (UICrossServiceResourceBattlefieldReportPage.cs, UICrossServiceResourceDifficultyPage.cs). Ids with no GameEventIDs/FunctionID counterpart take numbers from 120001 up, above every existing event and function id, so EventMgr sees no collision.
/// </summary>
public class SocialityEventCode
{
    public const int MSG_SOCIALITY_CROSS_SERVICE_RESOURCE_GET_REPORT = 120253;
    public const int MSG_SOCIALITY_RESOURCE_GET_REWARD = 120254;
}
