/// <summary>
/// @breief : 对话模块UI相关参数
/// </summary>
[System.Serializable]
public struct DialogConfig
{
    /// <summary>
    /// Screen X positions by scene layout: one, two or three speakers.
    /// </summary>
    public float OneX;      // 角色1无对话时
    public float TwoX1;     // 角色1无对话时，角色2无对话位置
    public float TwoX2;     // 角色1无对话时，角色2有对话位置
    public float ThreeX1;   // 第三方出现时，角色1无对话
    public float ThreeX2;   // 第三方出现时，角色2无对话
    public float ThreeX3;   // 第三方出现时，角色3有对话
    public float SideTranslateTime; // 角色出现、消失时位移的时间
    public float RoleTranslateTime; // 角色对话、停止对话的位移时间
    public float SideNoTalkingScale; // 角色出现、消失时放大的时间
    /// <summary>
    /// A scale factor between 0 and 1, where 1 means full size.
    /// </summary>
    public float RoleNoTalkingScale; // 角色不说话的时候的大小,[0 ~1];
    public float BubbleCloseTime;    // 泡泡消失速度
    public float BubblePopupTime;    // 泡泡弹出速度
    /// <summary>
    /// Names of bubble prefabs; the arrays are used as given and may be empty.
    /// </summary>
    public string[] LeftTalkBubbles; // 左边弹出的泡泡列表
    public string[] RightTalkBubbles; // 右边弹出的泡泡列表
    public string[] TheaterLeftTalkBubbles;  // 影院模式左侧对话泡泡列表
    public string[] TheaterRightTalkBubbles;  // 影院模式右侧对话泡泡列表
    public float BubblePositionY;    // 泡泡出现的位置
    public float TheaterBubblePositionY; // 影院模式泡泡出现的位置
    public float SideTalkingScale;        // 侧方角色说话时的大小
    public float RoleTalkingScale;        // 主角色说话时的大小
    public UnityEngine.Color RoleNoTalkingColor;                //角色不说话的时候的颜色 
    public bool enableBubbleScaleTraslate;  //泡泡是否允许缩放和平移
    /// <summary>
    /// Time before a dialog advances on its own.
    /// </summary>
    public float autoNextTime;              //受击方自动点击next
}
