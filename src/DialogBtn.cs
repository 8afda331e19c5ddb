public enum DialogBtn
{
    BTN_OK = 0
}
