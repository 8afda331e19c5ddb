// A screen's page type: UIBaseScreen sends it with its open event, UIManager.OnPageEvent routes 1 as a screen
// and UIBasePage.IsTopPage reads 1 as a screen on top.
public enum EnumPageType
{
    FULL_SCREEN = 1
}
