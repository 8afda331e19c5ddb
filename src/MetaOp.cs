/// <summary>
/// Power-of-two flags that combine bitwise; ALL is 63, which is all six flags OR'd together.
/// </summary>
public enum MetaOp
{
    None = 0,
    Add = 1,
    Sub = 2,
    Mul = 4,
    Div = 8,
    Eq = 16,
    Neg = 32,
    ALL = 63,
}
