/// <summary>
/// Its values come from FellowAdjutant's master-type constants, so casting between them keeps
/// values.
/// </summary>
public enum AdjutantCabinType
{
    Master_Star = FellowAdjutant.MASTER_TYPE_STAR,
    Master_Train = FellowAdjutant.MASTER_TYPE_TRAIN
}
