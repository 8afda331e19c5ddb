/// <summary>
/// 设置各项功能的冷却时间
/// </summary>
public static class TimeInfo
{
    // 体力恢复时间
    public static int STAMINA = 360;
    // 技能等待时间
    public static int SKILL = 300;
    // 金币抽花冷却时间
    public static int LOTTERY_GOLD = 600;
    // 钻石抽花冷却时间
    public static int LOTTERY_DIAMOND = 48 * 3600;
    // 津贴列表刷新
    public static int REFRESH_GUILD_LIST = 60;
    // 竞技场报名时间
    public static int ARENA = 300;

    // 设置游戏重制时间的小时数
    public static int GAME_RESET_HOUR = 5;
    // 设置游戏重制时间的次数
    public static int GAME_RESET_SECOND = 5;
}
