/// <summary>
/// 事件定义
/// </summary>
public class CoreEventIDs
{
    /// <summary>
    /// CoreDialogEvent is built with this ID and passes the button ID as the event data.
    /// </summary>
    public const int EID_DIALOG_EVENT = 1;		//对话框消息回调事件，已废弃，最好不要使用

    /// <summary>
    /// CorePageEvent uses this ID; its data is 1 when a page opens and 0 when it closes, which
    /// IsPageOpened reads back.
    /// </summary>
    public const int EID_PAGE_EVENT = 2;		//页面改变

    public const int EID_MODLE_CLICK = 3;		//模型被点击了

    public const int EID_COMMONRES_LOADED = 4;		//公共资源加载完成

    public const int EID_LEVEL_LOADED = 5;		//关卡加载完毕

    public const int EID_BACKTOSCREEN = 6;		//回到主菜单

    public const int EID_PAGE_FILLCONTENT = 7;	//页面显示时被调用

    public const int EID_UI_CLICKEVENT = 8;		//UI点击事件

    public const int EID_TUTORIAL_BEGIN = 9;

    public const int EID_TUTORIAL_END = 10;

    public const int EID_TUTORIAL_STEP = 11;


    // 游戏自定义事件的起始ID
    public const int EID_CUSTOM = 100;		//自定义事件
}
