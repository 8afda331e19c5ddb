/// <summary>
/// Ids read under this name (UIFellowChangePage.cs). Ids with no GameEventIDs/FunctionID counterpart take numbers from 120001 up, above every existing event and function id, so EventMgr sees no collision.
/// </summary>
public class NetMsg
{
    public class UserToServerProtocal
    {
        public const int SendSwitchEquip = 120179;
    }
}
