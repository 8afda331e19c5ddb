/// <summary>
/// Pairs a building ID with its current construction degree value.
/// </summary>
public struct BuildInfo
{
    public int ID;
    public int ConstructionDegree;
}
