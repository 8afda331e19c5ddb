/// <summary>
/// Empty class with only an empty region and no members.
/// </summary>
public class BattleSimulateHelper
{
    #region 数据请求

    #endregion 数据请求
}
