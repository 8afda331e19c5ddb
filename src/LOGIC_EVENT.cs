/// <summary>
/// Ids read under this name (UIPublicChatPage.cs). Ids with no GameEventIDs/FunctionID counterpart take numbers from 120001 up, above every existing event and function id, so EventMgr sees no collision.
/// </summary>
public class LOGIC_EVENT
{
    public const int HIDE_CHAT_BUTTON = 120165;
    public const int HIDE_PRIVATE_CHAT_MEMBER = GameEventIDs.EID_CHAT_REMVOE_PRIVATE_PLAYER;
    public const int SHOW_CHAT_BUTTON = 120172;
}
