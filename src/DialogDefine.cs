/// <summary>
/// Receives the id of the dialog that just ended.
/// </summary>
public delegate void DialogEndCallback(int dialogId);

/// <summary>
/// 对话种类
/// </summary>
public enum DialogMode
{
    /// <summary>
    /// None = 0 is the unset default.
    /// </summary>
    None = 0,           //无定义类型
    Normal = 1,         //标准场景对话
    Theater = 2,        //影院模式
    Story = 3,          //剧场版
}

/// <summary>
/// 素材类型（角色和特效素材不需要加协程加载iTween不包用来播放动画）
/// </summary>
public enum DialogAssetType
{
    Role = 0,            //角色素材
    Effect = 1,          //特效素材
    Other = 2,            //其他物体素材
}

/// <summary>
/// Load, Play, End in that order; None is the initial state.
/// </summary>
internal enum DialogState
{
    DialogState_None = 0,
    DialogState_Load,
    DialogState_Play,
    DialogState_End
}
