/// <summary>
/// Declares a factory delegate that builds a LogicBattleFieldState for a given field, and the state
/// types of the field; None is 0 and the other members count up in declaration order.
/// </summary>
internal delegate LogicBattleFieldState LogicBattleFieldStateCreator(LogicBattleField field);
public enum LogicBattleFieldStateType
{
	None = 0,
    Start,
    AnimationBeforeInterlude,
    DialogBeforeInterlude,
    ScriptBeforeInterlude,
	Interlude,
	StartingFight,
    AnimationBeforeFighting,
    DialogBeforeFighting,
    ScriptBeforeFighting,
    Fighting,
    Win,
    Failed,
    AnimationPostFighting,
    DialogPostFighting,
    ScriptPostFighting,
	End
};
