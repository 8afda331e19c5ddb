/// <summary>
/// A buff on a fighter in battle (FighterBuffManager keeps them). Only the class stands so far; its members (time, shields, triggers) are not written yet.
/// </summary>
public class BattleBuff
{
}
