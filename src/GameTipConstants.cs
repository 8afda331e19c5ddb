/// <summary>
/// Values read under this name (GameMgr.cs), numbered in declaration order.
/// </summary>
public enum GameTipConstants
{
    JUMP_SDK_LOGIN_TYPE_LOGIN = 0,
}
