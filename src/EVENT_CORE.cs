public class EVENT_CORE
{
    public const int HERO_BADGE_EQUIP = 7310169;
    public const int HERO_BADGE_GLYPH_SELECT = 7310170;
}
