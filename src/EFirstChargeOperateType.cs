/// <summary>
/// One operation, PERSE_TO_GET, whose value 0 is also the enum default.
/// </summary>
public enum EFirstChargeOperateType
{
    PERSE_TO_GET = 0
}
