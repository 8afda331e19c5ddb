/// <summary>
/// Values read under this name (SceneData.cs), numbered in declaration order.
/// </summary>
public class GameConstDefine
{
    public class TeamType
    {
        public const int TeamType_All = 0;
    }
}
