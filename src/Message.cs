namespace UI
{
    /// <summary>
    /// Message dialogs: the code of the button a dialog's callback gets (UINewShopPage reads it as
    /// UI.Message.EBtnCode); 1 is the confirming button, as the other dialog callbacks test it.
    /// </summary>
    public static class Message
    {
        public enum EBtnCode
        {
            NO = 0,
            YES = 1,
        }
    }
}
