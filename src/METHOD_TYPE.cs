/// <summary>
/// How a call was sent (Client.cs): stored beside and compared with Client's ENCRYPTION_* codes
/// (RSA 1, DES 2, XOR 3); RSA_RAW is stored by nothing.
/// </summary>
public enum METHOD_TYPE
{
    XOR = 3,
    DES = 2,
    RSA = 1,
    RSA_RAW = 4,
}
