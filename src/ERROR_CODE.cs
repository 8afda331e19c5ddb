/// <summary>
/// ERR_SUCCEED is 0, so a zero code casts to ERR_SUCCEED.
/// </summary>
public enum ERROR_CODE
{
    ERR_SUCCEED = 0
}
