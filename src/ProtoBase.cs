/// <summary>
/// Base for every reply parser here: subclasses store the server's result code in result, which
/// Result exposes read-only, and fill their own fields in ParseFromJSON. The static helpers turn
/// JSON number lists into int arrays and read array entries with a 0 fallback.
/// </summary>
public abstract class ProtoBase
{
    protected int result;
    public int Result { get { return result; } }
    public abstract bool ParseFromJSON(JSONObject json);

    public static int[] IntArrayFromJson(JSONObject json)
    {

        int[] values = new int[json.Count];
        for (int i = 0; i < json.Count; ++i)
        {
            values[i] = (int)json[i].n;
        }

        return values;
    }

    public static int[][] IntArrayArrayFromJson(JSONObject json)
    {
        int[][] rows = new int[json.Count][];

        for (int i = 0; i < json.Count; ++i)
        {
            rows[i] = IntArrayFromJson(json[i]);
        }
        return rows;
    }

    /// <summary>
    /// Returns 0 instead of throwing when the array is null or idx is past its end;
    /// ArrayValue(new[]{4,5}, 2) gives 0.
    /// </summary>
    public static int ArrayValue(int[] dataArray, int idx)
    {
        return (dataArray == null || dataArray.Length <= idx) ? 0 : dataArray[idx];
    }

}
