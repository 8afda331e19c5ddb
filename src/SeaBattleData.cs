/// <summary>
/// Describes one sea battle's two sides: actor arrays, ship id and level, team names and a dialog
/// id, all set by the caller. Each ship model property looks up the level table for its ship id and
/// returns the model of that level, or an empty string when the table or level row is missing.
/// </summary>
public class SeaBattleData
{
    public PlayerActor[] LeftActors { get; set; }
    public PlayerActor[] RightActors { get; set; }

    public int LeftShipId { get; set; }
    public int LeftShipLevel { get; set; }
    public int RightShipId { get; set; }
    public int RightShipLevel { get; set; }

    public string LeftShipModel
    {
        get
        {
            ShipLevelupConsumptionTable table = DataTableMgr.Instance.GetShipLevelupConsumptionTable(LeftShipId);
            // The ContainsKey check keeps a level with no row from raising a key lookup failure.
            if (table != null && table.data.ContainsKey(LeftShipLevel))
            {
                return table.data[LeftShipLevel].ShipModel;
            }
            return string.Empty;
        }
    }

    public string RightShipModel
    {
        get
        {
            ShipLevelupConsumptionTable table = DataTableMgr.Instance.GetShipLevelupConsumptionTable(RightShipId);
            // Same guard as the left side, keyed by the right ship's id and level.
            if (table != null && table.data.ContainsKey(RightShipLevel))
            {
                return table.data[RightShipLevel].ShipModel;
            }
            return string.Empty;
        }
    }

    public string LeftTeamName { get; set; }

    public string RightTeamName { get; set; }

    public int DialogId { get; set; }
}
