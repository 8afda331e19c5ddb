using System.Collections.Generic;
using System.IO;

/// <summary>
/// One reward step of a festival action: the times the action is done and the reward.
/// </summary>
public class FestivalActionRewardItem
{
    public int Times;
    public ItemData[] Rewards;

    public void Serialize(ref Stream stream)
    {
        TableBase.WriteInteger(ref stream, Times);
        ItemData.SerializeArray(ref stream, Rewards ?? new ItemData[0]);
    }

    public void Deserialize(Stream stream)
    {
        Times = TableBase.ReadInteger(stream);
        Rewards = ItemData.DeserializeArray(stream);
    }

    public static FestivalActionRewardItem Parse(Dictionary<object, object> jsonObj)
    {
        FestivalActionRewardItem row = new FestivalActionRewardItem();
        row.Times = (int)jsonObj["Times"];
        row.Rewards = ItemData.ParseArray(jsonObj["Rewards"]);
        return row;
    }
}
