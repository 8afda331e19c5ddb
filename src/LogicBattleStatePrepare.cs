/// <summary>
/// Holds the battle for a single Update between preloading and battle: entering blacks out the
/// screen unless the battle is logic-only, and the first Update switches to the Battle state.
/// </summary>
public class LogicBattleStatePrepare : LogicBattleState
{
    public LogicBattleStatePrepare(LogicBattle battle) :
        base(battle, LogicBattleStateType.Prepare)
    {
    }

    public static LogicBattleState Creator(LogicBattle battle)
    {
        return new LogicBattleStatePrepare(battle);
    }

    public override void OnEnter()
    {
        if (!mBattle.IsLogicOnly)
        {
            BattleSystemNew.Instance.BlackScreen();
        }
    }

    public override void OnLeave()
    {
    }

    public override void Update(float deltaTime)
    {
        ChangeState(LogicBattleStateType.Battle);
    }
}
