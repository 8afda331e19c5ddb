/// <summary>
/// Ids read under this name (FellowData.cs, UIFellowEXPPage.cs, UIUnionSetPage.cs). Ids with no GameEventIDs/FunctionID counterpart take numbers from 120001 up, above every existing event and function id, so EventMgr sees no collision.
/// </summary>
public class GameGlobal
{
    public class MESSAGEBACK_RETURN
    {
        public const int MESSAGEBACK_PLAYER_USEITEM = 120148;
        public const int MESSAGEBACK_FELLOW_RESPONSE_FELLOWLIST = GameEventIDs.EID_FELLOW_LIST_INFO;
    }
    public class EVENT_TYPE
    {
        public const int GUILD_LOGO_SETTING_EFFECTIVE = 120150;
        public const int GUILD_LOGO_FRAME_EFFECTIVE = 120152;
    }
    public class UNLOCK_TYPE
    {
        public const int LEVEL = 1;    // GuildIconItem.TypeLevel: the guild level the icon needs (UIUnionSetPage reads 1 so)
    }
}
