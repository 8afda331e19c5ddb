/// <summary>
/// Ways an interlude moves the hero or camera to the next field, valued 0 to 5 by implicit
/// numbering after the first.
/// </summary>
public enum AutoInterludeType
{
    AutoInterlude_None = 0, //不进行场景交互
    AutoInterlude_SetToNextField, //把英雄传送到下一个场景
    AutoInterlude_RunToNextField, //让英雄自动移动到下一个场景，需要寻路支持
    AutoInterlude_MoveCameraToNextField_Normal, //将场景镜头移动到下一个场景中
    AutoInterlude_MoveCameraToNextField_Jump, //将场景镜头跳到下一个场景中
    AutoInterlude_CameraAnimationToNextField, // 播放镜头动画，移动到场景中
}
