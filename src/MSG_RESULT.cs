/// <summary>
/// Values read under this name (UIResourceDungeonPage.cs), numbered in declaration order; the success code is 0, as the server answers 0 for success.
/// </summary>
public enum MSG_RESULT
{
    MSG_RESULT_CODE__OK = 0,
}
