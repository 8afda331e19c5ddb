/// <summary>
/// Holds one player's entry in an adventure ranking: identity, vip level, alliance, server, score,
/// and the scene, dungeon and turn reached. The scene and dungeon names are not filled with the
/// ids; TransformSceneInfo sets them later from SceneItem and DungeonItem.
/// </summary>
public class AdventurePlayerRankInfo
{
    public AdventurePlayerRankInfo() {}

    public int UserId { get; set; }

    public string NickName { get; set; }

    public int HeadIcon { get; set; }

    public int SceneId { get; set; }

    public int DungeonId { get; set; }

    public int Turn { get; set; }

    public int UpdateTime { get; set; }

    public string Remark { get; set; }

    public int VipLevel { get; set; }

    public string SceneName { get; set; }

    public string DungeonName { get; set; }

    public int Level { get; set; }

    public int Score { get; set; }

    public int AllianceId { get; set; }

    public string AllianceName { get; set; }

    public int ServerId { get; set; }

    public void TransformSceneInfo()
    {
        SceneItem scene = new SceneItem(SceneId);
        // DungeonItem takes the scene id as well as the dungeon id, so both must be set before
        // this call.
        DungeonItem dungeon = new DungeonItem(SceneId, DungeonId);

        if (scene != null)
        {
            SceneName = scene.Name;
        }

        if (dungeon != null)
        {
            DungeonName = dungeon.Name;
        }
        
    }

    public void Dispose()
    {
    }
}
