public enum EGamePage
{
    GEM_WASH_STRENGTH = 7320002
}
