/// <summary>
/// Single produce kind AdventureScore, with value 0, also the enum default.
/// </summary>
public enum EProduceType
{
    AdventureScore = 0
}
