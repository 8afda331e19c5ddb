/// <summary>
/// One member, EMF_MULT_DROP_DOUBLE, with value 0, the same as the default.
/// </summary>
public enum EM_DOUBLE_TYPE
{
    EMF_MULT_DROP_DOUBLE = 0
}
