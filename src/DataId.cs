public enum DataId
{
    CHANGE_LOGO_PAGE = 0,
    UPGRADE_BADGE_SELECT_PAGE = 1
}
