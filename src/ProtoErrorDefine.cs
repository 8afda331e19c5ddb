/// <summary>
/// Values read under this name (DungeonItem.cs, ProtoDice.cs, ProtoDiceGame.cs, ProtoGuildSummary.cs ...), numbered in declaration order; the success code is 0, as the server answers 0 for success.
/// </summary>
public class ProtoErrorDefine
{
    public const int SUCCESS = 0;
    public const int SERVER_RPC_ERR = 1;
}
