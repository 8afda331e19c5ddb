/// <summary>
/// Values read under this name (Client.cs), numbered in declaration order.
/// </summary>
public enum METHOD_TYPE
{
    XOR = 0,
    DES = 1,
    RSA = 2,
    RSA_RAW = 3,
}
