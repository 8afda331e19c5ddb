/// <summary>
/// Values read under this name (UIPopupSkipBattleGetPage.cs, UIPopupTaskGetPage.cs), numbered in declaration order; the success code is 0, as the server answers 0 for success.
/// </summary>
public enum UIReturnCode
{
    Success = 0,
}
