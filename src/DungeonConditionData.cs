/*
 * Parses the DungeonCondition array of a JSON object into a list of condition items, one per
 * element in array order. Each item has an id, a type cast from a number and an optional integer
 * parameter array.
 */
using System.Collections.Generic;


public class DungeonConditionData
{

    public List<DungeonConditionItem> m_Data = new List<DungeonConditionItem>();

    public DungeonConditionData(JSONObject json)
    {
        JSONObject conditionJson = json["DungeonCondition"];
        for (int i = 0; i < conditionJson.Count; i++)
        {
            DungeonConditionItem item = new DungeonConditionItem();

            item.ID = (int)conditionJson[i]["ID"].n;
            item.Type = (DungeonCondition_Type)((int)conditionJson[i]["Type"].n);

            JSONObject paramMap = conditionJson[i]["Parameter"];
            if (paramMap != null && paramMap.Count > 0)
            {
                // Only positive parameters are copied and the rest stay 0, so [3, -1, 0] becomes
                // [3, 0, 0]. A missing or empty Parameter leaves the array null.
                item.Parameter = new int[paramMap.Count];
                for (int j = 0; j < paramMap.Count; j++)
                {
                    int value = (int)paramMap[j].n;
                    if (value > 0)
                    {
                        item.Parameter[j] = value;
                    }
                }
            }

            
            m_Data.Add(item);
        }
    }

}

public class DungeonConditionItem
{
    public int ID;
    public DungeonCondition_Type Type;
    public int[] Parameter;
    /// <summary>
    /// The parser never sets this, so it starts false.
    /// </summary>
    public bool IsFinished;
}
