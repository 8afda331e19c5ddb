/*
 * Encrypts and decrypts byte arrays with DES, using a caller-given key and one IV shared by every
 * call, so data from EncryptDES decrypts only with the same key here. Each direction writes data
 * through a CryptoStream into a MemoryStream and copies the result out, logging any exception and
 * returning null.
 */
using System;
using System.Security.Cryptography;

using System.IO;

namespace LORLEREN.Net.Simple
{
public class EncryptHelper
{
    private static byte[] rgbIV = new byte[] { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };

    /// <summary>
    /// One provider instance serves all calls, and each call builds its own transform from it.
    /// </summary>
    private static DESCryptoServiceProvider dcsp = new DESCryptoServiceProvider();

    public EncryptHelper()
    {

    }

    // 加密
    public static byte[] EncryptDES(byte[] encryptBuffer, byte[] rgbKey)
    {
        try
        {
            MemoryStream mStream = new MemoryStream();
            CryptoStream cs = new CryptoStream(mStream, dcsp.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
            cs.Write(encryptBuffer, 0, encryptBuffer.Length);
            // FlushFinalBlock writes the padded last block; with the default PKCS7 padding, 10
            // input bytes become 16 output bytes.
            cs.FlushFinalBlock();
            mStream.Position = 0;
            Byte[] returnByteArray = new Byte[mStream.Length];
            mStream.Read(returnByteArray, 0, (int)mStream.Length);
            return returnByteArray;
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.LogError(ex);
            // Null stands for any failure, such as a key of the wrong length, so callers must
            // check for it.
            return null;
        }
    }

    // 解密
    public static byte[] DecryptDES(byte[] decryptBuffer, byte[] rgbKey)
    {
        return DecryptDES(decryptBuffer, 0, decryptBuffer.Length, rgbKey);
    }

    public static byte[] DecryptDES(byte[] decryptBuffer, int start, int length, byte[] rgbKey)
    {
        try
        {
            MemoryStream mStream = new MemoryStream();
            CryptoStream cs = new CryptoStream(mStream, dcsp.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
            cs.Write(decryptBuffer, start, length);
            // Decryption checks the padding here, so a wrong key or truncated input usually
            // throws, and the catch turns that into null.
            cs.FlushFinalBlock();
            mStream.Position = 0;
            Byte[] returnByteArray = new Byte[mStream.Length];
            mStream.Read(returnByteArray, 0, (int)mStream.Length);
            return returnByteArray;
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.LogError(ex);
            return null;
        }

    }
}
}
