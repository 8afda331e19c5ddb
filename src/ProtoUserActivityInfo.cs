/// <summary>
/// The saved state of a sea battle: the own fighters, their lives and the enemies' lives in
/// ten-thousandths, each own fighter's target and extra values (0 the captain, 1 the enemy
/// leader). Values outside the arrays read as 0, and a missing target reads as -1.
/// </summary>
public struct ProtoUserActivityInfo
{
    public int[] leftActors;
    public int[] leftLifes;
    public int[] rightLifes;
    public int[] leftCombats;
    public int[] additionData;

    public void ParseFromJson(JSONObject json)
    {
        int idx = 0;
        leftActors = ProtoBase.IntArrayFromJson(json[idx++]);
        leftLifes = ProtoBase.IntArrayFromJson(json[idx++]);
        rightLifes = ProtoBase.IntArrayFromJson(json[idx++]);
        leftCombats = ProtoBase.IntArrayFromJson(json[idx++]);
        additionData = ProtoBase.IntArrayFromJson(json[idx++]);
    }

    /// <summary>
    /// The state in the order ParseFromJson reads it, for saving it on the server.
    /// </summary>
    public int[][] ToParam()
    {
        return new int[][] { leftActors ?? new int[0], leftLifes ?? new int[0], rightLifes ?? new int[0], leftCombats ?? new int[0], additionData ?? new int[0] };
    }

    public int GetAdditionData(int idx)
    {
        return ProtoBase.ArrayValue(additionData, idx);
    }

    public void SetAdditionData(int idx, int val)
    {
        additionData = Set(additionData, idx, val, 0);
    }

    public int GetLeftCombat(int idx)
    {
        return (leftCombats == null || leftCombats.Length <= idx) ? -1 : leftCombats[idx];
    }

    public void SetLeftCombat(int idx, int val)
    {
        leftCombats = Set(leftCombats, idx, val, -1);
    }

    public int GetRightLife(int idx)
    {
        return ProtoBase.ArrayValue(rightLifes, idx);
    }

    /// <summary>
    /// Grows the array to hold idx, filling new slots with empty.
    /// </summary>
    static int[] Set(int[] values, int idx, int val, int empty)
    {
        if (values == null || values.Length <= idx)
        {
            int[] grown = new int[idx + 1];
            for (int i = 0; i < grown.Length; i++)
                grown[i] = (values != null && i < values.Length) ? values[i] : empty;
            values = grown;
        }
        values[idx] = val;
        return values;
    }
}
