/// <summary>
/// Zero means success, and each nonzero value names one page failure.
/// </summary>
public enum EUIPageError
{
    NO_ERROR = 0,
    // 未注册的页面
    UILogic_NO_REGISTERED = 1,
    //创建未成功
    UILogic_CREATE_FAILED = 2,
    // 非激活状态
    UILogic_HAVE_NOT_OPENED = 3
}
