public partial class AccessoryData
{
    /// <summary>
    /// Mail kinds; the COUNT variants sit beside the common and public award kinds, and NORMAL_TEXT
    /// is last, with value 4.
    /// </summary>
    public enum MailType
    {
        COMMON_AWARDS,
        COMMON_AWARDS_COUNT,
        PUBLIC_AWARDS,
        PUBLIC_AWARDS_COUNT,
        NORMAL_TEXT
    }
    public enum MailGotHandleType
    {
        GET_BY_HAND,
        GET_AUTO_ADD_TO_ACTOR
    }
    public enum MailAttachmentDeleteType
    {
        DELETE_BY_HAND
    }
}
