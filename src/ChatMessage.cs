public partial class ChatMessage
{
    /// <summary>
    /// Nested enum whose only member, CHANNEL_WHISPER, takes the default value 0.
    /// </summary>
    public enum ChatChannel
    {
        CHANNEL_WHISPER
    }
}
