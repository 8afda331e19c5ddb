public enum eUIID
{
    UIScreenMainPage = 0
}
