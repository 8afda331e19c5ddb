// 事件类型
public sealed class ECoreEventType
{
}
