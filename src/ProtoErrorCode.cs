/// <summary>
/// Values read under this name (LotteryData.cs, MagicClashSceneData.cs, UIEquipPubPage.cs, UIQuickBattlePopupGetPage.cs), numbered in declaration order; the success codes are 0, as the server answers 0 for success.
/// </summary>
public enum ProtoErrorCode
{
    SUCCESS = 0,
    DESSERVICE_SUCCEED = 0,
    FAILED = 1,
    DESSERVICE_IS_ENTERING = 2,
    NOT_ENOUGH_DIAMOND = 3,
}
