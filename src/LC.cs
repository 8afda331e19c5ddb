/// <summary>
/// Values read under this name (UIGuildBattlePreparePage.cs), numbered in declaration order; the success code is 0, as the server answers 0 for success.
/// </summary>
public class LC
{
    public class Protocal
    {
        public enum ErrorType
        {
            EET_OK = 0,
        }
    }
}
