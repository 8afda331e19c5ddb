/// <summary>
/// Values read under this name (UIRandomBoxPage.cs), numbered in declaration order.
/// </summary>
public enum ReplyCode
{
    REPLY_SUCCESSED = 0,
}
