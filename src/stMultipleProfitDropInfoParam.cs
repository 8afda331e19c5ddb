using System.Collections.Generic;

/// <summary>
/// One entry of a multiple-profit drop group: the function it applies to, the week days (1 to 7)
/// and hour ranges ([from, to)) it runs in, whether sweeps count, and the extra profit.
/// </summary>
public struct stMultipleProfitDropInfoParam
{
    public int FunctionID;
    public List<int> WeekList;
    public List<List<int>> TimeRange;
    public int SweepValid;
    public float Profit;
}
