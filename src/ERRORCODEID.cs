/// <summary>
/// NOERR is 0, so a zero error code casts to NOERR.
/// </summary>
public enum ERRORCODEID
{
    NOERR = 0
}
