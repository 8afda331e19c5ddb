public enum DialogButtonType
{
    CONFIRM = 0
}
