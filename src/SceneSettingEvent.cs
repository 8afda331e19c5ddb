/// <summary>
/// Values read under this name (BattleSystem.cs), numbered in declaration order.
/// </summary>
public class SceneSettingEvent
{
    public const int PlayEffect = 0;
}
