public enum EUIPage
{
    /// <summary> 登录游戏 /// </summary>
    UI_Login = 1,
    /// <summary> 进度加载 /// </summary>
    UI_Loading,
    /// <summary> 网络加载 /// </summary>
    UI_NetLoading,
    /// <summary> 新场景切换加载 /// </summary>
    UI_SceneLoading,
    /// <summary> 游戏主界面 /// </summary>
    UI_MainScreen,
    /// <summary> 出航主界面 /// </summary>
    UI_ChuanChang,
    /// <summary> 交易所 /// </summary>
    UI_JiaoYiSuo,
    /// <summary> 酒馆 /// </summary>
    UI_JiuGuan,
    /// <summary> 阵容 /// </summary>
    UI_ZhenRong,
    /// <summary> 通关要求 /// </summary>
    UI_PassRequire,
    /// <summary>战斗胜利结算界面/// </summary>
    UI_BattleVectory,
    /// <summary>战斗失败结算界面/// </summary>
    UI_BattleLost,
    /// <summary> 战斗技能栏 /// </summary>
    UI_BattleSkillHorPanel,
    /// <summary> 战斗暂停菜单 /// </summary>
    UI_BattleStopMenu,
    /// <summary>旁白界面/// </summary>
    UI_Scene,
    /// <summary> 战斗副本界面 /// </summary>
    UI_Dungeon,
    /// <summary> 怪物信息弹框 /// </summary>
    UI_Monster,
    /// <summary> 剧情对话弹框 /// </summary>
    UI_PlotDialogue,
    /// <summary> 提示框 /// </summary>
    UI_Tip,

    /// <summary>
    /// Implicit values continue from UI_Login = 1, so new pages go at the end to keep stored page
    /// ids stable.
    /// </summary>
    UI_GetCard,
    
    /// <summary> 打开商店 /// </summary>
    UI_OpenShop,

    UI_GetFellow,

    UI_SplashLoading
}
