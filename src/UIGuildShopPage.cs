/// <summary>
/// A page that other pages open by its class name (UIManager.ParseUIPageName); its content is built by its own prefab.
/// </summary>
public class UIGuildShopPage : UIBasePage
{
}
