public enum AdjutantCabinType
{
    Master_Star = 0,
    Master_Train = 1
}
