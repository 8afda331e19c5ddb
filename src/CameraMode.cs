public enum CameraMode
{
    /// <summary>
    /// Implicit values from 0; None must stay 0.
    /// </summary>
    Camera_None = 0,
    Camera_BattleAuto, // 战斗自动镜头,根据目标的位置自动计算


    // 参数输入型,例如镜头跟随左边选手，barList输入Left，参数输入左右选手标签
    // 计算一个位置，持续性的约束计算一个合理的相机朝向
    Camera_FollowLeftFighters,

    // 镜头插值模式
    /* 镜头参数输入：
     *  1. 朝向矢量
     *  2. 镜头的距离
     *  其余的参数都由内部计算得出
     *  Setting参数输入的是：起点终点时间。
     *  计算得出起点终点，以当前位置做为起点
     *  如果系统本身正在对目标跟踪，计算输出的是跟踪目标的和当前相机朝向的夹角，
     *  不考虑镜头跟随目标的角度差等特殊情形，真正镜头插值的情形一般是第一个目标和第二个目标距离相当远，镜头插值用于镜头中转
     * 
    */
    Camera_TweeningMove,
    /// <summary>
    /// Values continue implicitly, so append new modes at the end.
    /// </summary>
    Camera_TweeningJump,
    Camera_Skill,
    Camera_LockFighter,
    Camera_FbxAnimSmoothIn
}

public enum CameraMoveMode
{
    /// <summary>
    /// Chooses whether the camera position or the focus point is solved first; the other follows
    /// from it.
    /// </summary>
    Camera_SyncFocusPosition,           //镜头的位置和目标位置同步
    Camera_MoveFocusPosition,           //只移动相机的目标位置，其下的目标位置模式自动计算
    Camera_MoveFocusFirst,              //优先计算目标位置，以误差作为量化平衡相机的目标位置
    Camera_MovePositionFirst,           //优先计算镜头位置，以误差作为量化平衡相机的目标位置
}
