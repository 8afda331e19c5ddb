/// <summary>
/// Values read under this name (GemItem.Config.cs, GemItem.cs), numbered in declaration order.
/// </summary>
public class Item
{
    public enum ATTR_TYPE
    {
        PHYSICS_CRITICIAL_DAMAGE_RATED_V = 0,
        MAGIC_CIRITICIAL_DAMAGE_RATED_V = 1,
        PHYSICS_CRITICIAL_RECOVER_RATED = 2,
        MAGIC_CRITICIAL_CURE_RATED = 3,
        RATED_ESCAPE_DEX = 4,
        RATED_RESIST_RATED_DEX = 5,
        RATING_MADE_PER_THOUSAND = 6,
    }
    /// <summary>
    /// Item types as the tables and replies give them: a gem is EItemType.GEM (GemItem's Type, the spare gems
    /// UIGemDetailInfo counts in an awakening's materials).
    /// </summary>
    public enum TYPE
    {
        TREASURE = (int)EItemType.GEM,
        MONEY = 1,
    }
    public enum MATERIAL_ID
    {
        SPRITE_ANIMA_STONE_ITEM_ID = 0,
        GEM_BLESS_ITEM_ID = 1,
    }
}
