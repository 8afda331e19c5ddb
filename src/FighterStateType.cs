/// <summary>
/// Builds a state object for the given fighter; one is registered for each FighterStateType.
/// </summary>
internal delegate FighterState FighterStateCreator(Fighter fighter);

/// <summary>
/// 战斗人状态类型
/// </summary>
public enum FighterStateType
{
    /// <summary>
    /// Implicit values, so new states go after DieFly to keep existing numbers stable.
    /// </summary>
    None = 0,//默认状态
    Idle,//闲置状态
    Attack,//攻击状态
    BeHit,//被击状态
    SBeHit,//重被击状态
    Die,//死亡状态
    Down,//倒地状态
    DownIdle,//倒地闲置状态
    BeHitDown,//重被击倒地状态
    Resurrection,//复活状态
    Vertigo,  // 眩晕状态
    Stark,   //硬直状态，小僵直有个小僵直为2的动作
    Run,//跑
    Jump,
    Victory,
    DieFly //死亡击飞
}
