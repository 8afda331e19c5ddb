/// <summary>
/// Page ids read under this name (UIFriendEnemyInfoPage.cs, UIWorldExploreQuickCheckPage.cs). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class NewGameUIPage
{
    public const int FriendPKUIPage = 120180;
}
