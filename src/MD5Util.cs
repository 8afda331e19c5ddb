using System.Security.Cryptography;
using System.Text;

/// <summary>
/// MD5 digests as 32 lowercase hex characters: of a string's UTF-8 bytes (request signatures,
/// config checks), of a byte array, or of the bytes after a header (the system table file starts
/// with the hex digest of the bytes that follow it, see GenSysTable and ConfigData).
/// </summary>
public class MD5Util
{
    public static string Encode(string text)
    {
        return Encode(Encoding.UTF8.GetBytes(text ?? string.Empty));
    }

    public static string Encode(byte[] data)
    {
        return Encode(data, 0);
    }

    public static string Encode(byte[] data, int offset)
    {
        using (MD5 md5 = MD5.Create())
        {
            byte[] hash = md5.ComputeHash(data, offset, data.Length - offset);
            StringBuilder sb = new StringBuilder(hash.Length * 2);
            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("x2"));
            }
            return sb.ToString();
        }
    }
}
