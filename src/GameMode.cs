public  enum GameMode
{
    /// <summary>
    /// Values are explicit and compared as numbers, so keep them unchanged.
    /// </summary>
    GameMode_Normal = 0,          //普通模式
    GameMode_Escape = 1,          //逃脱模式
    GameMode_Resource = 2,        //资源模式
}
