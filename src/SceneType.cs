/// <summary>
/// Scene types (SceneItem.Type and the "sceneType" open parameter of the dungeon pages), and the
/// gold chapter's scene and first dungeon. Names that the pages use for one type share its value.
/// </summary>
public static class SceneType
{
    public const int None = 0;
    public const int SCENE_TYPE_COMMON = 1;
    public const int GoldResource = 3;
    public const int Resource = 4;
    /// <summary>
    /// UIGoldClashDungeonPage's scene type for its scene 30004 (SceneItem(id, type), as UIMagicClashDungeonPage passes
    /// 20 for 30003): the gold clash's, as UISweepPage and the Lua battle start read the SceneItem it makes.
    /// </summary>
    public const int RESOURCE = GoldClash;
    /// <summary>UIItemPathFindPage's gold resource scene (30002, opened as "sceneType" of page 240).</summary>
    public const int Experience = SceneData.SCENE_TYPE_RESOURCE_GOLD;
    /// <summary>
    /// UIResourceDungeonPage's two kinds, as its openers pass them (11 exp, 3 gold) and the sweep page reads
    /// the scene it makes.
    /// </summary>
    public const int EXPERIENCE_SCENE = ExpResource;
    public const int EXP_DUNGEON = ExpResource;
    public const int GOLD_SCENE = GoldResource;
    public const int COIN_DUNGEON = GoldResource;
    public const int GoldClash = SceneData.SCENE_TYPE_GOLDCLASH;
    public const int CLASH_TYPE_GOLD = GoldClash;
    public const int MagicClash = SceneData.SCENE_TYPE_MAGICCLASH;
    public const int CLASH_TYPE_MAGIC = MagicClash;
    public const int STORY_SCENE = 9;
    public const int SINGLE_UNION = 10;
    /// <summary>The daily activity page's exp button hands 11 on as the exp resource scene type.</summary>
    public const int ExpResource = 11;
    public const int DeathScene = 12;
    public const int LastAreaScene = 13;
    /// <summary>The cross service resource scenes (19001 ...).</summary>
    public const int SceneType_19 = 19;

    public const int CHAPTLE_GOLD_ID = 40001;
    public const int CHAPTLE_GOLD_LEVEL1 = 1;
}
