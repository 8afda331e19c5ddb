public enum EM_PageInfo
{
    UI_PAGE_SEVENDAYTARGET = 0
}
