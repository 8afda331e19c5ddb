using System;
using System.IO;
using System.Security.Cryptography;

/// <summary>
/// Encrypts and decrypts the network client's message bodies (SelreNo.Client): XOR in place with
/// the session's XOR key, DES (ECB, PKCS7) with the key the server hands out at login, and RSA in
/// PKCS#1 blocks with this client's key pair made by Init.
/// </summary>
public class SecurityLayer
{
    private static SecurityLayer mInstance;

    private byte[] mXorKey = new byte[0];
    private RSACryptoServiceProvider mRsa;

    public static SecurityLayer Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new SecurityLayer();
            }
            return mInstance;
        }
    }

    public void Init()
    {
        if (mRsa == null)
        {
            mRsa = new RSACryptoServiceProvider(1024);
        }
    }

    /// <summary>This client's RSA public key, for the server to encrypt to.</summary>
    public string RsaPublicKey
    {
        get { Init(); return mRsa.ToXmlString(false); }
    }

    /// <summary>The XOR key of the session; an empty key leaves bodies as they are.</summary>
    public void SetXorKey(byte[] key)
    {
        mXorKey = key ?? new byte[0];
    }

    public void XorEncrypt(byte[] buf, int length)
    {
        for (int i = 0; mXorKey.Length > 0 && i < length && i < buf.Length; i++)
        {
            buf[i] ^= mXorKey[i % mXorKey.Length];
        }
    }

    public void XorDecrypt(byte[] buf, int length)
    {
        XorEncrypt(buf, length);
    }

    private static DES CreateDes(byte[] key)
    {
        DES des = DES.Create();
        des.Mode = CipherMode.ECB;
        des.Padding = PaddingMode.PKCS7;
        byte[] k = new byte[8];
        Array.Copy(key, k, Math.Min(8, key.Length));
        des.Key = k;
        return des;
    }

    /// <summary>The result is padded to whole 8-byte blocks; outLength is its length.</summary>
    public byte[] DesEncrypt(byte[] buf, int length, byte[] key, ref int outLength)
    {
        using (DES des = CreateDes(key))
        using (ICryptoTransform t = des.CreateEncryptor())
        {
            byte[] result = t.TransformFinalBlock(buf, 0, length);
            outLength = result.Length;
            return result;
        }
    }

    public byte[] DesDecrypt(byte[] buf, int length, byte[] key, ref int outLength)
    {
        using (DES des = CreateDes(key))
        using (ICryptoTransform t = des.CreateDecryptor())
        {
            byte[] result = t.TransformFinalBlock(buf, 0, length);
            outLength = result.Length;
            return result;
        }
    }

    public byte[] RsaEncrypt(byte[] buf, int length, ref int outLength)
    {
        Init();
        int block = mRsa.KeySize / 8 - 11;
        return Blocks(buf, length, block, b => mRsa.Encrypt(b, false), ref outLength);
    }

    public byte[] RsaDecrypt(byte[] buf, int length, ref int outLength)
    {
        Init();
        int block = mRsa.KeySize / 8;
        return Blocks(buf, length, block, b => mRsa.Decrypt(b, false), ref outLength);
    }

    private static byte[] Blocks(byte[] buf, int length, int block, Func<byte[], byte[]> transform, ref int outLength)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            for (int offset = 0; offset < length; offset += block)
            {
                byte[] part = new byte[Math.Min(block, length - offset)];
                Array.Copy(buf, offset, part, 0, part.Length);
                byte[] done = transform(part);
                ms.Write(done, 0, done.Length);
            }
            outLength = (int)ms.Length;
            return ms.ToArray();
        }
    }
}
